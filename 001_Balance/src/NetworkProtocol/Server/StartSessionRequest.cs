/*
 * Maps a session-start request between an object and a Thrift protocol stream, with four optional
 * fields: an access token, a client version, a string-to-string debug map and a push token. Each
 * property setter also raises a matching flag in __isset. Write sends a field only when its flag
 * is raised and its value is non-null, so a field the caller never assigned stays off the wire.
 * Read walks the tagged fields until the stop marker and fills properties through those same
 * setters, which raises the flag of each field it accepts.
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

  using UnityEngine;



  [Serializable]
    public class StartSessionRequest : TAbstractBase, TBase
  {

#region Fields

    [SerializeField]
    private AccessToken _accessToken;

    /// <summary>
    /// Assigning through the setter marks the field as set even when the value is null; assigning
    /// _accessToken directly leaves the flag as it was, and Write then leaves the field out.
    /// </summary>
    public AccessToken AccessToken {
      get {
        return _accessToken;
      }
      set {
        __isset.accessToken = true;
        this._accessToken = value;
      }
    }

    [SerializeField]
    private ClientVersion _clientVersion;

    public ClientVersion ClientVersion {
      get {
        return _clientVersion;
      }
      set {
        __isset.clientVersion = true;
        this._clientVersion = value;
      }
    }

    [SerializeField]
    private Dictionary<string, string> _debugInfo;

    public Dictionary<string, string> DebugInfo {
      get {
        return _debugInfo;
      }
      set {
        __isset.debugInfo = true;
        this._debugInfo = value;
      }
    }

    [SerializeField]
    private string _pushToken;

    public string PushToken {
      get {
        return _pushToken;
      }
      set {
        __isset.pushToken = true;
        this._pushToken = value;
      }
    }


    // isset
    [Serializable]
    public struct Isset {
      public bool accessToken;
      public bool clientVersion;
      public bool debugInfo;
      public bool pushToken;
    }

    /// <summary>
    /// One flag per field, raised only by the property setters; nothing in this class lowers a flag
    /// again.
    /// </summary>
    [NonSerialized] public Isset __isset;

#endregion

    public StartSessionRequest Copy()
    {
      return TSerializer.Copy<StartSessionRequest>(this);
    }

    /// <summary>
    /// Fields may arrive in any order. A known ID with an unexpected wire type, or an unknown ID,
    /// is skipped rather than failing, and the property and its flag stay as they were. Properties
    /// absent from the input keep whatever value they held before the call.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // A field of type Stop ends the struct, and it is the loop's only normal exit.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              AccessToken = new AccessToken();
              AccessToken.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              ClientVersion = new ClientVersion();
              ClientVersion.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier one; if a key appears twice in the
                // stream, the indexer assignment keeps the later value.
                DebugInfo = new Dictionary<string, string>();
                TMap _map9 = iprot.ReadMapBegin();
                for( int _i10 = 0; _i10 < _map9.Count; ++_i10)
                {
                  string _key11;
                  string _val12;
                  _key11 = iprot.ReadString();
                  _val12 = iprot.ReadString();
                  DebugInfo[_key11] = _val12;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              PushToken = iprot.ReadString();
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
    /// Fields go out in ID order 1 to 4, followed by the stop marker that Read waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StartSessionRequest");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused; each block sets Name, Type and ID before WriteFieldBegin,
      // so no field inherits the previous field's values.
      TField field = new TField();
      if (AccessToken != null && __isset.accessToken) {
        field.Name = "accessToken";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        AccessToken.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ClientVersion != null && __isset.clientVersion) {
        field.Name = "clientVersion";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DebugInfo != null && __isset.debugInfo) {
        field.Name = "debugInfo";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The entry count is written before the pairs, and Read uses it to know how many key and
          // value strings to consume.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, DebugInfo.Count));
          foreach (string _iter13 in DebugInfo.Keys)
          {
            oprot.WriteString(_iter13);
            oprot.WriteString(DebugInfo[_iter13]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PushToken != null && __isset.pushToken) {
        field.Name = "pushToken";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PushToken);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the four values without looking at the __isset flags; DebugInfo is compared with
    /// TCollections.Equals rather than by reference.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as StartSessionRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(AccessToken, other.AccessToken)
        && System.Object.Equals(ClientVersion, other.ClientVersion)
        && TCollections.Equals(DebugInfo, other.DebugInfo)
        && System.Object.Equals(PushToken, other.PushToken);
    }

    /// <summary>
    /// Folds the flagged fields in fixed order as hash = hash * 397 XOR fieldHash, with wrapping
    /// overflow; a field that is unflagged or null contributes 0. Example: with only PushToken set
    /// and hashing to h, the first three steps leave 0 and the last gives 0 * 397 ^ h = h.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.accessToken) ? (AccessToken != null ? AccessToken.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.clientVersion) ? (ClientVersion != null ? ClientVersion.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.debugInfo) ? (TCollections.GetHashCode(DebugInfo)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.pushToken) ? (PushToken != null ? PushToken.GetHashCode() : 0) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only fields that are flagged and non-null, separated by ", ", so a request with
    /// nothing set prints "StartSessionRequest()".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("StartSessionRequest(");
      bool __first = true;
      if (AccessToken != null && __isset.accessToken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AccessToken: ");
        __sb.Append(AccessToken== null ? "<null>" : AccessToken.ToString());
      }
      if (ClientVersion != null && __isset.clientVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion== null ? "<null>" : ClientVersion.ToString());
      }
      if (DebugInfo != null && __isset.debugInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DebugInfo: ");
        TCollections.ToStringAppend(DebugInfo, __sb);
      }
      if (PushToken != null && __isset.pushToken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PushToken: ");
        __sb.Append(PushToken);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
