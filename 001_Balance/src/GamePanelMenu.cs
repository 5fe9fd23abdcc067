/*
 * Top game panel. It shows profile info and notification badges, routes button presses to
 * GameGoTo, and drives an animated dropdown menu. dropdownMenuState holds the wanted open or
 * closed state, while realState holds what the animator last showed. UpdateDropdownMenu plays the
 * appear or disappear clip only when they differ. When a modal opens, the menu is collapsed
 * without losing the wanted state and the modal is counted on a ZeroCounterTrigger. The trigger's
 * callback, on false, re-applies the wanted state and the back-button and team-info visibility.
 * OnEnable and OnDisable add and remove the same event handlers.
 */
using System.Linq;
using UnityEngine;
using NetworkProtocol.Server;

public class GamePanelMenu : ControlWithBackButtonHandler
{
	[SerializeField] protected GameObject dropdownMenuHolder;
	[SerializeField] protected GameObject dropdownMenu;
	[SerializeField] protected GameObject dropdownButtonUp;
	[SerializeField] protected GameObject dropdownButtonDown;

	[SerializeField] protected NotificationIcon notification;
	[SerializeField] protected NotificationIcon notificationMail;
	[SerializeField] protected NotificationIcon notificationQuests;
	[SerializeField] protected NotificationIcon notificationInventory;
	[SerializeField] protected NotificationIcon notificationEnchanting;
	[SerializeField] protected NotificationIcon notificationDaily;
	[SerializeField] protected NotificationIcon notificationChat;
	[SerializeField] protected NotificationIcon notificationSquad;
	[SerializeField] protected NotificationIcon notificationFriends;
	[SerializeField] protected NotificationIcon notificationInApps;

	[SerializeField] protected ActionLayout actionLayout;
	[SerializeField] protected UnityEngine.UI.Text playerName;
	[SerializeField] protected UnityEngine.UI.Image playerIcon;
	[SerializeField] protected UnityEngine.UI.Text vip;
	[SerializeField] protected UnityEngine.UI.Text level;

	[SerializeField] protected GameObject backButton;
	[SerializeField] protected GameObject buyCoinsButton;
	[SerializeField] protected GameObject buyEnergyButton;
	[SerializeField] protected GameObject teamInfo;

	/// <summary>
	/// Incremented for each shown modal and decremented for each hidden one.
	/// </summary>
	private ZeroCounterTrigger dropDownTrigger;
	/// <summary>
	/// Static, so the open or closed choice is shared by every panel instance and outlives any one
	/// of them.
	/// </summary>
	private static bool dropdownMenuState;
	private bool realState;

	#region ControlWithBackButtonHandler
	protected override void Awake()
	{
		base.Awake();

		// realState is set to true before hiding so the disappear path runs. With animated false
		// it starts at normalized time 1 and the menu snaps shut.
		OnProfileUpdated(R.profile);
		realState = true;
		HideDropDownMenu();

		// No MainMenu in the scene means a game window is open. That shows the back button and
		// hides team info and the action layout.
		bool inGameWindow = FindObjectOfType<MainMenu>() == null;

		backButton.SetActive(inGameWindow);
		teamInfo.SetActive(!inGameWindow);
		actionLayout.SetActive(!inGameWindow);

		// The lambda writes the captured local, so it re-checks for MainMenu each time.
		dropDownTrigger = new ZeroCounterTrigger((bool gamePanelLostFocus) =>
		{
			if (gamePanelLostFocus == false)
			{
				UpdateDropdownMenu(false);
				// Re-applying with animated false snaps the menu open again if the stored state is
				// open, because the modal collapse left realState false.
				inGameWindow = FindObjectOfType<MainMenu>() == null;
				backButton.SetActive(inGameWindow);
				teamInfo.SetActive(!inGameWindow);
			}
		});

		B.resources.prefabs.AnimateNotification(notificationMail);
		B.resources.prefabs.AnimateNotification(notificationDaily);
		B.resources.prefabs.AnimateNotification(notificationQuests);
		B.resources.prefabs.AnimateNotification(notificationSquad);
		B.resources.prefabs.AnimateNotification(notification);
		B.resources.prefabs.AnimateNotification(notificationInventory);
		B.resources.prefabs.AnimateNotification(notificationChat);
		B.resources.prefabs.AnimateNotification(notificationEnchanting);
		B.resources.prefabs.AnimateNotification(notificationFriends);
		B.resources.prefabs.AnimateNotification(notificationInApps);
	}

	private void HideDropDownMenu(ControlModal control)
	{
		// Нам нужен только контрол с закрывающим BG
		if (control.GetComponentInChildren<BackButtonHolder>() != null)
		{
			teamInfo.SetActive(false);
			backButton.SetActive(false);
		}

		// The wanted state is cleared just long enough to collapse the menu instantly, then
		// restored so it can reopen once the modals close.
		var currentState = dropdownMenuState;
		dropdownMenuState = false;
		UpdateDropdownMenu(false);
		dropdownMenuState = currentState;
		dropDownTrigger++;
	}

	private void RestoreDropDownMenu(ControlModal control)
	{
		dropDownTrigger--;
	}

