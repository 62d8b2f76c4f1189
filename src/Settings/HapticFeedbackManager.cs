/// <summary>
/// The one component that both haptics contracts resolve to.
/// </summary>
public class HapticFeedbackManager : RumbleHapticFeedbackPlayer
{
}
