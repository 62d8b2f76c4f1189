/*
 * Checks which scenes open depending on command-line options, console input and destinations
 * handed to InitialDestinationController, reading the scene transitions back from the log.
 * StartWithALevel boots with one custom level, and OpenAsync sends a level-start destination as if
 * it came from the command line, then awaits scene setup. Some tests finish the opened level to
 * check how it closes. Another test replaces the health-warning catalog entry to raise a restart
 * request once.
 */
using System;
using System.Threading.Tasks;
using BeatSaber.Destinations;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;
using static Game;

public class DestinationTests
{
	[Fact]
	public void WithoutRuntimeTheStartupErrorOpens()
	{
		// With no options and no XR runtime, the empty scene stack is replaced by the startup
		// error.
		Start(new string[0]);

		Assert.Contains("Replace [] with [StartupError]", log);
		Assert.Contains("[StartupError] No OpenXR runtime: Install an OpenXR runtime", log);
	}

	/// <summary>
	/// Each row gives an option, console input, expected log fragments separated by '|', and text
	/// that must not appear; for example, an empty option with a newline as input moves from
	/// HealthWarning to ShaderWarmup, while with no input the log shows a fade-out and no
	/// ShaderWarmup.
	/// </summary>
	[Theory]
	[InlineData("--run", "", "Replace [ShaderWarmup] with [Menu]", "HealthWarning")]
	[InlineData("--editor", "", "Replace [ShaderWarmup] with [BeatmapEditor]", "[Menu]")]
	[InlineData("", "\n", "Replace [HealthWarning] with [ShaderWarmup]", "Quit")]
	[InlineData("", "", "Faded out", "[ShaderWarmup]")]
	[InlineData("--recording-tool", "\n", "with [RecordingTool]|Running, performance recording off", "[Menu]")]
	[InlineData("--perf-recording", "", "[RecordingToolManager] Running, performance recording on", "[RecordingTool]")]
	public void OptionsAndInputPickTheScenes(string option, string input, string expected, string absent)
	{
		Start(new[] { option }, xrRuntime: true, input: input);

		// Splitting lets one row require several fragments, in any order.
		Assert.All(expected.Split('|'), part => Assert.Contains(part, log));
		Assert.DoesNotContain(absent, log);
	}

	private static (InitialDestinationController, MenuTransitionsHelper) StartWithALevel()
	{
		Start(new[] { "--fpfc" }, data: NewFolder(("CustomLevels/Level1/Info.json", "{}")));
		return (container.Resolve<InitialDestinationController>(), container.Resolve<MenuTransitionsHelper>());
	}

	/// <summary>
	/// A null environment turns the override off, and loadMenu asks for the menu to load under the
	/// destination.
	/// </summary>
	private static Task OpenAsync(InitialDestinationController controller, DestinationTarget target, bool loadMenu = false,
			string levelId = "Level1", string environment = null, params string[] arguments)
	{
		var parameters = new LevelStartDestinationParameters
		{
			beatmapKey = new SerializableBeatmapKey { levelId = levelId, beatmapCharacteristicSerializedName = "Standard" },
			environmentOverride = new GameplayEnvironmentOverride { overrideEnvironment = environment != null, environment = environment },
		};
		// The destination is queued as a command-line override, and the returned task completes
		// once InitializeScenesAsync has opened it.
		controller.OverrideDestination(DestinationSource.Cli, new Destination(target, parameters, arguments) { loadMenu = loadMenu });
		return controller.InitializeScenesAsync();
	}

