/*
 * Empty class in the DataModels namespace, with no members.
 */
namespace DataModels
{
	public class SteamPlatformAdditionalContentModel
	{
	}
}
