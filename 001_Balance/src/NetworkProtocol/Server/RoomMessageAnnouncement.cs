/*
 * Carries a room id and a message id as a Thrift struct with fields 1 and 2, and implements
 * IAnnouncement so Announcement registers it as a payload property. Each setter raises its own
 * Isset flag. Write, GetHashCode and ToString include only fields whose flag is set, while Equals
 * compares both raw values.
 */
using System;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;


namespace NetworkProtocol.Server
{
  [Serializable]
  public class RoomMessageAnnouncement : TAbstractBase, TBase, IAnnouncement
  {

    [Serializable]
    public struct Isset {
      /// <summary>
      /// Raised independently by each setter or by Read, so one id can be set without the other.
      /// </summary>
      public bool roomId;
      public bool messageId;
    }

    private long _roomId;
    private long _messageId;

    [NonSerialized]
    public Isset __isset;
	#region XmlSerializer support
	
    [UnityEngine.SerializeField]
    public long RoomId
    {
      get 
      {
        return _roomId;
      }
      set 
      {
        __isset.roomId = true;
        this._roomId = value;
      }
    }

    [UnityEngine.SerializeField]
    public long MessageId
    {
      get 
      {
        return _messageId;
      }
      set 
      {
        __isset.messageId = true;
        this._messageId = value;
      }
    }
    #endregion


    public RoomMessageAnnouncement Copy() {
      return TSerializer.Copy<RoomMessageAnnouncement>(this);
    }
    
    /// <summary>
    /// Decodes field 1 into RoomId and field 2 into MessageId when they arrive as i64; other ids or
    /// wire types are skipped and leave their flags false.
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
              RoomId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              MessageId = iprot.ReadI64();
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
    /// Writes RoomId, then MessageId, each only when its flag is set, so a partly filled struct
    /// sends only the fields that were assigned.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RoomMessageAnnouncement");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.roomId) {
        field.Name = "roomId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RoomId);
        oprot.WriteFieldEnd();
      }
      if (__isset.messageId) {
        field.Name = "messageId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MessageId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Flags are ignored, so an instance with nothing set equals one with both ids set to 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RoomMessageAnnouncement;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(RoomId, other.RoomId)
        && System.Object.Equals(MessageId, other.MessageId);
    }
    
    /// <summary>
    /// Example with RoomId 2 and MessageId 3 both set: 0*397 ^ 2 = 2, then 2*397 = 794, and 794 ^ 3
    /// = 793.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.roomId ? RoomId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.messageId ? MessageId.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// With both ids set the output is RoomMessageAnnouncement(RoomId: 2, MessageId: 3); the
    /// __first flag puts the comma only before the second entry.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RoomMessageAnnouncement(");
      bool __first = true;
      if (__isset.roomId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RoomId: ");
        __sb.Append(RoomId);
      }
      if (__isset.messageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageId: ");
        __sb.Append(MessageId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
