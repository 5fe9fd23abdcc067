using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A button that also reports when it is pressed and released, e.g. to show a tip while held.
/// </summary>
public class CustomButton : Button
{
	public UnityEvent onTouchDown = new UnityEvent();
	public UnityEvent onTouchUp = new UnityEvent();
}
