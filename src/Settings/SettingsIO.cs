/*
 * Reads settings.json from a file storage, at once or as a task, logs whether the text was found,
 * and parses it into Settings; the hardware category appears only in that log line.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace Main
{
	public static class SettingsIO
	{
		public const string kFileName = "settings.json";

		public static Settings Load(IFileStorage storage, HardwareCategories.Category category) =>
				Parse(storage.LoadText(kFileName), category);

		public static async Task<Settings> LoadAsync(IFileStorage storage, HardwareCategories.Category category) =>
				Parse(await storage.LoadTextAsync(kFileName), category);

		private static Settings Parse(string json, HardwareCategories.Category category)
		{
			Debug.Log($"[SettingsIO] {(json == null ? "No " + kFileName + ", defaults" : kFileName)} for {category}");
			return IFileStorage.FromJson<Settings>(json);
		}
	}
}
