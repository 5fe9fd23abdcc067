/*
 * A chest marker on the crusade map. Init shows opened or closed art from a State and stores a
 * click action, and onTouchAction rewires the button so that a click reports true to the caller,
 * which CrusadeWindow uses to show the rewards of opened chests.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CrusadeRewardControl : MonoBehaviour
{
	public enum State
	{
		Opened,
		CanOpen,
		Closed
	}

	[SerializeField]
	private GameObject open;

	[SerializeField]
	private GameObject close;

	[SerializeField]
	private CustomButton openButton;

	private Action onChestClickAction;

	private State state;

	/// <summary>
	/// Clears every button listener, so a wiring from an earlier onTouchAction does not survive
	/// re-initialisation; the button is interactable only when an action is given.
	/// </summary>
	public void Init(State state, Action onChestClickAction)
	{
		this.onChestClickAction = onChestClickAction;
		this.state = state;
		open.SetActive(state == State.Opened);
		close.SetActive(state != State.Opened);
		openButton.interactable = onChestClickAction != null;
		openButton.onClick.RemoveAllListeners();
		openButton.onTouchDown.RemoveAllListeners();
		openButton.onTouchUp.RemoveAllListeners();
	}

	public Action<bool> onTouchAction
	{
		set
		{
			if (!(openButton == null))
			{
				openButton.onClick.RemoveAllListeners();
				openButton.onTouchDown.RemoveAllListeners();
				openButton.onTouchUp.RemoveAllListeners();
				if (value != null)
				{
					openButton.interactable = true;
					openButton.onClick.AddListener(delegate
					{
						value(true);
					});
				}
			}
			else
			{
				LogModule<LogModuleConfigs.Global>.e("[CrusadeRewardControl] not set detail button");
			}
		}
	}

	/// <summary>
	/// Runs the stored action in the Opened and CanOpen states; a Closed chest ignores the call.
	/// </summary>
	public void OpenChest()
	{
		if (onChestClickAction != null && state != State.Closed)
		{
			onChestClickAction();
		}
	}
}
