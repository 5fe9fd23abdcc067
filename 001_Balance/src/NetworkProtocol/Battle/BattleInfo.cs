/*
 * Describes one battle (its mode, source, per-mode context, result and two flags) and serializes
 * it through a Thrift protocol with the same presence-flag scheme as BattleContext. The members
 * above the properties read across these parts. PlayerCards and EnemyDecks pick the BattleContext
 * field that matches Type, and IsInfiniteBattle and IsAutoBattle look at which context fields are
 * present. GetStars scores a won battle from Result and Source. MarkApplied ties the Applied flag
 * to GetHashCode, so a caller must pass the matching type and a hash taken from the same unchanged
 * state for the battle to be accepted.
 */
using System;
using System.Linq;
using System.Text;
using Thrift.Protocol;
using Thrift.Unity.Transport;
using System.Collections.Generic;
using NetworkProtocol.Cards;

namespace NetworkProtocol.Battle
{
    [Serializable]
    public class BattleInfo : TAbstractBase, TBase
    {
        /// <summary>
        /// Private logger type whose behaviour comes from LogModule with the Services
        /// configuration. MarkApplied reports rejected calls through it.
        /// </summary>
        private class Log : LogModule<LogModuleConfigs.Services>
        {
        }

        private BattleType _type;
        private BattleSource _source;
        private BattleContext _context;
        private BattleResult _result;
        private bool _applied;
        private bool _autoUseSkill;

        /// <summary>
        /// Per-field presence flags: they start false, are raised only by the setters, and are left
        /// out of .NET serialization because of NonSerialized.
        /// </summary>
        [NonSerialized]
        public Isset __isset;

        /// <summary>
        /// Returns the player deck's own card list from the context field selected by Type, not a
        /// copy, so changes to the list change the context. It needs Context and that field to be
        /// non-null, and it throws for a Type outside the five listed values.
        /// </summary>
        public List<CardInstance> PlayerCards
        {
            get
            {
                switch (Type)
                {
                    case BattleType.kTest:
                        return Context.TestContext.PlayerDeck.Cards;
                    case BattleType.kCampaign:
                        return Context.CampaignContext.PlayerDeck.Cards;
                    case BattleType.kArena:
                        return Context.ArenaBattleContext.PlayerDeck.Cards;
                    case BattleType.kChallenge:
                        return Context.ChallengeBattleContext.PlayerDeck.Cards;
                    case BattleType.kCrusade:
                        return Context.CrusadeBattleContext.PlayerDeck.Cards;
                    default:
                        throw new Exception("Unknown battle type: " + Type);
                }
            }
        }

        /// <summary>
        /// For test, arena and crusade battles the single enemy deck is wrapped in a new one-item
        /// list, so adding to that list leaves the context untouched. Campaign and non-infinite
        /// challenge battles return the context's own wave list. An infinite challenge battle
        /// yields a new empty list instead of the stored waves.
        /// </summary>
        public List<Deck> EnemyDecks
        {
            get
            {
                switch (Type)
                {
                    case BattleType.kTest:
                        return new List<Deck>(new[] { Context.TestContext.EnemyDeck });
                    case BattleType.kCampaign:
                        return Context.CampaignContext.WaveEnemyDecks;
                    case BattleType.kArena:
                        return new List<Deck>(new[] { Context.ArenaBattleContext.EnemyDeck });
                    case BattleType.kChallenge:
                        return IsInfiniteBattle ? new List<Deck>() : Context.ChallengeBattleContext.WaveEnemyDecks;
                    case BattleType.kCrusade:
                        return new List<Deck>(new[] { Context.CrusadeBattleContext.EnemyDeck });
                    default:
                        throw new Exception("Unknown battle type: " + Type);
                }
            }
        }

        /// <summary>
        /// True when a challenge context exists and names a waves generator. It reads Context
        /// without checking Type, so Context itself must be non-null.
        /// </summary>
        public bool IsInfiniteBattle
        {
            get
            {
                return (Context.ChallengeBattleContext != null)
                    && (!string.IsNullOrEmpty(Context.ChallengeBattleContext.WavesGeneratorName));
            }
        }

        /// <summary>
        /// Needs a result whose code is anything other than kIncomplete, so kWin or any other final
        /// code counts as complete.
        /// </summary>
        public bool IsInfiniteBattleComplete
        {
            get
            {
                return IsInfiniteBattle && (Result != null) && (Result.ResultCode != BattleResultCode.kIncomplete);
            }
        }

        /// <summary>
        /// The presence of the arena context alone decides this, regardless of Type or
        /// AutoUseSkill.
        /// </summary>
        public bool IsAutoBattle
        {
            get
            {
                return Context.ArenaBattleContext != null;
            }
        }

