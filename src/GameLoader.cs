/*
 * Loads the AppInit scene through Addressables and finds its SceneContext. Once that context has
 * installed its bindings, it registers the loaded scene and its handle with the GameScenesManager.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;
using Zenject;

public class GameLoader : MonoBehaviour
{
	public const string kInitSceneAssetLabel = "AppInit";

	private SceneContext _context;
	private AsyncOperationHandle<SceneInstance> _handle;

	protected async void Start()
	{
		var handle = Addressables.LoadSceneAsync(kInitSceneAssetLabel);
		await handle.Task;

		_context = FindFirstObjectByType<SceneContext>();
		_handle = handle;

		// If installation has already finished, the event will not fire again, so the handler is
		// called directly.
		if (_context.HasInstalled)
		{
			HandleSceneContextPostInstall();
		}
		else
		{
			_context.PostInstall += HandleSceneContextPostInstall;
		}
	}

	private void HandleSceneContextPostInstall()
	{
		_context.PostInstall -= HandleSceneContextPostInstall;

		_context
			.Container
			.Resolve<GameScenesManager>()
			.RegisterExternallyLoadedScene(_handle.Result.Scene.name, _handle);
	}
}
