public class AppInitSetupData
{
	public enum RunMode
	{
		Normal,
		Test,
	}

	/// <summary>
	/// A runtime test's set-up sets Test before the installers that read it.
	/// </summary>
	public RunMode runMode;
}
