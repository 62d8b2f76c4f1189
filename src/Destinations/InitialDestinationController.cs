using System.Threading.Tasks;
using UnityEngine;

namespace BeatSaber.Destinations
{
	public enum DestinationSource
	{
		Cli,
	}

	/// <summary>
	/// Holds the first destination, the main menu after the health warning unless overridden, and
	/// opens it through the resolver that registered itself.
	/// </summary>
	public class InitialDestinationController
	{
		private IInitialDestinationResolver _resolver;

		public Destination initialDestination { get; private set; } =
				new Destination(DestinationTarget.MainMenu) { requiresHealthWarning = true };

		public void OverrideDestination(DestinationSource source, Destination destination)
		{
			Debug.Log($"[InitialDestinationController] {source} override: {destination.stage}");
			initialDestination = destination;
		}

		public void SetDestinationResolver(IInitialDestinationResolver resolver)
		{
			_resolver = resolver;
		}

		public Task InitializeScenesAsync() => _resolver.InitializeScenesAsync();
	}
}
