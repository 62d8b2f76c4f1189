namespace DataModels
{
	/// <summary>
	/// The additional content that the player owns in the store.
	/// </summary>
	public class SteamPlatformAdditionalContentModel
	{
	}
}
