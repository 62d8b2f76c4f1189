/*
 * Turns the controller's initial destination into a sequence of scene transitions. Initialize
 * registers the resolver with InitialDestinationController. InitializeScenesAsync then optionally
 * shows the health warning and shader warm-up scenes, waiting for each to signal completion, and
 * dispatches on the destination stage to replace or push the matching scenes. Standard level and
 * credits destinations can load the main menu first, so that finishing pops back to it. Quit and
 * restart requests thrown during the sequence either end the app or reopen the app-init scenes.
 */
using System;
using System.Threading.Tasks;
using BeatSaber.Destinations;
using UnityEngine;
using Zenject;

public class InitialDestinationResolver : IInitializable, IInitialDestinationResolver
{
    [Inject] private readonly BeatmapLevelsModel _beatmapLevelsModel;
    [Inject] private readonly InitialDestinationController _controller;
    [Inject] private readonly GameScenesManager _gameScenesManager;
    [Inject] private readonly BeatmapCharacteristicCollection characteristicCollection;
    [Inject] private readonly EnvironmentsListModel _environmentsListModel;
    [Inject] private readonly AudioClipAsyncLoader _audioClipAsyncLoader;
    [Inject] private readonly SettingsManager _settingsManager;
    [Inject] private readonly BeatmapDataLoader _beatmapDataLoader;
    [Inject] private readonly PlayerDataFileModel _playerDataFileModel;
    [Inject] private readonly BeatmapLevelsEntitlementModel _beatmapLevelsEntitlementModel;
    [Inject] private readonly ColorSchemesSettings _colorSchemesSettings;
    [Inject] private readonly MenuTransitionsHelper _transitions;
    [Inject] private readonly PlayerDataModel _playerDataModel;
    /// <summary>
    /// Optional, so it may be null; both recording tool paths throw when it is missing.
    /// </summary>
    [InjectOptional] private readonly RecordingToolManager _recordingToolManager;

    /// <summary>
    /// Kept for the level-finish handler, which reads loadMenu and levelStartParameters from it
    /// after the level ends.
    /// </summary>
    private Destination _lastDestination;

    /// <summary>
    /// Registers this object with the controller as its destination resolver.
    /// </summary>
    public void Initialize()
    {
        _controller.SetDestinationResolver(this);
    }

    /// <summary>
    /// The warnings run in order before the target and each is fully awaited, because each one
    /// replaces the scenes and the target transition must come after them.
    /// </summary>
    public async Task InitializeScenesAsync()
    {
        try
        {
            var targetDestination = _controller.initialDestination;
            _lastDestination = targetDestination;

            if (targetDestination.requiresHealthWarning)
            {
                await PresentHealthWarningAsync();
            }

            if (targetDestination.stage.RequiresShaderWarmup())
            {
                await PresentShaderWarmUpAsync();
            }

            await GoToTargetDestinationAsync(targetDestination);

        }
        catch (AppQuitRequestedException _)
        {
            // The fade controller is resolved from the container of the currently loaded scenes,
            // so the screen fades out immediately before the quit call.
            _gameScenesManager.currentScenesContainer.Resolve<FadeInOutController>().FadeOutInstant();
           Application.Quit();
        }
        catch (AppRestartRequestedException _)
        {
            // Restart resets the app-init transition data to its defaults and clears all scenes
            // before reopening them.
            var setupData = _transitions.appInitScenesTransitionSetupData;
            setupData.InitAsDefault();
            _gameScenesManager.ClearAndOpenScenes(setupData);
        }
    }

    /// <summary>
    /// Each supported stage maps to one transition method. MultiplayerMatchmaking and
    /// CampaignLevelResultsScreen throw NotImplementedException, any other value throws
    /// ArgumentOutOfRangeException, and InitializeScenesAsync catches neither.
    /// </summary>
    private async Task GoToTargetDestinationAsync(Destination targetDestination)
    {
        switch (targetDestination.stage)
        {
            case DestinationTarget.MainMenu:
                await GoToMainMenuAsync();
                break;
            case DestinationTarget.BeatmapEditor:
                await GoToBeatmapEditorAsync();
                break;
            case DestinationTarget.StartupError:
                await GoToStartupErrorAsync(targetDestination);
                break;
            case DestinationTarget.StandardLevel:
                await GoToStandardLevelAsync(targetDestination);
                break;
            case DestinationTarget.RecordingTool:
                await GoToRecordingToolAsync();
                break;
            case DestinationTarget.RecordingToolLaunch:
                await LaunchRecordingToolAsync();
                break;
            case DestinationTarget.Tutorial:
                await GoToTutorialAsync(targetDestination);
                break;
            case DestinationTarget.Credits:
                await GoToCreditsAsync(targetDestination);
                break;
            case DestinationTarget.MultiplayerMatchmaking:
            case DestinationTarget.CampaignLevelResultsScreen:
                throw new NotImplementedException($"Game State {targetDestination.stage} is not implemented");
            default:
                throw new ArgumentOutOfRangeException($"Unexpected stage {targetDestination.stage}");
        }
    }

