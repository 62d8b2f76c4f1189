using System;

namespace BGLib.DotnetExtension.CommandLine
{
	public static class CustomizableEnvironmentCommandLineArgsProvider
	{
		/// <summary>
		/// Replaces the process arguments while it is set.
		/// </summary>
		public static string[] customCommandLineArgs { get; set; }

		public static string[] GetCommandLineArgs() => customCommandLineArgs ?? Environment.GetCommandLineArgs();
	}
}
