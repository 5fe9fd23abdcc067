/*
 * Fills one row of a quest list from a quest instance: caption, description, icon, progress text,
 * which of the claim, tick and go-to controls show, and one icon per reward. The owner passes two
 * callbacks. The refresh callback runs after a claim or cheat completion once the reward window
 * closes. The go-to callback runs before the quest's own go-to window opens. Claim re-checks
 * completion in the profile before calling the quest service.
 */
using NetworkProtocol.Quests;
using System;
using UnityEngine;
using UnityEngine.UI;

public class QuestControl : MonoBehaviour
{
    [SerializeField]
    private QuestRewardWindow rewardWindowPrefab;
    [SerializeField]
    private GameObject tick;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text caption;
    [SerializeField]
    private Button goTo;
    [SerializeField]
    private Button claim;
    [SerializeField]
    private Text progress;
    [SerializeField]
    private Text description;
    [SerializeField]
    private IconWithAmount itemReward;
    [SerializeField]
    private IconWithAmount moneyReward;
    [SerializeField]
    private IconWithAmount soulgemReward;

    private QuestInstance instance;
    private Action refresh;
    private Action gotoAction;

    public Balance.Quest quest
    {
        get
        {
            return instance.quest;
        }
    }

    public void Init(QuestInstance instance, Action refresh, Action gotoAction)
    {
        this.refresh = refresh;
        this.gotoAction = gotoAction;
        this.instance = instance;
        caption.text = instance.quest.caption;
        description.text = instance.quest.description;
        icon.sprite = instance.quest.icon;
        // Single-step quests show no count: blank once any progress exists, otherwise the
        // localized incomplete label; other quests show done over required, for example 3/10.
        if (instance.quest.totalRequiredAmount == 1)
        {
            progress.text = instance.TotalAmount != 0 ? String.Empty : LC.T("quest_state_incomplete");
        }
        else
        {
            progress.text = string.Format("{0}/{1}", instance.TotalAmount, instance.quest.totalRequiredAmount);
        }

        // Progress is hidden for quests with no required amount and for any quest with a
        // monthly-subscription or VIP condition.
        if (instance.quest.totalRequiredAmount == 0 || instance.Conditions.FindIndex(x => x.questCondition is Balance.MonthlySubscriptionCondition || x.questCondition is Balance.VipCondition) != -1)
        {
            progress.text = String.Empty;
        }

        claim.SetActive(instance.State == QuestState.Completed);
        tick.SetActive(instance.State == QuestState.Completed);
        // Go-to shows only for available quests that name a target window; claim and tick show
        // only for completed ones.
        goTo.SetActive(instance.quest.goToWindow != null && instance.State == QuestState.Available);

        // Each reward clones one of three hidden templates chosen by item kind, with currency
        // checked before soul gem, and is placed beside the item template. Init adds icons without
        // clearing earlier ones, so it expects a freshly created row.
        foreach (var i in instance.quest.rewards)
        {
            var reward = itemReward;
            if (ItemIconCommon.ShouldShowAsCurrencyItem(i.item))
            {
                reward = moneyReward;
            }
            else if (i.item is Balance.SoulGemItem)
            {
                reward = soulgemReward;
            }

            var r = Instantiate(reward);
            r.SetParent(itemReward.transform.parent);
            r.icon = i.item.Icon;
            var a = i.amount;
            // VIP and team-level items replace the listed amount with one scaled by the player's
            // VIP status or level.
            var viv = i.item as Balance.QuestVipItem;
            if (viv != null)
            {
                a = viv.GetAmount(R.profile.VipStatus);
            }
            var tlvl = i.item as Balance.QuestTeamLevelItem;
            if (tlvl != null)
            {
                a = tlvl.GetAmount(R.profile.Level);
            }

            r.count = LC.T("x_amount", a);
        }
        itemReward.SetActive(false);
        moneyReward.SetActive(false);
        soulgemReward.SetActive(false);
    }

    public void OnGoTo()
    {
        if (instance.quest.goToWindow != null)
        {
            if (gotoAction != null)
            {
                gotoAction();
            }

            instance.quest.goToWindow.OnGoTo();
        }
    }

    public void CheatComplete()
    {
        // Runs only with cheats enabled; after confirmation it completes the quest through the
        // cheat service and shows the reward window, and cancelling does nothing.
        if (CheatManager.Enabled)
        {
            MessageBox.ShowConfirmMessage("Complete quest and get reward using cheat?", () =>
            {
                R.services.cheatService.CompleteQuest(instance);

                var window = Instantiate(rewardWindowPrefab);
                window.Init(instance);
                window.onClose += () =>
                {
                    if (refresh != null)
                    {
                        refresh();
                    }
                };
            }, () =>
            {
            });
        }
    }

    public void Claim()
    {
        // The profile may no longer list the quest as completed; then the list is only refreshed
        // and nothing is claimed.
        if (!R.profile.Quests.IsQuestCompleted(instance.quest))
        {
            if (refresh != null)
            {
                refresh();
            }
            return;
        }

        R.services.questService.ClaimQuestReward(instance);

        var window = Instantiate(rewardWindowPrefab);
        window.Init(instance);
        window.onClose += () =>
        {
            if (refresh != null)
            {
                refresh();
            }
        };
    }
}