    /// <summary>
    /// Starts the recording tool directly without loading its scene, then yields briefly.
    /// </summary>
    private async Task LaunchRecordingToolAsync()
    {
        if (_recordingToolManager == null)
        {
            throw new InvalidOperationException("Could not find recording tool manager for transition to RecordingTool");
        }

        _recordingToolManager.Run();
        await DelaySmallAmountOfTime();
    }
    /// <summary>
    /// Loads the recording tool scene and waits until that scene completes the setup data's task
    /// before running the tool.
    /// </summary>
    private async Task GoToRecordingToolAsync()
    {
        var transition = _transitions.recordingToolScenesTransitionSetupData;
        var setupData = new RecordingToolSceneSetupData();
        transition.Init(setupData);

        await _gameScenesManager.ReplaceScenesAsync(transition);
        await setupData.taskCompletionSource.Task;

        if (_recordingToolManager == null)
        {
            throw new InvalidOperationException("Could not find recording tool manager for transition to RecordingTool");
        }

        _recordingToolManager.Run();
    }

    /// <summary>
    /// Returns a one-millisecond delay, awaited after loading the main menu and after launching the
    /// recording tool.
    /// </summary>
    private static Task DelaySmallAmountOfTime()
    {
        return Task.Delay(1);
    }


    /// <summary>
    /// With loadMenu, the menu first replaces the current scenes and the level is pushed on top, so
    /// the finish handler can pop back to the menu. Otherwise the level is pushed onto whatever is
    /// already loaded.
    /// </summary>
    private async Task GoToStandardLevelAsync(Destination targetDestination)
    {
        if (targetDestination.loadMenu)
        {
            await GoToMainMenuAsync();
            await DelaySmallAmountOfTime();
        }

        var transition = _transitions.standardLevelScenesTransitionSetupData;
        InitializeStandardLevelSetupData(transition, targetDestination);

        
        await _gameScenesManager.PushScenesAsync(transition);
    }

    /// <summary>
    /// The two arguments are the title and subtitle, as BeatSaberInit builds them; any other count
    /// throws before a transition starts.
    /// </summary>
    private async Task GoToStartupErrorAsync(Destination targetDestination)
    {
        var arguments = targetDestination.arguments;
        if (arguments.Length != 2)
        {
            throw new InvalidOperationException(
                    $"It was expected that Startup Error had 2 string arguments, but {arguments.Length} was found.");
        }

        var transition = _transitions.startupErrorScenesTransitionSetupData;
        transition.Init(new StartupErrorSceneSetupData(arguments[0], arguments[1]));

        await _gameScenesManager.ReplaceScenesAsync(transition);
    }

    /// <summary>
    /// Pushes the tutorial using the current player's specific settings and the destination's
    /// additional information.
    /// </summary>
    private async Task GoToTutorialAsync(Destination targetDestination)
    {
        var transition = _transitions.tutorialScenesTransitionSetupData;
        transition.Init(_playerDataModel.playerData.playerSpecificSettings, _environmentsListModel,
                targetDestination.levelStartParameters.additionalInformation);

        await _gameScenesManager.PushScenesAsync(transition);
    }

    /// <summary>
    /// The finish handler is attached only when the menu is loaded underneath, so only then does
    /// finishing the credits pop back to it.
    /// </summary>
    private async Task GoToCreditsAsync(Destination targetDestination)
    {
        var transition = _transitions.creditsScenesTransitionSetupData;
        transition.Init();

        if (targetDestination.loadMenu)
        {
            transition.didFinishEvent += HandleCreditsTransitionDone;
            await GoToMainMenuAsync();
            await DelaySmallAmountOfTime();
        }

        await _gameScenesManager.PushScenesAsync(transition);
    }

    private void HandleCreditsTransitionDone(CreditsScenesTransitionSetupDataSO setupData)
    {
        setupData.didFinishEvent -= HandleCreditsTransitionDone;
        // Pops the credits scenes with a 1.3 second value, the same one used after a cleared or
        // failed level.
        _gameScenesManager.PopScenes(1.3f);
    }

    private async Task GoToBeatmapEditorAsync()
    {
        var transition = _transitions.beatmapEditorScenesTransitionSetupData;
        transition.Init(true);

        await _gameScenesManager.ReplaceScenesAsync(transition);
    }

    /// <summary>
    /// Replaces all current scenes with the main menu scenes.
    /// </summary>
    private async Task GoToMainMenuAsync()
    {
        var transition = _transitions.menuScenesTransitionSetupData;
        transition.Init();

        await _gameScenesManager.ReplaceScenesAsync(transition);
    }

    /// <summary>
    /// Returns only after the warm-up scene completes the setup data's task, not just after it
    /// loads.
    /// </summary>
    private async Task PresentShaderWarmUpAsync()
    {
        var transition = _transitions.shaderWarmupSceneSetupData;
        var sceneSetupData = new ShaderWarmupSceneSetupData();
        transition.Init(sceneSetupData);

        await _gameScenesManager.ReplaceScenesAsync(transition);
        await sceneSetupData.taskCompletionSource.Task;
    }

