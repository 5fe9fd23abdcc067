/*
 * Encodes and decodes a request carrying a session identifier and a social token, as Thrift fields
 * 1 and 2, through any TProtocol. Each property setter raises its matching flag in __isset. Write
 * emits a field only when its flag is raised and its value is non-null, so an untouched property
 * is left off the wire. Read assigns through the same setters, so a decoded field is flagged
 * exactly as if it had been assigned by hand.
 */
using Thrift.Protocol;

namespace NetworkProtocol.Server {
  /// <summary>
  /// Attempt to link a certain social profile to the current player profile.
  /// </summary>
  [global::System.Serializable]
  public class TryLinkProfileRequest : TAbstractBase, TBase {
    private SessionId _sessionId;
    private global::NetworkProtocol.Server.Social.SocialToken _socialToken;

    [global::System.NonSerialized]
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool sessionId;
      public bool socialToken;
    }

    [global::UnityEngine.SerializeField]
    public SessionId SessionId {
      get {
        return _sessionId;
      }
      set {
        // Assigning null still marks the field as set, but Write and ToString leave it out anyway
        // because of their null checks.
        __isset.sessionId = true;
        this._sessionId = value;
      }
    }

    [global::UnityEngine.SerializeField]
    public global::NetworkProtocol.Server.Social.SocialToken SocialToken {
      get {
        return _socialToken;
      }
      set {
        __isset.socialToken = true;
        this._socialToken = value;
      }
    }


    /// <summary>
    /// Returns a deep copy of this object.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public TryLinkProfileRequest Copy() {
      return global::Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Loops over incoming fields until the Stop marker. A field missing from the stream keeps
      // whatever value and flag this object already had, since nothing is reset first.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 with a wire type other than Struct is consumed and discarded rather than
            // raising an error, and so is any unknown ID under default.
            if (field.Type == TType.Struct) {
              SessionId = new SessionId();
              SessionId.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              SocialToken = new global::NetworkProtocol.Server.Social.SocialToken();
              SocialToken.Read(iprot);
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
      TStruct struc = new TStruct("TryLinkProfileRequest");
      oprot.WriteStructBegin(struc);
      // A single TField instance is reused; its name, type and ID are overwritten before each
      // WriteFieldBegin.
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TryLinkProfileRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares values only, not the __isset flags, so an unset field and one explicitly set to
      // null count as equal.
      return global::System.Object.Equals(SessionId, other.SessionId)
        && global::System.Object.Equals(SocialToken, other.SocialToken);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unflagged field contributes 0. With both fields set the result is h1 * 397 ^ h2; for
        // example, hashes 1 and 2 give 397 ^ 2 = 399.
        hashcode = (hashcode * 397) ^ (__isset.sessionId ? (SessionId == null ? 0 : SessionId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.socialToken ? (SocialToken == null ? 0 : SocialToken.GetHashCode()) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new global::System.Text.StringBuilder("TryLinkProfileRequest(");
      // Decides whether a ", " separator is needed before the next entry; with nothing written the
      // result is just "TryLinkProfileRequest()".
      bool __first = true;
      if (SessionId != null && __isset.sessionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionId: ");
        __sb.Append(SessionId== null ? "<null>" : SessionId.ToString());
      }
      if (SocialToken != null && __isset.socialToken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SocialToken: ");
        __sb.Append(SocialToken== null ? "<null>" : SocialToken.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
