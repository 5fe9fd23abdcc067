using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the Android back button to the latest registered handler that is shown; when it declines,
/// the one before it is asked. Disabling nests: every DisableBackButton needs its EnableBackButton.
/// </summary>
public class AndroidBackButtonManager : SingletonComponent<AndroidBackButtonManager>
{
	static readonly List<IBackButtonHandler> handlers = new List<IBackButtonHandler>();

	int disabled;

	public static void AddHandler(IBackButtonHandler handler)
	{
		handlers.Remove(handler);
		handlers.Add(handler);
	}

	public static void RemoveHandler(IBackButtonHandler handler)
	{
		handlers.Remove(handler);
	}

	protected override void AwakeSingleton()
	{
	}

	public void DisableBackButton()
	{
		disabled++;
	}

	public void EnableBackButton()
	{
		disabled--;
	}

	public void ResetEnableState()
	{
		disabled = 0;
	}

	private void Update()
	{
		if (disabled > 0 || !Input.GetKeyDown(KeyCode.Escape))
			return;

		for (int i = handlers.Count - 1; i >= 0; i--)
		{
			// Handlers in a hidden scene or window don't take the button.
			var behaviour = handlers[i] as Behaviour;
			if (behaviour != null && !behaviour.isActiveAndEnabled)
				continue;
			if (handlers[i].OnBackButton())
				return;
		}
	}
}
