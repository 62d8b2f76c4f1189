using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes that one transition opens; a subclass's Init keeps what those scenes read.
/// </summary>
public class ScenesTransitionSetupDataSO : ScriptableObject
{
	[SerializeField]
	private string[] _scenes;

	public IReadOnlyList<string> scenes => _scenes;
}
