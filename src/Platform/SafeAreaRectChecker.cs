using UnityEngine;

/// <summary>
/// Keeps the UI inside the screen's safe area; there is no screen here.
/// </summary>
public class SafeAreaRectChecker : MonoBehaviour
{
	public class InitData
	{
		public InitData(bool enabled)
		{
			this.enabled = enabled;
		}

		public bool enabled { get; }
	}
}
