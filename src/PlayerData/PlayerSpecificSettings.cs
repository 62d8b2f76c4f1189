/// <summary>
/// An empty settings type that level and tutorial transitions carry as is.
/// </summary>
public class PlayerSpecificSettings
{
}
