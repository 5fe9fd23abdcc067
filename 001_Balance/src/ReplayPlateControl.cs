/*
 * Fills one row of the replay list from an arena battle log message: win or lose flags, the
 * opponent's plate, the rank change and how long ago the battle was. The row keeps the battle
 * replay, so it can open a preview window or share the replay to chat through a text entry dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ReplayPlateControl : MonoBehaviour {
	[SerializeField]
	private RivalPlateControl rival;
	[SerializeField]
	private Text time;
	[SerializeField]
	private GameObject lose;
	[SerializeField]
	private GameObject win;
	[SerializeField]
	private Button chat;

	[NonSerialized]
	private NetworkProtocol.Battle.BattleReplay battleReplay;

	public void Init (NetworkProtocol.Server.MessageToClient<NetworkProtocol.Server.ArenaBattleLogClientMessage> replayMsg) {
		var replay = replayMsg.m;
		win.SetActive (replay.Win);
		lose.SetActive (!replay.Win);

		rival.playerInfo = replay.PlayerInfo;
		rival.tendency = replay.RankChange;

		// The elapsed time picks the wording: 1 day 3 hours gives the days text with 1 and 3; 2
		// hours 5 minutes gives "2:05" in the hours text; under an hour shows only the minutes.
		var span = (R.time.TrustedTimeUtc -
			replayMsg.Timestamp.ToDateTimeFromUnixTimestamp ());

		if (span.Days > 0) {
			time.text = LC.T ("time_ago_days", span.Days, span.Hours);
		} else if (span.Hours > 0) {
			time.text = LC.T ("time_ago_hours", string.Format ("{0}:{1:D2}", span.Hours, span.Minutes));
		} else {
			time.text = LC.T ("time_ago_min", span.Minutes);
		}

		battleReplay = replay.BattleReplay;

		// Sharing is allowed unless the profile has no chat messages left.
		chat.interactable = (R.profile.Chat.MessagesLeft != 0);
	}

    public void OnPlay() {
	    	Scene.Instantiate<ReplayPreviewWindow> (B.resources.windows.replayCompleteWindowPrefab).Init(battleReplay);
    }

	public void OnChat () {
		var ab = new MessageBox.YesNo () {
			headerText = LC.T("share_replay_caption"),
			messageText = GetMessageText (battleReplay),
			confirmBtnText = LC.T("confirm_button"),
			cancelBtnText = LC.T("cancel")
		};

		var window = Scene.Instantiate<WindowEditText> (B.resources.windows.replayTextMessageWindow);
		window.Init (ab);
		// The message is sent only when the dialog's text is confirmed, and it carries both the
		// typed text and this row's replay.
		window.onTextConfirm += delegate (string text) {
			NetworkProtocol.Server.ChatMessageBody chatMsg = new NetworkProtocol.Server.ChatMessageBody();
			chatMsg.Message = text;
			chatMsg.BattleReplay = battleReplay;
			
			R.chat.SendRoomMessage(0L, chatMsg);
		};
	}

	/// <summary>
	/// Only arena battles produce a text naming attacker and defender, with "&lt;null&gt;" for a
	/// missing side; other battle types are logged and give an empty string.
	/// </summary>
	private static string GetMessageText (NetworkProtocol.Battle.BattleReplay b) {
		if (b.BattleInfo.Type == NetworkProtocol.Battle.BattleType.kArena) {
			var ab = b.BattleInfo.Context.ArenaBattleContext;
			return LC.T("send_replay_message", ab.Attacker == null ? "<null>" : ab.Attacker.Info.Name, ab.Defender == null ? "<null>" : ab.Defender.Info.Name);
		} else {
			LogModule<LogModuleConfigs.Global>.e ("Unsupported battle type for chat replay");
			return string.Empty;
		}
	}
}
