/*
 * Reads the saved player data file as raw text during preload, through the IFileStorage resolved
 * from the given container. It then exposes that text as a string bound with id "SavedPlayerData".
 * The sync and async preload paths write to the same field.
 */
using System.Threading.Tasks;
using BGLib.AppFlow.Initialization;
using UnityEngine;
using Zenject;

public class PlayerDataAsyncLoader : AsyncInstaller
{
    private string _playerDataContent;

    protected override void LoadResourcesBeforeInstall(IInstallerRegistry registry, DiContainer container)
    {
        var fileSystem = container.Resolve<IFileStorage>();
        _playerDataContent = PlayerDataFileModel.LoadAsString(fileSystem);
    }
    protected override async Task LoadResourcesBeforeInstallAsync(AsyncInstaller.IInstallerRegistry registry, DiContainer container)
    {
        var fileSystem = container.Resolve<IFileStorage>();
        _playerDataContent = await PlayerDataFileModel.LoadAsStringAsync(fileSystem);
    }

    public override void InstallBindings()
    {
        // The content read by a preload is bound as-is, so it is null if no preload ran.
        Container.Bind<string>().WithId("SavedPlayerData").FromInstance(_playerDataContent).AsSingle();
    }
}
