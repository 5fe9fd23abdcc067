/*
 * Carries six optional values, five strings and one 64-bit timestamp, as a Thrift struct with
 * field ids 1 to 6. Each setter flags its field in __isset. Write emits the fields in id order,
 * only when they are flagged, and the five strings must also be non-null. Read loops until the
 * Stop marker, matches each id to the wire type it expects, skips everything else, and assigns
 * through the setters so received fields become flagged. Equals, GetHashCode and ToString cover
 * the same six fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server.Social
{
  [Serializable]
  public partial class AppleGameCenterToken : TAbstractBase, TBase
  {
    private string _userId;
    private string _bundleId;
    /// <summary>
    /// Timestamp is a value type, so unlike the strings it can never be null and needs only its
    /// flag to be written.
    /// </summary>
    private long _timestamp;
    private string _salt;
    private string _publicKeyUrl;
    private string _signature;

    [UnityEngine.SerializeField]
    public string UserId
    {
      get { return _userId; }
      set { __isset.userId = true; _userId = value; }
    }

    [UnityEngine.SerializeField]
    public string BundleId
    {
      get { return _bundleId; }
      set { __isset.bundleId = true; _bundleId = value; }
    }

    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get { return _timestamp; }
      set { __isset.timestamp = true; _timestamp = value; }
    }

    [UnityEngine.SerializeField]
    public string Salt
    {
      get { return _salt; }
      set { __isset.salt = true; _salt = value; }
    }

    [UnityEngine.SerializeField]
    public string PublicKeyUrl
    {
      get { return _publicKeyUrl; }
      set { __isset.publicKeyUrl = true; _publicKeyUrl = value; }
    }

    [UnityEngine.SerializeField]
    public string Signature
    {
      get { return _signature; }
      set { __isset.signature = true; _signature = value; }
    }


    /// <summary>
    /// Holds one flag per field; all are false after construction and are raised by the setters.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool bundleId;
      public bool timestamp;
      public bool salt;
      public bool publicKeyUrl;
      public bool signature;
    }

    public AppleGameCenterToken() {
    }

    public AppleGameCenterToken Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<AppleGameCenterToken>(this);
    }

    /// <summary>
    /// Field order on the wire is free. Each case checks the wire type, so a mismatched value is
    /// skipped whole rather than misread. A struct that lacks a field leaves that property as it
    /// was.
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
            if (field.Type == TType.String) {
              UserId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              BundleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Only an I64 fills Timestamp; an I32 arriving under id 3 is skipped, not widened.
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Salt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              PublicKeyUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Signature = iprot.ReadString();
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
    /// Output follows ids 1 to 6. The ids and types here must stay in step with the cases in Read,
    /// or the receiving side will skip the values.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("AppleGameCenterToken");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (UserId != null && __isset.userId) {
        field.Name = "userId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UserId);
        oprot.WriteFieldEnd();
      }
      if (BundleId != null && __isset.bundleId) {
        field.Name = "bundleId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BundleId);
        oprot.WriteFieldEnd();
      }
      // Written whenever flagged, zero included, because a long has no null to test.
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (Salt != null && __isset.salt) {
        field.Name = "salt";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Salt);
        oprot.WriteFieldEnd();
      }
      if (PublicKeyUrl != null && __isset.publicKeyUrl) {
        field.Name = "publicKeyUrl";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PublicKeyUrl);
        oprot.WriteFieldEnd();
      }
      if (Signature != null && __isset.signature) {
        field.Name = "signature";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Signature);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// All six values take part through Object.Equals, which boxes Timestamp and compares the longs
    /// by value; the flags are ignored.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as AppleGameCenterToken;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(UserId, other.UserId)
        && System.Object.Equals(BundleId, other.BundleId)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(Salt, other.Salt)
        && System.Object.Equals(PublicKeyUrl, other.PublicKeyUrl)
        && System.Object.Equals(Signature, other.Signature);
    }

    /// <summary>
    /// Six rounds of multiplying by 397 and then XORing. A field mixed in at a given round is
    /// multiplied by 397 once for every later round. With only Signature flagged, with hash s, the
    /// result is s. With only UserId flagged, with hash u, it is u*397^5 wrapped to 32 bits.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.userId && UserId != null) ? UserId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.bundleId && BundleId != null) ? BundleId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timestamp) ? Timestamp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.salt && Salt != null) ? Salt.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.publicKeyUrl && PublicKeyUrl != null) ? PublicKeyUrl.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.signature && Signature != null) ? Signature.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Entries appear in id order, separated by commas after the first. A string that is null or
    /// unflagged, or a timestamp that is unflagged, is left out entirely.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("AppleGameCenterToken(");
      bool __first = true;
      if (UserId != null && __isset.userId) { __sb.Append(__first ? "" : ", ").Append("UserId: "); __sb.Append(UserId); __first = false; }
      if (BundleId != null && __isset.bundleId) { __sb.Append(__first ? "" : ", ").Append("BundleId: "); __sb.Append(BundleId); __first = false; }
      if (__isset.timestamp) { __sb.Append(__first ? "" : ", ").Append("Timestamp: "); __sb.Append(Timestamp); __first = false; }
      if (Salt != null && __isset.salt) { __sb.Append(__first ? "" : ", ").Append("Salt: "); __sb.Append(Salt); __first = false; }
      if (PublicKeyUrl != null && __isset.publicKeyUrl) { __sb.Append(__first ? "" : ", ").Append("PublicKeyUrl: "); __sb.Append(PublicKeyUrl); __first = false; }
      if (Signature != null && __isset.signature) { __sb.Append(__first ? "" : ", ").Append("Signature: "); __sb.Append(Signature); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
