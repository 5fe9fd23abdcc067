/*
 * Renders one chat message as a scroller cell: sender level, avatar and name, the message text,
 * and a timestamp formatted one way for today and another for other days. The cell's minimum
 * height is the text's preferred height plus a fixed offset. CalculateMessageTextHeight measures
 * the same figure for a message before it is shown. Messages with an arena battle replay get a
 * localized replay line, and only messages with a replay enable the message button. Clicks pass
 * the stored message's sender or body to the callbacks given in SetData.
 */
using EnhancedUI.EnhancedScroller;
using NetworkProtocol;
using NetworkProtocol.Server;
using UnityEngine;
using UnityEngine.UI;

public class ChatMessageControl : EnhancedScrollerCellView
{
    [SerializeField]
    private Text level;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text message;
    [SerializeField]
    private Text time;
    [SerializeField]
    private Text caption;
    [SerializeField]
    private Text uuid;
    [SerializeField]
    private GameObject oddPanel;
    [SerializeField]
    private Button messageButton;
    /// <summary>
    /// Extra height added below the text's preferred height.
    /// </summary>
    [SerializeField]
    private int offset;
	
    private System.Action<PublicPlayerInfo> onAvatarClickAction;
    private System.Action<ChatMessageBody> onMessageClickAction;

    /// <summary>
    /// Set by SetData, and both click handlers read it, so SetData must run before any click.
    /// </summary>
    [System.NonSerialized]
    private NetworkProtocol.Server.ChatMessage chatMessage;
    
    public NetworkProtocol.Server.ChatMessage ChatMessage { get { return chatMessage; } }

    public void SetData(NetworkProtocol.Server.ChatMessage m, System.Action<PublicPlayerInfo> onAvatarClickAction, System.Action<ChatMessageBody> onMessageClickAction, bool odd)
    {
        chatMessage = m;
        this.onAvatarClickAction = onAvatarClickAction;
        this.onMessageClickAction = onMessageClickAction;
        level.text = m.Sender.Level.ToString();
        icon.sprite = B.resources.GetPlayerIcon(m.Sender.Info.AvatarId);
        message.text = GetMessageText(m);
        var mTime = R.time.ToLocalTime(m.Timestamp);
        var today = R.time.TrustedTime;
        // Compares calendar dates of the local message time and the current trusted time. The
        // other-day format also receives a localized weekday name.
        if (mTime.Date == today.Date)
        {
            time.text = LC.T("chat_message_date_today_format", mTime);
        }
        else
        {
            time.text = LC.T("chat_message_date_not_today_format", mTime, DayOfWeekToChatDay(mTime.DayOfWeek));
        }
        
        caption.text = m.Sender.Info.Name;
        // For private messages you sent, the receiver is appended, e.g. "Alice -> Bob".
        if (m.Receiver != null && m.Sender.Uuid == R.playerUuid)
            caption.text += " -> " + m.Receiver.Info.Name;

        // The uuid line appears only when that text field is assigned. Each uuid is cut with
        // TrimWithEllipse(6), and a missing sender or receiver gets a placeholder.
        if (uuid)
        {
            uuid.text = m.Sender == null ? "(no sender)" : m.Sender.Uuid.TrimWithEllipse(6); 
            uuid.text += " -> ";
            uuid.text += m.Receiver == null ? "(no receiver)" : m.Receiver.Uuid.TrimWithEllipse(6);
        }
        if (oddPanel != null)
        {
            oddPanel.SetActive(odd);
        }
        // The button is enabled only when the body carries a replay, so OnMessageClick only fires
        // for those messages.
        messageButton.enabled = chatMessage.Body != null && chatMessage.Body.BattleReplay != null;
        // Runs after the text is set, so preferredHeight reflects the new content.
        GetComponent<LayoutElement>().minHeight = message.preferredHeight + offset;
    }
    
    private static string DayOfWeekToChatDay(System.DayOfWeek dayOfWeek)
    {
        switch (dayOfWeek)
        {
            case System.DayOfWeek.Monday:
                return LC.T("chat_monday");
			
            case System.DayOfWeek.Tuesday:
                return LC.T("chat_tuesday");
			
            case System.DayOfWeek.Wednesday:
                return LC.T("chat_wednesday");
			
            case System.DayOfWeek.Thursday:
                return LC.T("chat_thursday");
			
            case System.DayOfWeek.Friday:
                return LC.T("chat_friday");
			
            case System.DayOfWeek.Saturday:
                return LC.T("chat_saturday");
			
            case System.DayOfWeek.Sunday:
                return LC.T("chat_sunday");
			
            default:
                throw new System.Exception("Unexpected DayOfWeek");
        }
    }

    /// <summary>
    /// Measures by writing the text into the shared field, which changes what this cell shows until
    /// the next SetData.
    /// </summary>
    public float CalculateMessageTextHeight(NetworkProtocol.Server.ChatMessage m)
    {
        message.text = GetMessageText(m);
        
        return message.preferredHeight + offset;
    }

    private static string GetMessageText(NetworkProtocol.Server.ChatMessage m)
    {
        // A null body or message gives empty text, even when a replay is attached.
        if (m.Body == null || m.Body.Message == null)
        {
            return string.Empty;
        }

        string message = m.Body.Message ?? string.Empty;
        
        if (m.Body.BattleReplay != null)
        {
            // Only arena replays get the replay wording. Other battle types are logged and fall
            // back to the plain message.
            if (m.Body.BattleReplay.BattleInfo.Type == NetworkProtocol.Battle.BattleType.kArena)
            {
                NetworkProtocol.Battle.ArenaBattleContext bc = m.Body.BattleReplay.BattleInfo.Context.ArenaBattleContext;
                // Missing participants appear as "<null>" instead of failing.
                string attackerName = (bc.Attacker == null) ? "<null>" : bc.Attacker.Info.Name;
                string defenderName = (bc.Defender == null) ? "<null>" : bc.Defender.Info.Name;
                return LC.T("chat_message_battle_replay", attackerName, defenderName, message);
            }
            else
            {
                LogModule<LogModuleConfigs.Global>.e("Unsupported battle type for chat replay");
            }
        }

        return message;
    }


    public void OnClick()
    {
        if (null != onAvatarClickAction)
        {
            onAvatarClickAction(chatMessage.Sender); 
        }
    }

    public void OnMessageClick()
    {
        if (null != onMessageClickAction)
        {
            onMessageClickAction(chatMessage.Body); 
        }
    }
}
