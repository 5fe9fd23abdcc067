using UnityEngine;

/// <summary>
/// Changes one coordinate of a transform, keeping the others.
/// </summary>
public static class TransformExtensions
{
	public static void SetX(this Transform transform, float x)
	{
		var p = transform.position;
		transform.position = new Vector3(x, p.y, p.z);
	}

	public static void SetZ(this Transform transform, float z)
	{
		var p = transform.position;
		transform.position = new Vector3(p.x, p.y, z);
	}

	public static void SetScaleX(this Transform transform, float x)
	{
		var s = transform.localScale;
		transform.localScale = new Vector3(x, s.y, s.z);
	}

	/// <summary>
	/// Mirrors the transform left to right.
	/// </summary>
	public static void InvertScaleX(this Transform transform)
	{
		transform.SetScaleX(-transform.localScale.x);
	}

	public static void InvertScaleY(this Transform transform)
	{
		var s = transform.localScale;
		transform.localScale = new Vector3(s.x, -s.y, s.z);
	}

	/// <summary>
	/// Mirrors the local position left to right.
	/// </summary>
	public static void InvertX(this Transform transform)
	{
		var p = transform.localPosition;
		transform.localPosition = new Vector3(-p.x, p.y, p.z);
	}

	/// <summary>
	/// The first descendant with the name, searched depth first; null when there is none.
	/// </summary>
	public static Transform FindChildRecursively(this Transform transform, string name)
	{
		foreach (Transform child in transform)
		{
			if (child.name == name)
				return child;
			var found = child.FindChildRecursively(name);
			if (found != null)
				return found;
		}
		return null;
	}
}
