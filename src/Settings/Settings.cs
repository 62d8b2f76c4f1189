/// <summary>
/// The player's settings, as the settings file holds them.
/// </summary>
public class Settings
{
	public class Audio
	{
		public float ambientVolumeScale = 1f;
	}

	public class CustomServer
	{
		public bool useCustomEnvironment;
		/// <summary>
		/// "host" or "host:port".
		/// </summary>
		public string hostName = "";
		public bool forceGameLiftEnvironment;
	}

	public class Misc
	{
		public string language = "";
	}

	public Audio audio = new Audio();
	public CustomServer customServer = new CustomServer();
	public Misc misc = new Misc();
}
