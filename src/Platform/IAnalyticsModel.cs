/// <summary>
/// Interface with no members; NoAnalyticsModel implements it.
/// </summary>
public interface IAnalyticsModel
{
}
