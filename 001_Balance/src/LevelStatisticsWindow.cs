/*
 * Shows per-card damage after a battle. Player cards and the cards of the last enemy deck are each
 * sorted by damage dealt, then cloned from a template into bars scaled to that side's highest
 * damage.
 */
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using UnityEngine;

public class LevelStatisticsWindow : ControlModal
{
	[SerializeField]
	protected CardIconLevelComplete playerCardPrefab = null;
	[SerializeField]
	protected CardIconLevelComplete enemyCardPrefab = null;
	
	public void Init(BattleInfo battleInfo, BattleResult battleResult)
	{
		if (battleInfo == null || battleResult == null)
		{
			return;
		}
		
		playerCardPrefab.SetActive(false);
		enemyCardPrefab.SetActive(false);
		CreateCardPlates(battleInfo.PlayerCards, battleResult, playerCardPrefab);
		List<Deck> enemyDecks = battleInfo.EnemyDecks;
		// Only the last enemy deck is listed.
		if (enemyDecks.Count > 0)
		{
			CreateCardPlates(enemyDecks[enemyDecks.Count - 1].Cards, battleResult, enemyCardPrefab);
		}
	}

	List<CardInstance> SortByMaxDamage(List<CardInstance> cards, Dictionary<int, int> cardDamages)
	{
		List<CardInstance> cardList = new List<CardInstance>(cards);
		// Sorts in descending order of damage. Ids absent from the dictionary count as 0, because
		// TryGetValue leaves the out value at its default.
		cardList.Sort(delegate(CardInstance x, CardInstance y)
		{
			int damage;
			cardDamages.TryGetValue(x.NetworkId, out damage);
			int damage2;
			cardDamages.TryGetValue(y.NetworkId, out damage2);
			return damage2 - damage;
		});
		return cardList;
	}
	
	void CreateCardPlates(List<CardInstance> cards, BattleResult battleResult, CardIconLevelComplete prefab)
	{
		cards = SortByMaxDamage(cards, battleResult.AllCardsDamage);
		
		int maxDamage = 0;
		if(cards.Count > 0)
		{
			battleResult.AllCardsDamage.TryGetValue(cards[0].NetworkId, out maxDamage);
		}
		
		foreach (CardInstance card in cards)
		{
			int damage;
			battleResult.AllCardsDamage.TryGetValue(card.NetworkId, out damage);
			CardIconLevelComplete prefab1 = Scene.Instantiate(prefab);
			prefab1.icon.Init(card, null);
			// The bar maximum is the top card's damage, so damages of 100, 40 and 0 fill the bars
			// to 1.0, 0.4 and 0.
			prefab1.expSlider.maxValue = maxDamage;
			prefab1.Init(damage, damage);
			prefab1.exp.text = damage.ToString();
			prefab1.transform.SetParent(prefab.transform.parent, false);
			
			prefab1.SetActive(true);
		}
	}
}
