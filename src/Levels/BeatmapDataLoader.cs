/// <summary>
/// A service that the level scenes use; they are not here.
/// </summary>
public class BeatmapDataLoader
{
}
