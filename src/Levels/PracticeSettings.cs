/// <summary>
/// The practice settings that a level starts with; nothing here reads any of them yet.
/// </summary>
public class PracticeSettings
{
}
