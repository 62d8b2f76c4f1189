/// <summary>
/// A difficulty enum and an immutable key that names a level, its characteristic by name and a
/// difficulty, all fixed when the key is built.
/// </summary>
public enum BeatmapDifficulty
{
	Easy,
	Normal,
	Hard,
	Expert,
	ExpertPlus,
}

public readonly struct BeatmapKey
{
	public BeatmapKey(string levelId, string beatmapCharacteristic, BeatmapDifficulty difficulty)
	{
		this.levelId = levelId;
		this.beatmapCharacteristic = beatmapCharacteristic;
		this.difficulty = difficulty;
	}

	public string levelId { get; }

	public string beatmapCharacteristic { get; }

	public BeatmapDifficulty difficulty { get; }
}
