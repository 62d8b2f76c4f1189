/// <summary>
/// Keeps the single flag passed to Init; it stays false until Init is called.
/// </summary>
public class BeatmapEditorScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	public bool goStraightToEditor { get; private set; }

	public void Init(bool goStraightToEditor)
	{
		this.goStraightToEditor = goStraightToEditor;
	}
}
