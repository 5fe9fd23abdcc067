/*
 * Caches each renderer's sprite on Awake. Showing the highlight restores those sprites and hiding
 * it clears them to null. Enabling restarts a timer that hides the highlight again after hideTime
 * seconds, and any call cancels a pending hide.
 */
using UnityEngine;
using System.Collections.Generic;

public class GreenManHightlighEffect : MonoBehaviour 
{
	[SerializeField] SpriteRenderer[] hightlightObjects;
	[SerializeField] float hideTime = 2f;
	Dictionary<SpriteRenderer, Sprite> sprites = new Dictionary<SpriteRenderer, Sprite>();

	void Awake()
	{
		foreach(var obj in hightlightObjects)
		{
			sprites[obj] = obj.sprite;
		}

		Hightlight(false);
	}

	void HideHightLight()
	{
		Hightlight(false);
	}
	
	public void Hightlight(bool enable)
	{
		CancelInvoke("HideHightLight");
		foreach(var obj in hightlightObjects)
		{
			obj.sprite = enable ? sprites[obj] : null;
		}

		if(enable)
		{
			Invoke("HideHightLight", hideTime);
		}
	}
}
