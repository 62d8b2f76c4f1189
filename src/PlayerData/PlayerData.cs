/// <summary>
/// The player's saved data, as the player data file holds it.
/// </summary>
public class PlayerData
{
	public bool didSelectLanguage;
	public PlayerSpecificSettings playerSpecificSettings = new PlayerSpecificSettings();
	public ColorSchemesSettings colorSchemesSettings = new ColorSchemesSettings();
}
