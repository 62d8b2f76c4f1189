/*
 * Build-wide settings asset; Player creates it with custom levels on.
 */
using UnityEngine;

public class AppStaticSettingsSO : ScriptableObject
{
	[SerializeField] private bool _enableCustomLevels;

	public bool enableCustomLevels => _enableCustomLevels;
}
