using System.Collections.Generic;
using System.Threading.Tasks;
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

/// <summary>
/// A transition whose scenes read one setup data.
/// </summary>
public class ScenesTransitionSetupDataSO<T> : ScenesTransitionSetupDataSO
{
	public T sceneSetupData { get; private set; }

	public void Init(T sceneSetupData)
	{
		this.sceneSetupData = sceneSetupData;
	}
}

/// <summary>
/// The setup data of a scene that the flow waits for: its scene completes the task, or fails it
/// with AppQuitRequestedException or AppRestartRequestedException.
/// </summary>
public class TaskSceneSetupData
{
	public readonly TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
}
