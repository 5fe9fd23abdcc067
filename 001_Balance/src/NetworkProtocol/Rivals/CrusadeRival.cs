/*
 * Holds one rival in a crusade: its public player info, the deck it battles with, and the reward
 * currencies and items, plus whether the reward was received. It moves that data to and from a
 * Thrift protocol. Every property setter raises a matching flag in __isset. Write, ToString and
 * GetHashCode check those flags, so only fields that were assigned, by code or by Read, reach the
 * wire or the text. Read walks the incoming fields by ID and stores each one through its setter,
 * which is what marks it present, and IsPassed works out whether the rival is defeated from the
 * battle deck.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;

namespace NetworkProtocol.Rivals
{
  [Serializable]
  public class CrusadeRival : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields should change only through the properties below, because assigning one
    /// directly skips its __isset flag and Write then leaves the value out.
    /// </summary>
    private PublicPlayerInfo _playerInfo;
    private Deck _battleDeck;
    private bool _rewardReceived;
    private List<Currency> _rewardCurrencies;
    private List<ItemInstance> _rewardItems;

    /// <summary>
    /// One presence flag per field, set by each property setter and never cleared in this class;
    /// [NonSerialized] excludes them from .NET runtime serialization.
    /// </summary>
    [NonSerialized]
    public Isset __isset;

    public CrusadeRival()
    {
    }

    /// <summary>
    /// True when the deck is flagged Facilited, or when every card has a state with Hp at or below
    /// zero. A card with no state counts as still standing and blocks the pass. Example: cards with
    /// Hp 0, 0 and 5 give false, cards with Hp 0 and -2 give true, and an empty card list gives
    /// true.
    /// </summary>
    public bool IsPassed
    {
      get
      {
        if (BattleDeck.Facilited)
          return true;
        foreach (var card in BattleDeck.CardsWithStates)
          if (card.state == null || card.state.Hp > 0)
            return false;

        return true;
      }
    }

    [UnityEngine.SerializeField]
    public PublicPlayerInfo PlayerInfo
    {
      get { return _playerInfo; }
      set
      {
        __isset.playerInfo = true;
        _playerInfo = value;
      }
    }

    [UnityEngine.SerializeField]
    public Deck BattleDeck
    {
      get { return _battleDeck; }
      set
      {
        __isset.battleDeck = true;
        _battleDeck = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool RewardReceived
    {
      get { return _rewardReceived; }
      set
      {
        __isset.rewardReceived = true;
        _rewardReceived = value;
      }
    }

    [UnityEngine.SerializeField]
    public List<Currency> RewardCurrencies
    {
      get { return _rewardCurrencies; }
      set
      {
        __isset.rewardCurrencies = true;
        _rewardCurrencies = value;
      }
    }

    [UnityEngine.SerializeField]
    public List<ItemInstance> RewardItems
    {
      get { return _rewardItems; }
      set
      {
        __isset.rewardItems = true;
        _rewardItems = value;
      }
    }

    public CrusadeRival Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CrusadeRival>(this);
    }

    /// <summary>
    /// Fills this object from iprot until the Stop field. A field with an unknown ID, or with a
    /// wire type that doesn't match, is skipped, so its property keeps its previous value and flag.
    /// Fields missing from the stream are not reset either, so reading into a used instance merges
    /// over it.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
          break;

        switch (field.ID)
        {
          case 1:
            // Nested structs get a fresh instance before reading, which replaces any earlier
            // object rather than reading into it.
            if (field.Type == TType.Struct)
            {
              PlayerInfo = new PublicPlayerInfo();
              PlayerInfo.Read(iprot);
            }
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 2:
            if (field.Type == TType.Struct)
            {
              BattleDeck = new Deck();
              BattleDeck.Read(iprot);
            }
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 3:
            if (field.Type == TType.Bool)
              RewardReceived = iprot.ReadBool();
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 4:
            if (field.Type == TType.List)
            {
              // The list is rebuilt from scratch with exactly list.Count elements, and each
              // element reads itself from the same protocol in sequence.
              RewardCurrencies = new List<Currency>();
              TList list = iprot.ReadListBegin();
              for (int i = 0; i < list.Count; i++)
              {
                var currency = new Currency();
                currency.Read(iprot);
                RewardCurrencies.Add(currency);
              }
              iprot.ReadListEnd();
            }
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 5:
            if (field.Type == TType.List)
            {
              RewardItems = new List<ItemInstance>();
              TList list = iprot.ReadListBegin();
              for (int i = 0; i < list.Count; i++)
              {
                var item = new ItemInstance();
                item.Read(iprot);
                RewardItems.Add(item);
              }
              iprot.ReadListEnd();
            }
            else
              TProtocolUtil.Skip(iprot, field.Type);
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
    /// Emits fields 1 to 5 in ID order, then the Stop marker that Read looks for. Each field is
    /// written only if its flag is set and, for reference types, only if it is also non-null. An
    /// untouched instance writes just the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      var struc = new TStruct("CrusadeRival");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (PlayerInfo != null && __isset.playerInfo)
      {
        field.Name = "playerInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BattleDeck != null && __isset.battleDeck)
      {
        field.Name = "battleDeck";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        BattleDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A bool can't be null, so the flag alone decides: a false that was explicitly set is
      // written, an unset one is not.
      if (__isset.rewardReceived)
      {
        field.Name = "rewardReceived";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RewardReceived);
        oprot.WriteFieldEnd();
      }
      if (RewardCurrencies != null && __isset.rewardCurrencies)
      {
        field.Name = "rewardCurrencies";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The list header carries element type Struct and the count, and Read uses that count to
        // know how many elements follow.
        oprot.WriteListBegin(new TList(TType.Struct, RewardCurrencies.Count));
        foreach (var currency in RewardCurrencies)
          currency.Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (RewardItems != null && __isset.rewardItems)
      {
        field.Name = "rewardItems";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, RewardItems.Count));
        foreach (var item in RewardItems)
          item.Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the current values only, not the __isset flags, so an unset field equals one set to
    /// its default; lists are compared by content through TCollections.Equals.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as CrusadeRival;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return Equals(PlayerInfo, other.PlayerInfo)
        && Equals(BattleDeck, other.BattleDeck)
        && Equals(RewardReceived, other.RewardReceived)
        && TCollections.Equals(RewardCurrencies, other.RewardCurrencies)
        && TCollections.Equals(RewardItems, other.RewardItems);
    }

    public override int GetHashCode()
    {
      // Unset fields contribute 0. Each step multiplies the running value by 397 and XORs in the
      // next field's hash, so field order matters: with only PlayerInfo set, hash h, the result is
      // h; adding BattleDeck with hash g gives h*397 ^ g.
      int hashcode = 0;
      hashcode = (hashcode * 397) ^ (!__isset.playerInfo ? 0 : (PlayerInfo != null ? PlayerInfo.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.battleDeck ? 0 : (BattleDeck != null ? BattleDeck.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.rewardReceived ? 0 : RewardReceived.GetHashCode());
      hashcode = (hashcode * 397) ^ (!__isset.rewardCurrencies ? 0 : TCollections.GetHashCode(RewardCurrencies));
      hashcode = (hashcode * 397) ^ (!__isset.rewardItems ? 0 : TCollections.GetHashCode(RewardItems));
      return hashcode;
    }

    /// <summary>
    /// Only set, non-null fields are listed, separated by ", ". With only RewardReceived set to
    /// false the text is CrusadeRival(RewardReceived: False), and with nothing set it is
    /// CrusadeRival().
    /// </summary>
    public override string ToString()
    {
      var sb = new StringBuilder("CrusadeRival(");
      bool first = true;
      if (PlayerInfo != null && __isset.playerInfo)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("PlayerInfo: ");
        sb.Append(PlayerInfo == null ? "<null>" : PlayerInfo.ToString());
      }
      if (BattleDeck != null && __isset.battleDeck)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("BattleDeck: ");
        sb.Append(BattleDeck == null ? "<null>" : BattleDeck.ToString());
      }
      if (__isset.rewardReceived)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("RewardReceived: ");
        sb.Append(RewardReceived);
      }
      if (RewardCurrencies != null && __isset.rewardCurrencies)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("RewardCurrencies: ");
        TCollections.ToStringAppend(RewardCurrencies, sb);
      }
      if (RewardItems != null && __isset.rewardItems)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("RewardItems: ");
        TCollections.ToStringAppend(RewardItems, sb);
      }
      sb.Append(")");
      return sb.ToString();
    }

    /// <summary>
    /// All flags start false, so a new CrusadeRival has nothing marked present.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool playerInfo;
      public bool battleDeck;
      public bool rewardReceived;
      public bool rewardCurrencies;
      public bool rewardItems;
    }
  }
}
