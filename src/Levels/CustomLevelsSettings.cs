/*
 * Holds whether custom levels are on, and logs that choice once, when constructed.
 */
using UnityEngine;

public class CustomLevelsSettings
{
	public CustomLevelsSettings(bool customLevelsEnabled)
	{
		this.customLevelsEnabled = customLevelsEnabled;
		Debug.Log($"[CustomLevelsSettings] Custom levels {(customLevelsEnabled ? "on" : "off")}");
	}

	public bool customLevelsEnabled { get; }
}
