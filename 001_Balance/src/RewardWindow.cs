/*
 * Builds a reward popup: one amount icon per fresh wallet currency, then one item icon per
 * rewarded item, widening the window past a threshold. It then presents new-hero animations one
 * after another. Hero items whose card is already in a copy of the default snapshot's deck are
 * shown as their soul item. Other hero items appear as the card itself with no count. Touching an
 * icon opens loot info or card details, replacing any panel already open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;

public class RewardWindow : ControlModal
{
    [SerializeField] Text caption;
    [SerializeField] ItemIconCommon item;
    [SerializeField] IconWithAmount reward;

	[SerializeField] protected RectTransform windowRect;
	[SerializeField] protected float itemWidthWithSpacing;
	[SerializeField] protected int itemsCountWhenStartToExpand;

	protected LootInfoControl lootInfo;
	CardInform cardInform;
	[SerializeField] protected CardInform cardInformPrefab;

	[SerializeField] NewPersAnimation newHeroWindowPrefab;

	/// <summary>
	/// Pairs each spawned icon with its hero item, or null for other items, so PresentAllNewHeroes
	/// can find the heroes afterwards.
	/// </summary>
	class ItemIcon
	{
		public GameObject gameObject;
		public HeroItem heroItem;
	}

	List<ItemIcon> rewardIcons;

	public void Init(string name, List<ItemInstance> items)
	{
		rewardIcons = new List<ItemIcon>();

        caption.text = name;

        foreach (Currency curr in R.profile.Wallet.FreshCurrency())
        {
            // The reward template is cloned into its own parent once per currency, then hidden.
            var currReward = Instantiate(reward);
            currReward.SetParent(reward.transform.parent);
            currReward.icon = curr.ToCurrencyItem().item.Icon;
            currReward.count = "x" + curr.Amount;
        }
        reward.SetActive(false);

		foreach (var ic in rewardIcons)
			Destroy(ic.gameObject);

		rewardIcons.Clear();

		var snapshot = R.profile.GetSnapshot("default").Copy();

		foreach (var inst in items)
		{
			var heroItem = inst.item as HeroItem;

			// Items that are not heroes count as owned, so they take this first branch.
			bool hasCard =
				heroItem == null ||
				snapshot.Deck.Cards.Find(x => x.card == heroItem.card) != null;

			if (hasCard)
			{
				// Zero-amount items are skipped only here; unowned hero cards are always shown.
				if (inst.Amount == 0) continue;

				var itemIcon = Instantiate(item);
				itemIcon.transform.SetParent(item.transform.parent, false);
				itemIcon.gameObject.SetActive(true);

				var instance = inst;

				if (heroItem != null)
				{
					var soul = B.itemSettings.GetSoulItem(heroItem.card);
					instance = new ItemInstance
					{
						ItemRef = soul,
						Amount = B.itemSettings.soulGemsForHeroByStars[heroItem.card.baseStars - 1]
					};
				}

				itemIcon.itemInstance = instance;

				rewardIcons.Add(new ItemIcon
				{
					gameObject = itemIcon.gameObject,
					heroItem = heroItem
				});

				itemIcon.onTouchAction = (i, pressed) =>
				{
					if (lootInfo != null)
						Destroy(lootInfo.gameObject);

					if (pressed)
					{
						lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
						lootInfo.InitWihtItem(i);
					}
				};
			}
			else
			{
				var itemIcon = Instantiate(item);
				itemIcon.transform.SetParent(item.transform.parent, false);
				itemIcon.gameObject.SetActive(true);

				var instance = inst;

				if (heroItem != null)
				{
					var citem = inst.item;
					instance = new ItemInstance { ItemRef = citem };
				}

				itemIcon.itemInstance = instance;
				itemIcon.countText = string.Empty;

				rewardIcons.Add(new ItemIcon
				{
					gameObject = itemIcon.gameObject,
					heroItem = heroItem
				});

				itemIcon.onTouchActionItemInstance = (i, pressed) =>
				{
					if (cardInform != null)
						Destroy(cardInform.gameObject);

					if (pressed)
					{
						var hi = i.item as HeroItem;
						cardInform = Scene.Instantiate(cardInformPrefab);
						cardInform.Init(
							R.profile.Deck.Cards.Find(
								x => x.card == hi.card));
					}
				};
			}
		}

		item.gameObject.SetActive(false);

		if (rewardIcons.Count > itemsCountWhenStartToExpand)
		{
			var size = windowRect.sizeDelta;
			// For example, 7 icons with a threshold of 5 and 120 per item widen the window by 240.
			size.x += (rewardIcons.Count - itemsCountWhenStartToExpand) * itemWidthWithSpacing;
			windowRect.sizeDelta = size;
		}

		StartCoroutine(PresentAllNewHeroes());
	}

	IEnumerator PresentAllNewHeroes()
	{
		foreach (var rewardIcon in rewardIcons)
		{
			if (rewardIcon.heroItem == null) continue;

			var card = rewardIcon.heroItem.card;

			// Only heroes not yet in R.profile.Deck get an animation.
			if (R.profile.Deck.Cards.Exists(x => x.card == card))
				continue;

			bool converted = rewardIcon.gameObject.activeInHierarchy == false;

			// Waiting on each inner coroutine shows the animations one at a time.
			yield return StartCoroutine(PresentNewHero(card, converted));
		}
	}

	IEnumerator PresentNewHero(Card card, bool converted)
	{
		var newPersAnimation = Scene.Instantiate(newHeroWindowPrefab);
		bool closed = false;

		newPersAnimation.Init(card, converted, () =>
		{
			closed = true;
		});

		// Polls every frame until the animation's close callback sets closed.
		while (!closed)
			yield return null;
	}
}
