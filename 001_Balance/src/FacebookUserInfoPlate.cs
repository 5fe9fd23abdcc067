/*
 * Display plate for one social user: the photo setter puts a sprite on the image, and the userInfo
 * setter fills whichever text fields are assigned, writing empty strings to all of them when given
 * null.
 */
using UnityEngine;
using UnityEngine.UI;

using SocialNetworks;

public class FacebookUserInfoPlate : MonoBehaviour
{
	[SerializeField]
	protected Image photoImage;
	
	[SerializeField]
	protected Text idField;

	[SerializeField]
	protected Text nameField;

	[SerializeField]
	protected Text genderField;

	[SerializeField]
	protected Text birthdayField;

	[SerializeField]
	protected Text locationField;

	public Sprite photo
	{
		set { photoImage.sprite = value; }
	}
	
	public UserInfo userInfo
	{
		set
		{
			// Unassigned fields are skipped, so a prefab may show only some of them.
			if (idField != null)
			{
				idField.text = (value != null) ? value.id : string.Empty;
			}
			if (nameField != null)
			{
				nameField.text = (value != null) ? value.name : string.Empty;
			}
			if (genderField != null)
			{
				genderField.text = (value != null) ? value.gender : string.Empty;
			}
			if (birthdayField != null)
			{
				birthdayField.text = (value != null) ? value.birthday : string.Empty;
			}
			if (locationField != null)
			{
				locationField.text = (value != null) ? value.location : string.Empty;
			}
		}
	}
}
