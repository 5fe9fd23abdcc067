/*
 * Holds one player's crusade progress and reads and writes it as a Thrift struct. The progress is
 * an ordered list of rivals, the player's card states, the last battle squad, a hard-mode flag, a
 * reset counter and a completed-once flag. Every property setter raises the matching flag in
 * __isset. Write, ToString and GetHashCode use those flags to decide which fields count as
 * present, while Equals compares the six values directly. The progress getters scan Rivals in list
 * order, so that order is the crusade's sequence of opponents.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace NetworkProtocol.Multiplayer
{
  [System.Serializable] public class Crusade : TAbstractBase, TBase
  {
    /// <summary>
    /// Kept in crusade order; Current, Count, LastPassed and RewardsCount all depend on the
    /// position of each rival here.
    /// </summary>
    private List<NetworkProtocol.Rivals.CrusadeRival> _rivals;
    private List<NetworkProtocol.Cards.CardState> _playerCardStates;
    private List<int> _lastBattleSquad;
    private bool _hardMode;
    private int _resetAttempts;
    private bool _isFullyCompletedOnce;

    /// <summary>
    /// Presence flags, one per field, raised by the setters. The attribute keeps them out of
    /// serializers that honour it, so an object rebuilt that way starts with every flag false.
    /// </summary>
    [System.NonSerialized]
    public Isset __isset;
    [System.Serializable] public struct Isset {
      public bool rivals;
      public bool playerCardStates;
      public bool lastBattleSquad;
      public bool hardMode;
      public bool resetAttempts;
      public bool isFullyCompletedOnce;
    }


    /// <summary>
    /// Returns the rival with the highest index whose IsPassed is true, or null when none is
    /// passed. Like the other progress getters, it throws if Rivals is null.
    /// </summary>
    public NetworkProtocol.Rivals.CrusadeRival LastPassed
    {
      get{return Rivals.FindLast((NetworkProtocol.Rivals.CrusadeRival x) => {return x.IsPassed;});}

    }

    /// <summary>
    /// Returns the rival with the highest index whose RewardReceived is true, or null when none
    /// qualifies.
    /// </summary>
    public NetworkProtocol.Rivals.CrusadeRival LastRewardRecieved
    {
      get{return Rivals.FindLast((NetworkProtocol.Rivals.CrusadeRival x) => {return x.RewardReceived;});}

    }

    /// <summary>
    /// Returns the first rival not yet passed, which is the next opponent. It is null when the list
    /// is empty or every rival is passed.
    /// </summary>
    public NetworkProtocol.Rivals.CrusadeRival Current
    {
      get{return Rivals.Find((NetworkProtocol.Rivals.CrusadeRival x) => {return !x.IsPassed;});}

    }

    /// <summary>
    /// Gives the 1-based position of the current rival, or the full length once all are passed. For
    /// example, with [passed, passed, open, open], FindIndex gives 2, so the result is 3. With four
    /// rivals all passed, FindIndex gives -1, which becomes 0 and is replaced by 4.
    /// </summary>
    public int Count
    {
      get
      {
        // An empty list would otherwise fall through to current = Rivals.Count, which is also 0.
        // The early return makes that case explicit.
        if(Rivals.Count == 0)
        {
          return 0;
        }
        int current = Rivals.FindIndex((NetworkProtocol.Rivals.CrusadeRival x) => { return !x.IsPassed; }) + 1;
        if (current == 0)
        {
          current = Rivals.Count;
        }
        return current;
      }
    }

    /// <summary>
    /// Gives -1 when no rival is passed.
    /// </summary>
    public int LastPassedIndex
    {
      get
      {
        return Rivals.FindLastIndex((NetworkProtocol.Rivals.CrusadeRival x) => { return x.IsPassed; });
      }
    }

    /// <summary>
    /// Gives the index of the last rewarded rival plus one, which is a position and not a tally.
    /// For example, [rewarded, not, rewarded] gives 3, and no rewards gives 0.
    /// </summary>
    public int RewardsCount
    {
      get
      {
        return Rivals.FindLastIndex((NetworkProtocol.Rivals.CrusadeRival x) => { return x.RewardReceived; }) + 1;
      }
    }

    [UnityEngine.SerializeField]
    public List<NetworkProtocol.Rivals.CrusadeRival> Rivals
    {
      get
      {
        return _rivals;
      }
      set
      {
        // Assigning null still raises the flag, but Write and ToString also require a non-null
        // list, so the field stays absent.
        __isset.rivals = true;
        this._rivals = value;
      }
    }

    [UnityEngine.SerializeField]
    public List<NetworkProtocol.Cards.CardState> PlayerCardStates
    {
      get
      {
        return _playerCardStates;
      }
      set
      {
        __isset.playerCardStates = true;
        this._playerCardStates = value;
      }
    }

    [UnityEngine.SerializeField]
    public List<int> LastBattleSquad
    {
      get
      {
        return _lastBattleSquad;
      }
      set
      {
        __isset.lastBattleSquad = true;
        this._lastBattleSquad = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool HardMode
    {
      get
      {
        return _hardMode;
      }
      set
      {
        __isset.hardMode = true;
        this._hardMode = value;
      }
    }

    [UnityEngine.SerializeField]
    public int ResetAttempts
    {
      get
      {
        return _resetAttempts;
      }
      set
      {
        __isset.resetAttempts = true;
        this._resetAttempts = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool IsFullyCompletedOnce
    {
      get
      {
        return _isFullyCompletedOnce;
      }
      set
      {
        __isset.isFullyCompletedOnce = true;
        this._isFullyCompletedOnce = value;
      }
    }

    /// <summary>
    /// Delegates the copy to TSerializer.Copy. Whatever it copies, Crusade itself defines nothing
    /// beyond that call.
    /// </summary>
    public Crusade Copy() {
      return global::Thrift.Unity.Transport.TSerializer.Copy<Crusade>(this);
    }


    /// <summary>
    /// Reads fields until the Stop marker, dispatching on field ID, so the order of fields on the
    /// wire does not matter. Unknown IDs, and known IDs that arrive with an unexpected type, are
    /// skipped, and any existing value for that field is left unchanged.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The Stop marker, which Write emits last, is the only exit from this loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // Replaces any existing list instead of appending to it, so reading into a reused
                // object does not mix old and new entries. The setter also raises the presence
                // flag.
                Rivals = new List<NetworkProtocol.Rivals.CrusadeRival>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  NetworkProtocol.Rivals.CrusadeRival _elem2;
                  _elem2 = new NetworkProtocol.Rivals.CrusadeRival();
                  // Each rival parses its own nested struct from the same protocol stream, leaving
                  // the stream at the next list element.
                  _elem2.Read(iprot);
                  Rivals.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // The case order here differs from the field IDs. Only the ID matters for dispatch.
          case 7:
            if (field.Type == TType.List) {
              {
                PlayerCardStates = new List<NetworkProtocol.Cards.CardState>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  NetworkProtocol.Cards.CardState _elem5;
                  _elem5 = new NetworkProtocol.Cards.CardState();
                  _elem5.Read(iprot);
                  PlayerCardStates.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                LastBattleSquad = new List<int>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  int _elem8;
                  // Squad entries are plain 32-bit ints, read in list order.
                  _elem8 = iprot.ReadI32();
                  LastBattleSquad.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              HardMode = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              ResetAttempts = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              IsFullyCompletedOnce = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, including skipped ones, so the stream stays
        // balanced for the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only fields whose presence flag is set and, for lists, whose value is non-null. It
    /// writes them in ascending ID order: 1, 3, 5, 6, 7, 8.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Crusade");
      oprot.WriteStructBegin(struc);
      // A single TField is reused. Name, Type and ID are all overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      if (Rivals != null && __isset.rivals) {
        field.Name = "rivals";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and count taken from the list at this moment,
          // and each rival then writes its own struct.
          oprot.WriteListBegin(new TList(TType.Struct, Rivals.Count));
          foreach (NetworkProtocol.Rivals.CrusadeRival _iter9 in Rivals)
          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LastBattleSquad != null && __isset.lastBattleSquad) {
        field.Name = "lastBattleSquad";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, LastBattleSquad.Count));
          foreach (int _iter10 in LastBattleSquad)
          {
            oprot.WriteI32(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // A scalar goes out whenever its flag is set, even when it holds false. A HardMode that was
      // never assigned is omitted instead.
      if (__isset.hardMode) {
        field.Name = "hardMode";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HardMode);
        oprot.WriteFieldEnd();
      }
      if (__isset.resetAttempts) {
        field.Name = "resetAttempts";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // ResetAttempts is written as a 32-bit int with no range check, so negative values pass
        // through unchanged.
        oprot.WriteI32(ResetAttempts);
        oprot.WriteFieldEnd();
      }
      if (PlayerCardStates != null && __isset.playerCardStates) {
        field.Name = "playerCardStates";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PlayerCardStates.Count));
          foreach (NetworkProtocol.Cards.CardState _iter11 in PlayerCardStates)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.isFullyCompletedOnce) {
        field.Name = "isFullyCompletedOnce";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsFullyCompletedOnce);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct, and it is what makes Read's loop exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all six values whether or not their presence flags are set. For example, an unset
    /// HardMode (false) equals one explicitly set to false. Lists are compared with
    /// TCollections.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Crusade;
      if (other == null) return false;
      // Same-reference objects short-circuit before the list comparisons run.
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Rivals, other.Rivals)
        && TCollections.Equals(PlayerCardStates, other.PlayerCardStates)
        && TCollections.Equals(LastBattleSquad, other.LastBattleSquad)
        && System.Object.Equals(HardMode, other.HardMode)
        && System.Object.Equals(ResetAttempts, other.ResetAttempts)
        && System.Object.Equals(IsFullyCompletedOnce, other.IsFullyCompletedOnce);
    }

    /// <summary>
    /// Folds the fields in a fixed order by multiplying by 397 and XOR-ing. A field whose flag is
    /// clear contributes 0, whatever value it holds.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the repeated multiplication wrap on overflow instead of throwing, even in
      // checked builds.
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.rivals) ? (TCollections.GetHashCode(Rivals)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.playerCardStates) ? (TCollections.GetHashCode(PlayerCardStates)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.lastBattleSquad) ? (TCollections.GetHashCode(LastBattleSquad)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.hardMode) ? (HardMode.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.resetAttempts) ? (ResetAttempts.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.isFullyCompletedOnce) ? (IsFullyCompletedOnce.GetHashCode()) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Uses the same inclusion rules as Write, so unset fields and null lists are left out. The
    /// output is in declaration order, not ID order.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Crusade(");
      // Stays true until the first field is appended, so the ", " separator is only placed between
      // fields and never before the first.
      bool __first = true;
      if (Rivals != null && __isset.rivals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rivals: ");
        TCollections.ToStringAppend(Rivals, __sb);
      }
      if (PlayerCardStates != null && __isset.playerCardStates) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCardStates: ");
        TCollections.ToStringAppend(PlayerCardStates, __sb);
      }
      if (LastBattleSquad != null && __isset.lastBattleSquad) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastBattleSquad: ");
        TCollections.ToStringAppend(LastBattleSquad, __sb);
      }
      if (__isset.hardMode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HardMode: ");
        __sb.Append(HardMode);
      }
      if (__isset.resetAttempts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResetAttempts: ");
        __sb.Append(ResetAttempts);
      }
      if (__isset.isFullyCompletedOnce) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsFullyCompletedOnce: ");
        __sb.Append(IsFullyCompletedOnce);
      }
      // When no field is present, the result is just "Crusade()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
