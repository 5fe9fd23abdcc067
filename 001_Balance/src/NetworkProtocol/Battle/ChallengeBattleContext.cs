/*
 * Holds the state of a challenge battle and converts it to and from the Thrift wire format: a
 * random seed, the current wave, the player's deck, one enemy deck per wave, card rewards,
 * collected coins and loot, and the name of a waves generator. Each property setter also raises a
 * matching flag in __isset. Read assigns fields through those setters, so after reading, the flags
 * show which fields arrived. Write, GetHashCode and ToString then consult the flags, so only
 * fields that were assigned take part. A Read followed by a Write re-emits the fields that arrived
 * with the expected type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;
namespace NetworkProtocol.Battle
{
  [Serializable]
  public class ChallengeBattleContext : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields, one per wire field. Equals compares them whatever the flags say, while
    /// Write, GetHashCode and ToString ignore any field whose __isset flag is false.
    /// </summary>
    private int _randomSeed;
    private int _currentWave;
    private global::NetworkProtocol.Cards.Deck _playerDeck;
    private List<global::NetworkProtocol.Cards.Deck> _waveEnemyDecks;
    private List<CardDrop> _rewards;
    private int _collectedCoins;
    private int _collectedLoot;
    private string _wavesGeneratorName;

    /// <summary>
    /// One flag per field, raised only by the property setters; nothing in this class clears a
    /// flag. Because of [NonSerialized], .NET serialization leaves this struct at its default, with
    /// every flag false.
    /// </summary>
    [NonSerialized]
    public Isset __isset;

    /// <summary>
    /// A new instance has every flag false, so calling Write on it emits only the field-stop
    /// marker.
    /// </summary>
    public ChallengeBattleContext() {
    }

    [UnityEngine.SerializeField]
    public int RandomSeed
    {
      get
      {
        return _randomSeed;
      }
      set
      {
        // The flag is raised for any assigned value, including 0. For the reference-typed
        // properties below it is raised for null too, although Write skips a null field.
        __isset.randomSeed = true;
        this._randomSeed = value;
      }
    }

    [UnityEngine.SerializeField]
    public int CurrentWave
    {
      get
      {
        return _currentWave;
      }
      set
      {
        __isset.currentWave = true;
        this._currentWave = value;
      }
    }

    [UnityEngine.SerializeField]
    public global::NetworkProtocol.Cards.Deck PlayerDeck
    {
      get
      {
        return _playerDeck;
      }
      set
      {
        __isset.playerDeck = true;
        this._playerDeck = value;
      }
    }

    [UnityEngine.SerializeField]
    public List<global::NetworkProtocol.Cards.Deck> WaveEnemyDecks
    {
      get
      {
        return _waveEnemyDecks;
      }
      set
      {
        __isset.waveEnemyDecks = true;
        this._waveEnemyDecks = value;
      }
    }

    [UnityEngine.SerializeField]
    public List<CardDrop> Rewards
    {
      get
      {
        return _rewards;
      }
      set
      {
        __isset.rewards = true;
        this._rewards = value;
      }
    }

    [UnityEngine.SerializeField]
    public int CollectedCoins
    {
      get
      {
        return _collectedCoins;
      }
      set
      {
        __isset.collectedCoins = true;
        this._collectedCoins = value;
      }
    }

    [UnityEngine.SerializeField]
    public int CollectedLoot
    {
      get
      {
        return _collectedLoot;
      }
      set
      {
        __isset.collectedLoot = true;
        this._collectedLoot = value;
      }
    }

    [UnityEngine.SerializeField]
    public string WavesGeneratorName
    {
      get
      {
        return _wavesGeneratorName;
      }
      set
      {
        __isset.wavesGeneratorName = true;
        this._wavesGeneratorName = value;
      }
    }


    [Serializable]
    public struct Isset
    {
      public bool randomSeed;
      public bool currentWave;
      public bool playerDeck;
      public bool waveEnemyDecks;
      public bool rewards;
      public bool collectedCoins;
      public bool collectedLoot;
      public bool wavesGeneratorName;
    }

    /// <summary>
    /// Delegates to TSerializer.Copy and returns the result as a new ChallengeBattleContext.
    /// </summary>
    public ChallengeBattleContext Copy() {
      return TSerializer.Copy(this);
    }

    /// <summary>
    /// Reads fields until the protocol reports a Stop field. Each field is matched by ID and by
    /// expected type: a known ID with an unexpected type, and any unknown ID, is skipped with
    /// TProtocolUtil.Skip rather than failing. If a field appears twice, the later value wins.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The Stop marker is the only exit from this loop; Write always emits it for this reason.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              RandomSeed = iprot.ReadI32();
            } else { 
              // A type mismatch leaves the property and its flag untouched, so an I64 sent under
              // ID 1 is discarded and randomSeed stays unset.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CurrentWave = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              PlayerDeck = new global::NetworkProtocol.Cards.Deck();
              PlayerDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // No case exists for ID 4, so a field with that ID goes to the default branch and is
          // skipped.
          case 5:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so a repeated field 5 does not append to
                // the decks already read. Each element is read as a nested Deck struct, in wire
                // order.
                WaveEnemyDecks = new List<global::NetworkProtocol.Cards.Deck>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  global::NetworkProtocol.Cards.Deck _elem15;
                  _elem15 = new global::NetworkProtocol.Cards.Deck();
                  _elem15.Read(iprot);
                  WaveEnemyDecks.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                // As with field 5, the Rewards list is replaced rather than appended, and each
                // CardDrop is read as a nested struct.
                Rewards = new List<CardDrop>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  CardDrop _elem18;
                  _elem18 = new CardDrop();
                  _elem18.Read(iprot);
                  Rewards.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              CollectedCoins = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              CollectedLoot = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              WavesGeneratorName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, including skipped ones, to keep the protocol's
        // field framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the set fields in ascending ID order (1, 2, 3, 5, 6, 7, 8, 9). Reference fields also
    /// need a non-null value, so a property set to null is written as absent.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ChallengeBattleContext");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, with its name, type and ID overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      if (__isset.randomSeed) {
        field.Name = "randomSeed";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RandomSeed);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentWave) {
        field.Name = "currentWave";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentWave);
        oprot.WriteFieldEnd();
      }
      if (PlayerDeck != null && __isset.playerDeck) {
        field.Name = "playerDeck";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        PlayerDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (WaveEnemyDecks != null && __isset.waveEnemyDecks) {
        field.Name = "waveEnemyDecks";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The list header takes its count from the list's current Count and declares Struct
          // elements. Each deck then writes itself in iteration order.
          oprot.WriteListBegin(new TList(TType.Struct, WaveEnemyDecks.Count));
          foreach (global::NetworkProtocol.Cards.Deck _iter19 in WaveEnemyDecks)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Rewards != null && __isset.rewards) {
        field.Name = "rewards";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
          foreach (CardDrop _iter20 in Rewards)
          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.collectedCoins) {
        field.Name = "collectedCoins";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CollectedCoins);
        oprot.WriteFieldEnd();
      }
      if (__isset.collectedLoot) {
        field.Name = "collectedLoot";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CollectedLoot);
        oprot.WriteFieldEnd();
      }
      if (WavesGeneratorName != null && __isset.wavesGeneratorName) {
        field.Name = "wavesGeneratorName";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WavesGeneratorName);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct and is what terminates the reading loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares values: scalars and decks with Object.Equals, lists element by element with
    /// TCollections.Equals. The __isset flags are not consulted, so an unset seed of 0 equals a
    /// seed explicitly set to 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ChallengeBattleContext;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(RandomSeed, other.RandomSeed)
        && System.Object.Equals(CurrentWave, other.CurrentWave)
        && System.Object.Equals(PlayerDeck, other.PlayerDeck)
        && TCollections.Equals(WaveEnemyDecks, other.WaveEnemyDecks)
        && TCollections.Equals(Rewards, other.Rewards)
        && System.Object.Equals(CollectedCoins, other.CollectedCoins)
        && System.Object.Equals(CollectedLoot, other.CollectedLoot)
        && System.Object.Equals(WavesGeneratorName, other.WavesGeneratorName);
    }

    /// <summary>
    /// Mixes fields in a fixed order as hash = hash*397 ^ part, with unchecked overflow; an unset
    /// field contributes 0. For example, with only RandomSeed=5 and CurrentWave=2 set: the first
    /// step gives 5, the second gives 5*397=1985, and 1985^2 gives 1987. The six unset fields then
    /// only multiply by 397.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.randomSeed ? RandomSeed.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.currentWave ? CurrentWave.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.playerDeck ? PlayerDeck != null ? PlayerDeck.GetHashCode() : 0 : 0);
        hashcode = (hashcode * 397) ^ (__isset.waveEnemyDecks ? TCollections.GetHashCode(WaveEnemyDecks) : 0);
        hashcode = (hashcode * 397) ^ (__isset.rewards ? TCollections.GetHashCode(Rewards) : 0);
        hashcode = (hashcode * 397) ^ (__isset.collectedCoins ? CollectedCoins.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.collectedLoot ? CollectedLoot.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.wavesGeneratorName ? WavesGeneratorName != null ? WavesGeneratorName.GetHashCode() : 0 : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only the set, non-null fields, separated by commas; __first suppresses the separator
    /// before the first one. For example, with only RandomSeed=5 and CollectedCoins=3 set, the
    /// result is "ChallengeBattleContext(RandomSeed: 5, CollectedCoins: 3)".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ChallengeBattleContext(");
      bool __first = true;
      if (__isset.randomSeed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomSeed: ");
        __sb.Append(RandomSeed);
      }
      if (__isset.currentWave) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentWave: ");
        __sb.Append(CurrentWave);
      }
      if (PlayerDeck != null && __isset.playerDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerDeck: ");
        __sb.Append(PlayerDeck== null ? "<null>" : PlayerDeck.ToString());
      }
      if (WaveEnemyDecks != null && __isset.waveEnemyDecks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WaveEnemyDecks: ");
        // TCollections.ToStringAppend writes the list's contents straight into the same builder.
        TCollections.ToStringAppend(WaveEnemyDecks, __sb);
      }
      if (Rewards != null && __isset.rewards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rewards: ");
        TCollections.ToStringAppend(Rewards, __sb);
      }
      if (__isset.collectedCoins) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CollectedCoins: ");
        __sb.Append(CollectedCoins);
      }
      if (__isset.collectedLoot) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CollectedLoot: ");
        __sb.Append(CollectedLoot);
      }
      if (WavesGeneratorName != null && __isset.wavesGeneratorName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WavesGeneratorName: ");
        __sb.Append(WavesGeneratorName);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
