/// <summary>
/// Both types add nothing to TaskSceneSetupData and the generic transition it types.
/// </summary>
public class HealthWarningSceneSetupData : TaskSceneSetupData
{
}

public class HealthWarningScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO<HealthWarningSceneSetupData>
{
}
