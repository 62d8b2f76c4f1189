using UnityEngine;

/// <summary>
/// Plays rumble on the controllers; the device is not here.
/// </summary>
public class RumbleHapticFeedbackPlayer : MonoBehaviour
{
}
