/*
 * Fills a card detail view with name, description, image and primary-stat icon. It shows the first
 * Stars star objects and turns on only the name plate whose index equals the card's rarity.
 */
using UnityEngine;

public class HeroImageWindow : ControlModal
{
	[SerializeField] protected UnityEngine.UI.Text cardName;
	[SerializeField] protected GameObject[] stars;
	[SerializeField] protected UnityEngine.UI.Image primaryStatIcon;
	[SerializeField] protected UnityEngine.UI.Text detailInfo;
	[SerializeField] protected UnityEngine.UI.Image image;
	[SerializeField] protected GameObject[] namePanelRank;

	public void Init(NetworkProtocol.Cards.CardInstance card)
	{
		cardName.text = card.card.Caption;
		int i;
		for (i = 0; i < stars.Length; i++)
		{
			var star = stars[i];
			star.SetActive(i < card.Stars);
		}
		primaryStatIcon.sprite = B.resources.GetIconForPrimaryStat(card.card.mainStat);
		detailInfo.text = card.card.Description;
		i = 0;
		foreach (var plate in namePanelRank)
		{
			// For example, rarity 2 turns on the third plate, and a rarity outside the range
			// leaves all plates off.
			plate.SetActive(i == card.Rarity);
			i++;
		}
		image.sprite = card.detail.image;
	}
}
