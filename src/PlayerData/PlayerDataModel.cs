/*
 * Parses the saved player data text, injected by the id SavedPlayerData, once at construction.
 */
using Zenject;

public class PlayerDataModel
{
	public PlayerDataModel([Inject(Id = "SavedPlayerData")] string savedPlayerData)
	{
		playerData = IFileStorage.FromJson<PlayerData>(savedPlayerData);
	}

	public PlayerData playerData { get; }
}
