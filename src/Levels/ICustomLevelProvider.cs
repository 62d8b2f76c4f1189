/*
 * A source of levels; BeatmapLevelsModel searches every provider's GetLevels.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

public interface ICustomLevelProvider
{
	Task<bool> AreCustomLevelsAvailableAsync();

	IEnumerable<BeatmapLevel> GetLevels();
}
