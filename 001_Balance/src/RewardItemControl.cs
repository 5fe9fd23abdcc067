/*
 * Displays one daily-reward slot. Init resets the child visuals, then picks the item to show: the
 * claimed instance, else the day's fixed reward, else a random item of the first random entry's
 * rarity. It shows that item as a card or item icon and wires the button to an info view. Claimed
 * slots are grayed by a grayscale frame or, where notSupportedGrayFrame holds, by tinting after
 * the frame is destroyed. PlayGrayingAnimation enables the Animator and stores a callback, which
 * AnimationFinished fires once and clears.
 */
using UnityEngine;
using Balance;
using System;
using NetworkProtocol.Inventory;
using UnityEngine.UI;
using NetworkProtocol;
using DG.Tweening;
using NetworkProtocol.Cards;

public class RewardItemControl : MonoBehaviour
{
	[SerializeField]
	protected GameObject glowAnimation;

	[SerializeField]
	protected ItemIconCommon itemIcon;

	[SerializeField]
	protected CardIconButton cardIcon;

	[SerializeField]
	protected GameObject darkFrame;

	[SerializeField]
	protected GameObject grayFrame;

	[SerializeField]
	protected GameObject vipPlate;

	[SerializeField]
	protected Text vipText;

	[SerializeField]
	protected GameObject tick;

	[SerializeField]
	protected Text countText;

	[SerializeField]
	protected CardInform cardInformPrefab;

	private LootInfoControl lootInfo;

	private CardInform cardInform;

	private Action onAnimationEnd;

	private bool notSupportedGrayFrame
	{
		get
		{
			// All three device checks must hold for the grayscale frame to be skipped.
			return SystemInfo.supportedRenderTargetCount == 1 && SystemInfo.npotSupport != NPOTSupport.Full && SystemInfo.graphicsDeviceName.Contains("PowerVR SGX");
		}
	}

	public void Init(DailyRewards.DayReward dayReward, ItemInstance rewardItemInstance)
	{
		CustomButton customButton = base.GetComponent<CustomButton>();
		if (customButton != null)
		{
			// Clearing listeners keeps a repeated Init from stacking handlers left by the previous
			// reward.
			customButton.onClick.RemoveAllListeners();
			customButton.onTouchDown.RemoveAllListeners();
			customButton.onTouchUp.RemoveAllListeners();
		}
		if (glowAnimation)
		{
			glowAnimation.SetActive(value: false);
		}
		itemIcon.SetActive(active: false);
		cardIcon.SetActive(active: false);
		if (darkFrame)
		{
			darkFrame.SetActive(value: false);
		}
		if (vipPlate != null)
		{
			vipPlate.SetActive(value: false);
		}
		if (tick)
		{
			tick.SetActive(rewardItemInstance != null);
		}
		countText.SetActive(dayReward != null);
		// A missing day reward leaves an empty, darkened slot with the count already hidden.
		if (dayReward == null)
		{
			darkFrame.SetActive(value: true);
			return;
		}
		// A claimed instance wins; otherwise a random day draws a fresh item of the first entry's
		// rarity on each Init.
		ItemInstance itemInstance = ((rewardItemInstance == null) ? ((!dayReward.random) ? new ItemInstance
		{
			item = dayReward.reward.item,
			Amount = dayReward.reward.amount
		} : new ItemInstance
		{
			item = Balance.RandomItem.Get(dayReward.randomRewardItems[0].item.item.rarity),
			Amount = dayReward.randomRewardItems[0].item.amount
		}) : rewardItemInstance);
		if (itemInstance.item is HeroItem)
		{
			CardInstance card = new CardInstance(0, (itemInstance.item as HeroItem).card, 1);
			cardIcon.SetActive(active: true);
			cardIcon.Init(card);
			if (customButton != null)
			{
				CardInform.AddCardInfoAction(card, customButton, cardInformPrefab);
			}
		}
		else
		{
			itemIcon.SetActive(active: true);
			itemIcon.itemInstance = itemInstance;
			if (customButton != null)
			{
				// The closure captures itemInstance, so the window shows the item chosen here;
				// each click instantiates a new window and overwrites lootInfo.
				UnityEngine.Events.UnityAction call = delegate
				{
					lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
					lootInfo.Init(itemInstance);
				};
				customButton.onClick.AddListener(call);
			}
		}
		// An Amount of 5 gives "x5".
		countText.text = "x" + itemInstance.Amount;
		if (vipPlate != null && dayReward.multiplyRewardVIPLevel > 0)
		{
			vipPlate.SetActive(value: true);
			// Level 2 with coefficient 2 gives "VIP2x2".
			vipText.text = "VIP" + dayReward.multiplyRewardVIPLevel + "x" + dayReward.multiplyRewardVipCoeff;
		}
		if ((bool)grayFrame)
		{
			if (notSupportedGrayFrame)
			{
				// Once the frame is destroyed, PlayGrayingAnimation's !grayFrame check is true and
				// it tints instead.
				UnityEngine.Object.DestroyImmediate(grayFrame.gameObject);
				if (rewardItemInstance != null)
				{
					base.gameObject.DOColor(new Color(0.7f, 0.7f, 0.7f, 0.9f), 0.1f);
				}
			}
			else
			{
				grayFrame.SetActive(rewardItemInstance != null);
				grayFrame.GetComponent<GrayScaleProperties>().Init(1f);
			}
		}
	}

	public void EnableNextDayRewardAnimation()
	{
		if ((bool)glowAnimation)
		{
			glowAnimation.SetActive(value: true);
		}
	}

	public void PlayGrayingAnimation(Action onAnimationEnd = null)
	{
		this.onAnimationEnd = onAnimationEnd;
		base.gameObject.GetComponent<Animator>().enabled = true;
		if (!grayFrame)
		{
			// The tint runs over 2 seconds here, versus the 0.1-second tint for slots already
			// claimed at Init.
			base.gameObject.DOColor(new Color(0.7f, 0.7f, 0.7f, 0.9f), 2f);
		}
	}

	private void AnimationFinished()
	{
		base.gameObject.GetComponent<Animator>().enabled = false;
		if (onAnimationEnd != null)
		{
			onAnimationEnd();
			onAnimationEnd = null;
		}
	}
}
