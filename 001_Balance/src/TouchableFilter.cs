using UnityEngine;

/// <summary>
/// Marks the part of an input blocker that touches may pass: the rect of filterTransform. Nothing
/// is touched in this build, so the blocker only holds it.
/// </summary>
public class TouchableFilter : MonoBehaviour
{
	public RectTransform filterTransform;
}
