/*
 * Asset of characteristic serialized names, exposed read-only for name lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeatmapCharacteristicCollectionSO : ScriptableObject
{
	[SerializeField] private string[] _serializedNames;

	public IReadOnlyList<string> serializedNames => _serializedNames;
}
