/// <summary>
/// Carries an AppInitSetupData that stays null until InitAsDefault builds a new one.
/// </summary>
public class AppInitScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	public AppInitSetupData appInitSetupData { get; private set; }

	public void InitAsDefault()
	{
		appInitSetupData = new AppInitSetupData();
	}
}
