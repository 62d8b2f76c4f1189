/*
 * Loads every asset of type T under the subclass's label and passes that list, with the registry,
 * to the subclass's overload before the install. The container is not passed on.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets;
using Zenject;

namespace BGLib.AppFlow.Initialization
{
	/// <summary>
	/// Loads every asset under one label and hands them to the subclass before its install.
	/// </summary>
	public abstract class AddressablesAsyncInstaller<T> : AsyncInstaller
	{
		protected abstract string assetLabelRuntimeKey { get; }

		protected abstract void LoadResourcesBeforeInstall(IList<T> assets, IInstallerRegistry registry);

		protected override void LoadResourcesBeforeInstall(IInstallerRegistry registry, DiContainer container)
		{
			// Blocks on the load's result, for a context that is installed without awaiting.
			LoadResourcesBeforeInstall(Addressables.LoadAssetsAsync<T>(assetLabelRuntimeKey).Result, registry);
		}

		protected override async Task LoadResourcesBeforeInstallAsync(IInstallerRegistry registry, DiContainer container)
		{
			LoadResourcesBeforeInstall(await Addressables.LoadAssetsAsync<T>(assetLabelRuntimeKey).Task, registry);
		}
	}
}
