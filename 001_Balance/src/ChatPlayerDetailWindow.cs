/*
 * A modal showing a chat player's level, avatar and name, with actions to chat, block or send a
 * friend invite. Blocking asks for confirmation, then records the block, refreshes the filtered
 * room 0 and private message lists, and closes. Only one invite request is sent at a time, and the
 * in-progress flag clears on success or on exception.
 */
using NetworkProtocol;
using NetworkProtocol.Server;
using UnityEngine;
using UnityEngine.UI;

public class ChatPlayerDetailWindow : ControlModal
{
	[SerializeField]
	private Text level;
	[SerializeField]
	private Image icon;
	[SerializeField]
	private Text caption;

	private PublicPlayerInfo info;
	private System.Action chatAction;
	private bool requestInProgress;
	
	public void Init(PublicPlayerInfo info, System.Action chatAction)
	{
		this.info = info;
		this.chatAction = chatAction;
		level.text = info.Level.ToString();
		icon.sprite = B.resources.GetPlayerIcon(info.Info.AvatarId);
		caption.text = info.Info.Name;
	}
	
	public void Chat()
	{
		if (null != chatAction)
		{
			chatAction();
		}
		// The chat callback runs before the window closes.
		Close();
    }
	
    public void Block()
    {
        MessageBox.ShowConfirmMessage(LC.T("block_user_confirmation_message", info.Info.Name), () => 
		{
            R.services.progressService.BlockChatPlayer(info);
            R.chat.UpdateFilteredMessagesByRoom(0);
            R.chat.UpdateFilteredPrivateMessages();
            Close();
        });
    }
	
	public void BeFriend()
	{
        // Ignores repeated taps while an invite is pending.
        if (requestInProgress)
		{
			return;
		}
		requestInProgress = true;
		// The flag is set before the call is made, so a tap during the request returns early.
		var call = R.server.friendsService.updateFriend(R.session, info.Uuid, FriendMessageState.Invite);
		call.OnException += exception =>
		{
			requestInProgress = false;
			return false;
		};
		call.OnSuccess += (UpdateFriendResponse response) => 
		{
			requestInProgress = false;
		};
	}
}
