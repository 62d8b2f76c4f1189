using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Finds levels through the custom level providers while custom levels are on.
/// </summary>
public class BeatmapLevelsModel
{
	private readonly List<ICustomLevelProvider> _customLevelProviders;
	private readonly CustomLevelsSettings _customLevelsSettings;

	public BeatmapLevelsModel(List<ICustomLevelProvider> customLevelProviders, CustomLevelsSettings customLevelsSettings)
	{
		_customLevelProviders = customLevelProviders;
		_customLevelsSettings = customLevelsSettings;
	}

	public BeatmapLevel GetBeatmapLevel(string levelId) => !_customLevelsSettings.customLevelsEnabled ? null
			: _customLevelProviders.SelectMany(p => p.GetLevels()).FirstOrDefault(l => l.levelId == levelId);
}
