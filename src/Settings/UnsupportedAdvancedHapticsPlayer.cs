/// <summary>
/// Implements the member-less IHapticFeedbackPlayer and adds nothing of its own.
/// </summary>
public class UnsupportedAdvancedHapticsPlayer : IHapticFeedbackPlayer
{
}
