/// <summary>
/// Empty class; each LevelStartDestinationParameters creates a new one as its default.
/// </summary>
public class GameplayModifiers
{
}
