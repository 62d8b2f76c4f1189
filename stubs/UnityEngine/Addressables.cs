// Stand-in for Unity's Addressables, scene management and OpenXR runtime query. Assets come from a
// catalog that the start fills; loading a scene runs the set-up that the catalog holds for it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
	public static class Addressables
	{
		/// <summary>
		/// Keys to assets, labels to lists of assets, and scene names to the Action that builds the
		/// scene's objects.
		/// </summary>
		public static readonly Dictionary<string, object> catalog = new Dictionary<string, object>();

		public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key) => new(LoadSceneInstanceAsync((string)key));

		static async Task<SceneInstance> LoadSceneInstanceAsync(string sceneName) =>
				new SceneInstance { Scene = await SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Single) };

		public static AsyncOperationHandle<T> LoadAssetAsync<T>(object key) => new(Task.FromResult((T)catalog[(string)key]));

		public static AsyncOperationHandle<IList<T>> LoadAssetsAsync<T>(object label) =>
				new(Task.FromResult<IList<T>>(((IEnumerable)catalog[(string)label]).OfType<T>().ToList()));
	}
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
	public readonly struct AsyncOperationHandle<T>
	{
		public AsyncOperationHandle(Task<T> task)
		{
			Task = task;
		}

		public Task<T> Task { get; }

		public T Result => Task.Result;
	}
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
	public struct SceneInstance
	{
		public Scene Scene { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public enum LoadSceneMode
	{
		Single,
		Additive,
	}

	public static class SceneManager
	{
		public static async Task<Scene> LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			await Task.Yield();
			(AddressableAssets.Addressables.catalog.GetValueOrDefault(sceneName) as Action)?.Invoke();
			return new Scene { name = sceneName };
		}

		public static async Task UnloadSceneAsync(string sceneName)
		{
			await Task.Yield();
		}
	}
}

namespace UnityEngine.XR.OpenXR
{
	public static class OpenXRRuntime
	{
		/// <summary>
		/// The runtime that the XR_RUNTIME_JSON manifest names, or empty without one.
		/// </summary>
		public static string name => Environment.GetEnvironmentVariable("XR_RUNTIME_JSON") is { } path && File.Exists(path)
				? Path.GetFileNameWithoutExtension(path) : "";
	}
}
