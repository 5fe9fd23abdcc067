/*
 * Carries an AccessToken struct and a boolean LinkedProfileAvailable and moves them across the
 * Thrift protocol. The setters flag each field, and Read fills them through those setters, with
 * the nested token reading its own sub-struct from the same protocol. Write, GetHashCode and
 * ToString include only flagged fields, and the token must also be non-null. Equals compares the
 * values alone.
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
    /// Field 1 is the AccessToken struct and field 2 is a Bool.
    /// </summary>
    [Serializable]
    public class AuthenticateResponse : TAbstractBase, Thrift.Protocol.TBase {
        private AccessToken _accessToken;
        private bool _linkedProfileAvailable;

        [UnityEngine.SerializeField]
        public AccessToken AccessToken {
            get {
                return _accessToken;
            }
            set {
                __isset.accessToken = true;
                this._accessToken = value;
            }
        }

        [UnityEngine.SerializeField]
        public bool LinkedProfileAvailable {
            get {
                return _linkedProfileAvailable;
            }
            set {
                __isset.linkedProfileAvailable = true;
                this._linkedProfileAvailable = value;
            }
        }


        /// <summary>
        /// The flag tells an unassigned LinkedProfileAvailable apart from one assigned false. Write
        /// omits the first case and writes the second.
        /// </summary>
        [NonSerialized]
        public Isset __isset;
        [Serializable]
        public struct Isset {
            public bool accessToken;
            public bool linkedProfileAvailable;
        }

        // Utilities
        public AuthenticateResponse Copy() {
            return TSerializer.Copy(this);
        }


        // Serializer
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
                                                if (field.Type == TType.Struct) {
                                                        // The property and the type share the name
                                                        // AccessToken, and here the name refers to the type.
                                                        // The new instance is assigned through the setter
                                                        // before its Read runs.
                                                        AccessToken = new AccessToken();
                                                        AccessToken.Read(iprot);
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 2:
                                                // The value is stored only when the field is tagged
                                                // Bool. Otherwise the field is skipped and keeps its
                                                // earlier value and flag.
                                                if (field.Type == TType.Bool) {
                                                        LinkedProfileAvailable = iprot.ReadBool();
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
            TStruct struc = new TStruct("AuthenticateResponse");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (AccessToken != null && __isset.accessToken) {
                field.Name = "accessToken";
                field.Type = TType.Struct;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                AccessToken.Write(oprot);
                oprot.WriteFieldEnd();
            }
            // Only the flag guards the bool, so an explicitly set false is written while an
            // unassigned one is omitted.
            if (__isset.linkedProfileAvailable) {
                field.Name = "linkedProfileAvailable";
                field.Type = TType.Bool;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(LinkedProfileAvailable);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override bool Equals(object that) {
            var other = that as AuthenticateResponse;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Object.Equals compares the boxed bools by value. For the token it defers to
            // AccessToken.Equals, which compares the token and UUID strings.
            return System.Object.Equals(AccessToken, other.AccessToken)
                && System.Object.Equals(LinkedProfileAvailable, other.LinkedProfileAvailable);
        }

        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                hashcode = (hashcode * 397) ^ (__isset.accessToken ? ((AccessToken != null) ?  AccessToken.GetHashCode() : 0) : 0);
                // A bool hashes to 1 for true and 0 for false, so with only LinkedProfileAvailable
                // = true set the result is 0*397 ^ 1 = 1.
                hashcode = (hashcode * 397) ^ (__isset.linkedProfileAvailable ? LinkedProfileAvailable.GetHashCode() : 0);
            }
            return hashcode;
        }

        public override string ToString() {
            StringBuilder __sb = new StringBuilder("AuthenticateResponse(");
            bool __first = true;
            // The nested token prints through AccessToken.ToString, giving for example
            // AuthenticateResponse(AccessToken: AccessToken(PlayerUuid: p1),
            // LinkedProfileAvailable: True).
            if (AccessToken != null && __isset.accessToken) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("AccessToken: ");
                __sb.Append(this.AccessToken== null ? "<null>" :  AccessToken.ToString());
            }
            if (__isset.linkedProfileAvailable) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("LinkedProfileAvailable: ");
                __sb.Append(LinkedProfileAvailable);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
