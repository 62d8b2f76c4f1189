/*
 * Loads the local leaderboards model before installation, synchronously or asynchronously
 * depending on which hook runs.
 */
using System.Threading.Tasks;
using BGLib.AppFlow.Initialization;
using Zenject;

public class LocalLeaderboardsAsyncLoader : AsyncInstaller
{
	protected override void LoadResourcesBeforeInstall(IInstallerRegistry registry, DiContainer container)
	{
		container.Resolve<LocalLeaderboardsModel>().Load();
	}

	protected override Task LoadResourcesBeforeInstallAsync(IInstallerRegistry registry, DiContainer container)
	{
		return container.Resolve<LocalLeaderboardsModel>().LoadAsync();
	}

	/// <summary>
	/// Adds no bindings; LocalLeaderboardsInstaller binds the model.
	/// </summary>
	public override void InstallBindings()
	{
	}
}