    /// <summary>
    /// Same pattern as the shader warm-up: the health warning must signal completion through its
    /// task before startup continues.
    /// </summary>
    private async Task PresentHealthWarningAsync()
    {
        var transition = _transitions.healthWarningScenesTransitionSetupData;
        var sceneSetupData = new HealthWarningSceneSetupData();
        transition.Init(sceneSetupData);

        await _gameScenesManager.ReplaceScenesAsync(transition);
        await sceneSetupData.taskCompletionSource.Task;
    }

    /// <summary>
    /// Resolves the key, the level, the player settings and the environment and color overrides,
    /// then initializes the level transition and hooks its finish event. A missing level or a
    /// missing override environment throws InvalidOperationException.
    /// </summary>
    private void InitializeStandardLevelSetupData(StandardLevelScenesTransitionSetupDataSO setupData, Destination targetDestination)
    {
        LevelStartDestinationParameters levelStartParameters = targetDestination.levelStartParameters;
        BeatmapKey beatmapKey = levelStartParameters.beatmapKey.ToStruct(characteristicCollection);
        BeatmapLevel beatmapLevel = _beatmapLevelsModel.GetBeatmapLevel(beatmapKey.levelId);
        if (beatmapLevel == null)
        {
            throw new InvalidOperationException($"Beatmap level '{beatmapKey.levelId}' not found");
        }

        var playerDataFile = _playerDataFileModel.Load();
        // Custom player settings from the destination take priority; otherwise the settings loaded
        // from the player data file are used.
        PlayerSpecificSettings playerSpecificSettings = levelStartParameters.customPlayerSpecificSettings ?? playerDataFile.playerSpecificSettings;

        OverrideEnvironmentSettings overrideEnvironmentSettings = null;
        GameplayEnvironmentOverride environmentOverride = levelStartParameters.environmentOverride;
        if (environmentOverride.overrideEnvironment)
        {
            var environment = environmentOverride.environment;
            EnvironmentInfoSO environmentInfo = _environmentsListModel.GetEnvironmentInfoBySerializedName(environment);
            if (environmentInfo == null)
            {
                throw new InvalidOperationException($"Environment '{environment}' not found");
            }

            overrideEnvironmentSettings = new OverrideEnvironmentSettings
            {
                overrideEnvironments = true
            };
            // Only the entry for the override environment's own type is set.
            overrideEnvironmentSettings.SetEnvironmentInfoForType(environmentInfo.environmentType, environmentInfo);
        }

        ColorScheme overrideColorScheme = null;
        if (environmentOverride.overrideColorScheme)
        {
            // The color scheme override does not depend on the environment override and can apply
            // on its own.
            overrideColorScheme = _colorSchemesSettings.GetColorSchemeForId(environmentOverride.colorScheme);
        }

        setupData.Init(levelStartParameters.gameMode.ToString(),
                ref beatmapKey, beatmapLevel, overrideEnvironmentSettings, overrideColorScheme,
                environmentOverride.overrideLightshowColors, levelStartParameters.gameplayModifiers, playerSpecificSettings,
                levelStartParameters.practiceSettings, _environmentsListModel, _audioClipAsyncLoader, _settingsManager,
                levelStartParameters.additionalInformation, _beatmapDataLoader,
                _beatmapLevelsEntitlementModel, _beatmapLevelsModel);

        setupData.didFinishEvent -= HandleStandardLevelScenesTransitionSetupDataSODidFinish;
        setupData.didFinishEvent += HandleStandardLevelScenesTransitionSetupDataSODidFinish;

        void HandleStandardLevelScenesTransitionSetupDataSODidFinish(
                StandardLevelScenesTransitionSetupDataSO standardLevelScenesTransitionSetupData,
                LevelCompletionResults levelCompletionResults)
        {
            // Unsubscribes first so the handler runs only for the first finish.
            setupData.didFinishEvent -= HandleStandardLevelScenesTransitionSetupDataSODidFinish;
            if (_lastDestination?.levelStartParameters == null)
            {
                throw new InvalidOperationException("Finished level last level was not set properly.");
            }

            if (_lastDestination.loadMenu)
            {
                Debug.Log("Popping scenes");

                // Example: a Cleared or Failed level pops over 1.3 seconds, and any other end
                // state uses 0.35 seconds.
                float transitionDuration =
                        (levelCompletionResults.levelEndStateType == LevelCompletionResults.LevelEndStateType.Cleared ||
                         levelCompletionResults.levelEndStateType == LevelCompletionResults.LevelEndStateType.Failed) ? 1.3f : 0.35f;

                _gameScenesManager.PopScenes(transitionDuration);
            }
            else
            {
                Debug.Log("Replacing scenes");
                // Without a menu underneath there is nothing to pop back to, so the scenes are
                // replaced using the setup data that just finished.
                _gameScenesManager.ReplaceScenes(standardLevelScenesTransitionSetupData);
            }
        }
    }
}
