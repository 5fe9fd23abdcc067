/*
 * Carries a device id, a SocialToken, a ClientVersion, a string-to-string DebugInfo map and a push
 * token, and moves them across the Thrift protocol. The setters flag each field, Read fills the
 * object through them, and Write emits a field only when it is flagged and non-null, in ID order 1
 * to 5. The nested SocialToken and ClientVersion handle their own bytes through Read and Write on
 * the same protocol. The map is encoded inline as a counted sequence of key and value strings.
 * Equals uses TCollections.Equals for the map and Object.Equals for everything else.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;

namespace NetworkProtocol.Server {
    /// <summary>
    /// Wire contract: 1 is deviceId (String), 2 socialToken (Struct), 3 debugClientVersion
    /// (Struct), 4 debugInfo (Map of String to String) and 5 pushToken (String).
    /// </summary>
    [Serializable]
    public class AuthenticateRequest : TAbstractBase, Thrift.Protocol.TBase {
        private string _deviceId;
        private NetworkProtocol.Server.Social.SocialToken _socialToken;
        private ClientVersion _debugClientVersion;
        /// <summary>
        /// The setter stores the caller's dictionary reference as is. Later changes to that
        /// dictionary therefore show up in Write, Equals and hashing.
        /// </summary>
        private Dictionary<string, string> _debugInfo;
        private string _pushToken;

        [UnityEngine.SerializeField]
        public string DeviceId {
            get {
                return _deviceId;
            }
            set {
                __isset.deviceId = true;
                this._deviceId = value;
            }
        }

        [UnityEngine.SerializeField]
        public NetworkProtocol.Server.Social.SocialToken SocialToken {
            get {
                return _socialToken;
            }
            set {
                __isset.socialToken = true;
                this._socialToken = value;
            }
        }

        [UnityEngine.SerializeField]
        public ClientVersion DebugClientVersion {
            get {
                return _debugClientVersion;
            }
            set {
                __isset.debugClientVersion = true;
                this._debugClientVersion = value;
            }
        }

        [UnityEngine.SerializeField]
        public Dictionary<string, string> DebugInfo {
            get {
                return _debugInfo;
            }
            set {
                __isset.debugInfo = true;
                this._debugInfo = value;
            }
        }

        [UnityEngine.SerializeField]
        public string PushToken {
            get {
                return _pushToken;
            }
            set {
                __isset.pushToken = true;
                this._pushToken = value;
            }
        }


        /// <summary>
        /// All five flags start false, and Read sets only those whose fields arrive with the
        /// expected wire type.
        /// </summary>
        [NonSerialized]
        public Isset __isset;
        [Serializable]
        public struct Isset {
            public bool deviceId;
            public bool socialToken;
            public bool debugClientVersion;
            public bool debugInfo;
            public bool pushToken;
        }

        // Utilities
        public AuthenticateRequest Copy() {
            return TSerializer.Copy(this);
        }


        // Serializer
        public void Read (TProtocol iprot)
        {
                        // Reads headers until Stop. IDs outside 1 to 5, and known IDs with a
                        // mismatched type, are skipped.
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
                                                if (field.Type == TType.String) {
                                                        DeviceId = iprot.ReadString();
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 2:
                                                if (field.Type == TType.Struct) {
                                                        // The SocialToken is constructed and flagged first.
                                                        // Its nested Read then consumes the sub-struct up to
                                                        // that struct's own Stop marker before this loop
                                                        // reads the next header.
                                                        SocialToken = new NetworkProtocol.Server.Social.SocialToken();
                                                        SocialToken.Read(iprot);
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 3:
                                                if (field.Type == TType.Struct) {
                                                        DebugClientVersion = new ClientVersion();
                                                        DebugClientVersion.Read(iprot);
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 4:
                                                // The map is read only when its field is tagged Map.
                                                // The key and value types in the map header are not
                                                // checked here, and each entry is read as two
                                                // strings.
                                                if (field.Type == TType.Map) {
                                                        {
                                                                // A new dictionary replaces any earlier one, so a
                                                                // repeated field 4 keeps only the last map read.
                                                                DebugInfo = new Dictionary<string, string>();
                                                                TMap _map0 = iprot.ReadMapBegin();
                                                                // The count from the map header drives the loop. A
                                                                // count of 0 leaves an empty but flagged dictionary.
                                                                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                                                                {
                                                                        string _key2;
                                                                        string _val3;
                                                                        _key2 = iprot.ReadString();
                                                                        _val3 = iprot.ReadString();
                                                                        // Indexer assignment lets a repeated key overwrite
                                                                        // its earlier value, so 3 entries that include one
                                                                        // duplicate key leave 2 in the dictionary.
                                                                        DebugInfo[_key2] = _val3;
                                                                }
                                                                iprot.ReadMapEnd();
                                                        }
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 5:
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

        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("AuthenticateRequest");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // A flagged null string or struct is left out, just like an unflagged one.
            if (DeviceId != null && __isset.deviceId) {
                field.Name = "deviceId";
                field.Type = TType.String;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(DeviceId);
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
            if (DebugClientVersion != null && __isset.debugClientVersion) {
                field.Name = "debugClientVersion";
                field.Type = TType.Struct;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                DebugClientVersion.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (DebugInfo != null && __isset.debugInfo) {
                field.Name = "debugInfo";
                field.Type = TType.Map;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                {
                    // The header declares String keys and values and takes its entry count from
                    // DebugInfo.Count, so the reader expects exactly that many pairs. A dictionary
                    // with 2 entries writes the header followed by 4 strings.
                    oprot.WriteMapBegin(new TMap(TType.String, TType.String, DebugInfo.Count));
                    // Entries go out in the dictionary's enumeration order. Read rebuilds them by
                    // key, so that order has no effect on the result.
                    foreach (string _iter4 in DebugInfo.Keys)
                    {
                        oprot.WriteString(_iter4);
                        oprot.WriteString(DebugInfo[_iter4]);
                    }
                    oprot.WriteMapEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (PushToken != null && __isset.pushToken) {
                field.Name = "pushToken";
                field.Type = TType.String;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(PushToken);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override bool Equals(object that) {
            var other = that as AuthenticateRequest;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // The map goes through TCollections.Equals because two distinct Dictionary instances
            // are not equal under Object.Equals, even with the same entries.
            return System.Object.Equals(DeviceId, other.DeviceId)
                && System.Object.Equals(SocialToken, other.SocialToken)
                && System.Object.Equals(DebugClientVersion, other.DebugClientVersion)
                && TCollections.Equals(DebugInfo, other.DebugInfo)
                && System.Object.Equals(PushToken, other.PushToken);
        }

        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                // With only DeviceId set, its string hash h is multiplied by 397 four more times
                // as the later zero contributions fold in, giving h*397^4 with wraparound.
                hashcode = (hashcode * 397) ^ (__isset.deviceId ? ((DeviceId != null) ?  DeviceId.GetHashCode() : 0) : 0);
                hashcode = (hashcode * 397) ^ (__isset.socialToken ? ((SocialToken != null) ?  SocialToken.GetHashCode() : 0) : 0);
                hashcode = (hashcode * 397) ^ (__isset.debugClientVersion ? ((DebugClientVersion != null) ?  DebugClientVersion.GetHashCode() : 0) : 0);
                // The map's contribution comes from TCollections.GetHashCode and is gated only by
                // the flag. The other reference fields here also check for null.
                hashcode = (hashcode * 397) ^ (__isset.debugInfo ? TCollections.GetHashCode(DebugInfo) : 0);
                hashcode = (hashcode * 397) ^ (__isset.pushToken ? ((PushToken != null) ?  PushToken.GetHashCode() : 0) : 0);
            }
            return hashcode;
        }

        public override string ToString() {
            StringBuilder __sb = new StringBuilder("AuthenticateRequest(");
            bool __first = true;
            if (DeviceId != null && __isset.deviceId) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DeviceId: ");
                __sb.Append(DeviceId);
            }
            if (SocialToken != null && __isset.socialToken) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SocialToken: ");
                __sb.Append(this.SocialToken== null ? "<null>" :  SocialToken.ToString());
            }
            if (DebugClientVersion != null && __isset.debugClientVersion) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DebugClientVersion: ");
                __sb.Append(this.DebugClientVersion== null ? "<null>" :  DebugClientVersion.ToString());
            }
            if (DebugInfo != null && __isset.debugInfo) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DebugInfo: ");
                // TCollections.ToStringAppend writes the map's text straight into the same
                // builder.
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
