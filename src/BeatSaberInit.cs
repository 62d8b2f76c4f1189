/*
 * Drives app startup. Before preloading it parses the command-line arguments, then binds them
 * together with version, experiment, safe-area and settings services. It then sends loader and
 * installer timing telemetry and initializes the main system. When moving on, a local function
 * looks at command-line flags, the OpenXR runtime and the optional recording tool manager to pick
 * a startup destination. That destination overrides the controller's default under the
 * command-line source before scenes are initialized.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BeatSaber.Destinations;
using BeatSaber.Init;
using BGLib.AppFlow.Initialization;
using BGLib.Polyglot;
using Analytics.Model;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.XR.OpenXR;
using Zenject;
using BGLib.DotnetExtension.CommandLine;

public class BeatSaberInit : AppInit
{
	/// <summary>
	/// Resolves to the standalone applicator; this one instance is passed to the main system, bound
	/// and queued for injection.
	/// </summary>
	private SettingsApplicatorSO settingsApplicator => _standaloneSettingsApplicator;

	[SerializeField]
	MainSystemInit _mainSystemInit;
	[SerializeField]
	SettingsApplicatorSO _questSettingsApplicator;
	[SerializeField]
	SettingsApplicatorSO _standaloneSettingsApplicator;

	[Inject]
	LazyInject<PlayerDataModel> _playerDataModel;
	[Inject] private readonly InitialDestinationController _initialDestinationController;
	[Inject] private readonly TelemetryModel _telemetryModel;

	const string kInBuildGameVersion = "InBuildGameVersion";

	[LocalizationKey]
	private const string kMissingOpenXRRuntimeErrorTitle = "TITLE_MISSING_OPEN_XR_RUNTIME_ERROR";
	[LocalizationKey]
	private const string kMissingOpenXRRuntimeErrorSubtitle = "LABEL_MISSING_OPEN_XR_RUNTIME_ERROR";

	/// <summary>
	/// Set in PreloadAsync; InstallBindings binds whatever it holds at that moment, which is null
	/// if parsing has not run yet.
	/// </summary>
	private CommandLineParserResult commandLineArguments;

	protected override Task RepeatableSetupAsync()
	{
		_telemetryModel.SendAppLoadingEvent("async_loaders_loaded", asyncSceneContext.telemetryLoadersDurationMS);
		_telemetryModel.SendAppLoadingEvent("async_installers_loaded", asyncSceneContext.telemetryInstallersDurationMS);

		_mainSystemInit.Init(settingsApplicator);

		return Task.CompletedTask;
	}

	protected override Task TransitionToNextSceneAsync()
	{
		// Checks run in a fixed order: the missing OpenXR runtime error, then test modes, the
		// beatmap editor, the recording tool scene, and finally null for no override. Example:
		// with FPFC and no runtime name, the error is skipped, testMode becomes true and the main
		// menu is chosen. With performance recording enabled, test mode leads to
		// RecordingToolLaunch instead.
		Destination GetDestinationOverride()
		{
			RecordingToolManager recordingToolManager = Container.TryResolve<RecordingToolManager>();

			bool perfRecordMode = recordingToolManager != null && recordingToolManager.performanceRecordingEnabled;
			bool runtimeTestMode = commandLineArguments.Contains(InitArguments.kRunCommandOption);
			bool editorTestMode = commandLineArguments.Contains(InitArguments.kEditorModeOption);
			bool testMode = GetAppStartType() == AppStartType.RuntimeTest;
			testMode |= (perfRecordMode || runtimeTestMode);
			bool fpfc = commandLineArguments.Contains(InitArguments.kFPFCOption);

			if ((string.IsNullOrEmpty(OpenXRRuntime.name) && !fpfc) && !editorTestMode)
			{
				return new Destination(DestinationTarget.StartupError, null,
				new[]
				{
					Localization.Get(kMissingOpenXRRuntimeErrorTitle),
					Localization.Get(kMissingOpenXRRuntimeErrorSubtitle),
				});
			}

			bool recordingToolSceneMode = recordingToolManager is { showRecordingToolScene: true };
			// FPFC joins test mode only after the runtime check, so it both bypasses the OpenXR
			// error and routes to the main menu.
			testMode |= fpfc;
			if (testMode)
			{
				DestinationTarget targetTest =
						perfRecordMode ? DestinationTarget.RecordingToolLaunch : DestinationTarget.MainMenu;

				return new Destination(targetTest, null, null);
			}
			if (editorTestMode)
			{
				return new Destination(DestinationTarget.BeatmapEditor);
			}
			if (recordingToolSceneMode)
			{
				return new Destination(DestinationTarget.RecordingTool);
			}

			return null;
		}

		Destination destinationOverride = GetDestinationOverride();
		// Null keeps the destination the controller already holds.
		if (destinationOverride != null)
		{
			_initialDestinationController.OverrideDestination(DestinationSource.Cli, destinationOverride);
		}

		return _initialDestinationController.InitializeScenesAsync();
	}

	protected override Task PreloadAsync() {
		// Parse command-line arguments right before preloading so that Addressable Asset System is initialized before we do it.
		// This lets us use AssetReference-s.
		commandLineArguments = CommandLineParser.ParseCommandLine(CustomizableEnvironmentCommandLineArgsProvider.GetCommandLineArgs(),
				InitArguments.kProgramArgumentOptions.ToArray());

		return base.PreloadAsync();
	}
    public override void InstallBindings()
	{
		Container.Bind<CommandLineParserResult>().FromInstance(commandLineArguments).AsSingle();

		Container.Bind<string>().WithId(kInBuildGameVersion).FromInstance(GameVersionProvider.GetContentVersion().ToString()).NonLazy();
		Container.BindInterfacesAndSelfTo<GameVersionProvider>().FromNew().AsSingle().NonLazy();

		Container.Bind<IExperimentModel>().To<NoExperimentModel>().AsSingle();

		Container.Bind<SafeAreaRectChecker.InitData>().FromInstance(new SafeAreaRectChecker.InitData(false)).AsSingle();

		// Queued so that the container fills the injected members of these scene-assigned objects,
		// which it did not create, during its injection pass.
		Container.QueueForInject(_mainSystemInit);

		Container.Bind<SettingsApplicatorSO>().FromInstance(settingsApplicator).AsSingle();
		Container.QueueForInject(settingsApplicator);

		Container.BindInterfacesAndSelfTo<InitialDestinationResolver>().AsSingle();
		// Lets the main system add its own bindings, passing the test-context flag through.
		_mainSystemInit.InstallBindings(Container, isTestContext);
	}
}
