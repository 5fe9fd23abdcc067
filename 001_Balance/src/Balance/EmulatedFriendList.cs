/*
 * Holds the emulated server's friend data as serialized arrays of current friends and pending
 * requests, plus a friends client message.
 */
using UnityEngine;
using NetworkProtocol.Server;

namespace Balance
{
	namespace EmulatedServer
	{
		public class EmulatedFriendList : SingletonBalanceObject<EmulatedFriendList>
		{
			public NetworkProtocol.FriendInfo[] friends;
			public NetworkProtocol.FriendInfo[] friendsForAccept;

			public NetworkProtocol.Server.SocialFriendsClientMessage friendsMessage;
		}
	}
}
