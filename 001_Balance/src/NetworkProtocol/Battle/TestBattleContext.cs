/*
 * Carries the random seed and the two decks of a test battle context and converts them to and from
 * a Thrift protocol. Property setters raise __isset flags, which Write, ToString and GetHashCode
 * use to decide which values are present. Read assigns through those setters as it dispatches
 * fields by ID. Unlike TestBattle, the seed here is field 1 and the decks are fields 2 and 3, so
 * the two types do not share a wire layout.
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
  public class TestBattleContext : TAbstractBase, TBase
  {
    /// <summary>
    /// Writing these backing fields directly leaves __isset unchanged, so such a value would be
    /// neither sent nor hashed.
    /// </summary>
    private int _randomSeed;
    private NetworkProtocol.Cards.Deck _playerDeck;
    private NetworkProtocol.Cards.Deck _enemyDeck;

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


    /// <summary>
    /// Holds one presence flag per field, raised only by the setters and excluded from .NET runtime
    /// serialization by [NonSerialized].
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool randomSeed;
      public bool playerDeck;
      public bool enemyDeck;
    }

    /// <summary>
    /// Nothing is preset, so RandomSeed is 0 and both decks are null until assigned or read.
    /// </summary>
    public TestBattleContext() {
    }

    public TestBattleContext Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy<TestBattleContext>(this);
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads until Stop. A known ID with an unexpected wire type, like any unknown ID, is
      // skipped, so the matching property keeps its previous value and flag.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
              // The Deck is assigned before its contents are read, so the flag is already set if
              // the nested Read fails partway.
              PlayerDeck = new NetworkProtocol.Cards.Deck();
              PlayerDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              EnemyDeck = new NetworkProtocol.Cards.Deck();
              EnemyDeck.Read(iprot);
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
      TStruct struc = new TStruct("TestBattleContext");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The seed is written whenever its flag is set, even when its value is 0, while the decks
      // below also require a non-null reference.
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
      // Stop closes the field list so the reader's loop can end.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TestBattleContext;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares values only and ignores the flags, so an unset seed equals one explicitly set to
      // 0.
      return System.Object.Equals(RandomSeed, other.RandomSeed)
        && System.Object.Equals(PlayerDeck, other.PlayerDeck)
        && System.Object.Equals(EnemyDeck, other.EnemyDeck);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Uses the same 397-multiply-and-XOR fold as TestBattle, wrapping on overflow. With only
        // RandomSeed = 3 set, the steps give 3, then 3*397 = 1191, then 1191*397 = 472827.
        hashcode = (hashcode * 397) ^ (__isset.randomSeed ? RandomSeed.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.playerDeck ? ((PlayerDeck != null) ? PlayerDeck.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ (__isset.enemyDeck ? ((EnemyDeck != null) ? EnemyDeck.GetHashCode() : 0) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var sb = new StringBuilder("TestBattleContext(");
      bool __first = true;
      // Fields appear in ID order and only when present, and a null deck is left out even if its
      // flag is set.
      if (__isset.randomSeed) {
        if(!__first) { sb.Append(", "); }
        __first = false;
        sb.Append("RandomSeed: ");
        sb.Append(RandomSeed);
      }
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
      sb.Append(")");
      return sb.ToString();
    }

  }

}
