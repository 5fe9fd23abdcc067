/*
 * Carries one 64-bit message ID as Thrift field 1, with a presence flag in __isset that the setter
 * raises. Write emits the ID whenever it is flagged, including an ID of 0. Read restores it
 * through the setter only when the field arrives as I64.
 */
using Thrift.Protocol;

namespace NetworkProtocol.ServerMessages {
  [global::System.Serializable]
  public class RemoveClientMessageServerMessage : TAbstractBase, TBase {
    private long _messageId;

    [global::System.NonSerialized]
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool messageId;
    }

    [global::UnityEngine.SerializeField]
    public long MessageId {
      get {
        return _messageId;
      }
      set {
        __isset.messageId = true;
        this._messageId = value;
      }
    }


    /// <summary>
    /// Returns a deep copy of this object.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public RemoveClientMessageServerMessage Copy() {
      return global::Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // An ID sent with any other type is skipped, so MessageId and its flag stay as they
            // were.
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RemoveClientMessageServerMessage");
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

    public override bool Equals(object that) {
      var other = that as RemoveClientMessageServerMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Only the value is compared, so an unset instance and one set to 0 are equal.
      return global::System.Object.Equals(MessageId, other.MessageId);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // For a flagged ID the result is 0 * 397 ^ MessageId.GetHashCode(), which is simply the
        // long's own hash; for example, an ID of 5 gives 5. An unflagged ID gives 0.
        hashcode = (hashcode * 397) ^ (__isset.messageId ? MessageId.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new global::System.Text.StringBuilder("RemoveClientMessageServerMessage(");
      bool __first = true;
      // With no ID flagged, the text is "RemoveClientMessageServerMessage()".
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
