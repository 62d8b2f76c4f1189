/*
 * Carries what one level's scenes need and reports the level's end. Init stores five of its
 * arguments in properties that only it can set, and Finish hands the results, with this transition
 * as sender, to every didFinishEvent subscriber.
 */
using System;

public class StandardLevelScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	public event Action<StandardLevelScenesTransitionSetupDataSO, LevelCompletionResults> didFinishEvent;

	/// <summary>
	/// All five properties keep their defaults, null for reference types, until Init is called; a
	/// second Init overwrites them.
	/// </summary>
	public BeatmapKey beatmapKey { get; private set; }

	public BeatmapLevel beatmapLevel { get; private set; }

	public OverrideEnvironmentSettings overrideEnvironmentSettings { get; private set; }

	public ColorScheme overrideColorScheme { get; private set; }

	public PlayerSpecificSettings playerSpecificSettings { get; private set; }

	/// <summary>
	/// Keeps what the level scenes read; the services among the arguments they resolve themselves.
	/// </summary>
	public void Init(string gameMode, ref BeatmapKey beatmapKey, BeatmapLevel beatmapLevel,
			OverrideEnvironmentSettings overrideEnvironmentSettings, ColorScheme overrideColorScheme, bool overrideLightshowColors,
			GameplayModifiers gameplayModifiers, PlayerSpecificSettings playerSpecificSettings, PracticeSettings practiceSettings,
			EnvironmentsListModel environmentsListModel, AudioClipAsyncLoader audioClipAsyncLoader, SettingsManager settingsManager,
			string additionalInformation, BeatmapDataLoader beatmapDataLoader,
			BeatmapLevelsEntitlementModel beatmapLevelsEntitlementModel, BeatmapLevelsModel beatmapLevelsModel)
	{
		this.beatmapKey = beatmapKey;
		this.beatmapLevel = beatmapLevel;
		this.overrideEnvironmentSettings = overrideEnvironmentSettings;
		this.overrideColorScheme = overrideColorScheme;
		this.playerSpecificSettings = playerSpecificSettings;
	}

	/// <summary>
	/// Called by the level scenes when the level ends.
	/// </summary>
	public void Finish(LevelCompletionResults levelCompletionResults)
	{
		// With no subscribers this does nothing; subscribers run synchronously in subscription
		// order before Finish returns.
		didFinishEvent?.Invoke(this, levelCompletionResults);
	}
}
