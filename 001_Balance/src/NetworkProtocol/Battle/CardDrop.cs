/*
 * Carries one card id and the item rewards tied to it as a Thrift struct: field 1 is an i32 card
 * id and field 2 is a list of ItemInstance structs. Each property setter raises a flag in __isset,
 * and Write emits only flagged fields, so an unassigned field is absent on the wire rather than
 * sent as zero or empty. Read goes the other way and assigns through the setters, which flags
 * every field it finds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using NetworkProtocol.Inventory;

namespace NetworkProtocol.Battle
{
  [Serializable]
  public partial class CardDrop : TAbstractBase, TBase
  {
    private int _cardId;
    private List<ItemInstance> _rewards;

    [UnityEngine.SerializeField]
    public int CardId
    {
      get { return _cardId; }
      set { __isset.cardId = true; _cardId = value; }
    }

    [UnityEngine.SerializeField]
    public List<ItemInstance> Rewards
    {
      get { return _rewards; }
      set { __isset.rewards = true; _rewards = value; }
    }


    /// <summary>
    /// [NonSerialized] keeps these flags out of .NET and Unity serialization of the object, so that
    /// form of it does not carry them.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool cardId;
      public bool rewards;
    }

    public CardDrop() {
    }

    public CardDrop Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CardDrop>(this);
    }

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
              CardId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one before the elements are read. A list
                // header with count 0 therefore leaves Rewards empty but non-null and flagged.
                Rewards = new List<ItemInstance>();
                TList _list17 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list17.Count; ++_i17)
                {
                  ItemInstance _elem17;
                  _elem17 = new ItemInstance();
                  _elem17.Read(iprot);
                  Rewards.Add(_elem17);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Ids other than 1 and 2 are consumed and dropped, so the next ReadFieldBegin starts
            // at the following field header.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CardDrop");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.cardId) {
        field.Name = "cardId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CardId);
        oprot.WriteFieldEnd();
      }
      // Assigning null through the setter flags the field, but the null check still leaves it out
      // of the struct.
      if (Rewards != null && __isset.rewards) {
        field.Name = "rewards";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
          foreach (ItemInstance _iter18 in Rewards)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CardDrop;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares values only, with Rewards compared element by element through TCollections; the
      // __isset flags play no part here.
      return System.Object.Equals(CardId, other.CardId)
        && TCollections.Equals(Rewards, other.Rewards);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with CardId set to 5 and Rewards unset: (0*397)^5 gives 5, then (5*397)^0 gives
        // 1985. The unchecked block lets larger products wrap instead of throwing.
        hashcode = (hashcode * 397) ^ ((__isset.cardId) ? CardId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rewards && Rewards != null) ? TCollections.GetHashCode(Rewards) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("CardDrop(");
      bool __first = true;
      if (__isset.cardId) { __sb.Append(__first ? "" : ", ").Append("CardId: "); __sb.Append(CardId); __first = false; }
      if (Rewards != null && __isset.rewards) { __sb.Append(__first ? "" : ", ").Append("Rewards: "); TCollections.ToStringAppend(Rewards, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
