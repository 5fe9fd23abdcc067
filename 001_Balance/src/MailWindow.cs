/*
 * Modal window that shows a mail or arena-reward message with its caption, sender, date and reward
 * icons, and confirms that message to the server. Each Init overload records the message id and
 * kind, fills the texts and builds the reward list. Currency rewards are added as IconWithAmount
 * clones and all other rewards as ItemIconCommon clones, placed next to hidden template objects.
 * OnConfirm uses the recorded kind to pick which confirm call to send, runs onConfirm and then
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Server;
using Balance;

public class MailWindow : ControlModal
{
    [SerializeField]
    private Text caption;

    [SerializeField]
    private Text description;

    [SerializeField]
    private Text sender;

    [SerializeField]
    private Text date;

    [SerializeField]
    private Image icon;

    [SerializeField]
    private IconWithAmount coins;

    [SerializeField]
    private ItemIconCommon item;

    /// <summary>
    /// Id of the message being shown; OnConfirm sends it to the progress service.
    /// </summary>
    long msgId;

    enum MessageType
    {
        Mail,
        ArenaRank,
        ArenaDefend,
        ArenaHigestRank,
    }

    /// <summary>
    /// Set by whichever Init overload ran, so OnConfirm confirms through the matching service call.
    /// </summary>
    MessageType msgType;

    /// <summary>
    /// Starts as an empty delegate, so it can be invoked without a null check.
    /// </summary>
    public System.Action onConfirm = delegate(){};

    /// <summary>
    /// Init rewards with arena highest rank message content.
    /// </summary>
    public void Init(NetworkProtocol.Multiplayer.ArenaHigestRankRewardMessage msg)
    {
        msgId = msg.Id;
        msgType = MessageType.ArenaHigestRank;

        caption.text = LC.T("arena_higest_rank_reward_caption");
        description.text = LC.T("arena_higest_rank_reward_description", msg.HighestRank, msg.Delta);
        sender.text = LC.T("arena_higest_rank_reward_sender");

        // The timestamp is converted to local time and shown as year-month-day.
        date.text = R.time.ToLocalTime(msg.Timestamp).ToString("yyyy-MM-dd");

        // Rewards are looked up from settings with HighestRank + Delta and HighestRank. For
        // example, HighestRank 10 and Delta 5 passes 15 and 10.
        var rewardStacks = B.gameSettings.arena.rankRecordRewards.GetRewards(msg.HighestRank + msg.Delta, msg.HighestRank);

        var currencyItems = rewardStacks.FindAll(x => ItemIconCommon.ShouldShowAsCurrencyItem(x.item));
        
        // The currency template is turned on while it is cloned, so each clone is active and sits
        // under the same parent. The template is then hidden again.
        coins.SetActive(true);
        foreach (var x in currencyItems)
        {
            var instance = (IconWithAmount)Object.Instantiate(coins);
            instance.count = x.amount.ToString();
            instance.icon = x.item.Icon;
            instance.SetParent(coins.transform.parent);
        }
        coins.SetActive(false);

        // Currency items are skipped here because they were already drawn as coin icons above.
        // Only the other rewards get item icons.
        foreach (var x in rewardStacks)
        {
            if (ItemIconCommon.ShouldShowAsCurrencyItem(x.item))
                continue;
            var instance = Scene.Instantiate<ItemIconCommon>(item);
            instance.itemInstance = x;
            instance.transform.SetParent(item.transform.parent, false);
        }

        // Hides the template so that only the clones stay visible.
        item.SetActive(false);
    }

    /// <summary>
    /// Init rewards with mail message content.
    /// </summary>
    public void Init(MessageToClient<MailClientMessage> mailMsg)
    {
        msgId = mailMsg.Id;
        msgType = MessageType.Mail;

        var mail = mailMsg.m;
        caption.text = mail.Caption;
        description.text = mail.Description;
        sender.text = mail.Sender;

        date.text = R.time.ToLocalTime(mailMsg.Timestamp).ToString("yyyy-MM-dd");

        // A custom icon is fetched from the web only when the mail supplies a URL. Otherwise the
        // icon image is left unchanged.
        if (mail.IconUrl != null)
        {
            CachedWebTexture.UpdateSprite(this, icon, mail.IconUrl);
        }

        var currencyItems = mail.Rewards.FindAll(x => ItemIconCommon.ShouldShowAsCurrencyItem(x.item));

        coins.SetActive(true);
        foreach (var x in currencyItems)
        {
            var instance = (IconWithAmount)Object.Instantiate(coins);
            instance.count = x.Amount.ToString();
            instance.icon = x.item.Icon;
            instance.SetParent(coins.transform.parent);
        }
        coins.SetActive(false);

        foreach (var x in mail.Rewards)
        {
            if (ItemIconCommon.ShouldShowAsCurrencyItem(x.item))
                continue;
            var instance = Scene.Instantiate<ItemIconCommon>(item);
            instance.itemInstance = x;
            instance.transform.SetParent(item.transform.parent, false);
        }

        item.SetActive(false);
    }

    public void Init(MessageToClient<ArenaSuccessfulDefendClientMessage> mailMsg)
    {
        msgId = mailMsg.Id;
        msgType = MessageType.ArenaDefend;

        caption.text = LC.T("arena_defend_reward_caption", mailMsg.m.PlayerInfo.Info.Name);
        description.text = LC.T("arena_defend_reward_description", mailMsg.m.PlayerInfo.Info.Name);
        sender.text = LC.T("arean_defend_reward_sender");

        date.text = R.time.ToLocalTime(mailMsg.Timestamp).ToString("yyyy-MM-dd");

        // Defend rewards are a fixed list from the arena settings and do not depend on the
        // message.
        var rewardStacks = B.gameSettings.arena.defendRewards;

        var currencyItems = rewardStacks.FindAll(x => ItemIconCommon.ShouldShowAsCurrencyItem(x.item));
        
        coins.SetActive(true);
        foreach (var x in currencyItems)
        {
            var instance = (IconWithAmount)Object.Instantiate(coins);
            instance.count = x.amount.ToString();
            instance.icon = x.item.Icon;
            instance.SetParent(coins.transform.parent);
        }
        coins.SetActive(false);
       
        foreach (var x in rewardStacks)
        {
            if (ItemIconCommon.ShouldShowAsCurrencyItem(x.item))
                continue;
            var instance = Scene.Instantiate<ItemIconCommon>(item);
            instance.itemInstance = x;
            instance.transform.SetParent(item.transform.parent, false);
        }

        item.SetActive(false);
    }

    public void Init(MessageToClient<ArenaRankClientMessage> arenaRankMsg)
    {
        msgId = arenaRankMsg.Id;
        msgType = MessageType.ArenaRank;

        caption.text = LC.T("arena_rank_reward_caption");
        description.text = LC.T("arena_rank_reward_description", arenaRankMsg.m.Rank, R.time.ToLocalTime(arenaRankMsg.Timestamp).ToShortDateString());
        sender.text = LC.T("arena_rank_reward_sender");

        date.text = R.time.ToLocalTime(arenaRankMsg.Timestamp).ToString("yyyy-MM-dd");

        // Rewards depend on the daily rank carried by the message. The description also shows the
        // message's local date in short form.
        var rewardStacks = B.gameSettings.arena.dailyRankRewards.GetRewardsForRank(arenaRankMsg.m.Rank);

        var currencyItems = rewardStacks.items.FindAll(x => ItemIconCommon.ShouldShowAsCurrencyItem(x.item));
        
        coins.SetActive(true);
        foreach (var x in currencyItems)
        {
            var instance = (IconWithAmount)Object.Instantiate(coins);
            instance.count = x.amount.ToString();
            instance.icon = x.item.Icon;
            instance.SetParent(coins.transform.parent);
        }
        coins.SetActive(false);
       
        foreach (var x in rewardStacks.items)
        {
            if (ItemIconCommon.ShouldShowAsCurrencyItem(x.item))
                continue;
            var instance = Scene.Instantiate<ItemIconCommon>(item);
            instance.itemInstance = x;
            instance.transform.SetParent(item.transform.parent, false);
        }

        item.SetActive(false);
    }

    /// <summary>
    /// Overridden to do nothing. OnConfirm closes the window by calling the base implementation
    /// itself, after the message has been confirmed.
    /// </summary>
    protected override void DoClose()
    {
        // nothing
    }

    public void OnConfirm()
    {
        switch (msgType)
        {
        case MessageType.Mail:
            R.services.progressService.ConfirmMailMessage(msgId);
            break;
        
        case MessageType.ArenaRank:
            R.services.progressService.ConfirmArenaRankMessage(msgId);
            break;
        
        case MessageType.ArenaDefend:
            R.services.progressService.ConfirmArenaDefendMessage(msgId);
            break;

        case MessageType.ArenaHigestRank:
            R.services.progressService.ConfirmArenaHigestRankMessage(msgId);
            break;
        }

        // The callback runs after the confirmation request and before the window closes.
        onConfirm();

        base.DoClose();
    }
}
