/*
 * Shows what a priestess chest contains and hands its reward over. Init fills the hero soulgem
 * slots from the profile's hero list and the fixed item slots from the reward info. GivePrize asks
 * the progress service for the reward, spins a highlight around the soulgem slots until it lands
 * on the one won, then opens a reward window and closes this one once that window is dismissed.
 * PlaySelectAnimation advances the spin, and AnimateRewardSelection waits on the flag and counter
 * it sets.
 */
using System.Collections;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class PriestessChestInfo : ControlModal
{
	[SerializeField]
	private Text caption;

	[SerializeField]
	private Text garanrteed;

	[SerializeField]
	private Text[] unknownTexts;

	[SerializeField]
	private ItemIconCommon[] soulgems;

	[SerializeField]
	private ItemIconCommon[] garantyItems;

	[SerializeField]
	private Animator rotateAnimation;

	[SerializeField]
	protected GameObject animationPrefab;

	private Animator[] selectAnimations;

	[SerializeField]
	private GameObject rewardKnownView;

	[SerializeField]
	private GameObject rewardUnkownView;

	private int index;

	private SpendHardCurrencySettings.RewardInfo info;

	private int animationPointsCounter;

	private float animationCurrentSpeed;

	private float animationDeltaSpeed;

	private bool animationFinished;

	public void Init(SpendHardCurrencySettings.RewardInfo info, int index)
	{
		this.info = info;
		this.index = index;
		// The caption shows index plus one, so chest 0 reads as chest 1.
		caption.text = LC.T("chest_priestess_n", index + 1);
		garanrteed.text = ((R.profile.SpendHardCurrency.LastRewardRecieved < index) ? LC.T("guaranteed") : LC.T("WindowYouGot_title"));
		selectAnimations = new Animator[soulgems.Length];
		for (int i = 0; i < soulgems.Length; i++)
		{
			// A slot is hidden when the profile lists fewer heroes than there are slots, or when
			// the hero's card is missing from the deck. Its selectAnimations entry then stays
			// null.
			if (i >= R.profile.SpendHardCurrency.Heroes.Count)
			{
				soulgems[i].SetActive(false);
				continue;
			}
			CardInstance card = R.profile.Deck.GetCard(R.profile.SpendHardCurrency.Heroes[i]);
			if (card == null)
			{
				soulgems[i].SetActive(false);
				continue;
			}
			SoulGemItem soulItem = B.itemSettings.GetSoulItem(card.card);
			soulgems[i].item = soulItem;
			soulgems[i].countText = info.soulgemAmount.ToString();
			GameObject selectAnimation = Scene.Instantiate(animationPrefab);
			selectAnimation.SetParent(soulgems[i].gameObject);
			// The highlight is made the slot's first child so it draws behind the icon, and it
			// starts hidden.
			selectAnimation.transform.SetAsFirstSibling();
			selectAnimation.gameObject.transform.localPosition = Vector3.zero;
			selectAnimations[i] = selectAnimation.GetComponent<Animator>();
			selectAnimation.SetActive(value: false);
		}
		for (int j = 0; j < garantyItems.Length; j++)
		{
			if (j >= info.items.Length)
			{
				garantyItems[j].SetActive(false);
				continue;
			}
			ItemIconCommon garantyItem = garantyItems[j];
			ItemInstance itemInstance = new ItemInstance();
			itemInstance.item = info.items[j].item;
			itemInstance.Amount = info.items[j].amount;
			garantyItem.itemInstance = itemInstance;
		}
		if ((bool)rewardKnownView)
		{
			// The known view shows once the previous chest has been received. For index 3, that
			// means a last received index of 2 or more.
			rewardKnownView.SetActive(R.profile.SpendHardCurrency.LastRewardRecieved >= index - 1);
		}
		if ((bool)rewardUnkownView)
		{
			rewardUnkownView.SetActive(R.profile.SpendHardCurrency.LastRewardRecieved < index - 1);
		}
		if (unknownTexts != null)
		{
			for (int k = 0; k < unknownTexts.Length; k++)
			{
				unknownTexts[k].text = $"x{info.soulgemAmount}";
			}
		}
	}

	public void PlaySelectAnimation(int index)
	{
		// Each call slows the spin by animationDeltaSpeed. That value stays 0 during the fast laps
		// and is set only for the slowing phase.
		if (animationDeltaSpeed > 0f)
		{
			animationCurrentSpeed -= animationDeltaSpeed;
			rotateAnimation.speed = animationCurrentSpeed;
		}
		// A call for a slot under 4 that has a highlight restarts that highlight and counts a
		// point. Any other call marks the current lap as finished.
		if (index < 4 && selectAnimations[index] != null)
		{
			selectAnimations[index].SetActive(false);
			selectAnimations[index].SetActive(true);
			if (animationCurrentSpeed > 1f)
			{
				selectAnimations[index].speed = animationCurrentSpeed;
			}
			animationPointsCounter++;
		}
		else
		{
			animationFinished = true;
		}
	}

	public IEnumerator GivePrize()
	{
		R.profile.MakeSnapshot();
		var items = R.services.progressService.GetSpendHardCurrencyReward(index);
		if (!info.fixedSoulgemReward)
		{
			ItemInstance heroSoulgem = items.Find((ItemInstance x) => x.item is SoulGemItem);
			int iconIndex = 0;
			if (heroSoulgem != null)
			{
				// The spin stops on the slot whose item matches the won soulgem. It falls back to
				// slot 0 when no slot matches or no soulgem was won.
				iconIndex = System.Array.FindIndex(soulgems, (ItemIconCommon x) => x.item == heroSoulgem.item);
				if (iconIndex < 0)
				{
					iconIndex = 0;
				}
			}
			yield return StartCoroutine(AnimateRewardSelection(iconIndex));
		}
		else
		{
			yield return new WaitForSeconds(0.5f);
		}
		RewardWindow rewardUI = Scene.Instantiate<RewardWindow>(B.gameSettings.resourceSettings.windows.rewardWindow);
		rewardUI.Init(LC.T("chest_priestess_n", index + 1), items);
		bool closed = false;
		rewardUI.onClose += delegate
		{
			closed = true;
		};
		bool disable = false;
		// Input is enabled while the reward window is open. It is disabled again afterward only if
		// it was off before.
		if (Singleton<UIDisableInput>.Instance.IsInputDisabled)
		{
			disable = true;
			Singleton<UIDisableInput>.Instance.EnableInput();
		}
		while (!closed)
		{
			yield return null;
		}
		if (disable)
		{
			Singleton<UIDisableInput>.Instance.DisableInput();
		}
		Close();
	}

	private IEnumerator AnimateRewardSelection(int index)
	{
		float fastPhaseSpeed = 3f;
		float slowPhaseEndSpeed = 1f;
		animationCurrentSpeed = fastPhaseSpeed;
		// Six laps run first at speed 3, each waiting until PlaySelectAnimation marks the lap
		// finished.
		for (int laps = 0; laps < 6; laps++)
		{
			animationFinished = false;
			rotateAnimation.gameObject.SetActive(value: false);
			rotateAnimation.gameObject.SetActive(value: true);
			rotateAnimation.speed = fastPhaseSpeed;
			while (!animationFinished)
			{
				yield return null;
			}
		}
		animationPointsCounter = 0;
		int steps = 8 + index;
		animationCurrentSpeed = fastPhaseSpeed;
		// The slowing phase spreads the drop from 3 to 1 over 8 + index calls. For index 2, steps
		// is 10 and each call slows the spin by 0.2; the loop exits once 11 points are counted.
		animationDeltaSpeed = (animationCurrentSpeed - slowPhaseEndSpeed) / (float)steps;
		while (steps >= animationPointsCounter)
		{
			if (animationFinished)
			{
				animationFinished = false;
				rotateAnimation.gameObject.SetActive(value: false);
				rotateAnimation.gameObject.SetActive(value: true);
				rotateAnimation.speed = animationCurrentSpeed;
			}
			yield return null;
		}
		// Rotation is stopped before the chosen slot plays its finish animation.
		rotateAnimation.gameObject.SetActive(value: false);
		yield return new WaitForSeconds(0.4f);
		// Slot index may be hidden and hold no animator; the finish animation is skipped then.
		if (selectAnimations[index] != null)
		{
			selectAnimations[index].Play("SelectSoulgem_finish");
		}
		yield return new WaitForSeconds(0.8f);
	}
}
