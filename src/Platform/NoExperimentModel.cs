/// <summary>
/// Implements the empty IExperimentModel and adds no members of its own.
/// </summary>
public class NoExperimentModel : IExperimentModel
{
}
