/*
 * Scroller cell showing one friend: setting friend fills the in-game name, avatar, level and
 * invited mark from the server profile. When social info is present it also fills the social name,
 * shows the Facebook mark and requests the friend's picture asynchronously. Setting null blanks
 * every field and hides all marks.
 */
using UnityEngine;
using UnityEngine.UI;

using SocialNetworks;
using EnhancedUI.EnhancedScroller;
using NetworkProtocol;
using NetworkProtocol.Server;

public class SocialFriendPlateControl : EnhancedScrollerCellView
{
	/// <summary>
	/// Pairs the server-side friend entry with the matching social network user, which may be null.
	/// </summary>
	public class SocialFriendPlateData
	{
		public SocialFriendInfo profileInfo;
		public UserInfo socialInfo;
	}

	[SerializeField]
	protected Image photoImage;
	
	[SerializeField]
	protected Text inGameNameField;

	[SerializeField]
	protected Text socialNameField;

	[SerializeField]
	protected Text levelField;

	[SerializeField]
	protected GameObject facebookMark;

	[SerializeField]
	protected GameObject googlePlusMark;

	[SerializeField]
	protected GameObject invitedByMePlate;
	
	private SocialFriendPlateData friendData;
	
	public SocialFriendPlateData friend
	{
		get
		{
			return friendData;
		}
		set
		{
			friendData = value;

			if (friendData == null)
			{
				photoImage.sprite = null;
				inGameNameField.text = string.Empty;
				socialNameField.text = string.Empty;
				levelField.text = string.Empty;
				facebookMark.SetActive(false);
				googlePlusMark.SetActive(false);
				invitedByMePlate.SetActive(false);
				return;
			}

			inGameNameField.text = friendData.profileInfo.PlayerInfo.Info.Name;
			photoImage.sprite = B.resources.GetPlayerIcon(friendData.profileInfo.PlayerInfo.Info.AvatarId);

			if (friendData.socialInfo != null)
			{
				// Captures the data this request belongs to; the callback applies the picture only
				// if the cell still holds that same data and its image still exists, so a cell
				// given another friend meanwhile keeps that friend's picture.
				SocialFriendPlateData requestedFriend = friendData;
				// The in-game avatar set above stays until the picture arrives, and stays for good
				// if the request fails.
				SocialManager.Instance.RequestUserPic(
					SocialNetworkType.Facebook, friendData.socialInfo.id,
					B.gameSettings.friends.friendPictureSize, B.gameSettings.friends.friendPictureSize, false,
					(bool success, SocialNetworks.SocialUserAvatar avatar) =>
					{
						if (success && photoImage != null && friendData == requestedFriend)
						{
							photoImage.sprite = Sprite.Create(
								avatar.texture,
								new Rect(0, 0, avatar.texture.width, avatar.texture.height),
								new Vector2(0.5f, 0.5f));
						}
					});
				socialNameField.text = friendData.socialInfo.name;
				facebookMark.SetActive(true);
				googlePlusMark.SetActive(false);
			}
			else
			{
				socialNameField.text = string.Empty;
				facebookMark.SetActive(false);
				googlePlusMark.SetActive(false);
			}

			levelField.text = LC.T("squad_level_text", friendData.profileInfo.PlayerInfo.Level);
			invitedByMePlate.SetActive(friendData.profileInfo.Invited);
		}
	}
}
