/// <summary>
/// Both types add nothing to the task setup data and generic transition.
/// </summary>
public class ShaderWarmupSceneSetupData : TaskSceneSetupData
{
}

public class ShaderWarmupScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO<ShaderWarmupSceneSetupData>
{
}
