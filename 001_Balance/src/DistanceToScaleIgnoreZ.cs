/*
 * Sets the local X scale to coeff times DistanceIgnoreZ from target each frame, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DistanceToScaleIgnoreZ : MonoBehaviour {

  [SerializeField]
  private Transform target;

  [SerializeField]
  private float coeff = 1.0f;

  void Update() {
    var lScale = transform.localScale;
    lScale.x = coeff * target.position.DistanceIgnoreZ(transform.position);
    transform.localScale = lScale;
  }
}
