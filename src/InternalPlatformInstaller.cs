/*
 * Chooses platform-side model implementations for the container according to whether the app runs
 * in Test mode. Test runs get mock beatmap-asset and additional-content models, and other runs get
 * Steam ones. The run mode is read once in the constructor, and InstallBindings then calls the
 * three bind helpers. The initial-data asset for the mock content model is bound only in test
 * mode, next to the mock model.
 */
using BGLib.Polyglot;
using DataModels;
using Zenject;

public class InternalPlatformInstaller : Installer<AppInitSetupData, MockPlatformAdditionalContentModelInitialDataSO, InternalPlatformInstaller>
{
    private readonly bool _isTest;
    private readonly MockPlatformAdditionalContentModelInitialDataSO _mockPlatformAdditionalContentModelInitialData;

    public InternalPlatformInstaller(AppInitSetupData appInitSetupData, MockPlatformAdditionalContentModelInitialDataSO mockPlatformAdditionalContentModelInitialData)
    {
        // The run mode is copied into a bool once here, so later changes to runMode on the setup
        // data do not change which bindings are chosen.
        _isTest = appInitSetupData.runMode == AppInitSetupData.RunMode.Test;
        _mockPlatformAdditionalContentModelInitialData = mockPlatformAdditionalContentModelInitialData;
    }

    public override void InstallBindings()
    {
        BindAnalyticsModel();
        BindAdditionalContentModel();
        BindBeatmapDataAssetFileModel();
    }

    private void BindAnalyticsModel()
    {
        if (_isTest)
        {
            Container.Bind<IAnalyticsModel>().To<NoAnalyticsModel>().AsSingle();
        }
        else
        {
            Container.Bind<IAnalyticsModel>().To<NoAnalyticsModel>().AsSingle();
        }
    }

    private void BindBeatmapDataAssetFileModel()
    {
        if (_isTest)
        {
            // BindInterfacesAndSelfTo makes one shared instance resolvable both by its concrete
            // type and by each interface it implements.
            Container.BindInterfacesAndSelfTo<MockBeatmapDataAssetFileModel>().AsSingle();
        }
        else
        {
            Container.BindInterfacesAndSelfTo<SteamBeatmapDataAssetFileModel>().AsSingle();
        }
    }

    private void BindAdditionalContentModel()
    {
        if (_isTest)
            BindMockPlatformAdditionalContentModel();
        else
            Container.BindInterfacesAndSelfTo<SteamPlatformAdditionalContentModel>().AsSingle();
    }

    private void BindMockPlatformAdditionalContentModel()
    {
        // Makes the serialized initial-data asset injectable as a single instance before the mock
        // content model is bound.
        Container.Bind<MockPlatformAdditionalContentModelInitialDataSO>().FromScriptableObject(_mockPlatformAdditionalContentModelInitialData).AsSingle();
        Container.BindInterfacesAndSelfTo<MockPlatformAdditionalContentModel>().AsSingle();
    }
}
