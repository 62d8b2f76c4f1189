/// <summary>
/// Neither type adds a member: a task setup data and the transition typed by it.
/// </summary>
public class RecordingToolSceneSetupData : TaskSceneSetupData
{
}

public class RecordingToolScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO<RecordingToolSceneSetupData>
{
}
