/*
 * Base for components that react to profile updates. It subscribes to the session controller's
 * event while enabled and unsubscribes when disabled, skipping both steps if no controller exists.
 */
using LogModuleConfigs;
using NetworkProtocol;
using UnityEngine;

public class OnPlayerUpdatedHandler : MonoBehaviour
{
	protected virtual void OnEnable()
	{
		if ((bool)R.sessionController)
		{
			R.sessionController.onProfileUpdated += OnPlayerUpdated;
		}
	}

	protected virtual void OnPlayerUpdated(PlayerProfile player)
	{
		LogModule<Global>.e("Not implemented method [OnPlayerUpdated]");
	}

	protected virtual void OnDisable()
	{
		if ((bool)R.sessionController)
		{
			R.sessionController.onProfileUpdated -= OnPlayerUpdated;
		}
	}
}
