using BeatSaber.Destinations;
using BeatSaber.Init;
using BGLib.DotnetExtension.CommandLine;
using BGLib.Polyglot;
using UnityEngine;
using Zenject;

/// <summary>
/// Binds the app's main systems, then, once everything is installed, applies the loaded settings
/// and selects the language.
/// </summary>
public class MainSystemInit : MonoBehaviour
{
	[SerializeField] private MenuTransitionsHelper _menuTransitionsHelper;
	[SerializeField] private FadeInOutController _fadeInOutController;
	[SerializeField] private EnvironmentInfoSO[] _environmentInfos;

	[Inject] private readonly IFactory<LocalizationLanguage> _languageFactory;

	public void InstallBindings(DiContainer container, bool isTestContext)
	{
		container.Bind<InitialDestinationController>().AsSingle();
		container.Bind<GameScenesManager>().AsSingle();
		container.Bind<MenuTransitionsHelper>().FromInstance(_menuTransitionsHelper).AsSingle();
		container.Bind<FadeInOutController>().FromInstance(_fadeInOutController).AsSingle();
		container.Bind<PlayerDataFileModel>().AsSingle();
		container.Bind<PlayerDataModel>().AsSingle();
		container.Bind<ColorSchemesSettings>()
				.FromResolveGetter<PlayerDataModel, ColorSchemesSettings>(model => model.playerData.colorSchemesSettings).AsSingle();
		container.Bind<BeatmapLevelsModel>().AsSingle();
		container.Bind<EnvironmentsListModel>().FromInstance(new EnvironmentsListModel(_environmentInfos)).AsSingle();
		container.Bind<AudioClipAsyncLoader>().AsSingle();
		container.Bind<BeatmapDataLoader>().AsSingle();
		container.Bind<BeatmapLevelsEntitlementModel>().AsSingle();
		container.Bind<IFactory<LocalizationLanguage>>().To<LanguageFactory>().AsSingle();

		// The recording tool is there only when an option asks for it. The arguments are null where
		// the context is installed directly, without the preload that parses them.
		var commandLineArguments = container.Resolve<CommandLineParserResult>();
		bool performanceRecording = commandLineArguments?.Contains(InitArguments.kPerformanceRecordingOption) == true;
		bool recordingToolScene = commandLineArguments?.Contains(InitArguments.kRecordingToolSceneOption) == true;
		if (performanceRecording || recordingToolScene)
		{
			container.Bind<RecordingToolManager>()
					.FromInstance(new RecordingToolManager(performanceRecording, recordingToolScene)).AsSingle();
		}
	}

	public void Init(SettingsApplicatorSO settingsApplicator)
	{
		settingsApplicator.ApplyAll();
		Localization.language = _languageFactory.Create();
		Debug.Log($"[MainSystemInit] Language: {Localization.language}");
	}
}
