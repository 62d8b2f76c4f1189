namespace BeatSaber.Destinations
{
	public enum DestinationTarget
	{
		MainMenu,
		BeatmapEditor,
		StartupError,
		StandardLevel,
		RecordingTool,
		RecordingToolLaunch,
		Tutorial,
		Credits,
		MultiplayerMatchmaking,
		CampaignLevelResultsScreen,
	}

	public static class DestinationTargetExtensions
	{
		/// <summary>
		/// Every stage but the startup error renders the game, so its shaders are warmed up first.
		/// </summary>
		public static bool RequiresShaderWarmup(this DestinationTarget stage) => stage != DestinationTarget.StartupError;
	}
}
