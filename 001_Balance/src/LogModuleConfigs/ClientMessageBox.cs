/*
 * Keeps the list of messages addressed to the client, serialized over Thrift as a single list
 * field, and controls which of them game and service code may read. Reads, existence checks and
 * removals only see messages whose Id is at most lastSeenMessageId. That bound either comes from a
 * transaction context or is raised from the Id of the last message in the list. Every message
 * handed out through Get, GetAll, GetLatest or GetAndRemove has its Id recorded, and
 * GetUsedMessageIdsAndReset drains those Ids. SetLocalServicesEnvironment must run before Remove,
 * because each removal is reported to the environment's server message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
namespace LogModuleConfigs {public class ClientMessageBox : LogModuleConfig<ClientMessageBox>{}}

namespace NetworkProtocol.Server
{
  [Serializable]
  public class ClientMessageBox : TAbstractBase, TBase, IAddClientMessage, IRemoveClientMessage, IGetClientMessage, IGameClientMessageBox, IServicesClientMessageBox
  {
    /// <summary>
    /// Logger bound to the LogModuleConfigs.ClientMessageBox configuration declared above.
    /// </summary>
    private class Log : LogModule<LogModuleConfigs.ClientMessageBox> {}

    /// <summary>
    /// Needed by Remove to post removal notices; it stays null until SetLocalServicesEnvironment is
    /// called.
    /// </summary>
    private ILocalServicesEnvironment env;
    
    /// <summary>
    /// False means lastSeenMessageId may be stale, so the LastSeenMessageId getter recomputes it
    /// from the list before answering.
    /// </summary>
    private bool lastSeenMessageIdSet;
    /// <summary>
    /// Upper bound on visible message Ids; messages with a larger Id are hidden from Has, Get,
    /// GetAll and GetLatest and cannot be removed.
    /// </summary>
    private long lastSeenMessageId;
    /// <summary>
    /// Ids of messages returned to callers since the last GetUsedMessageIdsAndReset; an Id is added
    /// once per retrieval, so fetching the same message twice records it twice.
    /// </summary>
    private List<long> usedMessages = new List<long>();
    
    /// <summary>
    /// Starts with an empty delegate so it can be invoked without a null check when nobody has
    /// subscribed.
    /// </summary>
    public event Action<List<MessageToClient>> onAdd = delegate { };
    
    List<MessageToClient> _messages;

    [Serializable]
    public struct Isset {
      /// <summary>
      /// Set by the Messages setter, even when null is assigned; Write, GetHashCode and ToString
      /// consult it.
      /// </summary>
      public bool messages;
    }

    [NonSerialized]
    public Isset __isset;

    public ClientMessageBox()
    {
    }

    /// <summary>
    /// Clears the set flag without touching the stored value, so the next read of LastSeenMessageId
    /// recomputes it from the list; that recompute can only raise the value.
    /// </summary>
    public void SetLocalServicesEnvironment(ILocalServicesEnvironment env)
    {
      this.env = env;
      this.lastSeenMessageIdSet = false;
    }

    /// <summary>
    /// Hands back a copy and replaces the list rather than clearing it, so the returned list is
    /// unaffected by later retrievals.
    /// </summary>
    public List<long> GetUsedMessageIdsAndReset()
    {
      List<long> result = new List<long>(usedMessages);
      usedMessages = new List<long>();

      return result;
    }

    /// <summary>
    /// Brings the value up to date only when the flag is false; Has, Get and the other readers use
    /// the field directly and never trigger this update.
    /// </summary>
    public long LastSeenMessageId
    {
      get
      {
        if (!lastSeenMessageIdSet)
        {
          UpdateLastSeenMessageId();
        }
        return lastSeenMessageId;
      }
    }

    /// <summary>
    /// Uses the Id of the last element in list order, not the largest Id, and the value only ever
    /// grows. Example: with a stored 5 and Ids [3, 7] the result is 7; Ids [9, 4] leave it at 5; an
    /// empty or null list counts as 0.
    /// </summary>
    private void UpdateLastSeenMessageId()
    {
      long lastMessageId = (Messages == null || Messages.Count == 0) ? 0 : Messages.Last().Id;
      if (lastMessageId > lastSeenMessageId)
      {
        lastSeenMessageId = lastMessageId;
      }
      lastSeenMessageIdSet = true;
    }

    /// <summary>
    /// Unlike UpdateLastSeenMessageId, this overwrites the value outright, so it can lower the
    /// bound and hide messages already in the list.
    /// </summary>
    public void SetTransactionContext(NetworkProtocol.Server.Transactions.TransactionContext context)
    {
      this.lastSeenMessageId = context.LastClientMessageId;
      this.lastSeenMessageIdSet = true;
    }

    /// <summary>
    /// Creates the list on first use, then appends a copy of each incoming message whose Id is not
    /// already present.
    /// </summary>
    public void AddAny(List<MessageToClient> newMessages)
    {
      if (Messages == null)
      {
        Messages = new List<MessageToClient>();
      }

      foreach (var newMessage in newMessages)
      {
        // Linear scan per incoming message, so adding n messages to a box holding m costs about n
        // times m comparisons.
        if (Messages.Find(m => m.Id == newMessage.Id) != null)
        {
          Log.w("Ignoring duplicate message to client with Id: {0}", newMessage.Id);
          continue;
        }

        Log.i("Adding message: {0}", newMessage.MessageType);
        // A copy is stored so later changes to the caller's objects do not alter the box.
        Messages.Add(newMessage.Copy());
      }

      // Runs after every addition so newly added messages become visible at once, provided their
      // Id exceeds the current bound.
      UpdateLastSeenMessageId();
      // Subscribers receive the caller's original list, including any entries skipped as
      // duplicates.
      onAdd(newMessages);
    }

    /// <summary>
    /// Checks that at least one message of the expected type is in the batch before adding
    /// anything; AddAny then adds the whole batch, including messages of other types.
    /// </summary>
    public void AddEnsure<MessageOfTypeAdded>(List<MessageToClient> newMessages) where MessageOfTypeAdded : TBase, IMessageToClient
    {
      bool found = false;
      foreach (var message in newMessages)
      {
        if (typeof(MessageOfTypeAdded).Equals(message.MessageType))
        {
          found = true;
          break;
        }
      }

      if (!found)
      {
        // Nothing is added when this throws.
        throw new Exception(string.Format("Client message of type {0} not found while adding messages ({1})", typeof(MessageOfTypeAdded).FullName, newMessages.Count));
      }

      AddAny(newMessages);
    }

    /// <summary>
    /// Removes every stored message with this Id and notifies the server even when nothing matched;
    /// the two error logs only report the count.
    /// </summary>
    public void Remove(long messageId)
    {
      // The visibility check comes first, so hidden messages can neither be removed nor announced
      // as removed.
      if (messageId > lastSeenMessageId)
      {
        throw new Exception(string.Format("Trying to remove message with id greater than last seen. messageId: {0}, lastSeenMessageId: {1}", messageId, lastSeenMessageId));
      }
      
      var count = Messages.RemoveAll(m => m.Id == messageId);
      
      if (count == 0)
      {
        Log.e("No client message were removed with Id: {0}", messageId);
      }
      
      if (count > 1)
      {
        Log.e("Removed more than one client message with Id: {0}", messageId);
      }

      // Requires env from SetLocalServicesEnvironment.
      env.ServerMessageBox.Add(new NetworkProtocol.ServerMessages.RemoveClientMessageServerMessage { MessageId = messageId });
    }

    /// <summary>
    /// GetAll builds a separate list, so removing from Messages inside this loop does not disturb
    /// the iteration; each removed message is also recorded as used.
    /// </summary>
    public void RemoveAll<T>() where T : TBase, IMessageToClient
    {
      foreach (var message in GetAll<T>())
      {
        Remove(message.Id);
      }
    }

    /// <summary>
    /// Returns false for Ids beyond the bound, where Get and Remove throw instead.
    /// </summary>
    public bool Has(long messageId)
    {
      if (messageId > lastSeenMessageId)
      {
        return false;
      }
      
      return Messages.Find(m => m.Id == messageId) != null;
    }

    /// <summary>
    /// Throws both for Ids beyond the bound and for Ids not in the list; T is used for the error
    /// text and the wrapper, and the stored message type is not compared with it here.
    /// </summary>
    public MessageToClient<T> Get<T>(long messageId) where T : TBase, IMessageToClient
    {
      if (messageId > lastSeenMessageId)
      {
        throw new Exception(string.Format("Trying to get message with id greater than last seen. messageId: {0}, lastSeenMessageId: {1}", messageId, lastSeenMessageId));
      }
      
      var message = Messages.Find(m => m.Id == messageId);
      if (message == null)
      {
        throw new Exception(string.Format("Client message of type {0} with Id {1} not found", typeof(T).FullName, messageId));
      }
      return CreateMessage<T>(message);
    }

    /// <summary>
    /// Get runs first, so a missing or hidden Id throws before anything is removed or reported.
    /// </summary>
    public MessageToClient<T> GetAndRemove<T>(long messageId) where T : TBase, IMessageToClient
    {
      MessageToClient<T> message = Get<T>(messageId);
      Remove(messageId);

      return message;
    }

    /// <summary>
    /// Returns visible messages of exactly type T in list order, and records each one as used.
    /// </summary>
    public List<MessageToClient<T>> GetAll<T>() where T : TBase, IMessageToClient
    {
      List<MessageToClient<T>> messages = new List<MessageToClient<T>>();
      foreach (MessageToClient message in Messages)
      {
        if (message.Id <= lastSeenMessageId && typeof(T).Equals(message.MessageType))
        {
          messages.Add(CreateMessage<T>(message));
        }
      }
      return messages;
    }

    /// <summary>
    /// Picks the last match by list position, not the largest Id. When nothing visible matches it
    /// returns null in both cases; ensured only decides whether an error is logged.
    /// </summary>
    public MessageToClient<T> GetLatest<T>(bool ensured = true) where T : TBase, IMessageToClient
    {
      var message = Messages.FindLast(m => m.Id <= lastSeenMessageId && typeof(T).Equals(m.MessageType));
      if (message == null)
      {
        if (ensured)
        {
          Log.e("Latest client message with type {0} not found", typeof(T).FullName);
        }
        return null;
      }
      return CreateMessage<T>(message);
    }

    /// <summary>
    /// The single place where retrievals are recorded in usedMessages.
    /// </summary>
    private MessageToClient<T> CreateMessage<T>(MessageToClient msg) where T : TBase, IMessageToClient
    {
      usedMessages.Add(msg.Id);
      return new MessageToClient<T>(msg);
    }

    [UnityEngine.SerializeField]
    public List<MessageToClient> Messages
    {
      get
      {
        return this._messages;
      }
      set
      {
        __isset.messages = true;
        this._messages = value;
      }
    }
    public ClientMessageBox Copy()
    {
      return TSerializer.Copy<ClientMessageBox>(this);
    }

    /// <summary>
    /// Rebuilds Messages from a Thrift struct. Field 1 must be a list; any other field id, or field
    /// 1 with a different wire type, is skipped so unknown or mismatched data does not break the
    /// read.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List)
            {
              {
                // Replaces any existing list through the setter, which also marks the field as
                // set; lastSeenMessageId and usedMessages keep their values.
                Messages = new List<MessageToClient>();
                TList _list8 = iprot.ReadListBegin();
                for (int _i9 = 0; _i9 < _list8.Count; ++_i9)
                {
                  MessageToClient _elem10 = default(MessageToClient);
                  _elem10 = new MessageToClient();
                  _elem10.Read(iprot);
                  Messages.Add(_elem10);
                }
                iprot.ReadListEnd();
              }
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits field 1 only when the list is non-null and was assigned; otherwise the struct holds
    /// just the stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("ClientMessageBox");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Messages != null && __isset.messages)
      {
        field.Name = "messages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Messages.Count));
          foreach (MessageToClient _iter11 in Messages)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equality looks only at the message lists; lastSeenMessageId, usedMessages and the
    /// environment are ignored.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as ClientMessageBox;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Messages, other.Messages);
    }

    /// <summary>
    /// The list contributes only when its set flag is true, so an unassigned box hashes to 0.
    /// </summary>
    public override int GetHashCode()
    {
      int hashcode = 0;
      unchecked
      {
        hashcode = (hashcode * 397) ^ (__isset.messages ? TCollections.GetHashCode(Messages) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Prints the message list only when it is set and non-null; otherwise the result is
    /// ClientMessageBox().
    /// </summary>
    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("ClientMessageBox(");
      bool __first = true;
      if (Messages != null && __isset.messages)
      {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Messages: ");
        TCollections.ToStringAppend(Messages, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
