/*
 * Holds the three optional fields of a profile-link request (a SessionId struct, a
 * Social.SocialToken struct and a player UUID string) and moves them to and from a Thrift
 * protocol. Each property setter also raises the matching flag in __isset. Read assigns through
 * those setters, so decoded fields come back flagged, while Write and ToString emit a field only
 * when its flag is set and its value is non-null. Nested structs read and write themselves through
 * their own Read and Write methods. Equals and GetHashCode compare and hash the three values
 * rather than the object reference.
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
  public partial class LinkProfileRequest : TAbstractBase, TBase
  {
    private SessionId _sessionId;
    private Social.SocialToken _socialToken;
    private string _playerUuid;

    [UnityEngine.SerializeField]
    public SessionId SessionId
    {
      get { return _sessionId; }
      // Assigning through the setter, even with null, marks the field present; Write and ToString
      // still leave it out while the value is null.
      set { __isset.sessionId = true; _sessionId = value; }
    }

    [UnityEngine.SerializeField]
    public Social.SocialToken SocialToken
    {
      get { return _socialToken; }
      set { __isset.socialToken = true; _socialToken = value; }
    }

    [UnityEngine.SerializeField]
    public string PlayerUuid
    {
      get { return _playerUuid; }
      set { __isset.playerUuid = true; _playerUuid = value; }
    }


    /// <summary>
    /// The flags start all false, so a request that was only constructed writes an empty struct:
    /// just the header and the stop marker.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool sessionId;
      public bool socialToken;
      public bool playerUuid;
    }

    public LinkProfileRequest() {
    }

    public LinkProfileRequest Copy()
    {
      // Delegates the copy to TSerializer.Copy for this type; how much the copy shares with this
      // instance is decided there.
      return Thrift.Unity.Transport.TSerializer.Copy<LinkProfileRequest>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker, matching each by ID. An ID it does not know, or a known
    /// ID arriving with an unexpected wire type, is skipped through TProtocolUtil.Skip, so the
    /// stream stays aligned and that field stays unset.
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
              // A fresh SessionId is created and filled from the stream, replacing any earlier
              // value; if field 1 appears twice, the last one read is kept.
              SessionId = new SessionId();
              SessionId.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              SocialToken = new Social.SocialToken();
              SocialToken.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PlayerUuid = iprot.ReadString();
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
    /// Fields go out in ID order 1, 2, 3, each only when it is both flagged and non-null, and a
    /// stop marker closes the struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LinkProfileRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (SessionId != null && __isset.sessionId) {
        field.Name = "sessionId";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        SessionId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SocialToken != null && __isset.socialToken) {
        field.Name = "socialToken";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SocialToken.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerUuid != null && __isset.playerUuid) {
        field.Name = "playerUuid";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerUuid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null argument or another type gives false. The values are compared with Object.Equals,
    /// which treats two nulls as equal; the __isset flags take no part in the comparison.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as LinkProfileRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(SessionId, other.SessionId)
        && System.Object.Equals(SocialToken, other.SocialToken)
        && System.Object.Equals(PlayerUuid, other.PlayerUuid);
    }

    /// <summary>
    /// Folds the fields in order as hash*397 XOR fieldHash, using 0 for a field that is unset or
    /// null; unchecked lets the multiply wrap. With only PlayerUuid set to a string hashing to h,
    /// the result is ((0*397^0)*397^0)*397^h = h. With only SessionId set, hashing to s, it is
    /// s*397*397 = s*157609, wrapped to 32 bits.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.sessionId && SessionId != null) ? SessionId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.socialToken && SocialToken != null) ? SocialToken.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.playerUuid && PlayerUuid != null) ? PlayerUuid.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only the set, non-null fields, separated by commas; with just PlayerUuid "abc" set the
    /// result is LinkProfileRequest(PlayerUuid: abc).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("LinkProfileRequest(");
      bool __first = true;
      // __first suppresses the separator before whichever field is printed first.
      if (SessionId != null && __isset.sessionId) { __sb.Append(__first ? "" : ", ").Append("SessionId: "); __sb.Append(SessionId); __first = false; }
      if (SocialToken != null && __isset.socialToken) { __sb.Append(__first ? "" : ", ").Append("SocialToken: "); __sb.Append(SocialToken); __first = false; }
      if (PlayerUuid != null && __isset.playerUuid) { __sb.Append(__first ? "" : ", ").Append("PlayerUuid: "); __sb.Append(PlayerUuid); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
