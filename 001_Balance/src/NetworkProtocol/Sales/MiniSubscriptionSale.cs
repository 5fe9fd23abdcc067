/*
 * Carries a 64-bit StartTimestamp and a 32-bit BoughtTimes count and converts them to and from the
 * Thrift wire format. The setters mark each field in __isset, and Read assigns through those
 * setters. Write, GetHashCode and ToString include only flagged fields, while Equals compares the
 * raw values. Both fields are value types, so the flags alone decide presence.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;

namespace NetworkProtocol.Sales {
    /// <summary>
    /// Wire contract: field 1 is I64 and field 2 is I32. The peer must agree on both the IDs and
    /// the types.
    /// </summary>
    [Serializable]
    public class MiniSubscriptionSale : TAbstractBase, Thrift.Protocol.TBase {
        private long _startTimestamp;
        private int _boughtTimes;

        [UnityEngine.SerializeField]
        public long StartTimestamp {
            get {
                return _startTimestamp;
            }
            set {
                __isset.startTimestamp = true;
                this._startTimestamp = value;
            }
        }

        [UnityEngine.SerializeField]
        public int BoughtTimes {
            get {
                return _boughtTimes;
            }
            set {
                __isset.boughtTimes = true;
                this._boughtTimes = value;
            }
        }


        /// <summary>
        /// Both flags start false, so a default instance writes an empty struct holding only the
        /// Stop marker.
        /// </summary>
        [NonSerialized]
        public Isset __isset;
        [Serializable]
        public struct Isset {
            public bool startTimestamp;
            public bool boughtTimes;
        }

        // Utilities
        public MiniSubscriptionSale Copy() {
            return TSerializer.Copy(this);
        }


        // Serializer
        public void Read (TProtocol iprot)
        {
                        // Loops over field headers until Stop. It stores an I64 under ID 1 or an
                        // I32 under ID 2 and skips anything else to keep the stream aligned.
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
                                                // StartTimestamp must arrive as I64. If it is sent
                                                // as I32, the field is skipped and the property and
                                                // its flag keep their earlier state.
                                                if (field.Type == TType.I64) {
                                                        StartTimestamp = iprot.ReadI64();
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 2:
                                                if (field.Type == TType.I32) {
                                                        BoughtTimes = iprot.ReadI32();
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
            TStruct struc = new TStruct("MiniSubscriptionSale");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // Only the flag is tested, so a flagged value of 0 is still written.
            if (__isset.startTimestamp) {
                field.Name = "startTimestamp";
                field.Type = TType.I64;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(StartTimestamp);
                oprot.WriteFieldEnd();
            }
            if (__isset.boughtTimes) {
                field.Name = "boughtTimes";
                field.Type = TType.I32;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(BoughtTimes);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override bool Equals(object that) {
            var other = that as MiniSubscriptionSale;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // The values are boxed and compared, and the flags are ignored. An instance with
            // nothing set therefore equals one with both fields explicitly set to 0.
            return System.Object.Equals(StartTimestamp, other.StartTimestamp)
                && System.Object.Equals(BoughtTimes, other.BoughtTimes);
        }

        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                // A long hashes as the XOR of its low and high 32-bit halves, so StartTimestamp 10
                // hashes to 10. With BoughtTimes 3 also set, the result is 10*397 ^ 3 = 3970 ^ 3 =
                // 3969.
                hashcode = (hashcode * 397) ^ (__isset.startTimestamp ? StartTimestamp.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (__isset.boughtTimes ? BoughtTimes.GetHashCode() : 0);
            }
            return hashcode;
        }

        public override string ToString() {
            StringBuilder __sb = new StringBuilder("MiniSubscriptionSale(");
            bool __first = true;
            // Produces, for example, MiniSubscriptionSale(StartTimestamp: 10, BoughtTimes: 3), or
            // MiniSubscriptionSale(BoughtTimes: 3) when the timestamp is unflagged.
            if (__isset.startTimestamp) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("StartTimestamp: ");
                __sb.Append(StartTimestamp);
            }
            if (__isset.boughtTimes) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("BoughtTimes: ");
                __sb.Append(BoughtTimes);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
