/*
 * Keeps the client's cache of chat messages: one list per room, plus one for private messages,
 * filled from the server's chat service. Subscribing registers an announcement handler and fetches
 * the messages after the highest id seen so far. Each later announcement with a higher id triggers
 * another fetch, and replies to sends are merged the same way. Merging skips ids already stored,
 * tracks the highest id, and raises the room or private event only when something was added.
 * Private messages are also kept in a second list that leaves out senders on the profile's block
 * list, and the unread count reads that list.
 */
using NetworkProtocol.Server;
using System.Collections.Generic;
using System;
using NetworkProtocol;

namespace NetworkProtocol
{
    public partial class ChatController : SingletonComponent<ChatController>
    {
        #region Public fields

        /// <summary>
        /// Sending to this room also records chat progress and syncs the session.
        /// </summary>
        public const Int64 kWorldRoomId = 0;

        // This event is triggered when new messages available for room(s) even if we ARE NOT SUBSCRIBED
        public event Action<Int64> OnNewRoomMessagesAvailable = (roomId) => { }; // param is RoomId

        /// <summary>
        /// Both events start with an empty handler, so they can be raised with no subscribers and
        /// no null check. This one fires only when the filtered private list gains a message, so
        /// messages from blocked senders do not raise it.
        /// </summary>
        public event Action OnNewPrivateMessagesAvailable = () => { };

        #endregion

        #region Private fields

        /// <summary>
        /// One high-water mark shared by every room. It is the starting id for every room request,
        /// whichever room is asked for.
        /// </summary>
        private Int64 lastRoomMessageId;
        /// <summary>
        /// Highest private message id seen. It is the starting id for private fetches and the value
        /// sent when marking messages read.
        /// </summary>
        private Int64 lastPrivateMessageId;

        // <roomId, <messageId, Message>>
        private Dictionary<Int64, SortedList<Int64, ChatMessage>> messagesByRoom;
        // <messageId, Message>
        private SortedList<Int64, ChatMessage> privateMessages;

        /// <summary>
        /// Per-room lists handed out by GetFilteredMessagesByRoom and updated through
        /// UpdateFilteredMessagesByRoom.
        /// </summary>
        private Dictionary<Int64, SortedList<Int64, ChatMessage>> filteredMessagesByRoom;
        /// <summary>
        /// Private messages minus those whose sender was on the block list when the message
        /// arrived. Blocking someone later does not remove their stored messages.
        /// </summary>
        private SortedList<Int64, ChatMessage> filteredPrivateMessages;

        private static readonly System.Collections.Generic.IComparer<Int64> reverseLongComparer = new CollectionExtensions.ReverseComparer<Int64>();

        #endregion

        #region Mono
        /// <summary>
        /// All lists are created here, so the getters and handlers below need the singleton to have
        /// woken first.
        /// </summary>
        protected override void AwakeSingleton()
        {
            messagesByRoom = new Dictionary<Int64, SortedList<long, ChatMessage>>();
            privateMessages = new SortedList<long, ChatMessage>(reverseLongComparer);
            filteredPrivateMessages = new SortedList<long, ChatMessage>(reverseLongComparer);
            filteredMessagesByRoom = new Dictionary<Int64, SortedList<Int64, ChatMessage>>();
        }

        /// <summary>
        /// Walks the filtered list from index 0 and counts while each message has an id above the
        /// profile's last-read id and was sent by someone else. The first message failing either
        /// test ends the count. Example: ids 12, 11, 9 in that order with last-read 10 give 2. If
        /// the 12 were the player's own message, the result would be 0.
        /// </summary>
        public int unreadPrivateMessagesCount
        {
            get
            {
                int unreadMessagesCount = 0;
                for (int i = 0; i < filteredPrivateMessages.Keys.Count; i++)
                {
                    if (filteredPrivateMessages.Keys[i] > R.profile.Chat.LastReadPrivateMessageId &&
                        filteredPrivateMessages.Values[i].Sender.Uuid != R.playerUuid)
                    {
                        unreadMessagesCount++;
                    }
                    else
                    {
                        break;
                    }
                }
                return unreadMessagesCount;
            }
        }

