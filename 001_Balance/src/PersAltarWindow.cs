/*
 * Fills the hero altar window from a card: name, portrait, primary stat icon, the conversion note
 * only when converted, and the first baseStars entries of stars, e.g. 3 of 5 shown for a
 * three-star card.
 */
using Balance;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class PersAltarWindow : ControlModal
{
	[SerializeField] protected Text cardName;
	[SerializeField] protected GameObject[] stars;
	[SerializeField] protected Image primaryStatIcon;
	[SerializeField] protected Image image;
	[SerializeField] protected Text convertToSoulsText;

	            
	public void Init(Card card, bool converted)
	{
		cardName.text = card.Caption;
		for (int i = 0; i < stars.Length; ++i)
			stars[i].SetActive(i < card.baseStars);

		primaryStatIcon.sprite = B.resources.GetIconForPrimaryStat(card.mainStat);
		image.sprite = card.detail.image;
		convertToSoulsText.SetActive(converted);
	}
}
