using System.Threading.Tasks;

public class ShaderWarmupSceneSetupData
{
	public readonly TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
}

public class ShaderWarmupScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	public ShaderWarmupSceneSetupData sceneSetupData { get; private set; }

	public void Init(ShaderWarmupSceneSetupData sceneSetupData)
	{
		this.sceneSetupData = sceneSetupData;
	}
}
