/*
 * ScriptableObject singleton that holds a serialized array of UserInfo entries.
 */
using UnityEngine;
using SocialNetworks;

namespace SocialNetworks
{
	public class EmulatedSocialFriendList : SingletonScriptableObject<EmulatedSocialFriendList>
	{
		public UserInfo[] users;
	}
}
