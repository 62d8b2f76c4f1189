/// <summary>
/// No experiments run.
/// </summary>
public class NoExperimentModel : IExperimentModel
{
}
