/*
 * Loads saved settings for the detected hardware category into one shared SettingsManager, by
 * either a blocking or an awaited path, then binds that manager and services built from it into
 * the Zenject container. InstallBindings reads those settings, so a load method must have filled
 * them first. Haptic and audio bindings are made on every run. In test run mode the method returns
 * before any INetworkConfig binding; otherwise it binds either a custom host and port config or
 * the serialized network config.
 */
using System;
using System.Threading.Tasks;
using BGLib.AppFlow.Initialization;
using BGLib.DotnetExtension.CommandLine;
using Main;
using UnityEngine;
using Zenject;

public class MainSettingsAsyncLoader : AsyncInstaller
{
    [SerializeField]
    private NetworkConfigSO _networkConfig;

    [SerializeField]
    private HapticFeedbackManager _hapticFeedbackControllerPrefab;
    
    [SerializeField]
    private AudioManagerConfigSO _audioManagerConfig;

    [Inject]
    private readonly AppInitSetupData _setupData;

    [Inject]
    private readonly CommandLineParserResult _commandLineParserResult;

    /// <summary>
    /// One instance, created when the installer is, that both load methods fill and InstallBindings
    /// hands to the container, so consumers see the loaded settings.
    /// </summary>
    private readonly SettingsManager _settingManager = SettingsManager.CreateUninitialized();
    /// <summary>
    /// If no setup data was injected, the null-conditional comparison yields false and the run is
    /// treated as a non-test run.
    /// </summary>
    protected bool isRunningFromTests => _setupData?.runMode == AppInitSetupData.RunMode.Test;
    protected override void LoadResourcesBeforeInstall(IInstallerRegistry registry, DiContainer container)
    {
        var storage = container.Resolve<IFileStorage>();
        var category = HardwareCategories.GetHardwareCategoryWithEditorOverride();
        _settingManager.settings = SettingsIO.Load(storage, category);
    }

    protected override async Task LoadResourcesBeforeInstallAsync(IInstallerRegistry registry, DiContainer container)
    {
        var storage = container.Resolve<IFileStorage>();
        var category = HardwareCategories.GetHardwareCategoryWithEditorOverride();
        _settingManager.settings = await SettingsIO.LoadAsync(storage, category);
    }

    public override void InstallBindings()
    {
        // Bound before the dependent bindings, which read settings from the same instance.
        Container.Bind<SettingsManager>().FromInstance(_settingManager).AsSingle();
        InstallBindingsThatRelyOnSettings();
    }
    
    private void InstallBindingsThatRelyOnSettings()
    {   
        Container
            .Bind<SongPreviewPlayer.InitData>()
            .FromInstance(new SongPreviewPlayer.InitData(_settingManager.settings.audio.ambientVolumeScale))
            .AsSingle();
        
        Container
            .Bind(typeof(HapticFeedbackManager), typeof(RumbleHapticFeedbackPlayer))
            .FromComponentInNewPrefab(_hapticFeedbackControllerPrefab)
            .AsSingle();
        // IfNotBound keeps any IHapticFeedbackPlayer already registered; only when none exists
        // does the unsupported player become the fallback.
        Container
            .Bind<IHapticFeedbackPlayer>()
            .To<UnsupportedAdvancedHapticsPlayer>()
            .AsSingle()
            .IfNotBound();
        
        Container
            .Bind<AudioManagerConfigSO>()
            .FromInstance(_audioManagerConfig)
            .AsSingle();
        
        Container
            .Bind<AudioManager>()
            .AsSingle();
        
        // Test runs leave INetworkConfig unbound entirely.
        if (isRunningFromTests)
        {
            return;
        }

        if (_settingManager.settings.customServer.useCustomEnvironment)
        {
            // The port suffix, if any, is lowercased along with the host, which does not affect
            // the digits.
            string hostName = _settingManager.settings.customServer.hostName.ToLower();
            int port = _networkConfig.masterServerPort;
            if (hostName.Contains(":"))
            {
                var split = hostName.Split(':');
                hostName = split[0];
                // A host without a colon or a number after it keeps masterServerPort; "host:7000"
                // becomes host "host" and port 7000. Only the first two colon-separated parts are read.
                port = int.TryParse(split[1], out var parsedPort) ? parsedPort : port;
            }
            var customNetworkConfig = new CustomNetworkConfig(_networkConfig, hostName, port, _settingManager.settings.customServer.forceGameLiftEnvironment);
            // The logged environment comes from the serialized config, not from the custom one.
            Debug.LogWarning($"[MainSystemInit] Custom Server Environment: {hostName}:{port}, {_networkConfig.serviceEnvironment.ToString()}");
            Container.Bind<INetworkConfig>().FromInstance(customNetworkConfig).AsSingle();    
        }
        else
        {
            Container.Bind<NetworkConfigSO>().FromScriptableObject(_networkConfig).AsSingle();
            Debug.Log("[MainSystemInit] Network Service Environment: " + _networkConfig.serviceEnvironment.ToString());
            // FromResolve makes INetworkConfig return the NetworkConfigSO singleton bound above
            // rather than a second instance.
            Container.Bind<INetworkConfig>().To<NetworkConfigSO>().FromResolve();    
        }
        
    }
}
