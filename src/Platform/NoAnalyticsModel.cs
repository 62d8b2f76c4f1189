/// <summary>
/// Implements the empty IAnalyticsModel and adds no members of its own.
/// </summary>
public class NoAnalyticsModel : IAnalyticsModel
{
}
