/*
 * Subclasses give an Addressables key. One of the two load methods fills _asset, and
 * InstallBindings then binds it as the single T. A load must therefore run before the bindings are
 * installed, or _asset is still null when bound.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using Zenject;

namespace BGLib.AppFlow.Initialization
{
	/// <summary>
	/// Loads one asset by its key and binds it.
	/// </summary>
	public abstract class ScriptableObjectReferenceAsyncInstaller<T> : AsyncInstaller where T : ScriptableObject
	{
		private T _asset;

		protected abstract string assetRuntimeKey { get; }

		protected static AsyncOperationHandle<T> LoadAsync(string key) => Addressables.LoadAssetAsync<T>(key);

		protected override void LoadResourcesBeforeInstall(IInstallerRegistry registry, DiContainer container)
		{
			_asset = LoadAsync(assetRuntimeKey).Result;
		}

		protected override async Task LoadResourcesBeforeInstallAsync(IInstallerRegistry registry, DiContainer container)
		{
			_asset = await LoadAsync(assetRuntimeKey).Task;
		}

		public override void InstallBindings()
		{
			Container.Bind<T>().FromScriptableObject(_asset).AsSingle();
		}
	}
}
