using System;

public class CreditsScenesTransitionSetupDataSO : ScenesTransitionSetupDataSO
{
	public event Action<CreditsScenesTransitionSetupDataSO> didFinishEvent;

	/// <summary>
	/// The credits scenes read nothing from their transition.
	/// </summary>
	public void Init()
	{
	}

	/// <summary>
	/// Called by the credits scene when the credits end.
	/// </summary>
	public void Finish()
	{
		didFinishEvent?.Invoke(this);
	}
}
