using System.Text.Json;
using System.Threading.Tasks;

public interface IFileStorage
{
	/// <summary>
	/// The file's text, or null when there is no such file.
	/// </summary>
	string LoadText(string fileName);

	Task<string> LoadTextAsync(string fileName);

	/// <summary>
	/// Reads a JSON text; null, for a missing file, gives the defaults.
	/// </summary>
	static T FromJson<T>(string json) where T : new() =>
			json == null ? new T() : JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
}
