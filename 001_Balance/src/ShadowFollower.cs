/*
 * Keeps a shadow under a body part by copying only its X position each frame, leaving the shadow's
 * height and depth as they are.
 */
using UnityEngine;

public class ShadowFollower : MonoBehaviour
{
	private Transform bodyTransform;

	public void Init(Transform bodyTransform)
	{
		this.bodyTransform = bodyTransform;
	}

	private void Update()
	{
		transform.position = new Vector3(bodyTransform.position.x, transform.position.y, transform.position.z);
	}
}
