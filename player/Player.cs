/*
 * Runs the game's start-up without a screen. Main fills the asset catalog, then Run gives the
 * player loop a factory for the first GameLoader and a check for when to stop. The catalog maps
 * scene keys to actions and asset keys to built ScriptableObjects. The init scene's action builds
 * AppInit and stores its MenuTransitionsHelper in _transitions. The other scene actions read their
 * setup data from that helper, so AppInit must be built before they run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using BeatSaber.Destinations;
using BeatSaber.GraphQL;
using BGLib.AppFlow.Initialization;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Zenject;

/// <summary>
/// Does the engine's part: fills the Addressables catalog with what the build holds, creates the
/// first scene's GameLoader and runs the player loop. It plays the scenes that wait for the player.
/// </summary>
public static class Player
{
	private static TextReader _input;
	/// <summary>
	/// Null until AppInit is built, so the catalog's scene actions that read it must run after
	/// that.
	/// </summary>
	private static MenuTransitionsHelper _transitions;
	/// <summary>
	/// The wrapper that watches the first destination; null until AppInit is built, and reset by
	/// each Run.
	/// </summary>
	private static OpenedDestinationResolver _firstDestination;
	private static Task _inputEnded;

	public static void Main()
	{
		FillCatalog();
		Run(Console.In);
	}

	/// <summary>
	/// Clears the catalog first, so a second call replaces the entries rather than adding to old
	/// ones.
	/// </summary>
	public static void FillCatalog()
	{
		var catalog = Addressables.catalog;
		catalog.Clear();
		catalog[GameLoader.kInitSceneAssetLabel] = (Action)BuildAppInitScene;
		catalog["HealthWarning"] = (Action)PlayHealthWarning;
		catalog["ShaderWarmup"] = (Action)(() => _transitions.shaderWarmupSceneSetupData.sceneSetupData.taskCompletionSource.SetResult(true));
		catalog["RecordingTool"] = (Action)(() => _transitions.recordingToolScenesTransitionSetupData.sceneSetupData.taskCompletionSource.SetResult(true));
		catalog["StartupError"] = (Action)(() =>
				Debug.Log($"[StartupError] {_transitions.startupErrorScenesTransitionSetupData.sceneSetupData.title}: {_transitions.startupErrorScenesTransitionSetupData.sceneSetupData.subtitle}"));
		catalog["AllBeatmapCharacteristicsCollection"] =
				Asset<BeatmapCharacteristicCollectionSO>(("_serializedNames", new[] { "Standard", "OneSaber", "NoArrows" }));
		catalog["TextMeshProFont"] = new[] { Asset<TMP_FontAsset>(("name", "Regular")), Asset<TMP_FontAsset>(("name", "Bold")) };
	}

	/// <summary>
	/// Runs until Application.Quit, or until the first destination is open and the input has ended.
	/// </summary>
	public static void Run(TextReader input)
	{
		_input = input;
		_firstDestination = null;
		_inputEnded = null;
		PlayerLoop.Run(() => new GameObject("GameLoader").AddComponent<GameLoader>(), () =>
		{
			// Comparing with != true also counts a wrapper that is not yet built, or a task not
			// yet started, as not done.
			if (_firstDestination?.task?.IsCompleted != true)
			{
				return false;
			}
			// The ??= starts the drain only on the first check after the destination opens, and
			// later checks poll the same task. With two lines left, the drain reads both, ReadLine
			// then returns null, and the next check returns true.
			_inputEnded ??= Task.Run(() => { while (input.ReadLine() != null) { } });
			return _inputEnded.IsCompleted;
		});
	}

	/// <summary>
	/// Reads one line on a thread-pool thread so the loop keeps running. Null, the end of input,
	/// fails the task with AppQuitRequestedException; any line, even an empty one, completes it
	/// with true.
	/// </summary>
	private static async void PlayHealthWarning()
	{
		var taskCompletionSource = _transitions.healthWarningScenesTransitionSetupData.sceneSetupData.taskCompletionSource;
		Debug.Log("[HealthWarning] Press Enter to continue");
		if (await Task.Run(_input.ReadLine) == null)
		{
			taskCompletionSource.SetException(new AppQuitRequestedException());
		}
		else
		{
			taskCompletionSource.SetResult(true);
		}
	}

	/// <summary>
	/// The "AppInit" scene: its context with the installers in scene order and their serialized
	/// fields.
	/// </summary>
	private static void BuildAppInitScene()
	{
		var scene = new GameObject("AppInit");
		T Component<T>(params (string, object)[] fields) where T : Component, new() => Set(scene.AddComponent<T>(), fields);

		_transitions = Component<MenuTransitionsHelper>();
		// Gives each private instance field a new object of its type, whose _scenes names the
		// scene: a HealthWarningScenesTransitionSetupDataSO field gets HealthWarning, the same key
		// the catalog holds.
		foreach (var field in typeof(MenuTransitionsHelper).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			var sceneName = field.FieldType.Name.Replace("ScenesTransitionSetupDataSO", "");
			field.SetValue(_transitions, Set(Activator.CreateInstance(field.FieldType), ("_scenes", new[] { sceneName })));
		}
		var networkConfig = Asset<NetworkConfigSO>(("_masterServerHostName", "localhost"), ("_masterServerPort", 2328),
				("_serviceEnvironment", "Local"), ("_graphUrl", "http://localhost/graph"), ("_graphAppId", "local"));
		var environments = new[]
		{
			Asset<EnvironmentInfoSO>(("_serializedName", "DefaultEnvironment"), ("_environmentType", EnvironmentType.Normal)),
			Asset<EnvironmentInfoSO>(("_serializedName", "CircleEnvironment"), ("_environmentType", EnvironmentType.Circle)),
		};
		var achievements = new[] { new AchievementIdsModelSO.AchievementIdData { achievementId = "FirstLevel" } };
		var context = Component<AsyncSceneContext>();
		var installers = new List<MonoInstaller>
		{
			Component<AppInitSetupInstaller>(),
			Component<AppStaticSettingsInstaller>(("_appStaticSettings", Asset<AppStaticSettingsSO>(("_enableCustomLevels", true)))),
			Component<FileStorageInstaller>(),
			Component<TelemetryModelInstaller>(),
			Component<BeatSaberInit>(("_asyncSceneContext", context),
					("_mainSystemInit", Component<MainSystemInit>(("_menuTransitionsHelper", _transitions),
							("_fadeInOutController", Component<FadeInOutController>()), ("_environmentInfos", environments))),
					("_questSettingsApplicator", Asset<SettingsApplicatorSO>()), ("_standaloneSettingsApplicator", Asset<SettingsApplicatorSO>())),
			Component<LocalLeaderboardsInstaller>(("_localLeaderboardsSettings", Asset<LocalLeaderboardsSettingsSO>())),
			Component<TextMeshProInstaller>(),
			Component<BeatmapCharacteristicInstaller>(),
			Component<CustomLevelsSettingsAsyncInstaller>(),
			Component<PlayerDataAsyncLoader>(),
			Component<MainSettingsAsyncLoader>(("_networkConfig", networkConfig),
					("_hapticFeedbackControllerPrefab", new GameObject("HapticFeedbackController").AddComponent<HapticFeedbackManager>()),
					("_audioManagerConfig", Asset<AudioManagerConfigSO>())),
			Component<LocalLeaderboardsAsyncLoader>(),
			Component<PlatformInstaller>(("_appIdentification", Asset<AppIdentificationSO>(("_appId", 1L))),
					("_networkConfig", networkConfig), ("_achievementIdsModel", Asset<AchievementIdsModelSO>(("_achievementsIds", achievements))),
					("_mockPlatformAdditionalContentModelInitialData", Asset<MockPlatformAdditionalContentModelInitialDataSO>()),
					("_graphQLClientProviderInstaller", Asset<GraphQLClientProviderInstallerSO>())),
		};
		Set(context, ("_monoInstallers", installers));

		// Watches the first destination open, so that the run can end by itself.
		var firstDestination = _firstDestination = new OpenedDestinationResolver();
		// Runs after install, once the container can resolve. It wraps the resolver and registers
		// the wrapper, so each InitializeScenesAsync call passes through it. The local copy keeps
		// the handler on this scene's wrapper even if a later Run clears the field.
		context.PostInstall += () =>
		{
			firstDestination.resolver = context.Container.Resolve<InitialDestinationResolver>();
			context.Container.Resolve<InitialDestinationController>().SetDestinationResolver(firstDestination);
		};
	}

	private static T Asset<T>(params (string, object)[] fields) where T : ScriptableObject, new() =>
			Set(ScriptableObject.CreateInstance<T>(), fields);

	/// <summary>
	/// Sets serialized fields, as scene data would.
	/// </summary>
	public static T Set<T>(T target, params (string name, object value)[] fields)
	{
		// Each name is searched from the runtime type up through its base types, because a private
		// field is found only on the type that declares it. At each level a non-public instance
		// field is tried before a public property, and the first match ends the search. Every name
		// must exist somewhere in the chain; otherwise type becomes null and the next GetField
		// call throws.
		foreach (var (name, value) in fields)
		{
			for (var type = target.GetType(); ; type = type.BaseType)
			{
				if (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) is { } field)
				{
					field.SetValue(target, value);
					break;
				}
				if (type.GetProperty(name) is { } property)
				{
					property.SetValue(target, value);
					break;
				}
			}
		}
		return target;
	}

	/// <summary>
	/// Records the task of the scenes it opens, and each call replaces that task. PostInstall must
	/// set resolver before the first call.
	/// </summary>
	private sealed class OpenedDestinationResolver : IInitialDestinationResolver
	{
		public IInitialDestinationResolver resolver;
		public Task task;

		public Task InitializeScenesAsync() => task = resolver.InitializeScenesAsync();
	}
}
