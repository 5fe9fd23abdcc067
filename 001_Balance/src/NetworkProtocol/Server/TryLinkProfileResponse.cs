/*
 * Holds the outcome of a profile-linking attempt: a status enum, public player data, an integer
 * VIP status and a 64-bit last-login timestamp, carried as Thrift fields 1 to 4. Setters raise
 * per-field flags in __isset. Write, GetHashCode and ToString consult these flags to decide which
 * fields exist, while Equals compares raw values only. The three value-type fields are written
 * whenever flagged, even at 0, whereas PublicPlayerInfo is also dropped when null. Read decodes
 * through the same setters, so every field that arrives is flagged.
 */
using Thrift.Protocol;

namespace NetworkProtocol.Server {
  /// <summary>
  /// Status and data belonging to a linking social profile attempt.
  /// </summary>
  [global::System.Serializable]
  public class TryLinkProfileResponse : TAbstractBase, TBase {
    private TryLinkProfileStatus _status;
    private PublicPlayerInfo _publicPlayerInfo;
    private int _vipStatus;
    private long _lastLoginTimestamp;

    [global::System.NonSerialized]
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool status;
      public bool publicPlayerInfo;
      public bool vipStatus;
      public bool lastLoginTimestamp;
    }

    [global::UnityEngine.SerializeField]
    public TryLinkProfileStatus Status {
      get {
        return _status;
      }
      set {
        __isset.status = true;
        this._status = value;
      }
    }

    [global::UnityEngine.SerializeField]
    public PublicPlayerInfo PublicPlayerInfo {
      get {
        return _publicPlayerInfo;
      }
      set {
        __isset.publicPlayerInfo = true;
        this._publicPlayerInfo = value;
      }
    }

    [global::UnityEngine.SerializeField]
    public int VipStatus {
      get {
        return _vipStatus;
      }
      set {
        __isset.vipStatus = true;
        this._vipStatus = value;
      }
    }

    [global::UnityEngine.SerializeField]
    public long LastLoginTimestamp {
      get {
        return _lastLoginTimestamp;
      }
      set {
        __isset.lastLoginTimestamp = true;
        this._lastLoginTimestamp = value;
      }
    }


    /// <summary>
    /// Returns a deep copy of this object.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public TryLinkProfileResponse Copy() {
      return global::Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    public void Read (TProtocol iprot)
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
            if (field.Type == TType.I32) {
              // The integer is cast straight to TryLinkProfileStatus; a C# enum cast does not
              // check that the number names a defined member, so unknown codes pass through as raw
              // values.
              Status = (TryLinkProfileStatus)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              PublicPlayerInfo = new PublicPlayerInfo();
              PublicPlayerInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              VipStatus = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Field 4 must arrive as I64; a timestamp sent with any other type is skipped, and
            // LastLoginTimestamp keeps its previous value.
            if (field.Type == TType.I64) {
              LastLoginTimestamp = iprot.ReadI64();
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
      TStruct struc = new TStruct("TryLinkProfileResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Status is an enum and cannot be null, so only its flag is checked; it goes out as its
      // underlying integer.
      if (__isset.status) {
        field.Name = "status";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Status);
        oprot.WriteFieldEnd();
      }
      if (PublicPlayerInfo != null && __isset.publicPlayerInfo) {
        field.Name = "publicPlayerInfo";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PublicPlayerInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A flagged VipStatus of 0 is still written; only an unflagged one is omitted.
      if (__isset.vipStatus) {
        field.Name = "vipStatus";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipStatus);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastLoginTimestamp) {
        field.Name = "lastLoginTimestamp";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastLoginTimestamp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TryLinkProfileResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals boxes the value-type properties and compares their values, so an unset
      // VipStatus and one explicitly set to 0 count as equal.
      return global::System.Object.Equals(Status, other.Status)
        && global::System.Object.Equals(PublicPlayerInfo, other.PublicPlayerInfo)
        && global::System.Object.Equals(VipStatus, other.VipStatus)
        && global::System.Object.Equals(LastLoginTimestamp, other.LastLoginTimestamp);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step computes hash = hash * 397 ^ fieldHash, in the order status, publicPlayerInfo,
        // vipStatus, lastLoginTimestamp. An unflagged field still multiplies the running value by
        // 397 but XORs in 0, so each field keeps its own position in the result.
        hashcode = (hashcode * 397) ^ (__isset.status ? Status.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.publicPlayerInfo ? (PublicPlayerInfo == null ? 0 : PublicPlayerInfo.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.vipStatus ? VipStatus.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.lastLoginTimestamp ? LastLoginTimestamp.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new global::System.Text.StringBuilder("TryLinkProfileResponse(");
      bool __first = true;
      if (__isset.status) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Status: ");
        // Appending the enum writes its member name when the value is defined, and the bare number
        // otherwise.
        __sb.Append(Status);
      }
      if (PublicPlayerInfo != null && __isset.publicPlayerInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PublicPlayerInfo: ");
        __sb.Append(PublicPlayerInfo== null ? "<null>" : PublicPlayerInfo.ToString());
      }
      if (__isset.vipStatus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipStatus: ");
        __sb.Append(VipStatus);
      }
      if (__isset.lastLoginTimestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastLoginTimestamp: ");
        __sb.Append(LastLoginTimestamp);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
