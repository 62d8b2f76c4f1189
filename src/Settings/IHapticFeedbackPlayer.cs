/// <summary>
/// Declares no members; implementing it only marks a type.
/// </summary>
public interface IHapticFeedbackPlayer
{
}
