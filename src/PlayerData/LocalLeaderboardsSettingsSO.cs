/*
 * Settings asset with no fields; Player passes an empty instance.
 */
using UnityEngine;

public class LocalLeaderboardsSettingsSO : ScriptableObject
{
}
