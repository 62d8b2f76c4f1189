/*
 * Holds the recognized options as a set, so duplicates collapse and each lookup is a hash check.
 */
using System.Collections.Generic;

namespace BGLib.DotnetExtension.CommandLine
{
	public class CommandLineParserResult
	{
		private readonly HashSet<string> _options;

		public CommandLineParserResult(IEnumerable<string> options)
		{
			_options = new HashSet<string>(options);
		}

		public bool Contains(string option) => _options.Contains(option);
	}
}
