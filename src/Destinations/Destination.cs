namespace BeatSaber.Destinations
{
	public class Destination
	{
		public Destination(DestinationTarget stage, LevelStartDestinationParameters levelStartParameters = null, string[] arguments = null)
		{
			this.stage = stage;
			this.levelStartParameters = levelStartParameters;
			this.arguments = arguments;
		}

		public DestinationTarget stage { get; }

		public LevelStartDestinationParameters levelStartParameters { get; }

		public string[] arguments { get; }

		/// <summary>
		/// Opens the main menu below a level or the credits, so that they can be popped back to it.
		/// </summary>
		public bool loadMenu { get; init; }

		public bool requiresHealthWarning { get; init; }
	}
}
