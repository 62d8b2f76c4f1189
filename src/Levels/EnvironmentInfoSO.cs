/*
 * An environment asset with a serialized name and a type; EnvironmentsListModel looks environments
 * up by that name.
 */
using UnityEngine;

public enum EnvironmentType
{
	Normal,
	Circle,
}

public class EnvironmentInfoSO : ScriptableObject
{
	[SerializeField] private string _serializedName;
	[SerializeField] private EnvironmentType _environmentType;

	public string serializedName => _serializedName;

	public EnvironmentType environmentType => _environmentType;
}
