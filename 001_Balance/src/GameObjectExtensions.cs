using UnityEngine;

/// <summary>
/// Game object helpers that work from a component or any engine object: showing, layers,
/// parents and scale.
/// </summary>
public static class GameObjectExtensions
{
	/// <summary>
	/// Shows or hides the game object a component sits on.
	/// </summary>
	public static void SetActive(this Component component, bool active)
	{
		component.gameObject.SetActive(active);
	}

	/// <summary>
	/// The object itself when it is a game object, else the one the component sits on.
	/// </summary>
	public static GameObject GetGameObject(this Object obj)
	{
		var gameObject = obj as GameObject;
		return gameObject != null ? gameObject : ((Component)obj).gameObject;
	}

	/// <summary>
	/// Puts the object and everything under it on the named layer.
	/// </summary>
	public static void SetLayerRecursively(this GameObject gameObject, string layerName)
	{
		var layer = LayerMask.NameToLayer(layerName);
		foreach (var transform in gameObject.GetComponentsInChildren<Transform>(true))
		{
			transform.gameObject.layer = layer;
		}
	}

	/// <summary>
	/// Puts the component's transform under the object's, keeping its place in the world.
	/// </summary>
	public static void SetParent(this Component component, Object parent)
	{
		component.transform.SetParent(parent.GetGameObject().transform);
	}

	public static void SetScaleY(this Transform transform, float y)
	{
		var s = transform.localScale;
		transform.localScale = new Vector3(s.x, y, s.z);
	}
}
