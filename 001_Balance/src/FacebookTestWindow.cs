/*
 * Test screen for the Facebook integration: on start it makes sure the SDK is initialized and
 * tries a silent login, then shows either the login button or the friend and invite controls.
 * Update polls the shared loggedIn reference every frame. A change in login state toggles the
 * controls and starts a chain that requests the player's picture and, once that callback arrives,
 * the player's info; both are shown on playerFBInfo. The button handlers request friend lists or
 * open the invite dialog, and write the outcome as plain text into debugFriendsText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using SocialNetworks;

public class FacebookTestWindow : MonoBehaviour
{
	[SerializeField]
	protected Button loginButton;

	[SerializeField]
	protected Button getFriendsButton;

	[SerializeField]
	protected Button inviteFriendsButton;

	[SerializeField]
	protected Button inviteFriendsDialogButton;

	[SerializeField]
	protected GameObject friendsParent;

	[SerializeField]
	protected Text debugFriendsText;

	[SerializeField]
	protected FacebookUserInfoPlate playerFBInfo;

	/// <summary>
	/// Last login state applied to the buttons; Update compares it with loggedIn to detect a
	/// change.
	/// </summary>
	private bool loginState = false;

	/// <summary>
	/// Set when the login state changes; the next Update consumes it to request the avatar.
	/// </summary>
	private bool needRequestUserPhoto = false;

	/// <summary>
	/// Set inside the avatar callback whether or not that request succeeded, so user info is
	/// requested only after the avatar request has answered.
	/// </summary>
	private bool needRequestUserInfo = false;

	/// <summary>
	/// Replaced through the out parameter of each Login call, so Update reads the reference from
	/// the latest login attempt.
	/// </summary>
	private Ref<bool> loggedIn = new Ref<bool>();

	private void Start()
	{
		// Applies the logged-out layout before any SDK call; Update corrects it once loggedIn
		// differs from loginState.
		loginButton.SetActive(!loginState);
		getFriendsButton.SetActive(loginState);
		inviteFriendsButton.SetActive(loginState);
		inviteFriendsDialogButton.SetActive(loginState);
		friendsParent.SetActive(loginState);

		bool isInitialized = SocialManager.Instance.IsInitialized(SocialNetworkType.Facebook);
		Log.d("FacebookTestWindow::Start: Facebook SDK initilization status: {0}", isInitialized);
	
		if (!isInitialized)
		{
			Log.d("FacebookTestWindow::Start: Initializing Facebook SDK...");
			
			Ref<bool> socialManagerInitialized;
			SocialManager.Instance.Init(SocialNetworkType.Facebook, out socialManagerInitialized);
			
			Log.d("FacebookTestWindow::Start: Facebook SDK initialization status: {0}", socialManagerInitialized.value);
		}

		loggedIn.value = SocialManager.Instance.IsLoggedIn(SocialNetworkType.Facebook);
		Log.d("FacebookTestWindow::Start: Facebook SDK login status: {0}", loggedIn.value);
		
		if (!loggedIn.value)
		{
			Log.d("FacebookTestWindow::Start: Facebook SDK - performing silent login...");
			// allowUI false asks for a login without user interface; Update keeps polling
			// loggedIn, so a result that changes later is still picked up.
			SocialManager.Instance.Login(SocialNetworkType.Facebook, out loggedIn, false);
			Log.d("FacebookTestWindow::Start: Facebook SDK login status after silent login: {0}", loggedIn.value);
		}
	}
	
	private void Update()
	{
		if (loginState != loggedIn)
		{
			loginState = loggedIn;
			loginButton.SetActive(!loginState);
			getFriendsButton.SetActive(loginState);
			inviteFriendsButton.SetActive(loginState);
			inviteFriendsDialogButton.SetActive(loginState);
			friendsParent.SetActive(loginState);
			
			// Only a change to logged in triggers the avatar request; logging out just hides the
			// controls.
			needRequestUserPhoto = loginState;
		}

		if (needRequestUserPhoto)
		{
			needRequestUserPhoto = false;
			
			string userId = SocialManager.Instance.GetUserId(SocialNetworkType.Facebook);
			// Requests a 100 by 100 picture of the player; whatever the outcome, the callback arms
			// the user info request for a later frame.
			SocialManager.Instance.RequestUserPic(
				SocialNetworkType.Facebook, userId, 100, 100, true,
				(success, avatar) =>
				{
					needRequestUserInfo = true;
					
					if (!success)
					{
						debugFriendsText.text = "Unable to request the user photo.";
						return;
					}
					
					if (avatar.texture == null)
					{
						debugFriendsText.text = "The user photo is not porvided as texture";
						return;
					}
					
					// The sprite covers the whole texture, and the 0.5, 0.5 pivot centers it.
					playerFBInfo.photo = Sprite.Create(avatar.texture, new Rect(0, 0, avatar.texture.width, avatar.texture.height), new Vector2(0.5f, 0.5f));
				});
		}

		if (needRequestUserInfo)
		{
			needRequestUserInfo = false;
			
			string userId = SocialManager.Instance.GetUserId(SocialNetworkType.Facebook);
			SocialManager.Instance.RequestUserInfo(
				SocialNetworkType.Facebook, userId,
				(success, userInfo) =>
					{
						// Assigned before the success check, so a failed request still passes on
						// whatever userInfo the callback got, and a null clears the plate's
						// fields.
						playerFBInfo.userInfo = userInfo;
						
						if (!success)
						{
							debugFriendsText.text = "Unable to request the user information.";
						}
					});
		}
	}
	
	public void OnLogin()
	{
		SocialManager.Instance.Login(SocialNetworkType.Facebook, out loggedIn, allowUI: true);
	}
	
	public void OnGetFriends()
	{
		System.Action<bool, List<UserInfo>> handler = (success, users) =>
		{
			if (!success)
			{
				debugFriendsText.text = "Unable to request friends list.";
				return;
			}
			
			string s = string.Empty;
			foreach(UserInfo ui in users)
			{
				// One brace-wrapped line per friend.
				s += "{id:" + ui.id + ";name:" + ui.name + ";birthday:" + ui.birthday + ";gender:" + ui.gender + ";location:" + ui.location + "}\n";
			}
			
			if (users.Count == 0)
			{
				s += "Friends list is empty.";
			}
			
			debugFriendsText.text = s;
		};
		
		SocialManager.Instance.RequestFriendsList(SocialNetworkType.Facebook, handler);
	}
	
	public void OnInviteFriends()
	{
		Log.i ("OnInviteFriends...");
		
		System.Action<bool, List<UserInfo>> handler = (success, users) =>
		{
			Log.i ("OnInviteFriends - finished");
			
			if (!success)
			{
				debugFriendsText.text = "Unable to request invitable friends list.";
				
				// On failure, any ids still returned are appended below the error text.
				if (users != null) {
					string listString = "\n";
					foreach(UserInfo ui in users) {
						listString += ui.id + "\n";
					}
					
					debugFriendsText.text += listString;
				}
				
				return;
			}
			
			string s = string.Empty;
			foreach(UserInfo ui in users)
			{
				s += ui.id + "\n";
			}
			
			debugFriendsText.text = s;
		};
		
		SocialManager.Instance.RequestFriendsToInviteList(SocialNetworkType.Facebook, handler);
	}
	
	public void OnInviteFriendsDialog()
	{
		Log.i ("OnInviteFriendsDialog...");
		
		System.Action<bool, string, Params> handler = (success, requestId, ids) =>
			{
				Log.i ("OnInviteFriendsDialog - finished");

				if (!success)
				{
					debugFriendsText.text = "Unable to invite friends.";
					return;
				}
				
				string s = string.Empty;
				// Each entry is appended through KeyValuePair's own ToString, which prints it as
				// [key, value].
				foreach(KeyValuePair<string, string> id in ids.map)
				{
					s += id + "\n";
				}
				
				debugFriendsText.text = s;
			};
		
		SocialManager.Instance.ShowInviteFriendsDialog(SocialNetworkType.Facebook, "Let's play Cradle of Flames with me!", null, handler);
	}
}
