public class CustomLevelsSettings
{
	public CustomLevelsSettings(bool customLevelsEnabled)
	{
		this.customLevelsEnabled = customLevelsEnabled;
	}

	public bool customLevelsEnabled { get; }
}
