/// <summary>
/// The network configuration with the master server of the player's custom server setting.
/// </summary>
public class CustomNetworkConfig : INetworkConfig
{
	public CustomNetworkConfig(INetworkConfig networkConfig, string hostName, int port, bool forceGameLiftEnvironment)
	{
		masterServerHostName = hostName;
		masterServerPort = port;
		this.forceGameLiftEnvironment = forceGameLiftEnvironment;
	}

	public string masterServerHostName { get; }

	public int masterServerPort { get; }

	public bool forceGameLiftEnvironment { get; }
}
