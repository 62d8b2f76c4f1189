namespace DataModels
{
	/// <summary>
	/// The beatmap data files of test runs.
	/// </summary>
	public class MockBeatmapDataAssetFileModel
	{
	}
}
