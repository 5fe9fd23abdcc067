/*
 * Extension methods that set one sorting layer or sorting order on every Canvas, SpriteRenderer,
 * ParticleSystemRenderer and Spine skeleton renderer under a GameObject. Inactive children are
 * included.
 */
using UnityEngine;

public static class BattleHeroGameObjectExtensions
{
	/// <summary>
	/// Maps the raised flag to a layer name: true gives "FullScreenEffect" and false gives
	/// "Default". BattleHero uses this when its screen trigger changes and when an effect is added.
	/// </summary>
	public static void UpdateSortingLayer(this GameObject go, bool IsRaisedOnScreen)
	{
		string sortingLayerName = IsRaisedOnScreen ? "FullScreenEffect" : "Default";
		go.UpdateSortingLayer(sortingLayerName);
	}
	public static void UpdateSortingLayer(this GameObject go, string sortingLayerName)
	{
		foreach (var canvas in go.GetComponentsInChildren<Canvas>(true))
			canvas.sortingLayerName = sortingLayerName;
		foreach (var renderer in go.GetComponentsInChildren<SpriteRenderer>(true))
			renderer.sortingLayerName = sortingLayerName;
		foreach (var renderer in go.GetComponentsInChildren<ParticleSystemRenderer>(true))
			renderer.sortingLayerName = sortingLayerName;
		// Spine components draw through a Renderer on the same object, so the name is set on that
		// renderer. Objects without one are skipped.
		foreach (var skeletonAnimatorComponent in go.GetComponentsInChildren<Spine.Unity.SkeletonMecanim>(true))
		{
			var skeletonRenderer = skeletonAnimatorComponent.GetComponent<Renderer>();
			if (skeletonRenderer != null)
				skeletonRenderer.sortingLayerName = sortingLayerName;
		}
		foreach (var skeletonAnimatorComponent in go.GetComponentsInChildren<Spine.Unity.SkeletonAnimator>(true))
		{
			var skeletonRenderer = skeletonAnimatorComponent.GetComponent<Renderer>();
			if (skeletonRenderer != null)
				skeletonRenderer.sortingLayerName = sortingLayerName;
		}
	}
	
	/// <summary>
	/// Covers the same component types as UpdateSortingLayer, but sets the order within the layer,
	/// not the layer itself.
	/// </summary>
	public static void UpdateSortingOrder(this GameObject go, int order)
	{
		foreach (var canvas in go.GetComponentsInChildren<Canvas>(true))
			canvas.sortingOrder = order;
		foreach (var renderer in go.GetComponentsInChildren<SpriteRenderer>(true))
			renderer.sortingOrder = order;
		foreach (var renderer in go.GetComponentsInChildren<ParticleSystemRenderer>(true))
			renderer.sortingOrder = order;
		foreach (var skeletonAnimatorComponent in go.GetComponentsInChildren<Spine.Unity.SkeletonMecanim>(true))
		{
			var skeletonRenderer = skeletonAnimatorComponent.GetComponent<Renderer>();
			if (skeletonRenderer != null)
				skeletonRenderer.sortingOrder = order;
		}
		foreach (var skeletonAnimatorComponent in go.GetComponentsInChildren<Spine.Unity.SkeletonAnimator>(true))
		{
			var skeletonRenderer = skeletonAnimatorComponent.GetComponent<Renderer>();
			if (skeletonRenderer != null)
				skeletonRenderer.sortingOrder = order;
		}
	}
}