        private void OnDestroy()
        {
            R.announcements.Unsubscribe<PrivateMessageAnnouncement>(OnPrivateMessageAnnouncement);
            R.announcements.Unsubscribe<RoomMessageAnnouncement>(OnRoomMessageAnnouncement);
        }

        #endregion

        #region Rooms

        public void SubscribeAndRequestRoomMessages(Int64 roomId)
        {
            // The channel is "chat_room_" plus the room id. Only the success callback is wired, so
            // a failed fetch changes nothing.
            R.announcements.Subscribe<RoomMessageAnnouncement>("chat_room_" + roomId, OnRoomMessageAnnouncement);

            List < Int64 > roomIds = new List<Int64>();
            roomIds.Add(roomId);
            var getRoomMessagesTask = R.server.chatService.getRoomMessages(R.session, roomIds, lastRoomMessageId);
            getRoomMessagesTask.OnSuccess += (m) => OnRoomMessages(m.Messages);
        }

        public void UnsubscribeFromRoomMessages(Int64 roomId)
        {
            // Must use the same channel string as the subscribe call to remove that subscription.
            R.announcements.Unsubscribe<RoomMessageAnnouncement>(OnRoomMessageAnnouncement, "chat_room_" + roomId);
        }

        // returns new messages IList
        public IList<ChatMessage> GetRoomMessages(Int64 roomId)
        {
            SortedList<Int64, ChatMessage> messages;
            // An unknown room gets an empty list registered at once. The returned read-only view
            // is then the same collection OnRoomMessages later fills, so it shows those messages.
            if (!messagesByRoom.TryGetValue(roomId, out messages))
            {
                messages = new SortedList<Int64, ChatMessage>(reverseLongComparer);
                messagesByRoom.Add(roomId, messages);
            }
            return messages.Values;
        }

        #endregion

        #region Private messages

        public void SubcribeAndRequestPrivateMessages()
        {
            // Listens on "chat_private_" plus the player's uuid. The reply is merged by
            // OnPrivateMessages.
            R.announcements.Subscribe<PrivateMessageAnnouncement>("chat_private_" + R.playerUuid, OnPrivateMessageAnnouncement);

            var getPrivateMessagesTask = R.server.chatService.getPrivateMessages(R.session, lastPrivateMessageId);
            getPrivateMessagesTask.OnSuccess += (r) => OnPrivateMessages(r.Messages);
        }

        // returns new messages IList
        public IList<ChatMessage> GetPrivateMessages()
        {
            // The unfiltered list, which still includes messages from blocked senders.
            return privateMessages.Values;
        }
        #endregion

        #region Setters

        public void SendRoomMessage(Int64 roomId, ChatMessageBody messageBody)
        {
            // add progress message
            if (roomId == kWorldRoomId)
            {
                R.services.progressService.SendChatMessage();
                R.sessionController.Sync();
            }

            // The reply's messages are merged through OnRoomMessages just like a fetch.
            var callTask = R.server.chatService.sendRoomMessage(R.session, roomId, messageBody, lastRoomMessageId);
            callTask.OnSuccess += (m) => OnRoomMessages(m.Messages);
        }

        public void SendPrivateMessage(string receiverUuid, ChatMessageBody messageBody)
        {
            var callTask = R.server.chatService.sendPrivateMessage(R.session, receiverUuid, messageBody, lastPrivateMessageId);
            callTask.OnSuccess += (m) => OnPrivateMessages(m.Messages);
        }

        public void MarkPrivateMessagesAsRead()
        {
            // Nothing is sent when the stored last-read id already reaches the highest id seen,
            // for example stored 15 and seen 15.
            if (R.profile.Chat.LastReadPrivateMessageId >= lastPrivateMessageId)
                return;

            Chat.Info chatInfo = R.profile.Chat.Copy();
            chatInfo.LastReadPrivateMessageId = lastPrivateMessageId;
            // Only the id reaches the progress service, with null as the first argument.
            R.services.progressService.SetLastReadChatMessageIds(null, chatInfo.LastReadPrivateMessageId);
        }
        #endregion

