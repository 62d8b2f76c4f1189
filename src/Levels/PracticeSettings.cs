/// <summary>
/// Empty class; a level start's practice settings are null unless set.
/// </summary>
public class PracticeSettings
{
}
