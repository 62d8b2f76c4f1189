/// <summary>
/// Stores the three values passed to Init in properties that only Init can set; they stay null
/// until Init runs, and a second call overwrites all three.
/// </summary>
public class TutorialScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	public PlayerSpecificSettings playerSpecificSettings { get; private set; }

	public EnvironmentsListModel environmentsListModel { get; private set; }

	public string additionalInformation { get; private set; }

	public void Init(PlayerSpecificSettings playerSpecificSettings, EnvironmentsListModel environmentsListModel, string additionalInformation)
	{
		this.playerSpecificSettings = playerSpecificSettings;
		this.environmentsListModel = environmentsListModel;
		this.additionalInformation = additionalInformation;
	}
}