        #region Handlers

        /// <summary>
        /// Each message goes into its room's list unless its id is already there. The filter update
        /// and the high-water mark run for every message, duplicates included. Rooms are collected
        /// in a set, so the event fires once per room after the whole batch: three new messages in
        /// room 5 raise one event for room 5.
        /// </summary>
        void OnRoomMessages(List<ChatMessage> messages)
        {
            HashSet<Int64> newMessagesInRoomIds = new HashSet<long>();

            foreach (var message in messages)
            {
                SortedList<Int64, ChatMessage> roomMessages;
                if (!messagesByRoom.TryGetValue(message.RoomId, out roomMessages))
                {
                    roomMessages = new SortedList<Int64, ChatMessage>(reverseLongComparer);
                    messagesByRoom.Add(message.RoomId, roomMessages);
                }
                
                if (!roomMessages.ContainsKey(message.Id))
                {
                    roomMessages.Add(message.Id, message);
                    newMessagesInRoomIds.Add(message.RoomId);
                }
                UpdateFilteredMessagesByRoom(message.RoomId);
                lastRoomMessageId = Math.Max(lastRoomMessageId, message.Id);
            }
            foreach (var roomId in newMessagesInRoomIds)
            {
                OnNewRoomMessagesAvailable(roomId);
            }

        }

        /// <summary>
        /// A message enters the raw list if new. It enters the filtered list if it is new there and
        /// its sender's uuid is not on the block list. Only filtered additions set the flag, and
        /// the event fires at most once per batch.
        /// </summary>
        void OnPrivateMessages(List<ChatMessage> messages)
        {
            bool newMessageAdded = false;

            foreach (var message in messages)
            {
                if (!privateMessages.ContainsKey(message.Id))
                {
                    privateMessages.Add(message.Id, message);
                }
                if (!filteredPrivateMessages.ContainsKey(message.Id) && R.profile.Chat.BlockList.FindIndex(playerInfo => message.Sender.Uuid == playerInfo.Uuid) == -1)
                {
                    filteredPrivateMessages.Add(message.Id, message);
                    newMessageAdded = true;
                }

                lastPrivateMessageId = Math.Max(lastPrivateMessageId, message.Id);
            }
            if (newMessageAdded)
                OnNewPrivateMessagesAvailable();
        }

        void OnRoomMessageAnnouncement(RoomMessageAnnouncement announcement)
        {
            // Announcements at or below the mark are ignored. Otherwise the announced room is
            // fetched from the mark and the reply is merged.
            if (announcement.MessageId > lastRoomMessageId)
            {
                List < Int64 > roomIds = new List<Int64>();
                roomIds.Add(announcement.RoomId);
                var callTask = R.server.chatService.getRoomMessages(R.session, roomIds, lastRoomMessageId);
                callTask.OnSuccess += (r) => OnRoomMessages(r.Messages);
            }
        }

        void OnPrivateMessageAnnouncement(PrivateMessageAnnouncement announcement)
        {
            // Same rule for private messages, against the private mark.
            if (announcement.MessageId > lastPrivateMessageId)
            {
                var callTask = R.server.chatService.getPrivateMessages(R.session, lastPrivateMessageId);
                callTask.OnSuccess += (r) => OnPrivateMessages(r.Messages);
            }
        }
        #endregion

        #region raw filter
        public IList<ChatMessage> GetFilteredMessagesByRoom(Int64 roomId)
        {
            SortedList<Int64, ChatMessage> roomMessages;
            // An unknown room gets an empty filtered list registered, so the returned view stays
            // tied to later updates.
            if (!filteredMessagesByRoom.TryGetValue(roomId, out roomMessages))
            {
                roomMessages = new SortedList<Int64, ChatMessage>(reverseLongComparer);
                filteredMessagesByRoom.Add(roomId, roomMessages);
            }
            return roomMessages.Values;
        }

        public IList<ChatMessage> GetFilteredPrivateMessages()
        {
            return filteredPrivateMessages.Values;
        }
        #endregion
    }
}
