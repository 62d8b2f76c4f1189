/*
 * Exposes five serialized fields as read-only properties, two of which satisfy INetworkConfig;
 * their values come only from the serialized asset, since nothing here sets them.
 */
using UnityEngine;

public class NetworkConfigSO : ScriptableObject, INetworkConfig
{
	[SerializeField] private string _masterServerHostName;
	[SerializeField] private int _masterServerPort;
	[SerializeField] private string _serviceEnvironment;
	[SerializeField] private string _graphUrl;
	[SerializeField] private string _graphAppId;

	public string masterServerHostName => _masterServerHostName;
	public int masterServerPort => _masterServerPort;
	public string serviceEnvironment => _serviceEnvironment;
	public string graphUrl => _graphUrl;
	public string graphAppId => _graphAppId;
}
