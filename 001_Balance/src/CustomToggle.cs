using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A toggle that also reports when it is pressed and released.
/// </summary>
public class CustomToggle : Toggle
{
	public UnityEvent onTouchDown = new UnityEvent();
	public UnityEvent onTouchUp = new UnityEvent();
}
