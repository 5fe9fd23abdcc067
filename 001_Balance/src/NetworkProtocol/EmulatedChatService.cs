/*
 * Emulates chat inside the client process, keeping room messages in one list and private messages
 * in lists keyed by player uuid. Sending appends a message stamped with the local profile's info
 * and level and the current time. Reading filters the stored lists by timestamp. Message ids come
 * from static counters, so they keep rising across every instance of the service, while the stored
 * messages belong to each instance.
 */
using System;
using System.Collections.Generic;


using  NetworkProtocol;
using NetworkProtocol.Cards; 
using NetworkProtocol.Inventory;
using NetworkProtocol.Leaderboards;
using NetworkProtocol.Server;
using System.Linq;

namespace NetworkProtocol
{
    public class EmulatedChatService : EmulatedServiceBase, ChatService.Iface
    {
	    /// <summary>
	    /// Guards Init so the stores are reset to empty only on the first read call of an instance.
	    /// </summary>
	    bool inited;

        static long roomMessageId;
        static long privateMessageId;

        /// <summary>
        /// Maps a player uuid to every private message that player sent or received, in sending
        /// order.
        /// </summary>
        Dictionary<string, List<ChatMessage>> privateMessages = new Dictionary<string, List<ChatMessage>>();
        List<ChatMessage> roomMessages = new List<ChatMessage>();        

        void Init()
        {
            if (inited)
                return;

            inited = true;
            privateMessages = new Dictionary<string, List<ChatMessage>>();
            roomMessages = new List<ChatMessage>();
        }

		public EmulatedChatService (ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv) : base(emulatedEnv) {}

        public GetAllMessagesResponse getAllMessages(SessionContext sessionContext, long lastRoomMessageId, long lastPrivateMessageId)
        {
            Init();

            GetAllMessagesResponse result = new GetAllMessagesResponse();
            result.PrivateMessages = new List<ChatMessage>();
            // Only the caller's own private list is read; a caller with no entry gets an empty
            // list rather than an error.
            if (privateMessages.ContainsKey(sessionContext.SessionId.PlayerUuid))
                result.PrivateMessages = new List<ChatMessage>(privateMessages[sessionContext.SessionId.PlayerUuid].FindAll(x => x.Timestamp > lastPrivateMessageId));

            // Both filters keep messages whose timestamp is strictly greater than the passed
            // value; passing 0, for example, returns every message with a positive timestamp.
            result.RoomMessages = new List<ChatMessage>(roomMessages.FindAll(x => x.Timestamp > lastRoomMessageId));

            return result;
        }

        public GetMessagesResponse getRoomMessages(SessionContext sessionContext, List<long> roomId, long lastRoomMessageId)
        {
            Init();

            GetMessagesResponse result = new GetMessagesResponse();
            result.Messages = new List<ChatMessage>();
            return result;
        }


        public GetMessagesResponse getPrivateMessages(SessionContext sessionContext, long lastPrivateMessageId)
        {
            Init();

            GetMessagesResponse result = new GetMessagesResponse();
            result.Messages = new List<ChatMessage>();
            return result;
        }


        public GetAvialableRoomsResponse getAvailableRooms(SessionContext sessionContext)
        {
            GetAvialableRoomsResponse result = new GetAvialableRoomsResponse();
            result.AvailableRooms = new List<ChatRoom>();
            return result;
        }


        public GetMessagesResponse sendRoomMessage(SessionContext sessionContext, long roomId, ChatMessageBody body, long lastRoomMessageId)
        {
                ChatMessage chatMsg = new ChatMessage();
                // The pre-increment makes the first room message id 1, and the static counter is
                // shared by all instances.
                chatMsg.Id = ++roomMessageId;
                chatMsg.Body = body;

                chatMsg.Sender = new PublicPlayerInfo();
                chatMsg.Sender.Info         = emulatedEnv.profile.PlayerInfo;
                chatMsg.Sender.Level        = emulatedEnv.profile.Level;
                chatMsg.Sender.Uuid         = sessionContext.SessionId.PlayerUuid;

                chatMsg.Timestamp = DateTime.UtcNow.ToUnixTimestamp();

                roomMessages.Add(chatMsg);

                GetMessagesResponse resp = new GetMessagesResponse();
                // The response holds the stored list itself, so it carries the whole room history,
                // and any change the caller makes to it changes the store.
                resp.Messages = roomMessages;

                return resp;
        }

        public GetMessagesResponse sendPrivateMessage(SessionContext sessionContext, string recieverGuid, ChatMessageBody body, long lastMessageId)
        {
            // Both lists are created on demand, because the same message is stored for the
            // receiver and the sender alike.
            if (!privateMessages.ContainsKey(recieverGuid))
                privateMessages[recieverGuid] = new List<ChatMessage>();

            if (!privateMessages.ContainsKey(sessionContext.SessionId.PlayerUuid))
                privateMessages[sessionContext.SessionId.PlayerUuid] = new List<ChatMessage>();

            ChatMessage chatMsg = new ChatMessage();
            chatMsg.Id = ++privateMessageId;

            chatMsg.Sender = new PublicPlayerInfo();
            chatMsg.Sender.Info         = emulatedEnv.profile.PlayerInfo;
            chatMsg.Sender.Level        = emulatedEnv.profile.Level;
            chatMsg.Sender.Uuid         = sessionContext.SessionId.PlayerUuid;

            chatMsg.Timestamp = DateTime.UtcNow.ToUnixTimestamp();
            chatMsg.Body = body;

            privateMessages[recieverGuid].Add(chatMsg);
            // When players message their own uuid, both keys name the same list, so the message is
            // stored twice in it.
            privateMessages[sessionContext.SessionId.PlayerUuid].Add(chatMsg);

            GetMessagesResponse resp = new GetMessagesResponse();
            // Returns the receiver's whole stored list rather than only recent messages.
            resp.Messages = privateMessages[recieverGuid];

            return resp;
        }

    }
}
