/*
 * Holds a campaign battle's seed, current wave, player deck, a list of enemy decks, a rewards list
 * and coin and loot counters, and reads and writes them with the Thrift protocol. Each setter
 * raises an __isset flag. Write sends an int field whenever its flag is up, even at 0, but sends
 * the deck or a list only when it is also non-null. Read sets fields through the setters and
 * builds new lists, so after a round trip exactly the fields that were sent are marked set. Equals
 * compares values, with lists compared through TCollections.Equals, while GetHashCode counts a
 * field only when it is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using NetworkProtocol.Cards;

namespace NetworkProtocol.Battle
{
  [Serializable]
  public partial class CampaignBattleContext : TAbstractBase, TBase
  {
    /// <summary>
    /// These are backing fields; write through the properties, since the flags decide what Write
    /// and GetHashCode see.
    /// </summary>
    private int _randomSeed;
    private int _currentWave;
    private Deck _playerDeck;
    private List<Deck> _waveEnemyDecks;
    private List<CardDrop> _rewards;
    private int _collectedCoins;
    private int _collectedLoot;

    /// <summary>
    /// Any int is accepted, including 0. Setting 0 still marks the field set, so Write sends it.
    /// </summary>
    [UnityEngine.SerializeField]
    public int RandomSeed
    {
      get { return _randomSeed; }
      set { __isset.randomSeed = true; _randomSeed = value; }
    }

    [UnityEngine.SerializeField]
    public int CurrentWave
    {
      get { return _currentWave; }
      set { __isset.currentWave = true; _currentWave = value; }
    }

    [UnityEngine.SerializeField]
    public Deck PlayerDeck
    {
      get { return _playerDeck; }
      set { __isset.playerDeck = true; _playerDeck = value; }
    }

    /// <summary>
    /// The setter stores the given list itself, not a copy. Write calls Write on every element, so
    /// the list must not hold null.
    /// </summary>
    [UnityEngine.SerializeField]
    public List<Deck> WaveEnemyDecks
    {
      get { return _waveEnemyDecks; }
      set { __isset.waveEnemyDecks = true; _waveEnemyDecks = value; }
    }

    [UnityEngine.SerializeField]
    public List<CardDrop> Rewards
    {
      get { return _rewards; }
      set { __isset.rewards = true; _rewards = value; }
    }

    [UnityEngine.SerializeField]
    public int CollectedCoins
    {
      get { return _collectedCoins; }
      set { __isset.collectedCoins = true; _collectedCoins = value; }
    }

    [UnityEngine.SerializeField]
    public int CollectedLoot
    {
      get { return _collectedLoot; }
      set { __isset.collectedLoot = true; _collectedLoot = value; }
    }


    /// <summary>
    /// Marked NonSerialized, so serializers that honour that attribute leave the flags out.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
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
    }

    public CampaignBattleContext() {
    }

    public CampaignBattleContext Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CampaignBattleContext>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker; fields may arrive in any order.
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
            // A wrong wire type for a known id is skipped, and the property keeps its earlier
            // value.
            if (field.Type == TType.I32) {
              RandomSeed = iprot.ReadI32();
            } else { 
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
              PlayerDeck = new Deck();
              PlayerDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Each read replaces WaveEnemyDecks with a new list holding as many decks as the list
            // header counts. For a header count of 3, three Deck structs are read and added in
            // order. A count of 0 gives an empty list that is still marked set.
            if (field.Type == TType.List) {
              {
                WaveEnemyDecks = new List<Deck>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  Deck _elem1;
                  _elem1 = new Deck();
                  _elem1.Read(iprot);
                  WaveEnemyDecks.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // Rewards are read the same way, as a new list of CardDrop structs.
                Rewards = new List<CardDrop>();
                TList _list2 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
                {
                  CardDrop _elem2;
                  _elem2 = new CardDrop();
                  _elem2.Read(iprot);
                  Rewards.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              CollectedCoins = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              CollectedLoot = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so a stream holding fields this class does not know can still
          // be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields go out in id order. An int field depends only on its flag, so a set 0 is sent. The
    /// deck and the lists also need a non-null value.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CampaignBattleContext");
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
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header gives the struct element type and Count, and Read uses that count to know
          // how many decks to read back.
          oprot.WriteListBegin(new TList(TType.Struct, WaveEnemyDecks.Count));
          foreach (Deck _iter3 in WaveEnemyDecks)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Rewards != null && __isset.rewards) {
        field.Name = "rewards";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
          foreach (CardDrop _iter4 in Rewards)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.collectedCoins) {
        field.Name = "collectedCoins";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CollectedCoins);
        oprot.WriteFieldEnd();
      }
      if (__isset.collectedLoot) {
        field.Name = "collectedLoot";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CollectedLoot);
        oprot.WriteFieldEnd();
      }
      // The stop field ends the struct, and Read's loop breaks on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares values regardless of flags, so an unset int equals one set to 0, and an unset list
    /// equals a null one.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CampaignBattleContext;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(RandomSeed, other.RandomSeed)
        && System.Object.Equals(CurrentWave, other.CurrentWave)
        && System.Object.Equals(PlayerDeck, other.PlayerDeck)
        && TCollections.Equals(WaveEnemyDecks, other.WaveEnemyDecks)
        && TCollections.Equals(Rewards, other.Rewards)
        && System.Object.Equals(CollectedCoins, other.CollectedCoins)
        && System.Object.Equals(CollectedLoot, other.CollectedLoot);
    }

    /// <summary>
    /// Folds each field in as hash = hash * 397 ^ fieldHash, with overflow wrapping. An unset int
    /// and one set to 0 both add 0, which matches Equals. For example, with only CollectedLoot set
    /// to 5, the first six steps leave 0 and the result is 5, since an int's hash is its value.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.randomSeed) ? RandomSeed.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.currentWave) ? CurrentWave.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.playerDeck && PlayerDeck != null) ? PlayerDeck.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.waveEnemyDecks && WaveEnemyDecks != null) ? TCollections.GetHashCode(WaveEnemyDecks) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rewards && Rewards != null) ? TCollections.GetHashCode(Rewards) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.collectedCoins) ? CollectedCoins.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.collectedLoot) ? CollectedLoot.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Ints are shown whenever they are set, 0 included, and lists are appended through
    /// TCollections.ToStringAppend. With only RandomSeed set to 7, the text is
    /// "CampaignBattleContext(RandomSeed: 7)".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("CampaignBattleContext(");
      bool __first = true;
      if (__isset.randomSeed) { __sb.Append(__first ? "" : ", ").Append("RandomSeed: "); __sb.Append(RandomSeed); __first = false; }
      if (__isset.currentWave) { __sb.Append(__first ? "" : ", ").Append("CurrentWave: "); __sb.Append(CurrentWave); __first = false; }
      if (PlayerDeck != null && __isset.playerDeck) { __sb.Append(__first ? "" : ", ").Append("PlayerDeck: "); __sb.Append(PlayerDeck); __first = false; }
      if (WaveEnemyDecks != null && __isset.waveEnemyDecks) { __sb.Append(__first ? "" : ", ").Append("WaveEnemyDecks: "); TCollections.ToStringAppend(WaveEnemyDecks, __sb); __first = false; }
      if (Rewards != null && __isset.rewards) { __sb.Append(__first ? "" : ", ").Append("Rewards: "); TCollections.ToStringAppend(Rewards, __sb); __first = false; }
      if (__isset.collectedCoins) { __sb.Append(__first ? "" : ", ").Append("CollectedCoins: "); __sb.Append(CollectedCoins); __first = false; }
      if (__isset.collectedLoot) { __sb.Append(__first ? "" : ", ").Append("CollectedLoot: "); __sb.Append(CollectedLoot); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
