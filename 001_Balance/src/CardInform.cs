/*
 * Opens a card detail window from a button and fills it with the card's icon, caption and short
 * description. The static helpers bind a click action that destroys the window tracked in the
 * shared static field, if any. It then instantiates a new one from the given prefab or the default
 * resource. At most one window opened this way stays alive at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Cards;
using Balance;
using DG.Tweening;
using UnityEngine.Events;

public class CardInform : ControlWithBackButtonHandler
{
	public Text CardName;
	public Text CardDescription;
	[SerializeField]
	protected CardIconButton cardIcon;
	[SerializeField]
	protected GameObject boss;

	private static CardInform activeInfo;

	public static void AddCardInfoAction(CardInstance card, CustomButton button, CardInform cardInformPrefab = null)
	{
		UnityAction action = delegate {

			if (activeInfo != null)
				Destroy(activeInfo.gameObject);
			    
			activeInfo = Scene.Instantiate(cardInformPrefab != null ? cardInformPrefab : B.resources.windows.cardInform.asset);
			activeInfo.Init(card);
		};
		
		// Clearing the listeners first stops repeated binding of the same button from stacking
		// several actions per click.
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(action);
	}

	public static void AddCardInfoAction(BattleDetails.CardTemplate card, CustomButton button, CardInform cardInformPrefab = null)
	{
		UnityAction action = delegate {
			
			if (activeInfo != null)
				Destroy(activeInfo.gameObject);
			
			activeInfo = Scene.Instantiate(cardInformPrefab != null ? cardInformPrefab : B.resources.windows.cardInform.asset);
			activeInfo.Init(card);
		};
		
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(action);
	}

	public void Init(CardInstance card)
	{
		cardIcon.Init (card);
		CardName.text = card.card.Caption;
		CardDescription.text = card.card.ShortDescription;

		// A card instance has no boss flag here, so the boss marker is always hidden for it.
		boss.SetActive(false);
	}

	public void Init(BattleDetails.CardTemplate card)
	{
		cardIcon.Init (card);
		CardName.text = card.card.Caption;
		CardDescription.text = card.card.ShortDescription;

		// Only templates can show the boss marker.
		boss.SetActive (card.boss);
	}
}
