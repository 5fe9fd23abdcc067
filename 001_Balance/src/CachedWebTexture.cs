using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pictures from the web (mail and news icons), downloaded once per run and shared.
/// </summary>
public static class CachedWebTexture
{
	static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

	/// <summary>
	/// Puts the picture on the image once it is there; the download runs on owner, so it stops
	/// with it. A failed download leaves the image as it was.
	/// </summary>
	public static void UpdateSprite(MonoBehaviour owner, Image image, string url)
	{
		Sprite sprite;
		if (sprites.TryGetValue(url, out sprite))
			image.sprite = sprite;
		else
			owner.StartCoroutine(Download(image, url));
	}

	static IEnumerator Download(Image image, string url)
	{
		var request = new WWW(url);
		yield return request;
		if (!string.IsNullOrEmpty(request.error))
		{
			LogModule<LogModuleConfigs.UISystem>.w("Picture {0} is not loaded: {1}", url, request.error);
			yield break;
		}
		var texture = request.texture;
		var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		sprites[url] = sprite;
		if (image != null)
			image.sprite = sprite;
	}
}
