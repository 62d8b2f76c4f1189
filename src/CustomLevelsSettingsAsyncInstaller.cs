/*
 * Decides before installation whether custom levels are enabled, then binds that flag along with
 * both custom level providers. The asynchronous path also asks both providers at the same time
 * whether levels exist. It enables custom levels only if at least one of them answers true.
 */
using System.Linq;
using System.Threading.Tasks;
using BGLib.AppFlow.Initialization;
using UnityEngine.ResourceManagement.AsyncOperations;
using Zenject;

public class CustomLevelsSettingsAsyncInstaller : AsyncInstaller
{
	readonly FileSystemCustomLevelProvider _fileSystemCustomLevelProvider = new FileSystemCustomLevelProvider();
	readonly StreamingAssetsCustomLevelProvider _streamingAssetsCustomLevelProvider = new StreamingAssetsCustomLevelProvider();

	private bool _customLevelsEnabled;

	/// <summary>
	/// The synchronous path copies the setting without querying the providers.
	/// </summary>
	protected override void LoadResourcesBeforeInstall(IInstallerRegistry registry, DiContainer container)
	{
		var appStaticSettings = container.Resolve<AppStaticSettingsSO>();
		_customLevelsEnabled = appStaticSettings.enableCustomLevels;
	}

	protected override async Task LoadResourcesBeforeInstallAsync(IInstallerRegistry registry, DiContainer container)
	{
		var appStaticSettings = container.Resolve<AppStaticSettingsSO>();
		_customLevelsEnabled = appStaticSettings.enableCustomLevels;

		if (appStaticSettings.enableCustomLevels)
		{
			var result = await Task.WhenAll(
					_fileSystemCustomLevelProvider.AreCustomLevelsAvailableAsync(),
					_streamingAssetsCustomLevelProvider.AreCustomLevelsAvailableAsync());

			// Example: file system false and streaming assets true gives enabled; both false gives
			// disabled.
			_customLevelsEnabled = result.Any(x => x);
		}
	}

	public override void InstallBindings()
	{
		Container.Bind<CustomLevelsSettings>().FromInstance(new CustomLevelsSettings(_customLevelsEnabled)).AsSingle();
		// Both providers are bound under ICustomLevelProvider whatever the flag says.
		Container.Bind<ICustomLevelProvider>().FromInstance(_fileSystemCustomLevelProvider);
		Container.Bind<ICustomLevelProvider>().FromInstance(_streamingAssetsCustomLevelProvider);
	}
}
