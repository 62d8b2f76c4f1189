using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The levels in the persistent data folder's CustomLevels folder: each folder there that holds
/// an Info.json file is a level, its id the folder's name.
/// </summary>
public class FileSystemCustomLevelProvider : ICustomLevelProvider
{
	public const string kCustomLevelsFolderName = "CustomLevels";

	protected virtual string customLevelsPath => Path.Combine(Application.persistentDataPath, kCustomLevelsFolderName);

	public Task<bool> AreCustomLevelsAvailableAsync() => Task.Run(() => GetLevels().Any());

	public IEnumerable<BeatmapLevel> GetLevels() =>
			Directory.Exists(customLevelsPath)
					? Directory.EnumerateDirectories(customLevelsPath).Where(d => File.Exists(Path.Combine(d, "Info.json")))
							.Select(d => new BeatmapLevel(Path.GetFileName(d)))
					: Enumerable.Empty<BeatmapLevel>();
}
