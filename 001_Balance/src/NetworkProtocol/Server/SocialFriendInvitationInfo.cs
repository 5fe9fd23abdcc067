/*
 * Holds one friend invitation, a social network type plus a request, and converts it to and from a
 * Thrift protocol stream. Each property setter raises a matching flag in __isset, and Write emits
 * only flagged fields, with the request also required to be non-null. Read assigns through the
 * same setters, so a value that arrives on the wire is flagged and goes out again on a later
 * Write. Copy hands the whole object to TSerializer.Copy.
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
  public partial class SocialFriendInvitationInfo : TAbstractBase, TBase
  {
    /// <summary>
    /// Assigning this field directly bypasses the presence flag, so Write would leave the value
    /// out.
    /// </summary>
    private Social.SocialNetworkType _networkType;
    private Social.Request _request;

    [UnityEngine.SerializeField]
    public Social.SocialNetworkType NetworkType
    {
      get { return _networkType; }
      // Setting any value, even the enum's zero value, marks the field present.
      set { __isset.networkType = true; _networkType = value; }
    }

    [UnityEngine.SerializeField]
    public Social.Request Request
    {
      get { return _request; }
      set { __isset.request = true; _request = value; }
    }


    /// <summary>
    /// One presence flag per field; the attribute keeps the flags out of serializers that honour
    /// [NonSerialized], so an object restored that way starts with both flags false.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool networkType;
      public bool request;
    }

    public SocialFriendInvitationInfo() {
    }

    public SocialFriendInvitationInfo Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SocialFriendInvitationInfo>(this);
    }

    /// <summary>
    /// Reads field headers until the Stop marker; a field with an unknown ID or an unexpected wire
    /// type is skipped, so the rest of the struct still parses.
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
            if (field.Type == TType.I32) {
              // The integer is cast to the enum without a range check, so an unrecognised number
              // is kept as an undefined enum value.
              NetworkType = (Social.SocialNetworkType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Request = new Social.Request();
              Request.Read(iprot);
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
      TStruct struc = new TStruct("SocialFriendInvitationInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.networkType) {
        field.Name = "networkType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)NetworkType);
        oprot.WriteFieldEnd();
      }
      // A request that is flagged but null is left out rather than written as an empty struct.
      if (Request != null && __isset.request) {
        field.Name = "request";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Request.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialFriendInvitationInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(NetworkType, other.NetworkType)
        && System.Object.Equals(Request, other.Request);
    }

    /// <summary>
    /// Folds fields as hash * 397 xor field hash, with unset or null fields adding 0; unchecked
    /// lets the product wrap. With only NetworkType set and hash h, the result is (0 * 397 ^ h) *
    /// 397 ^ 0 = h * 397.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.networkType) ? NetworkType.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.request && Request != null) ? Request.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("SocialFriendInvitationInfo(");
      bool __first = true;
      if (__isset.networkType) { __sb.Append(__first ? "" : ", ").Append("NetworkType: "); __sb.Append(NetworkType); __first = false; }
      if (Request != null && __isset.request) { __sb.Append(__first ? "" : ", ").Append("Request: "); __sb.Append(Request); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
