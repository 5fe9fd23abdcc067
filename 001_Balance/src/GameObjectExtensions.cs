using UnityEngine;

/// <summary>
/// Shows or hides the game object a component sits on.
/// </summary>
public static class GameObjectExtensions
{
	public static void SetActive(this Component component, bool value)
	{
		component.gameObject.SetActive(value);
	}
}
