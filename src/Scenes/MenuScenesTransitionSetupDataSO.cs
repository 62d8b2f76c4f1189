public class MenuScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	/// <summary>
	/// The menu scenes read nothing from their transition.
	/// </summary>
	public void Init()
	{
	}
}
