/*
 * Asset that lists achievement ids, read-only from outside; Player fills it with a single entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementIdsModelSO : ScriptableObject
{
	public class AchievementIdData
	{
		public string achievementId;
	}

	[SerializeField] private AchievementIdData[] _achievementsIds;

	public IReadOnlyList<AchievementIdData> achievementsIds => _achievementsIds;
}
