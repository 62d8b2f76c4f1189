/*
 * Opens the first destination's scenes; Player's wrapper records the task this returns.
 */
using System.Threading.Tasks;

namespace BeatSaber.Destinations
{
	public interface IInitialDestinationResolver
	{
		Task InitializeScenesAsync();
	}
}
