/*
 * Holds two switches fixed at construction; Run only logs a line naming the performance-recording
 * switch, and showRecordingToolScene is only stored here.
 */
using UnityEngine;

public class RecordingToolManager
{
	public RecordingToolManager(bool performanceRecordingEnabled, bool showRecordingToolScene)
	{
		this.performanceRecordingEnabled = performanceRecordingEnabled;
		this.showRecordingToolScene = showRecordingToolScene;
	}

	public bool performanceRecordingEnabled { get; }

	public bool showRecordingToolScene { get; }

	public void Run()
	{
		Debug.Log($"[RecordingToolManager] Running, performance recording {(performanceRecordingEnabled ? "on" : "off")}");
	}
}
