/*
 * Emulates the server's message box from a serialized array of message definitions. Each subclass
 * of Message converts itself into a MessageToClient carrying one payload: mail, arena rank, friend
 * state or invite install. GetMessages runs every entry through that conversion, numbers the
 * results in array order and refreshes nonzero timestamps.
 */
using UnityEngine;
using System; 
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using NetworkProtocol.Inventory;
using NetworkProtocol.Server;

namespace Balance
{
	namespace EmulatedServer
	{
		public class EmulatedMessageBox : SingletonBalanceObject<EmulatedMessageBox>
		{

			[Serializable ]
			public abstract class Message
			{
				/// <summary>
				/// Each override fills one payload field of a new MessageToClient; the Id is
				/// assigned afterwards by GetMessages.
				/// </summary>
				public abstract MessageToClient ToMessageToClient();
			}
			
			public class MailMessage : Message
			{
				public string           caption;
				public string           description;
			    public ItemStack[]      rewards;
				public string			iconUrl;
				public TimeSpanContainer date;
				
				
				public override MessageToClient ToMessageToClient()
				{

					MailClientMessage message = new MailClientMessage();
					message.Caption     = caption;
					message.Description = description;
					message.IconUrl     = iconUrl;
					// Each reward stack becomes an item instance with the same item and amount, in
					// the same order; a null rewards array makes Select throw.
					message.Rewards     = new List<ItemInstance> (rewards.Select(
                        x =>
                    {
                        ItemInstance instance = new ItemInstance();
                        instance.item   = x.item;
                        instance.Amount = x.amount;
                        return instance;
				    }));

					MessageToClient result = new MessageToClient();
					result.Mail      = message;
					// Among these subclasses, only mail sets a timestamp; the others leave it at
					// its default.
					result.Timestamp = date.timeSpan.ToUnixTimestamp();
					return result;
				}
			}

			public class ArenaRankMessage : Message
			{
				public int   rank;
				
				
				public override MessageToClient ToMessageToClient()
				{
					ArenaRankClientMessage message = new ArenaRankClientMessage();
					message.Rank = rank;
					 
					MessageToClient result = new MessageToClient();
					result.ArenaRank = message;
					
					return result;
				}
			}

			public class FriendsInvitationMessage : Message
			{
                public NetworkProtocol.Server.UpdateFriendStateMessage message;

				public override MessageToClient ToMessageToClient()
				{
					MessageToClient result  = new MessageToClient();
                    result.FriendState = message.Copy();

					return result;
				}
			}

            public class InstallFromInviteMessage : Message
            {
                public override MessageToClient ToMessageToClient()
                {
                    MessageToClient result = new MessageToClient();
                    result.InvitedPlayer = new InvitedPlayerClientMessage();

                    return result;
                }
            }         

				
			public Message[] messages;
			
			public List<MessageToClient> GetMessages()
			{
				List<MessageToClient> result = new List<MessageToClient>();
				
				// Ids are positions in messages and restart at 0 on every call, so three entries
				// get ids 0, 1 and 2.
				long counter = 0;
				foreach (Message msg in messages) {
					MessageToClient message = msg.ToMessageToClient();
					message.Id = counter;

					// A nonzero timestamp is replaced with the current time, so mail always
					// appears newly received; a zero timestamp stays zero.
					if (message.Timestamp != 0)
					    message.Timestamp = DateTime.UtcNow.ToUnixTimestamp();

					result.Add(message);
					
					counter += 1;
				}
				
				return result;
			}
		}
	}
}
