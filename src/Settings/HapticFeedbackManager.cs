/// <summary>
/// Adds nothing to RumbleHapticFeedbackPlayer and behaves exactly as its base.
/// </summary>
public class HapticFeedbackManager : RumbleHapticFeedbackPlayer
{
}
