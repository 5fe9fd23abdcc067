/*
 * Holds one chat message as a Thrift struct with six optional fields, and converts it to and from
 * a TProtocol stream. Each property setter raises the matching flag in __isset. Write emits only
 * flagged fields, and reference fields must also be non-null. Read fills fields through the same
 * setters, so a round trip keeps track of which fields were present. Nested PublicPlayerInfo and
 * ChatMessageBody values are read and written by their own Read and Write. GetHashCode and
 * ToString also look only at flagged fields, while Equals compares the six values directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
  [Serializable]
  public partial class ChatMessage : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields. Assign through the properties instead; writing these directly leaves __isset
    /// false, and Write would then drop the value.
    /// </summary>
    private long _id;
    private long _roomId;
    private PublicPlayerInfo _sender;
    private PublicPlayerInfo _receiver;
    private ChatMessageBody _body;
    private long _timestamp;

    [UnityEngine.SerializeField]
    public long Id
    {
      get { return _id; }
      // Any assigned value, 0 included, marks the field present, so Write emits it from then on.
      set { __isset.id = true; _id = value; }
    }

    [UnityEngine.SerializeField]
    public long RoomId
    {
      get { return _roomId; }
      set { __isset.roomId = true; _roomId = value; }
    }

    [UnityEngine.SerializeField]
    public PublicPlayerInfo Sender
    {
      get { return _sender; }
      // Assigning null still raises the flag, but Write and ToString skip a null Sender, so no
      // sender field goes on the wire.
      set { __isset.sender = true; _sender = value; }
    }

    [UnityEngine.SerializeField]
    public PublicPlayerInfo Receiver
    {
      get { return _receiver; }
      set { __isset.receiver = true; _receiver = value; }
    }

    [UnityEngine.SerializeField]
    public ChatMessageBody Body
    {
      get { return _body; }
      set { __isset.body = true; _body = value; }
    }

    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get { return _timestamp; }
      set { __isset.timestamp = true; _timestamp = value; }
    }


    /// <summary>
    /// Presence flags, one per field, raised by the setters and read by Write, GetHashCode and
    /// ToString. The field is public, so code can clear a flag to keep a value out of Write.
    /// NonSerialized keeps it out of .NET formatter serialization, so an instance restored that way
    /// comes back with every flag false.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool roomId;
      public bool sender;
      public bool receiver;
      public bool body;
      public bool timestamp;
    }

    public ChatMessage() {
    }

    /// <summary>
    /// Returns whatever TSerializer.Copy produces for this instance.
    /// </summary>
    public ChatMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ChatMessage>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker, dispatching on field ID. An unknown ID, or a known ID
    /// with an unexpected wire type, is consumed with TProtocolUtil.Skip, so the rest of the struct
    /// still reads correctly. Fields absent from the stream keep their current values and flags,
    /// because nothing is reset first.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              RoomId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A fresh PublicPlayerInfo is assigned before its Read runs, so the sender flag is
              // already set even if the nested read throws partway.
              Sender = new PublicPlayerInfo();
              Sender.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Receiver = new PublicPlayerInfo();
              Receiver.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Body = new ChatMessageBody();
              Body.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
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
    /// Emits the flagged fields in ID order 1 to 6, then a Stop marker, reusing one TField for
    /// every header. Example: with only Id = 7 and Timestamp = 100 set, it writes field 1 as I64 7,
    /// field 6 as I64 100, then Stop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ChatMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.roomId) {
        field.Name = "roomId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RoomId);
        oprot.WriteFieldEnd();
      }
      if (Sender != null && __isset.sender) {
        field.Name = "sender";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Sender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Receiver != null && __isset.receiver) {
        field.Name = "receiver";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Receiver.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Body != null && __isset.body) {
        field.Name = "body";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Body.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all six values through Object.Equals and ignores __isset. The longs are compared by
    /// value, nested objects by their own Equals, and two null references count as equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ChatMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Id, other.Id)
        && System.Object.Equals(RoomId, other.RoomId)
        && System.Object.Equals(Sender, other.Sender)
        && System.Object.Equals(Receiver, other.Receiver)
        && System.Object.Equals(Body, other.Body)
        && System.Object.Equals(Timestamp, other.Timestamp);
    }

    /// <summary>
    /// Folds each flagged field into the hash as hash = hash * 397 ^ fieldHash, and unchecked lets
    /// the multiply wrap around. An unflagged or null field contributes 0 but still shifts the
    /// earlier bits. Example: with only Id = 5 set, the hash is 5 after the first step and 1985
    /// after the RoomId step.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.id) ? Id.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.roomId) ? RoomId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.sender && Sender != null) ? Sender.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.receiver && Receiver != null) ? Receiver.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.body && Body != null) ? Body.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timestamp) ? Timestamp.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists the flagged fields in ID order and puts ", " before every entry after the first.
    /// Example: Id = 1 and Timestamp = 9 give "ChatMessage(Id: 1, Timestamp: 9)", and with nothing
    /// set the result is "ChatMessage()".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ChatMessage(");
      bool __first = true;
      if (__isset.id) { __sb.Append(__first ? "" : ", ").Append("Id: "); __sb.Append(Id); __first = false; }
      if (__isset.roomId) { __sb.Append(__first ? "" : ", ").Append("RoomId: "); __sb.Append(RoomId); __first = false; }
      if (Sender != null && __isset.sender) { __sb.Append(__first ? "" : ", ").Append("Sender: "); __sb.Append(Sender); __first = false; }
      if (Receiver != null && __isset.receiver) { __sb.Append(__first ? "" : ", ").Append("Receiver: "); __sb.Append(Receiver); __first = false; }
      if (Body != null && __isset.body) { __sb.Append(__first ? "" : ", ").Append("Body: "); __sb.Append(Body); __first = false; }
      if (__isset.timestamp) { __sb.Append(__first ? "" : ", ").Append("Timestamp: "); __sb.Append(Timestamp); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
