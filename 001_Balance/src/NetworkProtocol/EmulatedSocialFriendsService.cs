/*
 * Stands in for the social-friends endpoint. The list request queues a canned friends message and
 * returns freshly gathered client messages, while the update and invitation calls only flush
 * pending messages.
 */
using System.Collections.Generic;
using NetworkProtocol.Server;
using Balance.EmulatedServer;

namespace NetworkProtocol
{
	public class EmulatedSocialFriendsService : EmulatedServiceBase, SocialFriendsService.Iface
	{
		public EmulatedSocialFriendsService(ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv) : base(emulatedEnv)
		{	
		}

		public SocialFriendsResponse getSocialFriendList(SessionContext sessionContext, SocialFriendFilter filter)
		{
			var message = new MessageToClient ();
			// The canned message comes from EmulatedFriendList.Instance and is queued through its
			// Copy().
			message.SocialFriends = EmulatedFriendList.Instance.friendsMessage.Copy ();
			
			// With the default enqueueMessage=false this gathers at once, so the response holds
			// this message and any earlier pending ones, numbered from the message box's last seen
			// id.
			var newMessages = emulatedEnv.AddClientMessage(message);
			var response = new SocialFriendsResponse();
			response.NewClientMessages = newMessages;

			return response;
		}

		public SocialFriendsResponse updateSocialFriendList(SessionContext sessionContext, List<SocialFriendIdList> idLists)
		{
			var response = new SocialFriendsResponse();
			// Input lists are not read; the reply only returns whatever messages were pending.
			response.NewClientMessages = emulatedEnv.GatherNewClientMessages();

			return response;
		}

		public SocialFriendsResponse postInvitationInfo(SessionContext sessionContext, List<SocialFriendInvitationInfo> invitations)
		{
			var response = new SocialFriendsResponse();
			response.NewClientMessages = emulatedEnv.GatherNewClientMessages();

			return response;
		}
	}
}
