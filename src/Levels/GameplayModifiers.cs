/// <summary>
/// The modifiers that a level starts with; nothing here reads any of them yet.
/// </summary>
public class GameplayModifiers
{
}
