/*
 * Reads text files from the persistent data folder. Both the blocking and the async read give null
 * for a missing file, so IFileStorage.FromJson falls back to defaults.
 */
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Files in the persistent data folder.
/// </summary>
public class FileSystemFileStorage : IFileStorage
{
	public string LoadText(string fileName) =>
			File.Exists(PathOf(fileName)) ? File.ReadAllText(PathOf(fileName)) : null;

	public async Task<string> LoadTextAsync(string fileName) =>
			File.Exists(PathOf(fileName)) ? await File.ReadAllTextAsync(PathOf(fileName)) : null;

	private static string PathOf(string fileName) => Path.Combine(Application.persistentDataPath, fileName);
}
