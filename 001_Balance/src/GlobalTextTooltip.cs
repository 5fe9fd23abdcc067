/*
 * Shows one transient text tooltip at a time. Show keeps the current tooltip if its text is the
 * same, and otherwise destroys it and spawns a new one from the "main" bundle prefab. Each
 * instance registers itself as active, waits waitTime, fades out over fadeDuration and then
 * destroys itself.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class GlobalTextTooltip : MonoBehaviour
{
	[SerializeField] protected UnityEngine.UI.Text textDescription;
	[SerializeField] protected float waitTime;
	[SerializeField] protected float fadeDuration;

	static GlobalTextTooltip activeTooltip;

	void Awake()
	{
		ControlModal.SetCurrentUISortingLayer(GetComponent<Canvas>());
	}

	IEnumerator Start()
	{
		activeTooltip = this;

		yield return new WaitForSeconds(waitTime);

		GetComponent<CanvasGroup>().DOFade(0, fadeDuration);
		// The reference is cleared when fading starts, so a later Show does not destroy a tooltip
		// that is already fading.
		activeTooltip = null;

		Destroy(gameObject, fadeDuration);
	}

	void OnSceneDisable()
	{
		Destroy(gameObject);
	}
	
	public static void Show(string text)
	{
		if (activeTooltip && activeTooltip.gameObject)
		{
			// Asking again for the same text while it is shown does nothing.
			if (activeTooltip.textDescription.text == text)
			{
				return;
			}

			Destroy(activeTooltip.gameObject);
		}

		const string path = "Assets/ArtResources/BuiltIn/main/Prefabs/UI/GlobalTextTooltip.prefab";
		var globalTextTooltip = AssetBundleAccessor.Instance.Load<GlobalTextTooltip>("main", path);

		Scene.Instantiate(globalTextTooltip).textDescription.text = text;
	}
}
