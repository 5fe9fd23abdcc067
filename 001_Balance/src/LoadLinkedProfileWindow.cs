/*
 * Modal shown for a social account being linked after the server has answered TryLinkProfile; it
 * compares the current player's profile with the one tied to that account, or with a blank new
 * game. Init fills both columns. Load and Keep each ask for confirmation, then LinkProfileRoutine
 * fetches a social token and calls linkProfile, handing the response back through a Ref whose null
 * value means failure. Load swaps in the returned access token and restarts the game; Keep only
 * closes. Closing through the DoClose override logs the social network out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using SocialNetworks;
using static NetworkProtocol.Server.Social.SocialTokenExt;
using System;

public class LoadLinkedProfileWindow : ControlModal
{
	/// <summary>
	/// Shadows the outer Log inside this class, so every Log call here goes through the Social log
	/// module.
	/// </summary>
	private class Log : LogModule<LogModuleConfigs.Social> {}

	[SerializeField]
	protected Text topText;

	[SerializeField]
	protected Text leftBottomText;

	[SerializeField]
	protected Text rightBottomText;

	[SerializeField]
	protected Image currentAvatarIcon;

	[SerializeField]
	protected Text currentPlayerNameText;

	[SerializeField]
	protected Text currentTeamLevelText;

	[SerializeField]
	protected Text currentVipStatusText;

	[SerializeField]
	protected Image avatarIcon;

	[SerializeField]
	protected Text playerNameText;

	[SerializeField]
	protected Text teamLevelText;

	[SerializeField]
	protected Text vipStatusText;

	[SerializeField]
	protected Text lastLoginText;

	[SerializeField]
	protected Text loadButtonText;

	private SocialNetworkType socialNetworkType;
	private NetworkProtocol.Server.TryLinkProfileResponse tryLinkProfileResponse;

	public void Init(SocialNetworkType socialNetworkType, NetworkProtocol.Server.TryLinkProfileResponse tryLinkProfileResponse)
	{
		this.socialNetworkType = socialNetworkType;
		this.tryLinkProfileResponse = tryLinkProfileResponse;

		// isNewProfile is true only for the CurrentProfileAlreadyLinked status; it switches each
		// text below between the unused and used variants, and both routines recompute it the same
		// way.
		bool isNewProfile = tryLinkProfileResponse.Status == NetworkProtocol.Server.TryLinkProfileStatus.CurrentProfileAlreadyLinked;

		// The network name is localized from a key built from the enum name; for example, Facebook
		// gives facebook_account_title.
		topText.text = LC.T(isNewProfile ? "social_token_unused_message1" : "social_token_used_message1", LC.T(socialNetworkType.ToString().ToLowerInvariant() + "_account_title"));
		leftBottomText.text = LC.T(isNewProfile ? "social_token_unused_message2" : "social_token_used_message2");
		rightBottomText.text = LC.T(isNewProfile ? "social_token_unused_message3" : "social_token_used_message3");

		currentAvatarIcon.sprite = B.resources.GetPlayerIcon(R.profile.PlayerInfo.AvatarId);
		currentPlayerNameText.text = R.profile.PlayerInfo.Name;
		currentTeamLevelText.text = LC.T("game_panel_level", R.profile.Level);
		currentVipStatusText.text = LC.T("game_panel_vip", R.profile.VipStatus.Status);

		// For a new profile the right column shows placeholders: avatar 0, the new game name,
		// level 1 and VIP 0.
		avatarIcon.sprite = B.resources.GetPlayerIcon(isNewProfile ? 0 : tryLinkProfileResponse.PublicPlayerInfo.Info.AvatarId);
		playerNameText.text = isNewProfile ? LC.T("new_game_name") : tryLinkProfileResponse.PublicPlayerInfo.Info.Name;
		teamLevelText.text = (isNewProfile ? 1 : tryLinkProfileResponse.PublicPlayerInfo.Level).ToString ();
		vipStatusText.text = LC.T("game_panel_vip", isNewProfile ? 0 : tryLinkProfileResponse.VipStatus);

		var lastLogin = DateTimeExtensions.ToDateTimeFromUnixTimestamp(tryLinkProfileResponse.LastLoginTimestamp);
		var lastLoginLocalTime = lastLogin.ToLocalTime();
		// The Unix timestamp is converted to local time and formatted with the today pattern when
		// its local date equals today's date, otherwise with the other pattern.
		var lastLoginTime = lastLoginLocalTime.ToString( lastLoginLocalTime.Date == DateTime.Now.Date ? LC.T("last_login_time_today_format") : LC.T("last_login_time_not_today_format") );
		lastLoginText.text = isNewProfile ? LC.T("last_login_time_new_game") : LC.T("last_login_time", lastLoginTime);

		// Only the new-profile case relabels the load button; otherwise the prefab's text stays.
		if (isNewProfile)
		{
			loadButtonText.text = LC.T("new_game_button");
		}
	}

	public void OnLoad()
	{
		StartCoroutine(OnLoadRoutine());
	}

	private IEnumerator OnLoadRoutine()
	{
		bool isNewProfile = tryLinkProfileResponse.Status == NetworkProtocol.Server.TryLinkProfileStatus.CurrentProfileAlreadyLinked;
		
		bool confirmed = false;
		var confirmationWnd = MessageBox.ShowConfirmMessage (LC.T(isNewProfile ? "social_token_unused_confirmation1" : "social_token_used_confirmation1",
			LC.T(SocialManager.DeviceSocialNetworkType.ToString().ToLowerInvariant() + "_account_title"),
			LC.T("facebook_account_title")),
			() => confirmed = true, null);
		// Yields one frame at a time until confirmationWnd compares equal to null; confirmed is
		// set only by the accept callback, so any other close leaves it false and the routine
		// stops.
		while (confirmationWnd != null) {
			yield return null;
		}
		
		if (!confirmed) {
			yield break;
		}
		
		Ref<NetworkProtocol.Server.LinkProfileResponse> linkProfileResponse = new Ref<NetworkProtocol.Server.LinkProfileResponse>();
		// A new profile sends a null uuid; otherwise the request carries the uuid of the profile
		// found on the account.
		string playerUuid = !isNewProfile ? tryLinkProfileResponse.PublicPlayerInfo.Uuid : null;
		yield return StartCoroutine(LinkProfileRoutine(linkProfileResponse, playerUuid));
		
		if (linkProfileResponse.value == null) {
			yield break;
		}
		
		// The old access token is cleared before the returned one is stored, and then the game
		// restarts.
		var accessor = NetworkProtocol.AccessTokenAccessor.Instance;
		accessor.Clear();
		accessor.AccessToken = linkProfileResponse.value.AccessToken;
		GameApp.Instance.Restart();
	}

	public void OnKeep()
	{
		StartCoroutine(OnKeepRoutine());
	}

	private IEnumerator OnKeepRoutine()
	{
		bool isNewProfile = tryLinkProfileResponse.Status == NetworkProtocol.Server.TryLinkProfileStatus.CurrentProfileAlreadyLinked;
		
		bool confirmed = false;
		var confirmationWnd = MessageBox.ShowConfirmMessage (LC.T(isNewProfile ? "social_token_unused_confirmation2" : "social_token_used_confirmation2",
			LC.T(socialNetworkType.ToString().ToLowerInvariant() + "_account_title"),
			LC.T("facebook_account_title")),
			() => confirmed = true, null);
		while (confirmationWnd != null) {
			yield return null;
		}
		
		if (!confirmed) {
			yield break;
		}

		Ref<NetworkProtocol.Server.LinkProfileResponse> linkProfileResponse = new Ref<NetworkProtocol.Server.LinkProfileResponse>();
		yield return StartCoroutine(LinkProfileRoutine(linkProfileResponse, R.playerUuid));
		
		if (linkProfileResponse.value == null) {
			yield break;
		}
		
		// Calls base.DoClose directly, skipping this class's override, so keeping the profile
		// closes the window without logging out of the social network.
		base.DoClose();
	}

	private IEnumerator LinkProfileRoutine(Ref<NetworkProtocol.Server.LinkProfileResponse> linkProfileResponse, string playerUuid)
	{
		// The UI stays locked through the token fetch and the server call; each exit path below
		// unlocks it, except the faulted-call path, which returns after an earlier unlock.
		R.sessionController.LockUI();

		Ref<SocialToken> socialToken;
		// A null token ends the routine with the Ref still null, so the calling routine stops too.
		yield return SocialManager.Instance.GetSocialToken(socialNetworkType, out socialToken);
		if (socialToken.value == null)
		{
			Log.w("Failed to get SocialToken for {0}", socialNetworkType);
			R.sessionController.UnlockUI();
			MessageBox.ShowMessage(LC.T("social_token_error"), () => {});
			yield break;
		}
		var linkProfileRequest = new NetworkProtocol.Server.LinkProfileRequest
		{
			SessionId = R.session.SessionId,
			SocialToken = socialToken.value.ToNetworkSocialToken(),
			PlayerUuid = playerUuid
		};
		
		Log.d(linkProfileRequest);
		var linkProfileCall = R.server.playerSessionService.linkProfile(linkProfileRequest);
		// The handler answers true only for SocialTokenError; the IsFaulted branch below logs that
		// error's Err before showing the generic message.
		linkProfileCall.OnException += (ex) => ex is NetworkProtocol.Server.Social.SocialTokenError;
		yield return StartCoroutine(linkProfileCall.Wait);
		
		R.sessionController.UnlockUI();

		// In a session error state the social login is dropped and the Ref stays null.
		if (R.sessionController.IsInErrorState)
		{
			SocialManager.Instance.Logout(socialNetworkType);
			yield break;
		}

		if (linkProfileCall.IsFaulted)
		{
			if (linkProfileCall.Exception is NetworkProtocol.Server.Social.SocialTokenError)
			{
				var socialTokenError = (NetworkProtocol.Server.Social.SocialTokenError)linkProfileCall.Exception;
				Log.w("Social token error: {0}", socialTokenError.Err);
			}
			MessageBox.ShowMessage(LC.T("social_token_error"), () => {});
			yield break;
		}

		Log.d(linkProfileCall.Result);
		// Only this success path sets the Ref, which is what the callers test.
		linkProfileResponse.value = linkProfileCall.Result;

		R.sessionController.UpdateSocialFriends();
	}
	
	protected override void DoClose()
	{
		// Logs out of the social network before closing, so leaving the window this way drops the
		// social login.
		SocialNetworks.SocialManager.Instance.Logout(socialNetworkType);
		
		base.DoClose();
	}
}
