using System;

public class GameVersionProvider
{
	/// <summary>
	/// The version that the build gives the game's assembly.
	/// </summary>
	public static Version GetContentVersion() => typeof(GameVersionProvider).Assembly.GetName().Version;
}
