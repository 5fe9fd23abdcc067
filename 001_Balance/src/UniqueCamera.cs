using UnityEngine;

/// <summary>
/// The one battle camera, kept across scenes. Zoom runs from minZoom to maxZoom; with
/// updateOrthoSize the orthographic size follows it.
/// </summary>
public class UniqueCamera : SingletonPrefabObj<UniqueCamera>
{
	public float minZoom = 1f;
	public float maxZoom = 1f;
	public bool updateOrthoSize;
	public float zoom = 1f;

	protected override void AwakeSingleton()
	{
	}

	public void SetZoom(float value)
	{
		zoom = Mathf.Clamp(value, minZoom, maxZoom);
		var cam = GetComponent<Camera>();
		if (updateOrthoSize && cam != null)
			cam.orthographicSize = zoom;
	}
}
