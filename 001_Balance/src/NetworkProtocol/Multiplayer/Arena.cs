/*
 * Stores a player's arena state as a Thrift struct: two squads of card ids, a consumption timer, a
 * reset-attempt count, a highest-rank reward and the last seen replay message id, carried on field
 * IDs 1, 2 and 4 to 7. Alongside it sits an ArenaTimeManager that Read and Write never touch.
 * SetManager must be called before AttemptsLeft, IsAttemptAvailable or TimeUntilNextRefill are
 * read, since they dereference it. BattleDeck turns the stored card ids into a Deck using the
 * profile's own deck. Setters raise __isset flags that decide which fields Write, GetHashCode and
 * ToString include, while Equals ignores them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Collections;
using Thrift.Transport;
using Thrift.Protocol;
using Thrift;
using NetworkProtocol.Cards;

namespace NetworkProtocol.Multiplayer
{
    [Serializable]
    public class Arena : TAbstractBase, TBase
    {
        /// <summary>
        /// Assigned only through SetManager. Read, Write, Equals, GetHashCode and ToString leave it
        /// alone, so a newly constructed and decoded Arena has no manager until SetManager is
        /// called.
        /// </summary>
        ArenaTimeManager manager;

        /// <summary>
        /// Attaches the manager that backs the attempt and refill properties, replacing any earlier
        /// one.
        /// </summary>
        public void SetManager(ArenaTimeManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// These three forward to the manager without a null check, so reading them before
        /// SetManager throws NullReferenceException.
        /// </summary>
        public int AttemptsLeft => manager.ChanceLeft;
        public bool IsAttemptAvailable => manager.IsFull;
        public TimeSpan TimeUntilNextRefill => manager.TimeUntilNextRefill;

        /// <summary>
        /// Builds a new Deck on every access. CurrentDefendersSquad is used unless it is null or
        /// empty, in which case LastBattleSquad is used; if that is null too, the deck stays empty.
        /// Each id is looked up in R.profile.Deck and added in list order, so a duplicated id is
        /// looked up and added once per occurrence.
        /// </summary>
        public Deck BattleDeck
        {
            get
            {
                var deck = new Deck();
                deck.Cards = new List<CardInstance>();
                var arenaDeck = CurrentDefendersSquad;

                // Example: defenders [] and last battle [4, 9] yield a deck built from cards 4 and
                // 9, while defenders [7] ignores the last battle squad entirely.
                if (arenaDeck == null || arenaDeck.Count == 0)
                    arenaDeck = LastBattleSquad;

                if (arenaDeck != null)
                {
                    foreach (var cardId in arenaDeck)
                    {
                        deck.AddCard(R.profile.Deck.GetCard(cardId));
                    }
                }

                return deck;
            }
        }

        private List<int> _currentDefendersSquad;

        [UnityEngine.SerializeField]
        public List<int> CurrentDefendersSquad
        {
            get
            {
                return this._currentDefendersSquad;
            }
            // Stores the caller's list by reference, so later edits to that list are seen by
            // BattleDeck and Write. Assigning null still marks the field set.
            set
            {
                this.__isset.currentDefendersSquad = true;
                this._currentDefendersSquad = value;
            }
        }

        /// <summary>
        /// Serves as BattleDeck's fallback when the defenders squad is null or empty; it is set and
        /// decoded the same way as CurrentDefendersSquad.
        /// </summary>
        private List<int> _lastBattleSquad;

        [UnityEngine.SerializeField]
        public List<int> LastBattleSquad
        {
            get
            {
                return this._lastBattleSquad;
            }
            set
            {
                this.__isset.lastBattleSquad = true;
                this._lastBattleSquad = value;
            }
        }

        private ConsumptionTimer _timer;

        [UnityEngine.SerializeField]
        public ConsumptionTimer Timer
        {
            get
            {
                return this._timer;
            }
            set
            {
                this.__isset.timer = true;
                this._timer = value;
            }
        }

        private int _resetAttempts;

        [UnityEngine.SerializeField]
        public int ResetAttempts
        {
            get
            {
                return this._resetAttempts;
            }
            set
            {
                this.__isset.resetAttempts = true;
                this._resetAttempts = value;
            }
        }

        private HigestRankRewards _higestRankReward;

        [UnityEngine.SerializeField]
        public HigestRankRewards HigestRankReward
        {
            get
            {
                return this._higestRankReward;
            }
            set
            {
                this.__isset.higestRankReward = true;
                this._higestRankReward = value;
            }
        }

        private long _lastSeenReplayMessageId;

        [UnityEngine.SerializeField]
        public long LastSeenReplayMessageId
        {
            get
            {
                return this._lastSeenReplayMessageId;
            }
            set
            {
                this.__isset.lastSeenReplayMessageId = true;
                this._lastSeenReplayMessageId = value;
            }
        }


        /// <summary>
        /// One flag per serialized field. Write and ToString emit a field only when its flag is
        /// true, and for the list and struct fields also only when the value is non-null.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool currentDefendersSquad;
            public bool lastBattleSquad;
            public bool timer;
            public bool resetAttempts;
            public bool higestRankReward;
            public bool lastSeenReplayMessageId;
        }

        /// <summary>
        /// NonSerialized keeps these flags out of [Serializable]-based serialization, so that path
        /// restores the values with every flag false.
        /// </summary>
        [NonSerialized]
        public Isset __isset;

        public Arena Copy()
        {
            return Thrift.Unity.Transport.TSerializer.Copy<Arena>(this);
        }

        #region TBase Members

        /// <summary>
        /// Reads fields until the stop marker, dispatching on field ID. A field whose wire type
        /// does not match, ID 3, and any unknown ID are skipped with TProtocolUtil.Skip, leaving
        /// the current value untouched.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    TField field = iprot.ReadFieldBegin();
                    if (field.Type == TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == TType.List)
                            {
                                {
                                    // A fresh list replaces whatever was held, so decoded elements
                                    // never mix with old ones. Elements are appended in wire order
                                    // with duplicates kept, and a declared count of 0 leaves an
                                    // empty but set list.
                                    this.CurrentDefendersSquad = new List<int>();
                                    TList _list71 = iprot.ReadListBegin();
                                    for (int _i72 = 0; _i72 < _list71.Count; ++_i72)
                                    {
                                        int _elem73;
                                        _elem73 = iprot.ReadI32();
                                        this.CurrentDefendersSquad.Add(_elem73);
                                    }
                                    iprot.ReadListEnd();
                                }
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == TType.List)
                            {
                                {
                                    this.LastBattleSquad = new List<int>();
                                    TList _list74 = iprot.ReadListBegin();
                                    for (int _i75 = 0; _i75 < _list74.Count; ++_i75)
                                    {
                                        int _elem76;
                                        _elem76 = iprot.ReadI32();
                                        this.LastBattleSquad.Add(_elem76);
                                    }
                                    iprot.ReadListEnd();
                                }
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            if (field.Type == TType.Struct)
                            {
                                // The loop resumes at the next field only if ConsumptionTimer.Read
                                // consumes exactly this nested struct.
                                this.Timer = new ConsumptionTimer();
                                this.Timer.Read(iprot);
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == TType.I32)
                            {
                                this.ResetAttempts = iprot.ReadI32();
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 6:
                            if (field.Type == TType.Struct)
                            {
                                this.HigestRankReward = new HigestRankRewards();
                                this.HigestRankReward.Read(iprot);
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 7:
                            if (field.Type == TType.I64)
                            {
                                // Read as a 64-bit value on field 7, matching the I64 type that
                                // Write uses.
                                this.LastSeenReplayMessageId = iprot.ReadI64();
                            }
                            else
                            {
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
        }

        /// <summary>
        /// Fields are written in ID order using one TField that is refilled for each. A set flag
        /// with a null list or struct writes nothing for that field, and an instance with nothing
        /// set writes just the stop marker.
        /// </summary>
        public void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("Arena");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (this.CurrentDefendersSquad != null && __isset.currentDefendersSquad)
            {
                field.Name = "currentDefendersSquad";
                field.Type = TType.List;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                {
                    // The list header carries element type I32 and the current Count, which must
                    // match the number of WriteI32 calls that follow.
                    oprot.WriteListBegin(new TList(TType.I32, this.CurrentDefendersSquad.Count));
                    foreach (int _iter85 in this.CurrentDefendersSquad)
                    {
                        oprot.WriteI32(_iter85);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (this.LastBattleSquad != null && __isset.lastBattleSquad)
            {
                field.Name = "lastBattleSquad";
                field.Type = TType.List;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.I32, this.LastBattleSquad.Count));
                    foreach (int _iter86 in this.LastBattleSquad)
                    {
                        oprot.WriteI32(_iter86);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            // The timer is written by its own Write nested inside field 4, and it needs both the
            // flag and a non-null reference.
            if (Timer != null && __isset.timer)
            {
                field.Name = "timer";
                field.Type = TType.Struct;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                this.Timer.Write(oprot);
                oprot.WriteFieldEnd();
            }
            // Scalar fields depend only on their flag, so an unassigned ResetAttempts or
            // LastSeenReplayMessageId is omitted rather than written as 0.
            if (__isset.resetAttempts)
            {
                field.Name = "resetAttempts";
                field.Type = TType.I32;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(this.ResetAttempts);
                oprot.WriteFieldEnd();
            }
            if (HigestRankReward != null && __isset.higestRankReward)
            {
                field.Name = "higestRankReward";
                field.Type = TType.Struct;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                this.HigestRankReward.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (__isset.lastSeenReplayMessageId)
            {
                field.Name = "lastSeenReplayMessageId";
                field.Type = TType.I64;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(this.LastSeenReplayMessageId);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        #endregion
        public override bool Equals(object that)
        {
            var other = that as Arena;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares all six serialized values, with the lists going through TCollections.Equals
            // instead of reference equality. The __isset flags and the manager are ignored.
            return TCollections.Equals(this.CurrentDefendersSquad, other.CurrentDefendersSquad) && TCollections.Equals(this.LastBattleSquad, other.LastBattleSquad) && object.Equals(this.Timer, other.Timer) && object.Equals(this.ResetAttempts, other.ResetAttempts) && object.Equals(this.HigestRankReward, other.HigestRankReward) && object.Equals(this.LastSeenReplayMessageId, other.LastSeenReplayMessageId);
        }
        public override int GetHashCode()
        {
            var hashcode = 0;
            // Each field in turn is folded in as hash * 397 XOR its own hash. Unset fields
            // contribute 0 but still shift the total. Example: with only ResetAttempts = 2 set,
            // the steps give 0, 0, 0, 2, 794 and finally 315218.
            hashcode = (hashcode * 397) ^ (this.__isset.currentDefendersSquad ? TCollections.GetHashCode(CurrentDefendersSquad) : 0);
            hashcode = (hashcode * 397) ^ (this.__isset.lastBattleSquad ? TCollections.GetHashCode(LastBattleSquad) : 0);
            // Timer and HigestRankReward also need a non-null value, so a set-but-null reference
            // hashes as 0.
            hashcode = (hashcode * 397) ^ (this.__isset.timer && this.Timer != null ? this.Timer.GetHashCode() : 0);
            hashcode = (hashcode * 397) ^ (this.__isset.resetAttempts ? this.ResetAttempts.GetHashCode() : 0);
            hashcode = (hashcode * 397) ^ (this.__isset.higestRankReward && this.HigestRankReward != null ? this.HigestRankReward.GetHashCode() : 0);
            hashcode = (hashcode * 397) ^ (this.__isset.lastSeenReplayMessageId ? this.LastSeenReplayMessageId.GetHashCode() : 0);
            return hashcode;
        }

        public override string ToString()
        {
            // Appends each set field (non-null for lists and structs) in ID order, separated by ",
            // " through the first flag. With only ResetAttempts = 2 and LastSeenReplayMessageId =
            // 10 set, the result is "Arena(ResetAttempts: 2, LastSeenReplayMessageId: 10)".
            var sb = new StringBuilder("Arena(");
            var first = true;
            if (this.CurrentDefendersSquad != null && __isset.currentDefendersSquad)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("CurrentDefendersSquad: ");
                TCollections.ToStringAppend(CurrentDefendersSquad, sb);
            }
            if (this.LastBattleSquad != null && __isset.lastBattleSquad)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("LastBattleSquad: ");
                TCollections.ToStringAppend(LastBattleSquad, sb);
            }
            if (Timer != null && __isset.timer)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("Timer: ");
                sb.Append(this.Timer == null ? "<null>" : this.Timer.ToString());
            }
            if (__isset.resetAttempts)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("ResetAttempts: ");
                sb.Append(this.ResetAttempts);
            }
            if (HigestRankReward != null && __isset.higestRankReward)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("HigestRankReward: ");
                sb.Append(this.HigestRankReward == null ? "<null>" : this.HigestRankReward.ToString());
            }
            if (__isset.lastSeenReplayMessageId)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("LastSeenReplayMessageId: ");
                sb.Append(this.LastSeenReplayMessageId);
            }
            sb.Append(")");
            return sb.ToString();
        }
    }
}
