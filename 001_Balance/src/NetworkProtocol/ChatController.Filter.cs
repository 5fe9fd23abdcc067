using System;
using System.Collections.Generic;
using NetworkProtocol.Server;

namespace NetworkProtocol
{
    public partial class ChatController
    {
        /// <summary>
        /// Rebuilds the room's filtered list from all its messages, leaving out senders on the
        /// player's block list. The list is refilled in place, so views handed out by
        /// GetFilteredMessagesByRoom stay live.
        /// </summary>
        public void UpdateFilteredMessagesByRoom(Int64 roomId)
        {
            SortedList<Int64, ChatMessage> roomMessages;
            if (!messagesByRoom.TryGetValue(roomId, out roomMessages))
            {
                return;
            }

            SortedList<Int64, ChatMessage> filteredMessages;
            if (!filteredMessagesByRoom.TryGetValue(roomId, out filteredMessages))
            {
                filteredMessages = new SortedList<Int64, ChatMessage>(reverseLongComparer);
                filteredMessagesByRoom.Add(roomId, filteredMessages);
            }

            Refill(filteredMessages, roomMessages);
        }

        /// <summary>
        /// The same for private messages, e.g. after a sender was blocked.
        /// </summary>
        public void UpdateFilteredPrivateMessages()
        {
            Refill(filteredPrivateMessages, privateMessages);
        }

        static void Refill(SortedList<Int64, ChatMessage> filteredMessages, SortedList<Int64, ChatMessage> messages)
        {
            filteredMessages.Clear();
            foreach (var message in messages.Values)
            {
                if (R.profile.Chat.BlockList.FindIndex(playerInfo => message.Sender.Uuid == playerInfo.Uuid) == -1)
                {
                    filteredMessages.Add(message.Id, message);
                }
            }
        }
    }
}
