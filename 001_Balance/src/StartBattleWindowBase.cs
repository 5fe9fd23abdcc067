/*
 * Base for pre-battle windows, built from two helpers that each clone a template icon and then
 * hide the template. One Init lists the final wave's enemies, boss included, as icons that open
 * card info. The other lists the possible rewards as icons that show a loot popup while pressed.
 */
using System.Linq;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using Thrift.Unity.Transport;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartBattleWindowBase : ControlModal
{
	[SerializeField]
	protected Text caption;

	[SerializeField]
	protected Text description;

	[SerializeField]
	protected CardIconButton enemyIcon;

	[SerializeField]
	protected CardIconButton enemyIconBoss;

	[SerializeField]
	protected ItemIconCommon reward;

	[SerializeField]
	protected SquadSelectWindow squadSelectPrefab;

	[SerializeField]
	protected CardInform cardInformPrefab;

	private CardInform cardInform;

	protected LootInfoControl lootInfo;

	protected void Init(LevelDescription descr, BattleDetails[] waves)
	{
		foreach (BattleDetails.CardTemplate card2 in waves.Last().cards)
		{
			if (!card2.boss)
			{
				CardIconButton cardIconButton = Scene.Instantiate(enemyIcon);
				BattleDetails.CardTemplate card = card2;
				// The displayed enemies take stars, level and rarity from the level description,
				// not from the wave template.
				card.stars = descr.stars;
				card.level = descr.level;
				card.rarity = descr.rarity;
				cardIconButton.Init(card);
				cardIconButton.transform.SetParent(enemyIcon.transform.parent, worldPositionStays: false);
				CardInform.AddCardInfoAction(card, cardIconButton.button, cardInformPrefab);
			}
		}
		enemyIcon.gameObject.SetActive(value: false);
		if ((bool)enemyIconBoss)
		{
			// When the final wave has infiniteCards set, the boss icon is hidden and the rest of
			// the method is skipped.
			if (waves.Last().infiniteCards)
			{
				enemyIconBoss.gameObject.SetActive(value: false);
				return;
			}
			BattleDetails.CardTemplate boss = waves.Last().boss;
			enemyIconBoss.gameObject.SetActive(boss != null);
			if (boss != null)
			{
				boss.stars = descr.stars;
				boss.level = descr.level;
				boss.rarity = descr.rarity;
				enemyIconBoss.Init(boss);
				CardInform.AddCardInfoAction(boss, enemyIconBoss.button, cardInformPrefab);
				// Moving the boss to the last sibling places it after the regular enemy icons.
				enemyIconBoss.transform.SetAsLastSibling();
			}
		}
	}

	protected void Init(RewardProbabilityTable rewardsTable)
	{
		foreach (RewardProbability reward in rewardsTable.rewards)
		{
			ItemIconCommon itemIconCommon = Scene.Instantiate(this.reward);
			itemIconCommon.item = reward.item.item;
			itemIconCommon.transform.SetParent(this.reward.transform.parent, worldPositionStays: false);
			// All reward icons share one loot popup. Any touch event removes the open popup, and a
			// press opens a new one, so releasing the icon closes it.
			itemIconCommon.onTouchAction = delegate(Item i, bool pressed)
			{
				if (lootInfo != null)
				{
					Object.Destroy(lootInfo.gameObject);
				}
				if (pressed)
				{
					lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
					lootInfo.InitWithInventoryAmount(i);
				}
			};
		}
		reward.gameObject.SetActive(value: false);
	}
}
