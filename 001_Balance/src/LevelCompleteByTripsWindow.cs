/*
 * Shows the win screen for a level completed by trips: team experience and coins gained against
 * the profile snapshot, plus the fresh inventory items and any tickets gained. Init computes the
 * deltas and queues hidden reward icons through ShowRewards. Update then reveals the queued icons
 * one at a time and keeps the reward scroll views at their end.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Server;
using System.Collections;
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Inventory;
using NetworkProtocol.Cards;
using Balance;

public class LevelCompleteByTripsWindow : ControlModal
{
    [SerializeField]
    protected Text caption;
    [SerializeField]
    protected Text teamExp;
    [SerializeField]
    protected Text coins;
    [SerializeField]
    protected GameObject rewardsScrollObject;
    [SerializeField]
    protected ItemIconCommon reward;
    [SerializeField]
    protected GameObject tripsRewardsScrollObject;
    [SerializeField]
    protected ItemIconCommon tripsReward;
    protected LootInfoControl lootInfo;

    private List<ItemIconCommon> rewards = new List<ItemIconCommon>();
    private List<ItemIconCommon> tripsRewards = new List<ItemIconCommon>();
    private float deltaTimeLastRewardShown = 0;
    private bool scrollToEnd;

    public void Init(int consumedTickets)
    {
        // Without a snapshot the current profile is compared with itself, so every delta is zero.
        var beforeProfile = R.profile.GetSnapshot(BodySnapshot.IdDefault) ?? R.profile;

        var deltaExp = R.profile.GetExperienceDelta(beforeProfile.Experience, beforeProfile.Level);
        // The format shows 15 as "+15", -3 as "-3" and 0 as "0".
        teamExp.text = deltaExp.ToString("+#;-#;0");

        coins.text = (R.profile.Wallet[CurrencyType.Coins].Amount - beforeProfile.Wallet[CurrencyType.Coins].Amount).ToString();

        caption.text = LC.T("level_end_window_win_caption");

        SoundManager.Instance.PlaySound(B.audioClips.battleWin, volume: 1f);

        var freshItems = R.profile.Inventory.GetFreshItems();
        
        var beforeT = beforeProfile.Inventory[CommonItems.Ticket];
        var afterT = R.profile.Inventory[CommonItems.Ticket];

        // Tickets gained equals after minus before plus the number spent. For example, 5 before, 4
        // after and 3 consumed gives 2, which is shown as one extra reward item.
        var deltaT = afterT.Amount - beforeT.Amount + consumedTickets;

        if (deltaT > 0)
        {
            freshItems.Add(new ItemInstance { Amount = deltaT, ItemRef = afterT.ItemRef, });
        }

        StartCoroutine(ShowRewards(freshItems));
        // Starting at the threshold lets the first icon appear on the first Update that has any
        // elapsed time, because the check is strictly greater than 0.15.
        deltaTimeLastRewardShown = 0.15f;

    }
    /// <summary>
    /// This builds every icon before its first yield, and Unity runs that part at once during
    /// StartCoroutine. Each icon is hidden and queued in rewards for Update to reveal.
    /// </summary>
    IEnumerator ShowRewards(List<ItemInstance> items)
    {
        foreach (var item in items)
        {
            var icon = Scene.Instantiate(reward);
            icon.itemInstance = item;
            icon.showAsCraftInfo = false;

            icon.transform.SetParent(reward.transform.parent, false);
            // Each touch closes any open loot info, and a press opens a new one for the touched
            // item.
            icon.onTouchAction = (Item i, bool pressed) =>
                    {
                        if (lootInfo != null)
                            Destroy(lootInfo.gameObject);
                        if (pressed)
                        {
                            lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
                            lootInfo.InitWithInventoryAmount(i);
                        }
                    };
            icon.gameObject.SetActive(false);
            rewards.Add(icon);
        }
        if (reward)
            reward.gameObject.SetActive(false);
        yield return null;
    }
    void Update()
    {
        if (scrollToEnd)
        {
            rewardsScrollObject.GetComponent<ScrollRect>().horizontalNormalizedPosition = 1f;
            tripsRewardsScrollObject.GetComponent<ScrollRect>().horizontalNormalizedPosition = 1f;
            scrollToEnd = false;
        }
        // Each time more than 0.15 s has passed, the front icon of each queue is shown and
        // removed, and the scroll views are moved to the end on the next frame.
        if (rewards.Count > 0 || tripsRewards.Count > 0)
        {
            deltaTimeLastRewardShown += Time.deltaTime;
            if (deltaTimeLastRewardShown > 0.15f)
            {
                if (rewards.Count > 0)
                {
                    GameObjectExtensions.SetActive(rewards[0], true);
                    rewards.RemoveAt(0);
                    deltaTimeLastRewardShown = 0;
                }

                if (tripsRewards.Count > 0)
                {
                    GameObjectExtensions.SetActive(tripsRewards[0], true);
                    tripsRewards.RemoveAt(0);
                    deltaTimeLastRewardShown = 0;
                }

                scrollToEnd = true;
            }
        }
    }

    protected override void DoClose()
    {
        // Stops any reward coroutine that is still running before the base close.
        StopAllCoroutines();
        base.DoClose();

    }
}
