namespace DataModels
{
	/// <summary>
	/// The beatmap data files that the store installed.
	/// </summary>
	public class SteamBeatmapDataAssetFileModel
	{
	}
}
