/*
 * Namespace that holds an empty mock beatmap data file model class.
 */
namespace DataModels
{
	public class MockBeatmapDataAssetFileModel
	{
	}
}
