/*
 * Each test boots the game several times with different persistent-data or streaming-assets
 * folders and different player and settings files, then checks which bindings resolve and what
 * gets logged. Every Start replaces the log and the scene, so each assertion reads only the most
 * recent run through container and log. The language test changes the process UI culture and puts
 * it back when it finishes.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class DataTests
{
	[Fact]
	public void CustomServerSettingGivesItsHostAndPort()
	{
		// The host name "LocalHost:7000" is split into a lowercased host and a numeric port.
		Start(new[] { "--fpfc" }, data: NewFolder(("settings.json", "{\"customServer\":{\"useCustomEnvironment\":true,\"hostName\":\"LocalHost:7000\"}}")));
		var custom = Assert.IsType<CustomNetworkConfig>(container.Resolve<INetworkConfig>());
		Assert.Equal(("localhost", 7000), (custom.masterServerHostName, custom.masterServerPort));

		Start(new[] { "--fpfc" }, data: NewFolder(("settings.json", "{\"customServer\":{\"useCustomEnvironment\":true,\"hostName\":\"host\"}}")));
		// With no port in the host name, the port falls back to 2328.
		Assert.Equal(2328, container.Resolve<INetworkConfig>().masterServerPort);

		// Without a settings file the ScriptableObject config is bound and the log names the local
		// environment.
		Start(new[] { "--fpfc" });
		Assert.IsType<NetworkConfigSO>(container.Resolve<INetworkConfig>());
		Assert.Contains("Network Service Environment: Local", log);
	}

	[Fact]
	public void LanguageIsThePlayersChoiceElseTheLocale()
	{
		const string kFrench = "[StartupError] Aucun runtime OpenXR";
		var culture = CultureInfo.CurrentUICulture;
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
			// With no arguments and no XR runtime the startup error opens, and under fr-FR its
			// text is French.
			Assert.Contains(kFrench, Start(new string[0]));
			// A player who chose English overrides the French locale.
			Assert.DoesNotContain(kFrench, Start(new string[0], data: NewFolder(("PlayerData.json", "{\"didSelectLanguage\":true}"),
					("settings.json", "{\"misc\":{\"language\":\"English\"}}"))));
			// The reverse also holds: under the invariant culture, a saved choice of "fr" still
			// gives French.
			CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
			Assert.Contains(kFrench, Start(new string[0], data: NewFolder(("PlayerData.json", "{\"didSelectLanguage\":true}"),
					("settings.json", "{\"misc\":{\"language\":\"fr\"}}"))));
		}
		finally
		{
			// Tests run one at a time, so restoring the culture keeps later tests from inheriting
			// fr-FR.
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void CustomLevelsNeedTheSettingAndALevel()
	{
		const string kLevel = "CustomLevels/Level1/Info.json";
		bool CustomLevelsEnabled() => container.Resolve<CustomLevelsSettings>().customLevelsEnabled;

		// An Info.json under CustomLevels enables custom levels, whether it sits in persistent
		// data or in streaming assets.
		Start(new[] { "--fpfc" }, data: NewFolder((kLevel, "{}")));
		Assert.True(CustomLevelsEnabled());
		Start(new[] { "--fpfc" }, streamingAssets: NewFolder((kLevel, "{}")));
		Assert.True(CustomLevelsEnabled());
		var empty = NewFolder();
		// A level folder without Info.json does not count.
		Directory.CreateDirectory(Path.Combine(empty, "CustomLevels", "Empty"));
		Start(new[] { "--fpfc" }, data: empty);
		Assert.False(CustomLevelsEnabled());
		// A fresh AppStaticSettingsSO, swapped in right after AppInit is built, turns custom
		// levels off even though a level exists.
		Start(new[] { "--fpfc" }, data: NewFolder((kLevel, "{}")), editScene: () =>
				Player.Set(Find<AppStaticSettingsInstaller>(), ("_appStaticSettings", ScriptableObject.CreateInstance<AppStaticSettingsSO>())));
		Assert.False(CustomLevelsEnabled());
	}

	[Fact]
	public void LocalLeaderboardsLoadAtStart()
	{
		Assert.Contains("Loaded 2 leaderboards", Start(new[] { "--fpfc" }, data: NewFolder(("LocalLeaderboards.json",
				"[{\"leaderboardId\":\"Level1\",\"scores\":[{\"playerName\":\"A\",\"score\":10}]},{\"leaderboardId\":\"Level2\"}]"))));
		// With no leaderboard file, zero is logged; in the file above, the second entry has no
		// scores but is still counted.
		Assert.Contains("Loaded 0 leaderboards", Start(new[] { "--fpfc" }));
	}
}
