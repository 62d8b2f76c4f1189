/// <summary>
/// An immutable title and subtitle, which the transition typed by this class stores through Init.
/// </summary>
public class StartupErrorSceneSetupData
{
	public StartupErrorSceneSetupData(string title, string subtitle)
	{
		this.title = title;
		this.subtitle = subtitle;
	}

	public string title { get; }

	public string subtitle { get; }
}

public class StartupErrorScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO<StartupErrorSceneSetupData>
{
}
