/*
 * Asset that holds the numeric app id as a long.
 */
using UnityEngine;

public class AppIdentificationSO : ScriptableObject
{
	[SerializeField] private long _appId;

	public long appId => _appId;
}
