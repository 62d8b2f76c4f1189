using System.IO;
using UnityEngine;

/// <summary>
/// The levels in the streaming assets folder's CustomLevels folder.
/// </summary>
public class StreamingAssetsCustomLevelProvider : FileSystemCustomLevelProvider
{
	protected override string customLevelsPath => Path.Combine(Application.streamingAssetsPath, kCustomLevelsFolderName);
}
