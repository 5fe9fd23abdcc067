/*
 * Holds one optional 64-bit timestamp and moves it to and from a Thrift protocol stream as field
 * 1. Setting Timestamp marks it present in __isset. Write emits the field only when that flag is
 * set, and Read assigns through the property, so a round trip keeps the flag. Equality compares
 * only the value, while hashing and ToString also check the flag.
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
  public partial class ServerTime : TAbstractBase, TBase
  {
    private long _timestamp;

    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get { return _timestamp; }
      // The flag is set for any value, including 0, so an explicitly assigned zero is still
      // written.
      set { __isset.timestamp = true; _timestamp = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool timestamp;
    }

    public ServerTime() {
    }

    public ServerTime Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ServerTime>(this);
    }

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
            // Field 1 arriving with a different wire type is skipped, leaving Timestamp and its
            // flag unchanged.
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped, so data carrying extra fields still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServerTime");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ServerTime;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Ignores __isset, so an unset instance equals one explicitly set to 0, because both hold 0.
      return System.Object.Equals(Timestamp, other.Timestamp);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field, the result is the timestamp's hash when it is set, and 0 otherwise.
        hashcode = (hashcode * 397) ^ ((__isset.timestamp) ? Timestamp.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ServerTime(");
      bool __first = true;
      if (__isset.timestamp) { __sb.Append(__first ? "" : ", ").Append("Timestamp: "); __sb.Append(Timestamp); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
