/*
 * Reads PlayerData.json as text from a given file storage, at once or as a task; Load reads it
 * from the injected storage and parses it into PlayerData.
 */
using System.Threading.Tasks;
using Zenject;

public class PlayerDataFileModel
{
	public const string kFileName = "PlayerData.json";

	[Inject] private readonly IFileStorage _fileStorage;

	public static string LoadAsString(IFileStorage fileStorage) => fileStorage.LoadText(kFileName);

	public static Task<string> LoadAsStringAsync(IFileStorage fileStorage) => fileStorage.LoadTextAsync(kFileName);

	public PlayerData Load() => IFileStorage.FromJson<PlayerData>(LoadAsString(_fileStorage));
}
