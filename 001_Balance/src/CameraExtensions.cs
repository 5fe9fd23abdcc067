using UnityEngine;

/// <summary>
/// The world area an orthographic camera shows.
/// </summary>
public static class CameraExtensions
{
	public static Vector3 BoundsMin(this Camera camera)
	{
		return camera.transform.position - HalfSize(camera);
	}

	public static Vector3 BoundsMax(this Camera camera)
	{
		return camera.transform.position + HalfSize(camera);
	}

	private static Vector3 HalfSize(Camera camera)
	{
		// Valid for orthographic cameras only. E.g. orthographicSize 5 and aspect 1.6 give a half
		// size of (8, 5, 0); z keeps the camera's depth.
		return new Vector3(camera.orthographicSize * camera.aspect, camera.orthographicSize, 0f);
	}
}
