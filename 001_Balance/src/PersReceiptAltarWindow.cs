/*
 * Shows a card's name and a BattleHero model in a canvas window, putting the hero on the UI layer
 * and the canvas's sorting layer one order above the canvas, with the particle renderer at the
 * canvas's own order beneath the hero.
 */
using NetworkProtocol;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;
using Balance;

public class PersReceiptAltarWindow : ControlModal
{
	[SerializeField] protected Text cardName;
	[SerializeField] protected BattleHero battleHero;
	[SerializeField] protected ParticleSystemRenderer system;

	public void Init(Card card)
	{
		cardName.text = card.Caption;
		battleHero.Init(new CardInstance(0, card, 1));
		battleHero.gameObject.SetLayerRecursively("UI");
		battleHero.gameObject.UpdateSortingLayer(GetComponent<Canvas>().sortingLayerName); 
		battleHero.gameObject.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder + 1);
		system.sortingOrder = GetComponent<Canvas>().sortingOrder;
	}
}
