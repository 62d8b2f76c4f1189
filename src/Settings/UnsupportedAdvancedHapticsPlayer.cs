/// <summary>
/// Stands for advanced haptics where the device has none.
/// </summary>
public class UnsupportedAdvancedHapticsPlayer : IHapticFeedbackPlayer
{
}
