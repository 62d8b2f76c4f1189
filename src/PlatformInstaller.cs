/*
 * Creates the platform connection before bindings are installed, then registers it along with
 * feature-flag, gameplay-analytics and platform-specific services. The async preload builds
 * PlatformInitParams from serialized config, creates a Steam platform, finds or creates a
 * persistent AnalyticsManager, starts the analytics dispatcher setup without awaiting it, and
 * reports load time through TelemetryModel. Any exception there is treated as fatal. The sync
 * preload instead creates a mocked platform with appId 0. InstallBindings reads the _platform and
 * _analyticsManager fields that a preload set, then passes the remaining test-versus-Steam choices
 * to InternalPlatformInstaller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BGLib.AppFlow.Initialization;
using DataModels;
using UnityEngine;
using Zenject;
using OculusStudios.Platform.Core;
using OculusStudios.Platform.Steam;
using OSCE.Analytics;
using BeatGames.Analytics;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using BeatSaber.GraphQL;
using BeatSaber.FeatureFlags;
using BeatSaber.Analytics.Gameplay;
using Analytics.Model;

public class PlatformInstaller : AsyncInstaller
{
    [Inject] readonly AppInitSetupData _setupData;
    [SerializeField] private AppIdentificationSO _appIdentification;
    [SerializeField] private NetworkConfigSO _networkConfig;
    [SerializeField] private AchievementIdsModelSO _achievementIdsModel;
    [SerializeField] private MockPlatformAdditionalContentModelInitialDataSO _mockPlatformAdditionalContentModelInitialData;
    [SerializeField] private GraphQLClientProviderInstallerSO _graphQLClientProviderInstaller;

    private IPlatform _platform;
    private string _loggingCategory;
    /// <summary>
    /// The null-conditional makes a missing setup data compare as false, so that case counts as a
    /// non-test run.
    /// </summary>
    protected bool isRunningFromTests => _setupData?.runMode == AppInitSetupData.RunMode.Test;

    private AnalyticsManager _analyticsManager;

    /// <summary>
    /// Being async void, this returns to its caller at the first await, so _platform stays unset
    /// until CreateAsync completes.
    /// </summary>
    protected override async void LoadResourcesBeforeInstall(AsyncInstaller.IInstallerRegistry registry, DiContainer container)
    {
        UnityEngine.Debug.LogWarning("This method of launching the game is temporarily not supported. Please launch via GameInit.");

        _loggingCategory = "Mocked Platform";
        Debug.LogWarning($"[{_loggingCategory}] Called sync preload, this is not supported");
        // The mocked platform gets appId 0 instead of the configured id, and ToHashSet drops
        // duplicate achievement ids.
        var platformInitParams = new PlatformInitParams
        {
            appId = 0,
            logger = new PlatformLogger(_loggingCategory),
            graphApiUrl = _networkConfig.graphUrl,
            graphAppId = _networkConfig.graphAppId,
            achievementIdDefinitions= _achievementIdsModel.achievementsIds.Select(x => x.achievementId).ToHashSet()
        };
        _platform = await MockedPlatformFactory.CreateAsync(platformInitParams);
        UnityEngine.Debug.Log($"[{_loggingCategory}] Platform was initialized successfully.");
    }

    protected override async Task LoadResourcesBeforeInstallAsync(AsyncInstaller.IInstallerRegistry registry, DiContainer container)
    {
        try
        {
            // The measured time covers platform creation, the analytics manager lookup and the
            // telemetry resolve, but not the dispatcher setup, which is not awaited.
            var timer = Stopwatch.StartNew();
            _loggingCategory = "Steam";

            var platformInitParams = new PlatformInitParams
            {
                appId = _appIdentification.appId,
                logger = new PlatformLogger(_loggingCategory),
                graphApiUrl = _networkConfig.graphUrl,
                graphAppId = _networkConfig.graphAppId,
                achievementIdDefinitions = _achievementIdsModel.achievementsIds.Select(x => x.achievementId).ToHashSet()
            };
            _platform = await SteamPlatformFactory.CreateAsync(platformInitParams);
            Debug.Log($"[{_loggingCategory}] Platform was initialized successfully.");
            // This runs only after the platform was created. If CreateAsync throws,
            // _analyticsManager stays null, and InstallBindings then binds the no-op gameplay
            // dispatcher.
            _analyticsManager = FindOrCreateAnalyticsManager();
            var telemetry = container.Resolve<TelemetryModel>();
            // This is fire-and-forget: the telemetry model receives its dispatcher only later,
            // once the access token has arrived.
            UnityAsyncHelper.InvokeSafe(InitializeAnalyticsEventsDispatcherAsync, telemetry, _platform, _analyticsManager);
            timer.Stop();
            // Elapsed milliseconds are truncated to int, for example 1234 for a load of about 1.23
            // seconds.
            telemetry.SendAppLoadingEvent("platform_loaded", (int) timer.ElapsedMilliseconds);
        }
        catch (Exception e)
        {
            Debug.Log($"[{_loggingCategory}] Platform failed to initialize with the following exception: ");
            Debug.LogException(e);
            Debug.Log($"[{_loggingCategory}] Not being able to initialize the platform is a fatal error, quitting.");
            // Application.Quit has no effect in the Unity editor, so there execution continues
            // with _platform possibly unset.
            Application.Quit();
        }
    }

    /// <summary>
    /// Reuses the existing AnalyticsManager.Instance when there is one. Otherwise it creates a
    /// GameObject marked DontDestroyOnLoad, so the new manager survives scene loads.
    /// </summary>
    private static AnalyticsManager FindOrCreateAnalyticsManager()
    {
        var analyticsManager = AnalyticsManager.Instance;
        if (analyticsManager != null) return analyticsManager;
        var gameObject = new GameObject(nameof(AnalyticsManager));
        DontDestroyOnLoad(gameObject);
        analyticsManager = gameObject.AddComponent<AnalyticsManager>();
        return analyticsManager;
    }

    public override void InstallBindings()
    {
        Container.BindInterfacesAndSelfTo<PlatformUpdater>().AsSingle();
        // FromInstance binds whatever _platform holds at this moment, which is null if the preload
        // failed or has not finished.
        Container.Bind<IPlatform>().FromInstance(_platform).AsSingle();

        // The ScriptableObject installer must be injected first so that its own InstallBindings
        // can use this Container.
        Container.Inject(_graphQLClientProviderInstaller);
        _graphQLClientProviderInstaller.InstallBindings();

        if (!isRunningFromTests)
        {
            Container.BindInterfacesAndSelfTo<FeatureFlags>().AsSingle();
            Container.BindInterfacesAndSelfTo<FeatureFlagService>().AsSingle();
        }
        else{
            Container.BindInterfacesAndSelfTo<MockFeatureFlagService>().AsSingle();
        }

        // UnityEngine.Object's bool conversion is false both for null and for a destroyed manager.
        if (_analyticsManager)
        {
            // The factory receives the IFeatureFlagService bound just above. BindInterfacesTo
            // exposes the dispatcher only through its interfaces, not its concrete type.
            Container.BindInterfacesTo<GameplayEventsDispatcher>().FromResolveGetter<IFeatureFlagService, GameplayEventsDispatcher>(
                featureFlagService => new GameplayEventsDispatcher(featureFlagService, _analyticsManager, _networkConfig.graphAppId)).AsSingle();
        }
        else
        {
            Container.BindInterfacesAndSelfTo<NoopGameplayEventsDispatcher>().AsSingle();
        }
        
        InternalPlatformInstaller.Install(Container, _setupData, _mockPlatformAdditionalContentModelInitialData);
        
    }

    private static async Task InitializeAnalyticsEventsDispatcherAsync(TelemetryModel telemetry, IPlatform platform, AnalyticsManager analyticsManager)
    {
        // The dispatcher is built only after the cross-platform access token is returned.
        var accessToken = await platform.user.GetXPlatformAccessTokenAsync(false);
        var dispatcher = new AnalyticsEventsDispatcher(analyticsManager, accessToken);
        telemetry.SetEventDispatcher(dispatcher);
    }
}
