/*
 * Shows a month of daily rewards as a grid of plates, plus separate plates for today's and
 * tomorrow's reward, and lets the player claim today's reward. Refresh reads the active month from
 * balance data and the received list from the profile, then reuses or creates plates. It reruns
 * whenever the session reports a profile update while the window is enabled. GetReward snapshots
 * the profile and asks the rewards service for the reward. A coroutine then grays the claimed
 * plate while updates are unsubscribed and input is blocked, refreshes, and shows a new-hero
 * window if the reward is a hero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;
using Math = System.Math;

public class DailyRewardWindow : ControlModal
{
    /// <summary>
    /// Plates the frame holds without scrolling; the scroll rect is turned on only when more plates
    /// than this are shown.
    /// </summary>
    private const int itemsInFrame = 35;

    [SerializeField]
    protected ScrollRect rewardsScrollRect;
    [SerializeField]
    protected RewardItemControl rewardItemControlPrefab;
    [SerializeField]
    protected RewardItemControl tomorrowRewardPlate;
    [SerializeField]
    protected RewardItemControl todayRewardPlate;
    [SerializeField]
    protected CustomButton getButton;
    [SerializeField]
    protected NewPersAnimation newHeroWindowPrefab;

    /// <summary>
    /// Plates created so far, in day order; Refresh reuses them and trims or extends the list to
    /// match the plate count.
    /// </summary>
    private List<RewardItemControl> rewardsList;

    protected override void Awake()
    {
        base.Awake();
        rewardsList = new List<RewardItemControl>();
    }

    void OnEnable()
    {
        if (R.sessionController != null)
        {
            R.sessionController.onProfileUpdated += OnProfileUpdated;
        }

        Refresh();
    }

    void OnDisable()
    {
        if (R.sessionController != null)
        {
            R.sessionController.onProfileUpdated -= OnProfileUpdated;
        }
    }

    private void OnProfileUpdated(PlayerProfile player)
    {
        Refresh();
    }

    void Refresh()
    {
        // The prefab is a hidden template inside the grid; its clones are placed under the same
        // parent.
        rewardItemControlPrefab.gameObject.SetActive(false);

        var monthData = DailyRewards.GetMonthRewards(R.profile.DailyRewards.ActiveMonth);

        if (monthData == null)
        {
            return;
        }

        // With fillEmptySpace the grid gets at least 35 plates, padding with empty ones; otherwise
        // it is capped at 35. For 28 days that is 35 plates with 7 empty, or 28 plates. For 40
        // days it is 40 plates with scrolling on, or 35 with days 36 to 40 left out.
        var rewardsToShow = monthData.fillEmptySpace ? Math.Max(monthData.rewardsByDay.Count, itemsInFrame) : Math.Min(monthData.rewardsByDay.Count, itemsInFrame);

        rewardsScrollRect.enabled = rewardsToShow > itemsInFrame;

        if (rewardsList.Count > rewardsToShow)
        {
            foreach (var control in rewardsList.GetRange(rewardsToShow, rewardsList.Count - rewardsToShow))
            {
                // Destroys the trimmed entries' objects, removing them from the hierarchy.
                Destroy(control.gameObject);
            }

            rewardsList.RemoveRange(rewardsToShow, rewardsList.Count - rewardsToShow);
        }

        for (var i = 0; i < rewardsToShow; i++)
        {
            RewardItemControl control = null;

            if (rewardsList.Count > i)
            {
                control = rewardsList[i];
            }
            else
            {
                control = Instantiate(rewardItemControlPrefab);
                control.SetParent(rewardItemControlPrefab.transform.parent);
                rewardsList.Add(control);
            }

            control.SetActive(true);

            // Day rewards are looked up with i + 1, so plate 0 shows day 1; padding plates past
            // the month get null, and plates past the received list get no received item.
            control.Init(i >= monthData.rewardsByDay.Count ? null : monthData.rewardsByDay[i + 1],
                                                    R.profile.DailyRewards.ReceivedRewards.Count <= i ? (ItemInstance)null : R.profile.DailyRewards.ReceivedRewards[i]);
        }

        // A reward can be claimed while the month has days beyond those received and today's claim
        // is not yet consumed; the plate for the next unclaimed day then gets the highlight
        // animation.
        var availableToGet = monthData.rewardsByDay.Count > R.profile.DailyRewards.ReceivedRewards.Count && !R.profile.DailyRewards.Consumed;

        if (availableToGet)
        {
            var index = R.profile.DailyRewards.ReceivedRewards.Count;

            if (index < monthData.rewardsByDay.Count)
            {
                rewardsList[index].EnableNextDayRewardAnimation();
            }
        }

        UpdateTomorrowPlate(monthData);
        UpdateTodayPlate(monthData);
    }

    private void UpdateTomorrowPlate(DailyRewards monthRewards)
    {
        // Received count is the index of the next unclaimed day; if today's is still unclaimed,
        // tomorrow is one further. With 3 received, consumed gives day 4 and unconsumed gives day
        // 5; past the month end the plate is empty.
        var tomorrowIndex = R.profile.DailyRewards.ReceivedRewards.Count;

        if (!R.profile.DailyRewards.Consumed)
        {
            tomorrowIndex++;
        }

        tomorrowRewardPlate.Init(monthRewards.rewardsByDay.Count <= tomorrowIndex ? null : monthRewards.rewardsByDay[tomorrowIndex + 1], null);
    }

    private void UpdateTodayPlate(DailyRewards monthRewards)
    {
        var availableToGet = monthRewards.rewardsByDay.Count > R.profile.DailyRewards.ReceivedRewards.Count && !R.profile.DailyRewards.Consumed;

        if (availableToGet)
        {
            todayRewardPlate.Init(monthRewards.rewardsByDay[R.profile.DailyRewards.ReceivedRewards.Count + 1],
                                                    null);
        }
        else
        {
            // Nothing to claim: show the last claimed day with its received item, or an empty
            // plate if nothing was received yet.
            if (R.profile.DailyRewards.ReceivedRewards.Count > 0)
            {
                var index = R.profile.DailyRewards.ReceivedRewards.Count - 1;
                todayRewardPlate.Init(monthRewards.rewardsByDay[index + 1], R.profile.DailyRewards.ReceivedRewards[index]);
            }
            else
            {
                todayRewardPlate.Init(null, null);
            }
        }

        getButton.interactable = availableToGet;
    }

    public void GetReward()
    {
        // The snapshot keeps the profile from before the claim; the coroutine later checks its
        // deck to tell whether a hero card was already owned.
        R.profile.MakeSnapshot("default");
        var reward = R.services.rewardsService.ReceiveDailyReward();
        if (reward == null)
        {
            LogModule<LogModuleConfigs.UISystem>.w("Got null daily reward, possibly already received today");
            return;
        }
        StartCoroutine(GetRewardAnimated(reward));
    }

    private IEnumerator GetRewardAnimated(ItemInstance reward)
    {
        UIDisableInput.Instance.DisableInput();
        // Unsubscribes from profile updates so a Refresh cannot re-Init the plates while the
        // graying animation plays; the OnEnable call below resubscribes.
        OnDisable();

        // The claim has appended to the received list, so its last entry belongs to the plate just
        // claimed.
        var index = R.profile.DailyRewards.ReceivedRewards.Count - 1;
        var iconPlate = rewardsList[index];

        todayRewardPlate.Init(DailyRewards.GetMonthRewards(R.profile.DailyRewards.ActiveMonth).rewardsByDay[index + 1], reward);

        var animationFinished = false;
        iconPlate.PlayGrayingAnimation(() =>
        {
            animationFinished = true;
        });

        while (!animationFinished)
        {
            yield return null;
        }

        Refresh();

        OnEnable();
        UIDisableInput.Instance.EnableInput();

        var hero = reward.item as HeroItem;
        if (hero)
        {
            var closed = false;

            // converted is true when the pre-claim snapshot deck already held this card; the
            // new-hero window gets it along with a callback that ends the wait below.
            var converted = R.profile.GetSnapshot("default").Deck.Cards.Find(x => x.card == hero.card) != null;
            var wnd = Scene.Instantiate(newHeroWindowPrefab);
            wnd.Init(hero.card, converted, () =>
            {
                closed = true;
            });

            while (!closed)
            {
                yield return null;
            }
        }
    }
}
