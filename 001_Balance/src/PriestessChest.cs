/*
 * One chest in a row of spend-reward chests. Init marks it unlocked once the profile's last
 * received reward index reaches its own, shows its cost and opens an info window on click; Unlock
 * plays the open sequence and hands over the prize through PriestessChestInfo.
 */
using System.Collections;
using Balance;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class PriestessChest : MonoBehaviour
{
	[SerializeField]
	private Button button;

	[SerializeField]
	private Text text;

	[SerializeField]
	private Animator chestAnimator;

	[SerializeField]
	private string openAnimation;

	[SerializeField]
	private string unlockAnimation;

	[SerializeField]
	private string openedAnimation;

	private int index;

	public bool unlocked { get; private set; }

	public SpendHardCurrencySettings.RewardInfo info { get; private set; }

	public void Init(SpendHardCurrencySettings.RewardInfo info, int index)
	{
		this.info = info;
		this.index = index;
		unlocked = (R.profile.SpendHardCurrency.LastRewardRecieved >= index);
		if (unlocked)
		{
			// Playing the opened state at normalized time 1, its last frame, makes an already
			// unlocked chest appear open at once.
			chestAnimator.Play(openedAnimation, 0, 1f);
		}
		button.onClick.AddListener(delegate
		{
			// The received index is read at click time, so a chest claimed after Init still opens
			// the short info window.
			PriestessChestInfo priestessChestInfo = Scene.Instantiate((index <= R.profile.SpendHardCurrency.LastRewardRecieved || info.fixedSoulgemReward) ? B.gameSettings.resourceSettings.windows.priestessChestInfoShort : B.gameSettings.resourceSettings.windows.priestessChestInfo);
			priestessChestInfo.Init(info, index);
		});
		text.text = info.spendHardCurrencyAmount.ToString();
	}

	public IEnumerator Unlock()
	{
		if (!unlocked)
		{
			unlocked = true;
			chestAnimator.Play(unlockAnimation, 0, 0f);
		}
		// The waits let the unlock and open animations play before the info window appears.
		yield return new WaitForSeconds(1.5f);
		chestAnimator.Play(openAnimation, 0, 0f);
		yield return new WaitForSeconds(1f);
		PriestessChestInfo ui = Scene.Instantiate((!info.fixedSoulgemReward) ? B.gameSettings.resourceSettings.windows.priestessChestInfo : B.gameSettings.resourceSettings.windows.priestessChestInfoShort);
		ui.Init(info, index);
		yield return StartCoroutine(ui.GivePrize());
	}
}
