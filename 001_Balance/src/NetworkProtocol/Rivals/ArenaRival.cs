/*
 * Carries a PublicPlayerInfo, two 32-bit integers (Rank and WinCount) and a Deck, and converts
 * them to and from the Thrift wire format. Each property setter raises a matching flag in __isset.
 * Read fills the object through those setters, so every field found in the stream ends up flagged.
 * Write, GetHashCode and ToString check the flags to decide which fields to include, while Equals
 * compares the property values alone. The nested PublicPlayerInfo and Deck values are read and
 * written by calling their own Read and Write on the same protocol.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;

namespace NetworkProtocol.Rivals {
    /// <summary>
    /// Field IDs 1 to 4 and their wire types in Read and Write form the contract with the other
    /// side. Changing an ID or a type breaks exchange with a peer that still uses the old layout.
    /// </summary>
    [Serializable]
    public class ArenaRival : TAbstractBase, Thrift.Protocol.TBase {
        private PublicPlayerInfo _playerInfo;
        private int _rank;
        private int _winCount;
        private NetworkProtocol.Cards.Deck _battleDeck;

        [UnityEngine.SerializeField]
        public PublicPlayerInfo PlayerInfo {
            get {
                return _playerInfo;
            }
            // Assigning any value, including null, sets the presence flag. No setter clears it, so
            // unsetting a field means resetting __isset.playerInfo directly.
            set {
                __isset.playerInfo = true;
                this._playerInfo = value;
            }
        }

        [UnityEngine.SerializeField]
        public int Rank {
            get {
                return _rank;
            }
            set {
                __isset.rank = true;
                this._rank = value;
            }
        }

        [UnityEngine.SerializeField]
        public int WinCount {
            get {
                return _winCount;
            }
            set {
                __isset.winCount = true;
                this._winCount = value;
            }
        }

        [UnityEngine.SerializeField]
        public NetworkProtocol.Cards.Deck BattleDeck {
            get {
                return _battleDeck;
            }
            set {
                __isset.battleDeck = true;
                this._battleDeck = value;
            }
        }


        /// <summary>
        /// These presence flags all start false on a new instance. Because the field is
        /// NonSerialized, runtime binary serialization does not carry it. An instance restored that
        /// way has every flag false, and Write then emits only the Stop marker.
        /// </summary>
        [NonSerialized]
        public Isset __isset;
        [Serializable]
        public struct Isset {
            public bool playerInfo;
            public bool rank;
            public bool winCount;
            public bool battleDeck;
        }

        // Utilities
        public ArenaRival Copy() {
            // Delegates entirely to TSerializer.Copy with this instance.
            return TSerializer.Copy(this);
        }


        // Serializer
        public void Read (TProtocol iprot)
        {
                        // Reads fields in whatever order they arrive until the Stop marker. Fields
                        // absent from the stream are left untouched, so reusing an instance keeps
                        // its earlier values and flags for those fields.
                        iprot.ReadStructBegin();
                        while (true)
                        {
                                TField field = iprot.ReadFieldBegin();
                                if (field.Type == TType.Stop) { 
                                        break;
                                }
                                // The switch looks only at the numeric field ID and the wire type.
                                // The field name plays no part.
                                switch (field.ID)
                                {
                                        case 1:
                                                // A known ID with an unexpected wire type is skipped
                                                // rather than read. A type change on one side
                                                // therefore drops that field instead of misreading
                                                // the bytes that follow.
                                                if (field.Type == TType.Struct) {
                                                        // The new PublicPlayerInfo is assigned through the
                                                        // setter before its nested Read runs. The field is
                                                        // therefore flagged even if that read throws
                                                        // partway.
                                                        PlayerInfo = new PublicPlayerInfo();
                                                        PlayerInfo.Read(iprot);
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 2:
                                                if (field.Type == TType.I32) {
                                                        Rank = iprot.ReadI32();
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 3:
                                                if (field.Type == TType.I32) {
                                                        WinCount = iprot.ReadI32();
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        case 4:
                                                if (field.Type == TType.Struct) {
                                                        BattleDeck = new NetworkProtocol.Cards.Deck();
                                                        BattleDeck.Read(iprot);
                                                } else { 
                                                        TProtocolUtil.Skip(iprot, field.Type);
                                                }
                                                break;
                                        // Unknown IDs are consumed with Skip, so the stream stays
                                        // aligned on the next field header.
                                        default: 
                                                TProtocolUtil.Skip(iprot, field.Type);
                                                break;
                                }
                                iprot.ReadFieldEnd();
                        }
                        iprot.ReadStructEnd();
        }

        public void Write(TProtocol oprot) {
            // Emits fields in ID order, each one only when its flag is set. For the
            // reference-typed PlayerInfo and BattleDeck, a null value is also left out even if
            // flagged.
            TStruct struc = new TStruct("ArenaRival");
            oprot.WriteStructBegin(struc);
            // A single TField is reused for every header and overwritten before each
            // WriteFieldBegin.
            TField field = new TField();
            if (PlayerInfo != null && __isset.playerInfo) {
                field.Name = "playerInfo";
                field.Type = TType.Struct;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                PlayerInfo.Write(oprot);
                oprot.WriteFieldEnd();
            }
            // Rank is a value type, so only the flag gates it; a flagged Rank of 0 is still
            // written.
            if (__isset.rank) {
                field.Name = "rank";
                field.Type = TType.I32;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(Rank);
                oprot.WriteFieldEnd();
            }
            if (__isset.winCount) {
                field.Name = "winCount";
                field.Type = TType.I32;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(WinCount);
                oprot.WriteFieldEnd();
            }
            if (BattleDeck != null && __isset.battleDeck) {
                field.Name = "battleDeck";
                field.Type = TType.Struct;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                BattleDeck.Write(oprot);
                oprot.WriteFieldEnd();
            }
            // The Stop marker ends the struct, and Read relies on it to leave its loop.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override bool Equals(object that) {
            var other = that as ArenaRival;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares all four values through Object.Equals and ignores the presence flags, so an
            // unset Rank and a set Rank of 0 count as equal. PlayerInfo and BattleDeck are
            // compared with whatever Equals those types define.
            return System.Object.Equals(PlayerInfo, other.PlayerInfo)
                && System.Object.Equals(Rank, other.Rank)
                && System.Object.Equals(WinCount, other.WinCount)
                && System.Object.Equals(BattleDeck, other.BattleDeck);
        }

        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                // Each step multiplies the running value by 397, wrapping on overflow, and XORs in
                // the next field's hash, or 0 when that field is unflagged or null. With only Rank
                // = 5 set: after PlayerInfo the value is 0, after Rank 0*397 ^ 5 = 5, after
                // WinCount 5*397 = 1985, and after BattleDeck 1985*397 = 788045.
                hashcode = (hashcode * 397) ^ (__isset.playerInfo ? ((PlayerInfo != null) ?  PlayerInfo.GetHashCode() : 0) : 0);
                hashcode = (hashcode * 397) ^ (__isset.rank ? Rank.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (__isset.winCount ? WinCount.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (__isset.battleDeck ? ((BattleDeck != null) ?  BattleDeck.GetHashCode() : 0) : 0);
            }
            return hashcode;
        }

        /// <summary>
        /// Lists only flagged, non-null fields. For example, Rank 5 and WinCount 2 give
        /// ArenaRival(Rank: 5, WinCount: 2), and with nothing flagged the result is ArenaRival().
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("ArenaRival(");
            bool __first = true;
            if (PlayerInfo != null && __isset.playerInfo) {
                // __first suppresses the separator before the first field that is emitted.
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PlayerInfo: ");
                __sb.Append(this.PlayerInfo== null ? "<null>" :  PlayerInfo.ToString());
            }
            if (__isset.rank) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Rank: ");
                __sb.Append(Rank);
            }
            if (__isset.winCount) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("WinCount: ");
                __sb.Append(WinCount);
            }
            if (BattleDeck != null && __isset.battleDeck) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("BattleDeck: ");
                __sb.Append(this.BattleDeck== null ? "<null>" :  BattleDeck.ToString());
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
