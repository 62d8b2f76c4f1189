/*
 * Option names for the program's command line, with kProgramArgumentOptions gathering all five. An
 * argument must match one of these strings exactly, case included, for a lookup to see it.
 */
using System.Collections.Generic;

namespace BeatSaber.Init
{
	public static class InitArguments
	{
		public const string kRunCommandOption = "--run";
		public const string kEditorModeOption = "--editor";
		public const string kFPFCOption = "--fpfc";
		public const string kPerformanceRecordingOption = "--perf-recording";
		public const string kRecordingToolSceneOption = "--recording-tool";

		public static readonly IReadOnlyList<string> kProgramArgumentOptions = new[]
		{
			kRunCommandOption, kEditorModeOption, kFPFCOption, kPerformanceRecordingOption, kRecordingToolSceneOption,
		};
	}
}