        /// <summary>
        /// Accepts only when the battle is not yet applied, the type matches and the hash equals
        /// the current GetHashCode. On success it sets Applied, which raises that flag and changes
        /// GetHashCode, so a repeat call with the same hash fails both the Applied check and the
        /// hash check. Any mismatch is logged with the current and the expected values, and the
        /// battle is left unchanged.
        /// </summary>
        public bool MarkApplied(BattleType battleType, int battleHashCode)
        {
            var valid = !Applied && Type == battleType && GetHashCode() == battleHashCode;
            if (!valid)
            {
                Log.e("Battle can not be applied. 'Applied' value: {0}. Type: {1}, but checking: {2}. HashCode: {3}, but checking: {4}",
                    Applied, Type, battleType, GetHashCode(), battleHashCode);
            }
            else
            {
                Applied = true;
            }
            return valid;
        }

        /// <summary>
        /// Returns 0 unless Result exists with code kWin, and 0 for every mode other than test and
        /// campaign. Otherwise losses are the player's card count minus the cards whose state in
        /// Result has Hp above 0. The score is 3 minus losses with a floor of 1: losing 1 of 5
        /// cards gives 2 stars, and losing 4 gives max(1, -1) = 1.
        /// </summary>
        public int GetStars()
        {
            if (Result == null || Result.ResultCode != BattleResultCode.kWin)
            {
                return 0;
            }

            int losses = 0;
            switch (Type)
            {
                case BattleType.kTest:
                    {
                        var battle = Source.TestBattle;
                        var aliveCards = 0;
                        foreach (var cardState in Result.AllCardStates)
                        {
                            // A card counts as alive only if it has positive Hp and its NetworkId
                            // belongs to the player's deck, which keeps enemy states in
                            // AllCardStates out of the count.
                            if (cardState.Hp > 0 && battle.PlayerDeck.Cards.FindIndex(c => c.NetworkId == cardState.NetworkId) != -1)
                            {
                                aliveCards += 1;
                            }
                        }
                        losses = battle.PlayerDeck.Cards.Count - aliveCards;
                        break;
                    }
                case BattleType.kCampaign:
                    {
                        var battle = Source.CampaignBattle;
                        // Campaign auto battles earn the full 3 stars without inspecting any card
                        // state.
                        if (battle.AutoBattle)
                        {
                            return 3;
                        }
                        var aliveCards = 0;
                        foreach (var cardState in Result.AllCardStates)
                        {
                            // Here the player's side is the source's PlayerSquad id collection,
                            // not the deck held in the context.
                            if (cardState.Hp > 0 && battle.PlayerSquad.Contains(cardState.NetworkId))
                            {
                                aliveCards += 1;
                            }
                        }
                        losses = battle.PlayerSquad.Count - aliveCards;
                        break;
                    }
                default:
                    return 0;
            }

            return UnityEngine.Mathf.Max(1, 3 - losses);
        }

        /// <summary>
        /// Like every setter below, this raises the matching __isset flag, which Write, GetHashCode
        /// and ToString consult. Type is a value type, so its flag alone decides whether it is
        /// written.
        /// </summary>
        [UnityEngine.SerializeField]
        public BattleType Type
        {
            get
            {
                return _type;
            }
            set
            {
                __isset.type = true;
                this._type = value;
            }
        }

        [UnityEngine.SerializeField]
        public BattleSource Source
        {
            get
            {
                return _source;
            }
            set
            {
                __isset.source = true;
                this._source = value;
            }
        }

        [UnityEngine.SerializeField]
        public BattleContext Context
        {
            get
            {
                return _context;
            }
            set
            {
                __isset.context = true;
                this._context = value;
            }
        }

