/*
 * Models a message with no fields: Write sends only an empty struct, and Read consumes and
 * discards every incoming field up to Stop.
 */
using Thrift.Protocol;

namespace NetworkProtocol.ServerMessages {
  [global::System.Serializable]
  public class SocialInfoChangedServerMessage : TAbstractBase, TBase {

    /// <summary>
    /// Returns a deep copy of this object.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public SocialInfoChangedServerMessage Copy() {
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
        // Every field ID falls to default and is skipped, so any fields present in the stream are
        // tolerated and ignored.
        switch (field.ID)
        {
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SocialInfoChangedServerMessage");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialInfoChangedServerMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // With no fields to compare, any two instances of this type are equal.
      return true;
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
      }
      // The hash is always 0, which fits every instance being equal to every other.
      return hashcode;
    }

    public override string ToString() {
      var __sb = new global::System.Text.StringBuilder("SocialInfoChangedServerMessage(");
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
