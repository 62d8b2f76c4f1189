using UnityEngine;
using Zenject;

/// <summary>
/// Applies the loaded settings to the devices; they are not here, so what is applied is logged.
/// </summary>
public class SettingsApplicatorSO : ScriptableObject
{
	[Inject] private readonly SettingsManager _settingsManager;

	public void ApplyAll()
	{
		var settings = _settingsManager.settings;
		Debug.Log($"[SettingsApplicator] Ambient volume scale {settings.audio.ambientVolumeScale}, language '{settings.misc.language}'");
	}
}
