/*
 * Modal that shows a quest's caption and rewards, building reward icons the same way a quest row
 * does, and closes only through its take button.
 */
using NetworkProtocol.Quests;
using UnityEngine;
using UnityEngine.UI;

public class QuestRewardWindow : ControlModal
{
    [SerializeField]
    private Text caption;
    [SerializeField]
    private IconWithAmount itemReward;
    [SerializeField]
    private IconWithAmount moneyReward;
    [SerializeField]
    private IconWithAmount soulgemReward;

    public void Init(QuestInstance instance)
    {
        caption.text = instance.quest.caption;

        // Each icon is cloned from the template for its item kind and placed beside the item
        // template; all three templates are hidden afterwards.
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

    /// <summary>
    /// Empty so the usual close paths leave the window open; OnTake is the only way out, calling
    /// the base close directly.
    /// </summary>
    protected override void DoClose()
    {
    }

    public void OnTake()
    {
        base.DoClose();
    }
}
