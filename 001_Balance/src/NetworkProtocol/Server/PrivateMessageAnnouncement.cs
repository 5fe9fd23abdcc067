/*
 * Carries a single message id as a Thrift struct with field 1, and implements IAnnouncement so
 * Announcement can find it through reflection as a payload. The setter raises an Isset flag. That
 * flag decides whether Write and ToString include the id and whether GetHashCode uses it, while
 * Equals ignores it.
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
  public class PrivateMessageAnnouncement : TAbstractBase, TBase, IAnnouncement
  {

    [Serializable]
    public struct Isset {
      /// <summary>
      /// Raised by the MessageId setter, and by Read when field 1 arrives as an i64; false by
      /// default.
      /// </summary>
      public bool messageId;
    }

    private long _messageId;

    [NonSerialized]
    public Isset __isset;
    #region XmlSerializer support
	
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


    public PrivateMessageAnnouncement Copy() {
      return TSerializer.Copy<PrivateMessageAnnouncement>(this);
    }
    
    /// <summary>
    /// Reads field 1 as an i64; any other id, or field 1 with another wire type, is skipped and
    /// leaves the flag false.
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
    /// With the flag false only the stop marker is written, so the id is absent on the wire rather
    /// than sent as 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrivateMessageAnnouncement");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.messageId) {
        field.Name = "messageId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MessageId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the raw values, so an unset instance equals one whose MessageId was set to 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PrivateMessageAnnouncement;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(MessageId, other.MessageId);
    }
    
    /// <summary>
    /// Example: with MessageId 5 set, the result is 0*397 ^ 5 = 5, because a small non-negative
    /// long hashes to its own value; when unset the result is 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.messageId ? MessageId.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Produces PrivateMessageAnnouncement(MessageId: 5) when the id is set to 5, and
    /// PrivateMessageAnnouncement() when it is not set.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PrivateMessageAnnouncement(");
      bool __first = true;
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