	protected override void DoClose()
	{
		if (FindObjectOfType<MainMenu>() != null)
		{
			// On the main menu, back asks to quit the application. Elsewhere it navigates back.
			MessageBox.ShowConfirmMessage(LC.T("exit_game_confirmation"),
				() =>
				{
					Application.Quit();
				},
				() =>
				{
					// DO NOTHING
				});
		}
		else
		{
			OnBack();
		}
	}
	#endregion

	private void OnEnable()
	{
		OnProfileUpdated(R.profile);
		UpdateDropdownMenu(false);
		ControlModal.OnShowControlModal += this.HideDropDownMenu;
		ControlModal.OnHideControlModal += this.RestoreDropDownMenu;
		// Profile and message events are wired only when a session controller exists. OnDisable
		// checks the same condition when unwiring.
		if (R.sessionController)
		{
			R.sessionController.onProfileUpdated += this.OnProfileUpdated;
			R.messageBox.onAdd += OnAddClientMessages;
		}
	}

	private void OnDisable()
	{
		ControlModal.OnShowControlModal -= this.HideDropDownMenu;
		ControlModal.OnHideControlModal -= this.RestoreDropDownMenu;

		if (R.sessionController)
		{
			R.sessionController.onProfileUpdated -= this.OnProfileUpdated;
			R.messageBox.onAdd -= this.OnAddClientMessages;
		}
	}

	private void OnProfileUpdated(NetworkProtocol.PlayerProfile player)
	{
		vip.text = LC.T("game_panel_vip", player.VipStatus.Status);
		level.text = LC.T("game_panel_level", player.Level);
		playerName.text = player.PlayerInfo.Name;
		playerIcon.sprite = B.resources.GetPlayerIcon(player.PlayerInfo.AvatarId);

		notificationMail.Active = MailBoxWindow.IsMessagesAvailable;
		notificationDaily.Active = R.profile.Quests.HasCompletedDailyQuests;
		notificationQuests.Active = R.profile.Quests.HasCompletedOneTimeQuests;
		notificationSquad.Active = MainMenu.HasSquadNotification(R.profile);
		notificationFriends.Active = R.profile.SocialFriends.ShowNotification;

		// The main badge aggregates only the mail, daily, quests and squad badges.
		notification.Aggregate(notificationMail,
			notificationDaily,
			notificationQuests,
			notificationSquad);
	}

	private void OnAddClientMessages(System.Collections.Generic.List<NetworkProtocol.Server.MessageToClient> messages)
	{
		// The message list itself is ignored; any new message just refreshes the whole profile
		// display.
		OnProfileUpdated(R.profile);
	}

	#region DropDownMenu

	public void OnDropDownMenu()
	{
		dropdownMenuState = !dropdownMenuState;
		UpdateDropdownMenu(true);
	}

	public void HideDropDownMenu()
	{
		dropdownMenuState = false;
		UpdateDropdownMenu(false);
	}

	private void UpdateDropdownMenu(bool animated = true)
	{
		// InApps notification can be changed over time
		notificationInApps.Active = R.profile.VipStatus.HandleNotification(R.time.TrustedTime);

		dropdownButtonUp.SetActive(dropdownMenuState);
		dropdownButtonDown.SetActive(!dropdownMenuState);

		var animator = dropdownMenu.GetComponent<Animator>();
		// The holder is activated briefly so the animator can evaluate, then returned to its
		// previous state.
		bool objActive = dropdownMenuHolder.activeSelf;
		if (!objActive)
		{
			dropdownMenuHolder.SetActive(true);
		}
		if (!dropdownMenuState && realState)
			animator.Play("dropdown_disappear", -1, animated ? 0.0f : 1.0f);
		if (dropdownMenuState && !realState)
		{
			dropdownMenu.SetActive(true);            
			animator.Play("dropdown_appear", -1, animated ? 0.0f : 1.0f);
		}
		// A manual animator step applies the chosen pose at once, before the holder may be
		// deactivated again.
		animator.Update(Time.deltaTime);
		realState = dropdownMenuState;
		if (!objActive)
		{
			dropdownMenuHolder.SetActive(false);
		}
	}

	#endregion

	private void Update()
	{
		// The chat unread count is polled every frame.
		notificationChat.Count = R.chat.unreadPrivateMessagesCount;
	}

	public void SetDropDownMenuVisible(bool visible)
	{
		dropdownMenuHolder.SetActive(visible);
	}

	public void OnBack()
	{
		// If Map handles the back action, the panel stops there; otherwise it returns to the main
		// menu.
		if (Map.PerformBack())
		{
			return;
		}

		SingletonComponent<GameGoTo>.Instance.MainMenu();
	}

	public void OnMailBox()
	{
		SingletonComponent<GameGoTo>.Instance.MailBox();
	}

	public void OnSquad()
	{
		SingletonComponent<GameGoTo>.Instance.Squad();
	}

	public void OnQuests()
	{
		SingletonComponent<GameGoTo>.Instance.Quests();
	}
	
	public void OnInventory()
	{
		SingletonComponent<GameGoTo>.Instance.Inventory();
	}

	public void OnEnchanting()
	{
		SingletonComponent<GameGoTo>.Instance.Enchanting();
	}

	public void OnDaily()
	{
		SingletonComponent<GameGoTo>.Instance.DailyQuests();
	}

	public void OnChat()
	{
		SingletonComponent<GameGoTo>.Instance.Chat();
	}

	public void OnTeamInfo()
	{
		SingletonComponent<GameGoTo>.Instance.TeamInfo();
	}
}
