using UnityEngine;

/// <summary>
/// Where an object sits in the hierarchy: putting it under another one (keeping its local
/// position, rotation and scale, as UI made from prefabs is laid out), and its path from the root.
/// </summary>
public static class HierarchyExtensions
{
	/// <summary>
	/// The names from the root down, e.g. "Scene-map/Canvas/Map".
	/// </summary>
	public static string GetHierarchyPath(this GameObject gameObject)
	{
		var path = gameObject.name;
		for (var parent = gameObject.transform.parent; parent != null; parent = parent.parent)
			path = parent.name + "/" + path;
		return path;
	}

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
