/*
 * A modal chat window with a world tab and a whisper tab, which supplies chat messages to an
 * EnhancedScroller as its delegate. The static CurrentRoomId picks the list. Id 1 reads the
 * filtered private messages. Any other id reads that room's filtered messages and holds a room
 * subscription, which OpenRoom, OnWhisperChat and OnDestroy release. Start may first wait on a
 * name-entry window, then wires up the scroller and the new-message events, and those events call
 * Refresh(true) to reload while keeping the view anchored. Sending is limited by the remaining
 * world message count and, for whispers, by a receiver picked from a sender's detail window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using NetworkProtocol;
using NetworkProtocol.Server;
using UnityEngine;
using UnityEngine.UI;

public class ChatWindow : ControlModal, IEnhancedScrollerDelegate
{
	/// <summary>
	/// The rest of the class compares CurrentRoomId with the literals 1 and 0 rather than with
	/// these names.
	/// </summary>
	private const long kPrivateRoomId = 1L;

	private const long kWorldRoomId = 0L;

	[SerializeField]
	private EditNameWindow inputPlayerNamePrefab;

	[SerializeField]
	private ChatPlayerDetailWindow playerDetailPrefab;

	[SerializeField]
	private Button worldTabButton;

	[SerializeField]
	private Button whisperTabButton;

	[SerializeField]
	private Button buyButton;

	[SerializeField]
	private Button sendButton;

	[SerializeField]
	private Text privateRecieverName;

	[SerializeField]
	private GameObject privateRecieverEmpty;

	[SerializeField]
	private GameObject worldTab;

	[SerializeField]
	private GameObject whisperTab;

	[SerializeField]
	private Text messagesLeft;

	[SerializeField]
	private Text refreshPrice;

	[SerializeField]
	private InputField inputFieldWorld;

	[SerializeField]
	private InputField inputFieldWhisper;

	[SerializeField]
	private ChatMessageControl chatMessageControlPrefab;

	[SerializeField]
	private NotificationIcon whisperNotification;

	[SerializeField]
	private ReplayPreviewWindow replayPreviewWindow;

	/// <summary>
	/// A hidden instance, parented under the scroll rect, used only by GetCellViewSize to measure
	/// the text height of each message.
	/// </summary>
	private ChatMessageControl chatMessageControlToCalculateCellSize;

	[SerializeField]
	protected EnhancedScroller scroller;

	/// <summary>
	/// Measured heights are keyed by message instance, so each message is measured once; entries
	/// are never removed while the window lives.
	/// </summary>
	private Dictionary<ChatMessage, float> cellSizeCache;

	/// <summary>
	/// The whisper target. It is null until a sender is chosen in the player detail window, and
	/// OnSend refuses whispers while it is null.
	/// </summary>
	private PublicPlayerInfo reciever;

	/// <summary>
	/// Static, so the selected room outlives this window: Awake and Start of a new instance read
	/// the value the previous one left.
	/// </summary>
	private static long CurrentRoomId;

	/// <summary>
	/// Fetched anew on every access; the indices the scroller passes in point into this list.
	/// </summary>
	private IList<ChatMessage> currentRoomMessages
	{
		get
		{
			if (CurrentRoomId == 1L)
			{
				IList<ChatMessage> filteredPrivateMessages = R.chat.GetFilteredPrivateMessages();
				return filteredPrivateMessages;
			}
			return R.chat.GetFilteredMessagesByRoom(CurrentRoomId);
		}
	}

	protected override void Awake()
	{
		base.Awake();
		cellSizeCache = new Dictionary<ChatMessage, float>();
		privateRecieverName.SetActive(false);
		privateRecieverEmpty.SetActive(true);
		// Both filtered lists are refreshed here, before Start builds the scroller from them.
		R.chat.UpdateFilteredMessagesByRoom(CurrentRoomId);
		R.chat.UpdateFilteredPrivateMessages();
	}

	/// <summary>
	/// Runs as a coroutine. With an empty profile name it opens the name editor and yields each
	/// frame until the first callback given to Init sets closed; the second callback closes this
	/// chat window.
	/// </summary>
	private IEnumerator Start()
	{
		if (string.IsNullOrEmpty(R.profile.PlayerInfo.Name))
		{
			bool closed = false;
			EditNameWindow inputNameWindow = Scene.Instantiate(inputPlayerNamePrefab);
			inputNameWindow.Init(delegate
			{
				closed = true;
			}, delegate
			{
				Close();
			});
			while (!closed)
			{
				yield return null;
			}
		}
		// Unread whispers force the whisper list, overriding the remembered room.
		if (R.chat.unreadPrivateMessagesCount > 0)
		{
			CurrentRoomId = 1L;
		}
		// Only real rooms are subscribed; the whisper list, id 1, never is.
		if (CurrentRoomId != 1)
		{
			R.chat.SubscribeAndRequestRoomMessages(CurrentRoomId);
		}
		chatMessageControlToCalculateCellSize = UnityEngine.Object.Instantiate(chatMessageControlPrefab);
		chatMessageControlToCalculateCellSize.gameObject.SetActive(false);
		chatMessageControlToCalculateCellSize.transform.SetParent(scroller.ScrollRect);
		// The delegate must be set before Refresh so that ReloadData asks this class for counts,
		// sizes and views.
		scroller.Delegate = this;
		Refresh();
		// Subscribed after the first Refresh and removed in OnDestroy, so the events stop reaching
		// this window once it is destroyed.
		R.chat.OnNewRoomMessagesAvailable += OnNewRoomMessagesAvailable;
		R.chat.OnNewPrivateMessagesAvailable += OnNewPrivateMessagesAvailable;
	}

	protected override void OnDestroy()
	{
		// Mirrors the subscription rule in Start: only a non-whisper room has a subscription to
		// drop.
		if (CurrentRoomId != 1)
		{
			R.chat.UnsubscribeFromRoomMessages(CurrentRoomId);
		}
		R.chat.OnNewRoomMessagesAvailable -= OnNewRoomMessagesAvailable;
		R.chat.OnNewPrivateMessagesAvailable -= OnNewPrivateMessagesAvailable;
		base.OnDestroy();
	}

	private void OnNewRoomMessagesAvailable(long roomId)
	{
		if (CurrentRoomId == roomId)
		{
			Refresh(true);
		}
	}

	private void OnNewPrivateMessagesAvailable()
	{
		if (CurrentRoomId == 1)
		{
			Refresh(true);
		}
	}

	/// <summary>
	/// Updates counters and tabs, then reloads. With keepPosition it saves how far the view sits
	/// past the start of the first visible cell. After the reload it finds that cell at its old
	/// index shifted by the number of added cells and restores the same offset. Example: 20 cells,
	/// first visible index 5 and 30 px past its start; 3 new cells move it to index 8, so the
	/// position becomes index 8's start plus 30.
	/// </summary>
	private void Refresh(bool keepPosition = false)
	{
		messagesLeft.text = string.Format("{0}/{1}", R.profile.Chat.MessagesLeft, B.gameSettings.chat.worldChatMaxMessages);
		refreshPrice.text = B.gameSettings.chat.worldChatRefreshPriceCrystals.ToString();
		buyButton.SetActive(R.profile.Chat.MessagesLeft <= 0);
		UpdateTab();
		if (keepPosition && scroller.NumberOfCells != 0)
		{
			int numberOfCells = scroller.NumberOfCells;
			int startDataIndex = scroller.StartDataIndex;
			float scrollPosition = scroller.ScrollPosition;
			float scrollPositionForDataIndex = scrollPosition - scroller.GetScrollPositionForDataIndex(startDataIndex, EnhancedScroller.CellViewPositionEnum.Before);
			scroller.ReloadData();
			// At position 0 nothing is restored, so the view stays at the start of the list, where
			// the shifted-in cells land.
			if (scrollPosition > 0f)
			{
				int dataIndex = startDataIndex + (scroller.NumberOfCells - numberOfCells);
				float scrollPositionForDataIndex2 = scroller.GetScrollPositionForDataIndex(dataIndex, EnhancedScroller.CellViewPositionEnum.Before);
				float scrollPosition2 = scrollPositionForDataIndex2 + scrollPositionForDataIndex;
				scroller.ScrollPosition = scrollPosition2;
			}
		}
		else
		{
			scroller.ReloadData();
		}
	}

	/// <summary>
	/// The active tab's button is disabled and its panel shown; id 1 selects whisper, and every
	/// other id selects world.
	/// </summary>
	private void UpdateTab()
	{
		worldTabButton.interactable = CurrentRoomId == 1;
		worldTab.SetActive(!worldTabButton.interactable);
		whisperTabButton.interactable = CurrentRoomId != 1;
		whisperTab.SetActive(!whisperTabButton.interactable);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return currentRoomMessages.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// An index past the end of the list gives height 0 instead of throwing.
		if (currentRoomMessages.Count <= dataIndex)
		{
			return 0f;
		}
		ChatMessage chatMessage = currentRoomMessages[dataIndex];
		float value;
		if (!cellSizeCache.TryGetValue(chatMessage, out value))
		{
			value = chatMessageControlToCalculateCellSize.CalculateMessageTextHeight(currentRoomMessages[dataIndex]);
			cellSizeCache.Add(chatMessage, value);
		}
		return value;
	}

	/// <summary>
	/// Takes a pooled cell view and binds the message to it with a sender-click handler, a replay
	/// handler and a parity flag.
	/// </summary>
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		ChatMessageControl chatMessageControl = scroller.GetCellView(chatMessageControlPrefab) as ChatMessageControl;
		chatMessageControl.SetData(currentRoomMessages[dataIndex], delegate(PublicPlayerInfo sender)
		{
			// Clicks on the player's own messages do nothing.
			if (!(sender.Uuid == R.playerUuid))
			{
				reciever = sender;
				ChatPlayerDetailWindow chatPlayerDetailWindow = Scene.Instantiate(playerDetailPrefab);
				// The detail window's callback switches to whisper mode with this sender as the
				// target; the tabs are redrawn by Refresh once that window closes.
				chatPlayerDetailWindow.Init(sender, delegate
				{
					CurrentRoomId = 1L;
					privateRecieverName.text = LC.T("message_to", sender.Info.Name);
					privateRecieverName.SetActive(true);
					privateRecieverEmpty.SetActive(false);
					sendButton.interactable = reciever != null;
				});
				chatPlayerDetailWindow.onClose += delegate
				{
					Refresh(true);
				};
			}
		}, delegate(ChatMessageBody body)
		{
			ReplayPreviewWindow replayPreviewWindow = Scene.Instantiate(this.replayPreviewWindow);
			replayPreviewWindow.Init(body.BattleReplay);
		}, (scroller.NumberOfCells + dataIndex) % 2 == 0);
		return chatMessageControl;
	}

	private void Update()
	{
		// While the whisper list is open and scrolled to 0 or less, private messages are marked
		// read every frame, and the badge copies the unread count every frame.
		if (CurrentRoomId == 1 && scroller.ScrollPosition <= 0f)
		{
			R.chat.MarkPrivateMessagesAsRead();
		}
		whisperNotification.Count = R.chat.unreadPrivateMessagesCount;
	}

	public void OnWorldChat()
	{
		OpenRoom(0L);
	}

	/// <summary>
	/// Drops the old subscription only if the old id was a room, then subscribes to the new room,
	/// rebuilds its filtered list and reloads without keeping the position.
	/// </summary>
	private void OpenRoom(long roomId)
	{
		if (CurrentRoomId != 1)
		{
			R.chat.UnsubscribeFromRoomMessages(CurrentRoomId);
		}
		CurrentRoomId = roomId;
		R.chat.SubscribeAndRequestRoomMessages(CurrentRoomId);
		R.chat.UpdateFilteredMessagesByRoom(CurrentRoomId);
		Refresh();
	}

	/// <summary>
	/// Switching to whisper releases the room subscription and does not subscribe to anything.
	/// </summary>
	public void OnWhisperChat()
	{
		if (CurrentRoomId != 1)
		{
			R.chat.UnsubscribeFromRoomMessages(CurrentRoomId);
		}
		CurrentRoomId = 1L;
		Refresh();
	}

	public void OnSend()
	{
		string text = ((CurrentRoomId != 1) ? inputFieldWorld.text : inputFieldWhisper.text);
		// Only non-empty text is sent. Room 0 also needs MessagesLeft above zero, and room 1 needs
		// a chosen receiver; other room ids skip both checks.
		if (!string.IsNullOrEmpty(text) && ((CurrentRoomId != 0 || R.profile.Chat.MessagesLeft > 0) && (CurrentRoomId != 1 || reciever != null)))
		{
			// Both fields are cleared, not just the one that was read.
			inputFieldWorld.text = string.Empty;
			inputFieldWhisper.text = string.Empty;
			ChatMessageBody chatMessageBody = new ChatMessageBody();
			chatMessageBody.Message = text;
			if (CurrentRoomId == 1)
			{
				R.chat.SendPrivateMessage(reciever.Uuid, chatMessageBody);
			}
			else
			{
				R.chat.SendRoomMessage(CurrentRoomId, chatMessageBody);
			}
		}
	}

	/// <summary>
	/// Buys only when the currency check passes, at the same price that refreshPrice shows, then
	/// redraws the counter and the buy button.
	/// </summary>
	public void BuyMessages()
	{
		if (StoreWindow.CheckHasEnoughCurrency(B.gameSettings.chat.worldChatRefreshPriceCrystals, CurrencyType.Crystals))
		{
			R.services.progressService.BuyChatMessages();
			Refresh();
		}
	}
}
