using UnityEngine;

/// <summary>
/// Puts an object under another one, keeping its local position, rotation and scale, as UI made
/// from prefabs is laid out.
/// </summary>
public static class HierarchyExtensions
{
	public static void SetParent(this GameObject gameObject, GameObject parent)
	{
		gameObject.transform.SetParent(parent.transform, false);
	}

	public static void SetParent(this GameObject gameObject, Component parent)
	{
		gameObject.transform.SetParent(parent.transform, false);
	}

	public static void SetParent(this Component component, GameObject parent)
	{
		component.transform.SetParent(parent.transform, false);
	}

	public static void SetParent(this Component component, Component parent)
	{
		component.transform.SetParent(parent.transform, false);
	}
}
