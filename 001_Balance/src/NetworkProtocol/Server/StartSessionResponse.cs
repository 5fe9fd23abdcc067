/*
 * Maps the server's reply to a session start between an object and a Thrift protocol stream. The
 * reply carries a session id, a session environment, a server profile and a server time as nested
 * structs, plus a list of social user ids and a map from social network type to string. As in the
 * request, setters raise per-field flags in __isset, Read fills properties through those setters,
 * and Write emits only flagged, non-null fields. Nested structs and list elements are read and
 * written by calling their own Read and Write on the same protocol, and the outer field loop
 * resumes once each has consumed its part of the stream.
 */
namespace NetworkProtocol.Server
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
  using System.Xml.Serialization;
  using Thrift.Protocol;
  using Thrift.Transport;
  using Thrift.Unity.Transport;

  using NetworkProtocol.Server.Social;
  using UnityEngine;


  [Serializable]
    public class StartSessionResponse : TAbstractBase, TBase
  {

#region Fields

    [SerializeField]
    private SessionId _sessionId;

    public SessionId SessionId {
      get {
        return _sessionId;
      }
      // Setting null still raises the flag; Write then skips the field because of its null check.
      set {
        __isset.sessionId = true;
        this._sessionId = value;
      }
    }

    [SerializeField]
    private SessionEnvironment _sessionEnvironment;

    public SessionEnvironment SessionEnvironment {
      get {
        return _sessionEnvironment;
      }
      set {
        __isset.sessionEnvironment = true;
        this._sessionEnvironment = value;
      }
    }

    [SerializeField]
    private ServerProfile _serverProfile;

    public ServerProfile ServerProfile {
      get {
        return _serverProfile;
      }
      set {
        __isset.serverProfile = true;
        this._serverProfile = value;
      }
    }

    [SerializeField]
    private ServerTime _serverTime;

    public ServerTime ServerTime {
      get {
        return _serverTime;
      }
      set {
        __isset.serverTime = true;
        this._serverTime = value;
      }
    }

    /// <summary>
    /// Filled from field ID 6; each element is a SocialUserId that is read and written as a nested
    /// struct.
    /// </summary>
    [SerializeField]
    private List<NetworkProtocol.Server.Social.SocialUserId> _socialUserIds;

    public List<NetworkProtocol.Server.Social.SocialUserId> SocialUserIds {
      get {
        return _socialUserIds;
      }
      set {
        __isset.socialUserIds = true;
        this._socialUserIds = value;
      }
    }

    /// <summary>
    /// Carried in field ID 5 as an i32-to-string map; keys are enum values cast from and to their
    /// integer form.
    /// </summary>
    [SerializeField]
    private Dictionary<NetworkProtocol.Server.Social.SocialNetworkType, string> _deprecatedSocialUserIds;

    public Dictionary<NetworkProtocol.Server.Social.SocialNetworkType, string> DeprecatedSocialUserIds {
      get {
        return _deprecatedSocialUserIds;
      }
      set {
        __isset.deprecatedSocialUserIds = true;
        this._deprecatedSocialUserIds = value;
      }
    }


    // isset
    [Serializable]
    public struct Isset {
      public bool sessionId;
      public bool sessionEnvironment;
      public bool serverProfile;
      public bool serverTime;
      public bool socialUserIds;
      public bool deprecatedSocialUserIds;
    }

    /// <summary>
    /// The flags are public and can be set or cleared directly. Clearing one stops Write, ToString
    /// and GetHashCode from using that field, while the value itself remains and still counts in
    /// Equals.
    /// </summary>
    [NonSerialized] public Isset __isset;

#endregion

    public StartSessionResponse Copy()
    {
      return TSerializer.Copy<StartSessionResponse>(this);
    }

    /// <summary>
    /// Dispatch is by field ID, so the order of the cases has no effect and the stream may deliver
    /// fields in any order. Unknown IDs and type mismatches are skipped without touching the
    /// property, and properties missing from the input keep their previous values.
    /// </summary>
    public void Read(TProtocol iprot)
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
            // The new SessionId is assigned before its Read runs, so the flag is already raised if
            // that nested read throws partway.
            if (field.Type == TType.Struct) {
              SessionId = new SessionId();
              SessionId.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              SessionEnvironment = new SessionEnvironment();
              SessionEnvironment.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              ServerProfile = new ServerProfile();
              ServerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              ServerTime = new ServerTime();
              ServerTime.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, and the loop reads exactly as many
                // elements as the list header announces: a header count of 3 gives three Read
                // calls and three Add calls.
                SocialUserIds = new List<NetworkProtocol.Server.Social.SocialUserId>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  NetworkProtocol.Server.Social.SocialUserId _elem2;
                  _elem2 = new NetworkProtocol.Server.Social.SocialUserId();
                  _elem2.Read(iprot);
                  SocialUserIds.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                DeprecatedSocialUserIds = new Dictionary<NetworkProtocol.Server.Social.SocialNetworkType, string>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                {
                  NetworkProtocol.Server.Social.SocialNetworkType _key5;
                  string _val6;
                  // The i32 is cast to the enum without checking that it names a defined member,
                  // so an unrecognized number is kept as that numeric value; a repeated key
                  // overwrites the earlier entry.
                  _key5 = (NetworkProtocol.Server.Social.SocialNetworkType)iprot.ReadI32();
                  _val6 = iprot.ReadString();
                  DeprecatedSocialUserIds[_key5] = _val6;
                }
                iprot.ReadMapEnd();
              }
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
    /// Emits IDs 1 through 6 in ascending order, so the map (5) goes out before the list (6) even
    /// though the list property is declared first; the stop marker closes the struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StartSessionResponse");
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
      if (SessionEnvironment != null && __isset.sessionEnvironment) {
        field.Name = "sessionEnvironment";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SessionEnvironment.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServerProfile != null && __isset.serverProfile) {
        field.Name = "serverProfile";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ServerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServerTime != null && __isset.serverTime) {
        field.Name = "serverTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        ServerTime.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DeprecatedSocialUserIds != null && __isset.deprecatedSocialUserIds) {
        field.Name = "deprecatedSocialUserIds";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header declares i32 keys, string values and the entry count, matching what Read
          // expects for ID 5; each key is written as its underlying integer.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.String, DeprecatedSocialUserIds.Count));
          foreach (NetworkProtocol.Server.Social.SocialNetworkType _iter7 in DeprecatedSocialUserIds.Keys)
          {
            oprot.WriteI32((int)_iter7);
            oprot.WriteString(DeprecatedSocialUserIds[_iter7]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SocialUserIds != null && __isset.socialUserIds) {
        field.Name = "socialUserIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // The element type is declared as struct and the count is written first; each element
          // then writes itself with its own Write.
          oprot.WriteListBegin(new TList(TType.Struct, SocialUserIds.Count));
          foreach (NetworkProtocol.Server.Social.SocialUserId _iter8 in SocialUserIds)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all six values without looking at the flags. The list and the map go through
    /// TCollections.Equals, and nested structs go through Object.Equals, which treats two nulls as
    /// equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as StartSessionResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(SessionId, other.SessionId)
        && System.Object.Equals(SessionEnvironment, other.SessionEnvironment)
        && System.Object.Equals(ServerProfile, other.ServerProfile)
        && System.Object.Equals(ServerTime, other.ServerTime)
        && TCollections.Equals(SocialUserIds, other.SocialUserIds)
        && TCollections.Equals(DeprecatedSocialUserIds, other.DeprecatedSocialUserIds);
    }

    /// <summary>
    /// Uses the same multiply-by-397-and-XOR fold as the request over the six fields in declaration
    /// order, with 0 for each unflagged field. Example: with only ServerTime set and hashing to t,
    /// step four gives t and the two trailing zero steps leave t * 397 * 397, wrapped on overflow.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.sessionId) ? (SessionId != null ? SessionId.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.sessionEnvironment) ? (SessionEnvironment != null ? SessionEnvironment.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.serverProfile) ? (ServerProfile != null ? ServerProfile.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.serverTime) ? (ServerTime != null ? ServerTime.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.socialUserIds) ? (TCollections.GetHashCode(SocialUserIds)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.deprecatedSocialUserIds) ? (TCollections.GetHashCode(DeprecatedSocialUserIds)) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Prints flagged, non-null fields in declaration order, so the list comes before the map,
    /// unlike Write's ID order; both collections are rendered by TCollections.ToStringAppend.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("StartSessionResponse(");
      bool __first = true;
      if (SessionId != null && __isset.sessionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionId: ");
        __sb.Append(SessionId== null ? "<null>" : SessionId.ToString());
      }
      if (SessionEnvironment != null && __isset.sessionEnvironment) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionEnvironment: ");
        __sb.Append(SessionEnvironment== null ? "<null>" : SessionEnvironment.ToString());
      }
      if (ServerProfile != null && __isset.serverProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerProfile: ");
        __sb.Append(ServerProfile== null ? "<null>" : ServerProfile.ToString());
      }
      if (ServerTime != null && __isset.serverTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerTime: ");
        __sb.Append(ServerTime== null ? "<null>" : ServerTime.ToString());
      }
      if (SocialUserIds != null && __isset.socialUserIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SocialUserIds: ");
        TCollections.ToStringAppend(SocialUserIds, __sb);
      }
      if (DeprecatedSocialUserIds != null && __isset.deprecatedSocialUserIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DeprecatedSocialUserIds: ");
        TCollections.ToStringAppend(DeprecatedSocialUserIds, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
