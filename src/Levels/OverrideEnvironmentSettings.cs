/*
 * Holds one chosen environment for each environment type, plus a flag for whether overrides apply.
 */
using System.Collections.Generic;

public class OverrideEnvironmentSettings
{
	private readonly Dictionary<EnvironmentType, EnvironmentInfoSO> _environmentInfos = new Dictionary<EnvironmentType, EnvironmentInfoSO>();

	public bool overrideEnvironments;

	public void SetEnvironmentInfoForType(EnvironmentType environmentType, EnvironmentInfoSO environmentInfo)
	{
		// Uses indexer assignment, so setting a type again replaces its earlier environment.
		_environmentInfos[environmentType] = environmentInfo;
	}
}
