using System.Threading.Tasks;

public class HealthWarningSceneSetupData
{
	/// <summary>
	/// Completes when the player gets past the warning; fails with AppQuitRequestedException when
	/// the player quits there.
	/// </summary>
	public readonly TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
}

public class HealthWarningScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	public HealthWarningSceneSetupData sceneSetupData { get; private set; }

	public void Init(HealthWarningSceneSetupData sceneSetupData)
	{
		this.sceneSetupData = sceneSetupData;
	}
}
