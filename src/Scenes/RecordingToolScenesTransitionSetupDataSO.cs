using System.Threading.Tasks;

public class RecordingToolSceneSetupData
{
	public readonly TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
}

public class RecordingToolScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	public RecordingToolSceneSetupData sceneSetupData { get; private set; }

	public void Init(RecordingToolSceneSetupData sceneSetupData)
	{
		this.sceneSetupData = sceneSetupData;
	}
}
