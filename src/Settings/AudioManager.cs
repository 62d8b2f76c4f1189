/// <summary>
/// Mixes the game's audio; the audio device is not here.
/// </summary>
public class AudioManager
{
}
