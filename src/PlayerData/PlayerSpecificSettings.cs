/// <summary>
/// The player's own gameplay settings; nothing here reads any of them yet.
/// </summary>
public class PlayerSpecificSettings
{
}
