/// <summary>
/// Empty class with no members; MainSystemInit binds one instance of it.
/// </summary>
public class AudioClipAsyncLoader
{
}
