/*
 * Wraps one optional PushStreamInfo as a Thrift struct with field id 1. The setter flags the field
 * in __isset, and Write and ToString include it only when it is flagged and non-null. Read fills
 * it through the setter and skips anything else it meets before the Stop marker.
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
  public partial class SessionEnvironment : TAbstractBase, TBase
  {
    private PushStreamInfo _pushStreamInfo;

    [UnityEngine.SerializeField]
    public PushStreamInfo PushStreamInfo
    {
      get { return _pushStreamInfo; }
      // Assigning null still flags the field; Write then omits it because Write also checks for
      // null.
      set { __isset.pushStreamInfo = true; _pushStreamInfo = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool pushStreamInfo;
    }

    public SessionEnvironment() {
    }

    public SessionEnvironment Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SessionEnvironment>(this);
    }

    /// <summary>
    /// Any id other than 1, and field 1 arriving with a non-struct type, is skipped, so the loop
    /// ends only at the Stop marker.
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
            if (field.Type == TType.Struct) {
              // Each field 1 replaces the current PushStreamInfo with a new instance, filled by
              // that instance's own Read.
              PushStreamInfo = new PushStreamInfo();
              PushStreamInfo.Read(iprot);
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
      TStruct struc = new TStruct("SessionEnvironment");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When the field is unflagged or null, only the Stop marker is written, which yields an
      // empty struct.
      if (PushStreamInfo != null && __isset.pushStreamInfo) {
        field.Name = "pushStreamInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PushStreamInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SessionEnvironment;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals treats two null PushStreamInfo values as equal; the flag is not consulted.
      return System.Object.Equals(PushStreamInfo, other.PushStreamInfo);
    }

    /// <summary>
    /// With a single field the result is 0*397 ^ h, which is just the PushStreamInfo hash, or 0
    /// when the field is unflagged or null.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.pushStreamInfo && PushStreamInfo != null) ? PushStreamInfo.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("SessionEnvironment(");
      bool __first = true;
      if (PushStreamInfo != null && __isset.pushStreamInfo) { __sb.Append(__first ? "" : ", ").Append("PushStreamInfo: "); __sb.Append(PushStreamInfo); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
