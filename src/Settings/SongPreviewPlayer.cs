using UnityEngine;

/// <summary>
/// Plays song previews in the menu; the audio device is not here.
/// </summary>
public class SongPreviewPlayer : MonoBehaviour
{
	public class InitData
	{
		public InitData(float ambientVolumeScale)
		{
			this.ambientVolumeScale = ambientVolumeScale;
		}

		public float ambientVolumeScale { get; }
	}
}
