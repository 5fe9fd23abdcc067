/*
 * Holds the inputs of a test battle (a player deck, an enemy deck, a random seed and an HP
 * regeneration coefficient) and moves them to and from a Thrift protocol. Each property setter
 * raises a matching flag in __isset. Write, ToString and GetHashCode consult those flags, so only
 * values that were assigned or read from the wire are emitted or hashed. Read dispatches incoming
 * fields by ID and assigns them through the setters, which is what marks them present. Equals
 * compares the four values directly and ignores the flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace NetworkProtocol.Battle
{
  [Serializable]
  public class TestBattle : TAbstractBase, TBase
  {
    /// <summary>
    /// Assigning these backing fields directly bypasses the __isset flags, so such a value is
    /// neither written nor hashed unless its flag is also raised.
    /// </summary>
    private NetworkProtocol.Cards.Deck _playerDeck;
    private NetworkProtocol.Cards.Deck _enemyDeck;
    private int _testRandomSeed;
    private double _hpRegenerationCoeff;

    /// <summary>
    /// Assigning any value, including null, marks the field present, but Write still skips a null
    /// deck.
    /// </summary>
    [UnityEngine.SerializeField]
    public NetworkProtocol.Cards.Deck PlayerDeck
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
    public NetworkProtocol.Cards.Deck EnemyDeck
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
    public int TestRandomSeed
    {
      get
      {
        return _testRandomSeed;
      }
      set
      {
        __isset.testRandomSeed = true;
        this._testRandomSeed = value;
      }
    }

    [UnityEngine.SerializeField]
    public double HpRegenerationCoeff
    {
      get
      {
        return _hpRegenerationCoeff;
      }
      set
      {
        __isset.hpRegenerationCoeff = true;
        this._hpRegenerationCoeff = value;
      }
    }


    /// <summary>
    /// Holds one presence flag per field, raised only by the property setters. [NonSerialized]
    /// keeps the flags out of .NET runtime serialization.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerDeck;
      public bool enemyDeck;
      public bool testRandomSeed;
      public bool hpRegenerationCoeff;
    }

    /// <summary>
    /// The coefficient starts at 1.0 without raising its flag. A fresh instance therefore omits
    /// field 4 on Write, and a Read into a fresh instance that finds no field 4 keeps 1.0.
    /// </summary>
    public TestBattle() {
      // The hp share restored between waves; by default full.
      this._hpRegenerationCoeff = 1.0;
    }

    /// <summary>
    /// Delegates the duplicate to TSerializer.Copy instead of copying fields by hand.
    /// </summary>
    public TestBattle Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy<TestBattle>(this);
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Loops until the Stop marker. Wire order does not matter because each field is dispatched
      // by its ID.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // If the ID is known but the wire type does not match, the field is skipped rather
            // than read, so the property keeps its previous value and flag.
            if (field.Type == TType.Struct) {
              // The new Deck is assigned before it is filled, so the flag is already raised if the
              // nested Read throws partway.
              PlayerDeck = new NetworkProtocol.Cards.Deck();
              PlayerDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              EnemyDeck = new NetworkProtocol.Cards.Deck();
              EnemyDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              TestRandomSeed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              HpRegenerationCoeff = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skipping unknown IDs lets this reader accept messages that carry fields it does not
          // define.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TestBattle");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field, with Name, Type and ID overwritten before
      // each WriteFieldBegin.
      TField field = new TField();
      // A deck needs both a raised flag and a non-null value, while the numeric fields need only
      // the flag, so an unset seed of 0 is not sent.
      if (PlayerDeck != null && __isset.playerDeck) {
        field.Name = "playerDeck";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EnemyDeck != null && __isset.enemyDeck) {
        field.Name = "enemyDeck";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        EnemyDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.testRandomSeed) {
        field.Name = "testRandomSeed";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TestRandomSeed);
        oprot.WriteFieldEnd();
      }
      if (__isset.hpRegenerationCoeff) {
        field.Name = "hpRegenerationCoeff";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(HpRegenerationCoeff);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reader's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TestBattle;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Values are compared regardless of __isset, so an unset seed and a seed explicitly set to 0
      // compare equal.
      return System.Object.Equals(PlayerDeck, other.PlayerDeck)
        && System.Object.Equals(EnemyDeck, other.EnemyDeck)
        && System.Object.Equals(TestRandomSeed, other.TestRandomSeed)
        && System.Object.Equals(HpRegenerationCoeff, other.HpRegenerationCoeff);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 with wraparound and XORs in the next
        // field's hash, or 0 when unset or null. With only TestRandomSeed = 5 set, the steps give
        // 0, 0, 5, then 5*397 = 1985.
        hashcode = (hashcode * 397) ^ (__isset.playerDeck ? ((PlayerDeck != null) ? PlayerDeck.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ (__isset.enemyDeck ? ((EnemyDeck != null) ? EnemyDeck.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ (__isset.testRandomSeed ? TestRandomSeed.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.hpRegenerationCoeff ? HpRegenerationCoeff.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var sb = new StringBuilder("TestBattle(");
      bool __first = true;
      // Only present fields are listed, separated by commas through __first. With nothing set, the
      // result is "TestBattle()".
      if (PlayerDeck != null && __isset.playerDeck) {
        if(!__first) { sb.Append(", "); }
        __first = false;
        sb.Append("PlayerDeck: ");
        sb.Append(PlayerDeck== null ? "<null>" : PlayerDeck.ToString());
      }
      if (EnemyDeck != null && __isset.enemyDeck) {
        if(!__first) { sb.Append(", "); }
        __first = false;
        sb.Append("EnemyDeck: ");
        sb.Append(EnemyDeck== null ? "<null>" : EnemyDeck.ToString());
      }
      if (__isset.testRandomSeed) {
        if(!__first) { sb.Append(", "); }
        __first = false;
        sb.Append("TestRandomSeed: ");
        sb.Append(TestRandomSeed);
      }
      if (__isset.hpRegenerationCoeff) {
        if(!__first) { sb.Append(", "); }
        __first = false;
        sb.Append("HpRegenerationCoeff: ");
        sb.Append(HpRegenerationCoeff);
      }
      sb.Append(")");
      return sb.ToString();
    }

  }

}
