using System.Threading.Tasks;
using Zenject;

namespace BGLib.AppFlow.Initialization
{
	/// <summary>
	/// An installer that loads what its bindings need first: synchronously where the context is
	/// installed directly, asynchronously where AsyncSceneContext installs it.
	/// </summary>
	public abstract class AsyncInstaller : MonoInstaller
	{
		public interface IInstallerRegistry
		{
		}

		protected abstract void LoadResourcesBeforeInstall(IInstallerRegistry registry, DiContainer container);

		protected abstract Task LoadResourcesBeforeInstallAsync(IInstallerRegistry registry, DiContainer container);

		internal void LoadResources(IInstallerRegistry registry, DiContainer container) =>
				LoadResourcesBeforeInstall(registry, container);

		internal Task LoadResourcesAsync(IInstallerRegistry registry, DiContainer container) =>
				LoadResourcesBeforeInstallAsync(registry, container);
	}
}
