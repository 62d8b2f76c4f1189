using System.Linq;

namespace BGLib.DotnetExtension.CommandLine
{
	public static class CommandLineParser
	{
		/// <summary>
		/// Keeps the arguments that are among the known options; any other argument is ignored.
		/// </summary>
		public static CommandLineParserResult ParseCommandLine(string[] args, string[] options) =>
				new CommandLineParserResult(args.Where(options.Contains));
	}
}
