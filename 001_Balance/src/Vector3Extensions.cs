using UnityEngine;

public static class Vector3Extensions
{
	/// <summary>
	/// Distance in the x-y plane; z, the drawing depth, is left out.
	/// </summary>
	public static float DistanceIgnoreZ(this Vector3 from, Vector3 to)
	{
		return Vector2.Distance(new Vector2(from.x, from.y), new Vector2(to.x, to.y));
	}

	/// <summary>
	/// Moves from toward to by at most maxDistanceDelta in the x-y plane; z stays as it was.
	/// </summary>
	public static Vector3 MoveTowardsIgnoreZ(this Vector3 from, Vector3 to, float maxDistanceDelta)
	{
		var moved = Vector2.MoveTowards(new Vector2(from.x, from.y), new Vector2(to.x, to.y), maxDistanceDelta);
		return new Vector3(moved.x, moved.y, from.z);
	}
}
