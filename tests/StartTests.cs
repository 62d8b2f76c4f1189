/*
 * Boots the game and checks what the AppInit scene sets up: platform start-up, analytics events,
 * fonts, and the bindings chosen for each run mode. One test gives the platform an empty app
 * identification so that it fails. Another inserts a test-run-mode installer to get mock services.
 * The last test skips Start and builds and installs the AppInit scene directly, inside a player
 * loop.
 */
using BeatSaber.Analytics.Gameplay;
using BeatSaber.FeatureFlags;
using BGLib.AppFlow.Initialization;
using DataModels;
using OculusStudios.Platform.Core;
using TMPro;
using UnityEngine;
using Xunit;
using static Game;

public class StartTests
{
	[Fact]
	public void StartInstallsTheAppInitSceneAndOpensTheMenu()
	{
		Start(new[] { "--fpfc" });

		// Each line must appear somewhere in the log; their order is not checked.
		foreach (var line in new[] { "PlatformInstaller: loaded", "async_loaders_loaded", "async_installers_loaded",
				"Registered externally loaded scene AppInit", "Replace [] with [ShaderWarmup]", "Replace [ShaderWarmup] with [Menu]" })
		{
			Assert.Contains(line, log);
		}
		// With "--fpfc" the health warning never opens.
		Assert.DoesNotContain("HealthWarning", log);
		// The "Bold" font asset is registered under the hash of its name.
		Assert.True(MaterialReferenceManager.TryGetFontAsset("Bold".GetHashCode(), out _));
		Assert.Equal("Standard", container.Resolve<BeatmapCharacteristicCollection>().GetBeatmapCharacteristicBySerializedName("Standard"));
	}

	[Fact]
	public void PlatformConnectsReportsAndTicks()
	{
		Start(new[] { "--fpfc" });

		Assert.Contains("[Steam][I] Initialized app 1", log);
		Assert.Contains("[Analytics] Sending platform_loaded", log);
		Assert.Contains("[Analytics] Sending async_installers_loaded", log);
		// A tick count above zero shows that the scene's ITickables were being updated.
		Assert.True(((LocalPlatform)container.Resolve<IPlatform>()).tickCount > 0);
		Assert.IsType<FeatureFlagService>(container.Resolve<IFeatureFlagService>());
		Assert.IsType<GameplayEventsDispatcher>(container.Resolve<IGameplayEventsDispatcher>());
		Assert.NotNull(container.Resolve<SteamPlatformAdditionalContentModel>());
		Assert.NotNull(container.Resolve<SteamBeatmapDataAssetFileModel>());
	}

	[Fact]
	public void PlatformThatFailsQuits()
	{
		// An empty AppIdentificationSO gives app id 0, which is refused; the game then quits
		// without reaching the menu.
		Start(new[] { "--fpfc" }, editScene: () =>
				Player.Set(Find<PlatformInstaller>(), ("_appIdentification", ScriptableObject.CreateInstance<AppIdentificationSO>())));

		Assert.Contains("refused app id 0", log);
		Assert.Contains("fatal error, quitting", log);
		Assert.Contains("[Application] Quit", log);
		Assert.DoesNotContain("[Menu]", log);
	}

	[Fact]
	public void RuntimeTestRunGetsTheMocks()
	{
		// With a runtime present and no options, the inserted installer, second in the list,
		// switches the run to test mode; the asserts below expect mocks, no network config and no
		// health warning.
		Start(new string[0], xrRuntime: true, editScene: () =>
				installers.Insert(1, new GameObject("Test").AddComponent<TestRunModeInstaller>()));

		Assert.IsType<MockFeatureFlagService>(container.Resolve<IFeatureFlagService>());
		Assert.NotNull(container.Resolve<MockPlatformAdditionalContentModel>());
		Assert.NotNull(container.Resolve<MockBeatmapDataAssetFileModel>());
		Assert.Null(container.TryResolve<INetworkConfig>());
		Assert.DoesNotContain("HealthWarning", log);
	}

	[Fact]
	public void DirectInstallLoadsSynchronouslyWithTheMockedPlatform()
	{
		Player.FillCatalog();
		// Here the AppInit scene is built from the catalog and its AsyncSceneContext is installed
		// directly, without going through Player.Run.
		PlayerLoop.Run(() =>
		{
			((System.Action)UnityEngine.AddressableAssets.Addressables.catalog["AppInit"])();
			Find<AsyncSceneContext>().Install();
		}, () => true);

		Assert.NotNull(container.Resolve<SettingsManager>().settings);
		Assert.NotNull(container.Resolve<IPlatform>());
		// This dispatcher differs from the GameplayEventsDispatcher that a normal start binds.
		Assert.IsType<NoopGameplayEventsDispatcher>(container.Resolve<IGameplayEventsDispatcher>());
	}
}
