/*
 * Tracks opened scene transitions on a stack above a list of scene names loaded elsewhere. A
 * transition opens by being pushed, then loading its scenes additively one at a time in order;
 * closing unloads them the same way. The operations differ only in which entries close before any
 * new one opens.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;
using Zenject;

/// <summary>
/// Keeps the stack of opened scene transitions above the externally loaded scenes, and opens and
/// closes their scenes.
/// </summary>
public class GameScenesManager
{
	[Inject] private readonly DiContainer _container;

	/// <summary>
	/// Only ClearAndOpenScenes unloads these, after all stacked scenes.
	/// </summary>
	private readonly List<string> _externallyLoadedScenes = new List<string>();
	/// <summary>
	/// An entry is pushed before its scenes finish loading.
	/// </summary>
	private readonly Stack<ScenesTransitionSetupDataSO> _transitions = new Stack<ScenesTransitionSetupDataSO>();

	/// <summary>
	/// The open scenes resolve from the container that the AppInit scene installed.
	/// </summary>
	public DiContainer currentScenesContainer => _container;

	public void RegisterExternallyLoadedScene(string sceneName, AsyncOperationHandle<SceneInstance> handle)
	{
		_externallyLoadedScenes.Add(sceneName);
		Debug.Log($"[GameScenesManager] Registered externally loaded scene {sceneName}");
	}

	public async Task ReplaceScenesAsync(ScenesTransitionSetupDataSO setupData)
	{
		var closed = _transitions.TryPop(out var top) ? top.scenes : new string[0];
		Debug.Log($"[GameScenesManager] Replace [{Names(closed)}] with [{Names(setupData.scenes)}]");
		await UnloadAsync(closed);
		await OpenAsync(setupData);
	}

	public void ReplaceScenes(ScenesTransitionSetupDataSO setupData)
	{
		// The task is discarded: callers cannot await the swap or observe its exceptions.
		_ = ReplaceScenesAsync(setupData);
	}

	public Task PushScenesAsync(ScenesTransitionSetupDataSO setupData)
	{
		Debug.Log($"[GameScenesManager] Push [{Names(setupData.scenes)}]");
		return OpenAsync(setupData);
	}

	public void PopScenes(float transitionDuration)
	{
		// Throws InvalidOperationException on an empty stack; the entry leaves at once, and its
		// scenes unload afterwards.
		var closed = _transitions.Pop().scenes;
		Debug.Log($"[GameScenesManager] Pop [{Names(closed)}] in {transitionDuration} s");
		_ = UnloadAsync(closed);
	}

	public void ClearAndOpenScenes(ScenesTransitionSetupDataSO setupData)
	{
		// A Stack enumerates from its top: with A pushed before B and external scene E, scenes
		// close in the order B, A, E.
		var closed = _transitions.SelectMany(t => t.scenes).Concat(_externallyLoadedScenes).ToList();
		_transitions.Clear();
		_externallyLoadedScenes.Clear();
		Debug.Log($"[GameScenesManager] Clear [{Names(closed)}] and open [{Names(setupData.scenes)}]");
		// Both collections stay empty until OpenAsync pushes the new transition, which happens
		// after every old scene unloads.
		_ = ReopenAsync();

		async Task ReopenAsync()
		{
			await UnloadAsync(closed);
			await OpenAsync(setupData);
		}
	}

	private static string Names(IEnumerable<string> scenes) => string.Join(", ", scenes);

	private async Task OpenAsync(ScenesTransitionSetupDataSO setupData)
	{
		_transitions.Push(setupData);
		foreach (var scene in setupData.scenes)
		{
			await SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);
		}
	}

	private static async Task UnloadAsync(IEnumerable<string> scenes)
	{
		foreach (var scene in scenes)
		{
			await SceneManager.UnloadSceneAsync(scene);
		}
	}
}
