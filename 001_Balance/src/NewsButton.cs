/*
 * Fills one news list entry with its caption and date. It then downloads the entry's icon in a
 * coroutine and shows it once loaded.
 */
using System.Collections;
using LogModuleConfigs;
using NetworkProtocol.News;
using UnityEngine;
using UnityEngine.UI;

public class NewsButton : MonoBehaviour
{
	[SerializeField]
	protected Text title;

	[SerializeField]
	protected Text date;

	[SerializeField]
	protected Image icon;

	public Button button;

	private NewsEntry news;

	public void Init(NewsEntry news)
	{
		this.news = news;
		title.text = news.Caption;
		date.text = news.DateDescription;
		StartCoroutine(UpdateIcon());
	}

	private IEnumerator UpdateIcon()
	{
		LogModule<Global>.e("[NewsButton] Not implemented");
		WWW thumbnail = new WWW(news.IconUrl);
		yield return thumbnail;
		Sprite sprite = new Sprite();
		// The sprite takes a 170 by 170 region from the texture's bottom-left corner, pivoted at
		// that corner, at 100 pixels per unit.
		sprite = Sprite.Create(thumbnail.texture, new Rect(0f, 0f, 170f, 170f), new Vector2(0f, 0f), 100f);
		icon.sprite = sprite;
	}
}
