/*
 * Describes a crusade battle setup for Thrift transfer: a random seed, the player's deck, the
 * enemy deck and a hard-mode switch. Setters raise per-field __isset flags. Read fills the object
 * through those setters, and Write emits only flagged fields, with the two decks additionally
 * required to be non-null. Equals compares values regardless of the flags, while GetHashCode and
 * ToString skip unset fields.
 */
using System;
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
  public class CrusadeBattleContext : TAbstractBase, TBase
  {
    private int _randomSeed;
    private global::NetworkProtocol.Cards.Deck _playerDeck;
    private global::NetworkProtocol.Cards.Deck _enemyDeck;
    private bool _hardMode;

    /// <summary>
    /// Tracks which of the four fields were assigned. Nothing here clears a flag, and
    /// [NonSerialized] excludes the flags from .NET serialization.
    /// </summary>
    [NonSerialized]
    public Isset __isset;

    public CrusadeBattleContext() {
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
        __isset.randomSeed = true;
        this._randomSeed = value;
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
    public global::NetworkProtocol.Cards.Deck EnemyDeck
    {
      get
      {
        return _enemyDeck;
      }
      set
      {
        __isset.enemyDeck = true;
        this._enemyDeck = value;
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


    [Serializable]
    public struct Isset
    {
      public bool randomSeed;
      public bool playerDeck;
      public bool enemyDeck;
      public bool hardMode;
    }

    public CrusadeBattleContext Copy() {
      return TSerializer.Copy(this);
    }

    /// <summary>
    /// Reads until a Stop field. ID 1 is accepted as I32, IDs 2 and 3 as nested Deck structs, and
    /// ID 4 as Bool. Any other ID, or a mismatched type, is skipped without touching its property
    /// or flag.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              RandomSeed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new Deck is created and assigned before it reads itself, so the flag is raised
              // even if the nested Read throws partway.
              PlayerDeck = new global::NetworkProtocol.Cards.Deck();
              PlayerDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              EnemyDeck = new global::NetworkProtocol.Cards.Deck();
              EnemyDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              HardMode = iprot.ReadBool();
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

    /// <summary>
    /// Emits the flagged fields in ID order 1 to 4, skips a flagged deck that is null, and ends
    /// with the stop marker that ends the Read loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CrusadeBattleContext");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.randomSeed) {
        field.Name = "randomSeed";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RandomSeed);
        oprot.WriteFieldEnd();
      }
      if (PlayerDeck != null && __isset.playerDeck) {
        field.Name = "playerDeck";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PlayerDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EnemyDeck != null && __isset.enemyDeck) {
        field.Name = "enemyDeck";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        EnemyDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Because the flag, not the value, decides inclusion, HardMode explicitly set to false is
      // still written, whereas an unset HardMode is omitted.
      if (__isset.hardMode) {
        field.Name = "hardMode";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HardMode);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the seed and the mode by value and the decks with Object.Equals, without looking at
    /// the flags.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CrusadeBattleContext;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(RandomSeed, other.RandomSeed)
        && System.Object.Equals(PlayerDeck, other.PlayerDeck)
        && System.Object.Equals(EnemyDeck, other.EnemyDeck)
        && System.Object.Equals(HardMode, other.HardMode);
    }

    /// <summary>
    /// Combines fields as hash*397 ^ part. A flagged bool contributes 1 for true and 0 for false,
    /// so HardMode=false hashes the same as an unset HardMode. For example, with only RandomSeed=4
    /// and HardMode=true set: the seed step gives 4, the two decks multiply it to 4*397*397 =
    /// 630436, and the last step gives 630436*397 ^ 1.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.randomSeed ? RandomSeed.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.playerDeck ? PlayerDeck != null ? PlayerDeck.GetHashCode() : 0 : 0);
        hashcode = (hashcode * 397) ^ (__isset.enemyDeck ? EnemyDeck != null ? EnemyDeck.GetHashCode() : 0 : 0);
        hashcode = (hashcode * 397) ^ (__isset.hardMode ? HardMode.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Prints the set fields, with decks through their own ToString; for example, with only
    /// HardMode=true set, the result is "CrusadeBattleContext(HardMode: True)".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("CrusadeBattleContext(");
      bool __first = true;
      if (__isset.randomSeed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomSeed: ");
        __sb.Append(RandomSeed);
      }
      if (PlayerDeck != null && __isset.playerDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerDeck: ");
        __sb.Append(PlayerDeck== null ? "<null>" : PlayerDeck.ToString());
      }
      if (EnemyDeck != null && __isset.enemyDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnemyDeck: ");
        __sb.Append(EnemyDeck== null ? "<null>" : EnemyDeck.ToString());
      }
      if (__isset.hardMode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HardMode: ");
        __sb.Append(HardMode);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
