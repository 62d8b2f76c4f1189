/*
 * Finds an environment, by serialized name, among the infos it was given.
 */
using System.Collections.Generic;
using System.Linq;

public class EnvironmentsListModel
{
	private readonly IReadOnlyList<EnvironmentInfoSO> _environmentInfos;

	public EnvironmentsListModel(IReadOnlyList<EnvironmentInfoSO> environmentInfos)
	{
		_environmentInfos = environmentInfos;
	}

	/// <summary>
	/// When names repeat, the first match wins; an unknown name gives null.
	/// </summary>
	public EnvironmentInfoSO GetEnvironmentInfoBySerializedName(string serializedName) =>
			_environmentInfos.FirstOrDefault(e => e.serializedName == serializedName);
}
