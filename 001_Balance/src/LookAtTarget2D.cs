/*
 * Rotates around Z each frame, in edit mode too, to face target's local position; 57.29578 turns
 * Atan2's radians into degrees before offset is added.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LookAtTarget2D : MonoBehaviour
{
	[SerializeField]
	private Transform target;

	[SerializeField]
	private float offset = 180;

	void Update()
	{
		Vector3 difference = this.target.localPosition;
		float rotation_z = Mathf.Atan2(difference.y - this.transform.localPosition.y, this.target.localPosition.x - this.transform.localPosition.x);
		float angle = this.offset + 57.29578f * rotation_z;
		this.transform.localEulerAngles = new Vector3(0f, 0f, angle);
	}
}