	[Fact]
	public async Task LevelOpensAndClosesByItsEnd()
	{
		var (controller, transitions) = StartWithALevel();
		// The same transition setup data is reused by every open, so each Finish ends the level
		// opened last.
		var level = transitions.standardLevelScenesTransitionSetupData;

		await OpenAsync(controller, DestinationTarget.StandardLevel, loadMenu: true, environment: "CircleEnvironment");
		Assert.Equal("Level1", level.beatmapLevel.levelId);
		// The failed and incomplete ends each pop the level; the log must contain both a 1.3 s pop
		// and a 0.35 s pop, but which end gives which is not checked.
		level.Finish(new LevelCompletionResults(LevelCompletionResults.LevelEndStateType.Failed));
		await OpenAsync(controller, DestinationTarget.StandardLevel, loadMenu: true);
		level.Finish(new LevelCompletionResults(LevelCompletionResults.LevelEndStateType.Incomplete));
		// Opened without loadMenu, this level is expected to show up in the log as a StandardLevel
		// replacing a StandardLevel.
		await OpenAsync(controller, DestinationTarget.StandardLevel);
		level.Finish(new LevelCompletionResults(LevelCompletionResults.LevelEndStateType.Cleared));
		// The wait gives the cleared finish time to reach the log before it is read.
		await Task.Delay(100);

		Assert.Contains("Replace [ShaderWarmup] with [Menu]\n[GameScenesManager] Push [StandardLevel]", log);
		Assert.Contains("Pop [StandardLevel] in 1.3 s", log);
		Assert.Contains("Pop [StandardLevel] in 0.35 s", log);
		Assert.Contains("Replace [StandardLevel] with [StandardLevel]", log);
	}

	[Fact]
	public async Task TutorialAndCreditsOpenOverTheMenu()
	{
		var (controller, transitions) = StartWithALevel();

		await OpenAsync(controller, DestinationTarget.Tutorial);
		// The tutorial is pushed without the menu; with loadMenu, the menu first replaces
		// ShaderWarmup and then the credits are pushed over it.
		await OpenAsync(controller, DestinationTarget.Credits, loadMenu: true);
		transitions.creditsScenesTransitionSetupData.Finish();

		Assert.Contains("Push [Tutorial]", log);
		Assert.Contains("Replace [ShaderWarmup] with [Menu]\n[GameScenesManager] Push [Credits]", log);
		Assert.Contains("Pop [Credits] in 1.3 s", log);
	}

	[Fact]
	public async Task ResolverFailsOnWhatItCannotOpen()
	{
		var (controller, _) = StartWithALevel();

		// An unknown level id or environment fails with a message naming it.
		Assert.Equal("Beatmap level 'Nope' not found", (await Assert.ThrowsAsync<InvalidOperationException>(() =>
				OpenAsync(controller, DestinationTarget.StandardLevel, levelId: "Nope"))).Message);
		Assert.Equal("Environment 'Nowhere' not found", (await Assert.ThrowsAsync<InvalidOperationException>(() =>
				OpenAsync(controller, DestinationTarget.StandardLevel, environment: "Nowhere"))).Message);
		// Only the exception type is checked here, for a startup error given an argument and for a
		// recording-tool launch.
		await Assert.ThrowsAsync<InvalidOperationException>(() => OpenAsync(controller, DestinationTarget.StartupError, arguments: "one"));
		await Assert.ThrowsAsync<InvalidOperationException>(() => OpenAsync(controller, DestinationTarget.RecordingToolLaunch));
	}

	[Fact]
	public void RestartRequestReopensTheAppInitScene()
	{
		bool restarted = false;
		Start(new string[0], xrRuntime: true, input: "\n", editScene: () =>
		{
			// The original entry is kept so that the second run plays the health warning normally.
			var playHealthWarning = (Action)Addressables.catalog["HealthWarning"];
			Addressables.catalog["HealthWarning"] = (Action)(() =>
			{
				if (restarted)
				{
					playHealthWarning();
					return;
				}
				restarted = true;
				// On the first run, the health warning's setup task fails with a restart request
				// instead of playing; the flag limits this to one run.
				Find<MenuTransitionsHelper>().healthWarningScenesTransitionSetupData.sceneSetupData.taskCompletionSource
						.SetException(new AppRestartRequestedException());
			});
		});

		// The restart clears HealthWarning and AppInit, reopens AppInit, and still reaches the
		// menu.
		Assert.Contains("Clear [HealthWarning, AppInit] and open [AppInit]", log);
		Assert.Contains("Replace [ShaderWarmup] with [Menu]", log);
	}
}
