/// <summary>
/// Holds only the level's end state, fixed at construction: incomplete, cleared or failed.
/// </summary>
public class LevelCompletionResults
{
	public enum LevelEndStateType
	{
		Incomplete,
		Cleared,
		Failed,
	}

	public LevelCompletionResults(LevelEndStateType levelEndStateType)
	{
		this.levelEndStateType = levelEndStateType;
	}

	public LevelEndStateType levelEndStateType { get; }
}
