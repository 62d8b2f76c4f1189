/// <summary>
/// Analytics models are off.
/// </summary>
public class NoAnalyticsModel : IAnalyticsModel
{
}
