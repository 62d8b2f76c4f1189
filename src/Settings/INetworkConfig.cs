/// <summary>
/// The master server's host name and port, read-only to callers.
/// </summary>
public interface INetworkConfig
{
	string masterServerHostName { get; }

	int masterServerPort { get; }
}
