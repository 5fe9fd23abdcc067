/*
 * Holds a session identity and a 64-bit message id as a record of optional fields, and reads and
 * writes that record through a Thrift protocol. Each property setter also raises the matching flag
 * in __isset. Write and ToString emit a field only when its flag is raised, and SessionId must
 * also be non-null. Read walks the incoming fields until the Stop marker and assigns them through
 * the setters, so every field it receives ends up flagged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
  /// <summary>
  /// Sent with the session's server calls: the session and the last client message the client has
  /// seen.
  /// </summary>
  [Serializable]
  public partial class SessionContext : TAbstractBase, TBase
  {
    private SessionId _sessionId;
    private long _lastSeenClientMessageId;

    [UnityEngine.SerializeField]
    public SessionId SessionId
    {
      get
      {
        return _sessionId;
      }
      set
      {
        // Any assignment raises the flag, null included, and nothing in the class lowers it again;
        // clearing a field means resetting __isset directly.
        __isset.sessionId = true;
        this._sessionId = value;
      }
    }

    [UnityEngine.SerializeField]
    public long LastSeenClientMessageId
    {
      get
      {
        return _lastSeenClientMessageId;
      }
      set
      {
        __isset.lastSeenClientMessageId = true;
        this._lastSeenClientMessageId = value;
      }
    }


    /// <summary>
    /// Excluded from serializers that honour NonSerialized, so those serializers do not carry the
    /// flags.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool sessionId;
      public bool lastSeenClientMessageId;
    }

    public SessionContext() {
    }

    public SessionContext Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SessionContext>(this);
    }

    /// <summary>
    /// Fields may arrive in any order. An unknown id, or a known id with an unexpected wire type,
    /// is skipped whole. A field missing from the input leaves the current value and flag
    /// untouched.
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
              // Each occurrence of field 1 creates a fresh SessionId, which its own Read fills by
              // consuming the nested struct up to its Stop marker.
              SessionId = new SessionId();
              SessionId.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              LastSeenClientMessageId = iprot.ReadI64();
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
    /// Fields go out in id order, 1 then 2, and must carry the ids and types that Read expects. A
    /// flagged but null SessionId is left out, while the long is written whenever it is flagged,
    /// zero included.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SessionContext");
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
      if (__isset.lastSeenClientMessageId) {
        field.Name = "lastSeenClientMessageId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastSeenClientMessageId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop on the receiving side, so it has to follow the
      // last field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares values through Object.Equals, so two null SessionIds match and the longs compare by
    /// value; the __isset flags play no part.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SessionContext;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(SessionId, other.SessionId)
        && System.Object.Equals(LastSeenClientMessageId, other.LastSeenClientMessageId);
    }

    /// <summary>
    /// Each step multiplies the running value by 397 and XORs in the next field, using 0 for an
    /// unflagged field. With only LastSeenClientMessageId flagged, with hash h, the result is
    /// (0*397 ^ 0)*397 ^ h = h.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.sessionId && SessionId != null) ? SessionId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.lastSeenClientMessageId ? LastSeenClientMessageId.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// __first decides whether a comma goes before each entry; with only the long flagged the
    /// result reads SessionContext(LastSeenClientMessageId: 7).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("SessionContext(");
      bool __first = true;
      if (SessionId != null && __isset.sessionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionId: ");
        __sb.Append(SessionId.ToString());
      }
      if (__isset.lastSeenClientMessageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastSeenClientMessageId: ");
        __sb.Append(LastSeenClientMessageId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
