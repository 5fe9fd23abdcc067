/*
 * Shows a card's hero image and, when an hp text is assigned, its hp. It can also mirror the image
 * for a card that faces the other way.
 */
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class CardView : MonoBehaviour
{
	[System.Serializable]
	public class Attributes
	{
		public Text hp;
	}

	public Image heroImage;

	public Image heroClassImage;

	public Text info;

	public Attributes attributes;

	protected CardInstance card;

	public virtual void InitView(CardInstance card, bool lookForward = true)
	{
		this.card = card;
		heroImage.sprite = (Sprite)card.detail.image;
		if (attributes.hp != null)
		{
			Text text = attributes.hp;
			Balance.Stats stats = card.stats;
			text.text = stats.hp.ToString();
		}
		if (!lookForward)
		{
			// Negating the x scale mirrors the image, so calling InitView twice with lookForward
			// false on the same view flips it back.
			Vector3 localScale = heroImage.rectTransform.localScale;
			localScale.x *= -1f;
			heroImage.rectTransform.localScale = localScale;
		}
	}
}
