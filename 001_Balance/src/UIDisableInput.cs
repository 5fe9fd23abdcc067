using UnityEngine.EventSystems;

/// <summary>
/// Takes all UI input away while something plays (a reward animation, a tutorial step). Disabling
/// nests: input returns after as many EnableInput calls as DisableInput calls.
/// </summary>
public class UIDisableInput : Singleton<UIDisableInput>
{
	int disabled;
	// Kept, since a disabled event system is no longer the current one.
	EventSystem eventSystem;

	public bool IsInputDisabled
	{
		get { return disabled > 0; }
	}

	public void DisableInput()
	{
		disabled++;
		Apply();
	}

	public void EnableInput()
	{
		disabled--;
		Apply();
	}

	void Apply()
	{
		if (eventSystem == null)
			eventSystem = EventSystem.current;
		if (eventSystem != null)
			eventSystem.enabled = !IsInputDisabled;
	}
}
