/*
 * Describes the level a destination starts: a serializable beatmap key, game mode, modifiers and
 * optional overrides. SerializableBeatmapKey becomes a BeatmapKey by looking its characteristic
 * name up in a collection.
 */
namespace BeatSaber.Destinations
{
	public class LevelStartDestinationParameters
	{
		public SerializableBeatmapKey beatmapKey;
		/// <summary>
		/// Solo unless a destination sets another mode.
		/// </summary>
		public string gameMode = "Solo";
		public GameplayModifiers gameplayModifiers = new GameplayModifiers();
		/// <summary>
		/// Replaces the player data file's settings when set.
		/// </summary>
		public PlayerSpecificSettings customPlayerSpecificSettings;
		public PracticeSettings practiceSettings;
		public GameplayEnvironmentOverride environmentOverride;
		public string additionalInformation;
	}

	public struct GameplayEnvironmentOverride
	{
		public bool overrideEnvironment;
		public string environment;
		public bool overrideColorScheme;
		public string colorScheme;
		public bool overrideLightshowColors;
	}

	public struct SerializableBeatmapKey
	{
		public string levelId;
		public string beatmapCharacteristicSerializedName;
		public BeatmapDifficulty difficulty;

		/// <summary>
		/// An unknown characteristic name gives a key whose characteristic is null, since that
		/// lookup returns null; the id and difficulty are copied as they are.
		/// </summary>
		public BeatmapKey ToStruct(BeatmapCharacteristicCollection characteristicCollection) =>
				new BeatmapKey(levelId, characteristicCollection.GetBeatmapCharacteristicBySerializedName(beatmapCharacteristicSerializedName), difficulty);
	}
}
