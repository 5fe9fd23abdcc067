/*
 * Shifts an image horizontally in proportion to a scroll view's movement, giving a parallax
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParallaxScrollImage : MonoBehaviour
{
	public Vector2 offset;

	private Vector2 prevOffset;

	private RectTransform rect;

	private RectTransform rectTransform
	{
		get
		{
			if (rect == null)
			{
				rect = base.gameObject.GetComponent<RectTransform>();
			}
			return rect;
		}
	}

	public void OffsetUpdate(Vector2 scrollOffset)
	{
		// Moves by offset.x times the scroll change since the last call. With offset.x at 200 and
		// the scroll going from 0.2 to 0.5, x grows by 60.
		rectTransform.SetX(rectTransform.position.x + offset.x * (scrollOffset.x - prevOffset.x));
		prevOffset = scrollOffset;
	}

	private void Start()
	{
		ScrollRect componentInParent = GetComponentInParent<ScrollRect>();
		if (componentInParent != null)
		{
			OffsetUpdate(componentInParent.normalizedPosition);
		}
	}
}
