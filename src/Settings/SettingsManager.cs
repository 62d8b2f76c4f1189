public class SettingsManager
{
	public Settings settings { get; set; }

	/// <summary>
	/// The settings are set once they are loaded.
	/// </summary>
	public static SettingsManager CreateUninitialized() => new SettingsManager();
}
