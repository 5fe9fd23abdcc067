/*
 * Emulates the friends service on top of the EmulatedFriendList singleton and the emulated
 * environment's client message box. Lookups read the friends and friendsForAccept arrays.
 * updateFriend either edits those arrays or queues and removes friend-state messages, depending on
 * the requested state, and then answers with the current friend list. Every response also carries
 * what GatherNewClientMessages returns at that point.
 */
using System;
using System.Collections.Generic;


using  NetworkProtocol;
using NetworkProtocol.Cards; 
using NetworkProtocol.Leaderboards;
using NetworkProtocol.Server;
using System.Linq;

namespace NetworkProtocol
{
    public class EmulatedFriendsService : EmulatedServiceBase, FriendsService.Iface
    {
		public EmulatedFriendsService (ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv) : base(emulatedEnv) {}

        public GetFriendListResponse getFriendList(SessionContext sessionContext)
        {
            GetFriendListResponse result = new GetFriendListResponse();

            result.NewClientMessages = emulatedEnv.GatherNewClientMessages();
            result.Friends = new FriendList
            {
                Friends = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friends.ToList()
            };

            return result;
        }

        public GetFriendDeckResponse getFriendDeck(SessionContext sessionContext, string uuid)
        {
            GetFriendDeckResponse result = new GetFriendDeckResponse();
            result.NewClientMessages = emulatedEnv.GatherNewClientMessages();

            // The deck returned is built from the emulated player's own profile deck, whatever
            // uuid is asked for.
            result.Deck = emulatedEnv.serverProfile.ProfileState.Profile.Deck.Copy();

            return result;
        }

        public FindFriendListResponse findFriends(SessionContext sessionContext, string matchExpression)
        {
            // Matching is a case-insensitive substring test on names, with pending requests listed
            // before friends; an empty expression matches everyone, and a null one throws.
            var friendList = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friendsForAccept.ToList().FindAll(x => x.PlayerInfo.Info.Name.ToLower().Contains(matchExpression.ToLower()));
            friendList.AddRange(Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friends.ToList().FindAll(x => x.PlayerInfo.Info.Name.ToLower().Contains(matchExpression.ToLower())));

            FindFriendListResponse result = new FindFriendListResponse();
            result.NewClientMessages = emulatedEnv.GatherNewClientMessages();
            result.Friends = new FriendList { Friends = friendList };

            return result;
        }

        public UpdateFriendResponse updateFriend(SessionContext sessionContext, string uuid, FriendMessageState messageState)
        {
            // Each state has its own separate if, so only the block matching messageState runs,
            // and an unhandled state just returns the current list.
            if (messageState == FriendMessageState.Remove)
            {
                var friends = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friends;
                // A uuid that isn't in the list leaves friends unchanged; otherwise the array
                // returned by RemoveAt replaces the field.
                var index = friends.FindIndex(x => x.PlayerInfo.Uuid == uuid);
                if (index != -1)
                    Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friends = friends.RemoveAt(index);
            }

            if (messageState == FriendMessageState.Accept)
            {
                var friendsForAccept = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friendsForAccept;
                var index = friendsForAccept.FindIndex(x => x.PlayerInfo.Uuid == uuid);
                if (index != -1)
                {
                    // Accepting moves the entry: it is appended to the end of friends and then
                    // removed from friendsForAccept, and each result is written back to the
                    // singleton.
                    Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friends = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friends.AddElementToTail(friendsForAccept[index]);                    
                    Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friendsForAccept = friendsForAccept.RemoveAt(index);
                }
            }
                

            if (messageState == FriendMessageState.RevokeInvite)
            {
                List<MessageToClient<UpdateFriendStateMessage>> messages = emulatedEnv.serverProfile.ClientMessageBox.GetAll<UpdateFriendStateMessage>();
                // Looks up the invite queued below by its receiver's uuid; a miss is only logged.
                MessageToClient<UpdateFriendStateMessage> message = messages.Find(x => x.m.State == FriendMessageState.Invite && x.m.Receiver.Uuid == uuid);
                if (message != null)
                    emulatedEnv.serverProfile.ClientMessageBox.Remove(message.Id);
                else
                    LogModule<LogModuleConfigs.EmuServer>.e("Can't find message for remove");
            }

            if (messageState == FriendMessageState.Invite)
            {
                var friendsForAccept = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friendsForAccept;
                // An unknown uuid queues no message.
                var index = friendsForAccept.FindIndex(x => x.PlayerInfo.Uuid == uuid);

                if (index != -1)
                {
                    // The queued message records the Invite state and a copy of the candidate's
                    // player info as its receiver, which is exactly what the RevokeInvite branch
                    // matches on.
                    MessageToClient result = new MessageToClient();
                    {
                        UpdateFriendStateMessage message = new UpdateFriendStateMessage();
                        message.State    = messageState;
                        message.Receiver = friendsForAccept[index].PlayerInfo.Copy();

                        result.FriendState = message;
                    }

                    emulatedEnv.AddClientMessage(result, false);
                }
            }

            if (messageState == FriendMessageState.Decline)
            {
                List<MessageToClient<UpdateFriendStateMessage>> messages = emulatedEnv.serverProfile.ClientMessageBox.GetAll<UpdateFriendStateMessage>();
                // A decline is matched on a message whose state is Decline and whose FriendInfo
                // carries the uuid; a miss only logs an error.
                MessageToClient<UpdateFriendStateMessage> message = messages.Find(x => x.m.State == messageState && x.m.FriendInfo.PlayerInfo.Uuid == uuid);
                if (message != null)
                    emulatedEnv.serverProfile.ClientMessageBox.Remove(message.Id);
                else
                    LogModule<LogModuleConfigs.EmuServer>.e("Can't find message for remove");
            }            


            UpdateFriendResponse result1 = new UpdateFriendResponse();
            // The friend list is built after all the branches, so it already reflects any remove
            // or accept made in this call.
            result1.NewClientMessages = emulatedEnv.GatherNewClientMessages();
            result1.Friends = new FriendList
            {
                Friends = Balance.SingletonBalanceObject<Balance.EmulatedServer.EmulatedFriendList>.Instance.friends.ToList()
            };
            
            return result1;
        }
    }
}
