/// <summary>
/// Interface with no members; NoExperimentModel implements it.
/// </summary>
public interface IExperimentModel
{
}
