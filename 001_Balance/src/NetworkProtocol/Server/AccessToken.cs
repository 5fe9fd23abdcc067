/*
 * Pairs a token string with a player UUID string and moves both across the Thrift protocol. The
 * setters flag each field, and Read stores the strings through them. Write emits a string only
 * when it is both flagged and non-null. Equals compares the two strings by value, while
 * GetHashCode and ToString follow the flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;

namespace NetworkProtocol.Server {
    /// <summary>
    /// Field 1 carries the token and field 2 the player UUID, both as Thrift strings.
    /// </summary>
    [Serializable]
    public class AccessToken : TAbstractBase, Thrift.Protocol.TBase {
        private string _token;
        private string _playerUuid;

        [UnityEngine.SerializeField]
        public string Token {
            get {
                return _token;
            }
            set {
                // Assigning null still raises the flag. Write and ToString then leave the field
                // out because of their extra null check, while GetHashCode counts it as present
                // with a hash of 0.
                __isset.token = true;
                this._token = value;
            }
        }

        [UnityEngine.SerializeField]
        public string PlayerUuid {
            get {
                return _playerUuid;
            }
            set {
                __isset.playerUuid = true;
                this._playerUuid = value;
            }
        }


        /// <summary>
        /// The flags start false, so a new AccessToken writes only the Stop marker until a property
        /// is assigned.
        /// </summary>
        [NonSerialized]
        public Isset __isset;
        [Serializable]
        public struct Isset {
            public bool token;
            public bool playerUuid;
        }

        // Utilities
        public AccessToken Copy() {
            return TSerializer.Copy(this);
        }


        // Serializer
        public void Read (TProtocol iprot)
        {
                        // Each string field is accepted only with wire type String. Any other type
                        // under ID 1 or 2, and every unknown ID, is skipped.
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
                                                        Token = iprot.ReadString();
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 2:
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

        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("AccessToken");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // The null test and the flag together decide output, so a flagged null token is left
            // out rather than written.
            if (Token != null && __isset.token) {
                field.Name = "token";
                field.Type = TType.String;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Token);
                oprot.WriteFieldEnd();
            }
            if (PlayerUuid != null && __isset.playerUuid) {
                field.Name = "playerUuid";
                field.Type = TType.String;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(PlayerUuid);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override bool Equals(object that) {
            var other = that as AccessToken;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Object.Equals on strings compares their content, and two nulls compare equal; the
            // flags play no part.
            return System.Object.Equals(Token, other.Token)
                && System.Object.Equals(PlayerUuid, other.PlayerUuid);
        }

        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                // String hashes depend on content, so equal strings contribute equally. An
                // unflagged or null token contributes 0 before the multiply by 397 for PlayerUuid.
                hashcode = (hashcode * 397) ^ (__isset.token ? ((Token != null) ?  Token.GetHashCode() : 0) : 0);
                hashcode = (hashcode * 397) ^ (__isset.playerUuid ? ((PlayerUuid != null) ?  PlayerUuid.GetHashCode() : 0) : 0);
            }
            return hashcode;
        }

        public override string ToString() {
            StringBuilder __sb = new StringBuilder("AccessToken(");
            bool __first = true;
            // Output looks like AccessToken(Token: abc, PlayerUuid: p1), with the strings appended
            // without quotes.
            if (Token != null && __isset.token) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Token: ");
                __sb.Append(Token);
            }
            if (PlayerUuid != null && __isset.playerUuid) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PlayerUuid: ");
                __sb.Append(PlayerUuid);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
