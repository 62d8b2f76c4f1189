using UnityEngine;

/// <summary>
/// Fades the view; the renderer is not here, so a fade is logged.
/// </summary>
public class FadeInOutController : MonoBehaviour
{
	public void FadeOutInstant()
	{
		Debug.Log("[FadeInOutController] Faded out");
	}
}