        [UnityEngine.SerializeField]
        public BattleResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                __isset.result = true;
                this._result = value;
            }
        }

        [UnityEngine.SerializeField]
        public bool Applied
        {
            get
            {
                return _applied;
            }
            set
            {
                __isset.applied = true;
                this._applied = value;
            }
        }

        [UnityEngine.SerializeField]
        public bool AutoUseSkill
        {
            get
            {
                return _autoUseSkill;
            }
            set
            {
                __isset.autoUseSkill = true;
                this._autoUseSkill = value;
            }
        }


        [Serializable]
        public struct Isset
        {
            public bool type;
            public bool source;
            public bool context;
            public bool result;
            public bool applied;
            public bool autoUseSkill;
        }

        public BattleInfo()
        {
        }

        public BattleInfo Copy()
        {
            return TSerializer.Copy(this);
        }

        /// <summary>
        /// Decodes fields 1 to 5 and 7 by ID, skipping any field whose wire type does not match and
        /// any other ID, 6 included. Type is cast from the raw int, so an unknown number becomes a
        /// BattleType value outside the named ones, which PlayerCards and EnemyDecks then reject
        /// with an exception.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop)
                {
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        if (field.Type == TType.I32)
                        {
                            Type = (BattleType)iprot.ReadI32();
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.Struct)
                        {
                            Source = new BattleSource();
                            Source.Read(iprot);
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.Struct)
                        {
                            // The nested BattleContext.Read raises flags only for the per-mode
                            // fields present on the wire.
                            Context = new BattleContext();
                            Context.Read(iprot);
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.Struct)
                        {
                            Result = new BattleResult();
                            Result.Read(iprot);
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.Bool)
                        {
                            Applied = iprot.ReadBool();
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == TType.Bool)
                        {
                            AutoUseSkill = iprot.ReadBool();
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

        /// <summary>
        /// Writes value fields on their flag alone and struct fields only when they are also
        /// non-null, in ID order 1 to 5 and then 7, finishing with the Stop marker. A false Applied
        /// or AutoUseSkill is still written once its flag is raised, so a reader can tell an
        /// explicit false from absence.
        /// </summary>
        public void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("BattleInfo");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (__isset.type)
            {
                field.Name = "type";
                field.Type = TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32((int)Type);
                oprot.WriteFieldEnd();
            }
            if (Source != null && __isset.source)
            {
                field.Name = "source";
                field.Type = TType.Struct;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                Source.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (Context != null && __isset.context)
            {
                field.Name = "context";
                field.Type = TType.Struct;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                Context.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (Result != null && __isset.result)
            {
                field.Name = "result";
                field.Type = TType.Struct;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                Result.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (__isset.applied)
            {
                field.Name = "applied";
                field.Type = TType.Bool;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(Applied);
                oprot.WriteFieldEnd();
            }
            if (__isset.autoUseSkill)
            {
                field.Name = "autoUseSkill";
                field.Type = TType.Bool;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(AutoUseSkill);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Compares all six values with Object.Equals, boxing Type and the bools, and ignores
        /// __isset. An unset bool and an explicit false therefore compare equal, as they also hash
        /// alike.
        /// </summary>
        public override bool Equals(object that)
        {
            var other = that as BattleInfo;
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return Object.Equals(Type, other.Type)
              && Object.Equals(Source, other.Source)
              && Object.Equals(Context, other.Context)
              && Object.Equals(Result, other.Result)
              && Object.Equals(Applied, other.Applied)
              && Object.Equals(AutoUseSkill, other.AutoUseSkill);
        }

        /// <summary>
        /// Uses the same fold as BattleContext: hash = hash * 397 XOR part, wrapping under
        /// unchecked. An unset or null part adds 0, and a bool adds 1 for true and 0 for false.
        /// With only Applied set to true, the first four steps stay 0, step five gives 1 and step
        /// six gives 397. With only AutoUseSkill set to true, the result is 1.
        /// </summary>
        public override int GetHashCode()
        {
            int hashcode = 0;
            unchecked
            {
                hashcode = (hashcode * 397) ^ ((__isset.type) ? Type.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ ((__isset.source) && (Source != null) ? Source.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ ((__isset.context) && (Context != null) ? Context.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ ((__isset.result) && (Result != null) ? Result.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ ((__isset.applied) ? Applied.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ ((__isset.autoUseSkill) ? AutoUseSkill.GetHashCode() : 0);
            }
            return hashcode;
        }

        /// <summary>
        /// Prints flagged fields in ID order, struct fields only when they are non-null. Type goes
        /// through StringBuilder.Append(object), which prints the enum name for a named value.
        /// </summary>
        public override string ToString()
        {
            StringBuilder __sb = new StringBuilder("BattleInfo(");
            bool __first = true;
            if (__isset.type)
            {
                if (!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Type: ");
                __sb.Append(Type);
            }
            if (Source != null && __isset.source)
            {
                if (!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Source: ");
                __sb.Append(Source == null ? "<null>" : Source.ToString());
            }
            if (Context != null && __isset.context)
            {
                if (!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Context: ");
                __sb.Append(Context == null ? "<null>" : Context.ToString());
            }
            if (Result != null && __isset.result)
            {
                if (!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Result: ");
                __sb.Append(Result == null ? "<null>" : Result.ToString());
            }
            if (__isset.applied)
            {
                if (!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Applied: ");
                __sb.Append(Applied);
            }
            if (__isset.autoUseSkill)
            {
                if (!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("AutoUseSkill: ");
                __sb.Append(AutoUseSkill);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
