/*
 * Identifies a session by two optional strings, a player id and a token, and moves them through a
 * Thrift protocol as fields 1 and 2. The setters flag each field in __isset. Write and ToString
 * emit a field only when it is flagged and non-null. Read assigns through the setters, so the
 * fields it receives become flagged. SessionContext nests this struct as its field 1.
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
  public partial class SessionId : TAbstractBase, TBase
  {
    private string _playerUuid;
    private string _sessionToken;

    [UnityEngine.SerializeField]
    public string PlayerUuid
    {
      get { return _playerUuid; }
      // Any assignment raises the flag, null included, but Write still leaves out a null string.
      set { __isset.playerUuid = true; _playerUuid = value; }
    }

    [UnityEngine.SerializeField]
    public string SessionToken
    {
      get { return _sessionToken; }
      set { __isset.sessionToken = true; _sessionToken = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool playerUuid;
      public bool sessionToken;
    }

    public SessionId() {
    }

    public SessionId Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SessionId>(this);
    }

    /// <summary>
    /// A string is accepted only under the String wire type; the same id with another type, or any
    /// other id, is skipped. Fields absent from the input keep their current values.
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
              PlayerUuid = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              SessionToken = iprot.ReadString();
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
    /// PlayerUuid precedes SessionToken in id order. With both fields unflagged, the output is an
    /// empty struct holding only the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SessionId");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerUuid != null && __isset.playerUuid) {
        field.Name = "playerUuid";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerUuid);
        oprot.WriteFieldEnd();
      }
      if (SessionToken != null && __isset.sessionToken) {
        field.Name = "sessionToken";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SessionToken);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Strings compare ordinally by value through Object.Equals, and two nulls count as equal; the
    /// flags are not consulted.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SessionId;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(PlayerUuid, other.PlayerUuid)
        && System.Object.Equals(SessionToken, other.SessionToken);
    }

    /// <summary>
    /// With both strings flagged, with player hash p and token hash t, the result is (0*397 ^
    /// p)*397 ^ t = p*397 ^ t, wrapping on overflow inside unchecked.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.playerUuid && PlayerUuid != null) ? PlayerUuid.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.sessionToken && SessionToken != null) ? SessionToken.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Both strings appear verbatim, for example SessionId(PlayerUuid: a, SessionToken: b); a field
    /// that is null or unflagged is dropped along with its separator.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("SessionId(");
      bool __first = true;
      if (PlayerUuid != null && __isset.playerUuid) { __sb.Append(__first ? "" : ", ").Append("PlayerUuid: "); __sb.Append(PlayerUuid); __first = false; }
      if (SessionToken != null && __isset.sessionToken) { __sb.Append(__first ? "" : ", ").Append("SessionToken: "); __sb.Append(SessionToken); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
