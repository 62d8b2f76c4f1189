/*
 * A ScriptableObject with no fields, so its assets hold no data.
 */
using UnityEngine;

public class AudioManagerConfigSO : ScriptableObject
{
}
