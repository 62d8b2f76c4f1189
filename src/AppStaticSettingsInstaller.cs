/*
 * Exposes the ScriptableObject assigned in the Inspector as the single AppStaticSettingsSO
 * available for injection.
 */
using Zenject;
using UnityEngine;

public class AppStaticSettingsInstaller : MonoInstaller
{
	[SerializeField]
	AppStaticSettingsSO _appStaticSettings;

	public override void InstallBindings()
	{
		Container
				.Bind<AppStaticSettingsSO>()
				.FromScriptableObject(_appStaticSettings)
				.AsSingle();
	}
}
