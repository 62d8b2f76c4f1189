using System.Collections.Generic;
using System.Linq;

public class ColorScheme
{
	public string colorSchemeId;
}

/// <summary>
/// The player's colour schemes, as the player data file holds them.
/// </summary>
public class ColorSchemesSettings
{
	public List<ColorScheme> colorSchemes = new List<ColorScheme>();

	public ColorScheme GetColorSchemeForId(string colorSchemeId) =>
			colorSchemes.FirstOrDefault(c => c.colorSchemeId == colorSchemeId);
}
