/// <summary>
/// A level known only by its id, which is fixed when the level is built.
/// </summary>
public class BeatmapLevel
{
	public BeatmapLevel(string levelId)
	{
		this.levelId = levelId;
	}

	public string levelId { get; }
}
