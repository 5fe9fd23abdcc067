/*
 * Carries one hero's battle state (hp, mana and a boss flag), keyed by the hero's network id,
 * which Deck uses to pair each state with its CardInstance. Setters raise the matching __isset
 * flag. Write sends only flagged fields, and Read sets values through the setters so received
 * fields count as set. Equals compares all four values, while GetHashCode and ToString include
 * only flagged ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Cards
{
  [Serializable]
  public partial class CardState : TAbstractBase, TBase
  {
    /// <summary>
    /// These hold whatever is assigned or read, negative values included.
    /// </summary>
    private int _networkId;
    private int _hp;
    private int _mana;
    private bool _boss;

    [UnityEngine.SerializeField]
    public int NetworkId
    {
      get { return _networkId; }
      set { __isset.networkId = true; _networkId = value; }
    }

    [UnityEngine.SerializeField]
    public int Hp
    {
      get { return _hp; }
      set { __isset.hp = true; _hp = value; }
    }

    [UnityEngine.SerializeField]
    public int Mana
    {
      get { return _mana; }
      set { __isset.mana = true; _mana = value; }
    }

    [UnityEngine.SerializeField]
    public bool Boss
    {
      get { return _boss; }
      set { __isset.boss = true; _boss = value; }
    }


    /// <summary>
    /// Presence flags, one per field. Deck's DefaultState assigns NetworkId, Hp and Mana but not
    /// Boss, so such a state writes three fields; mana 0 is still written because the assignment
    /// flagged it.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool networkId;
      public bool hp;
      public bool mana;
      public bool boss;
    }

    public CardState() {
    }

    public CardState Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CardState>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads until the Stop marker. Unknown ids or mismatched wire types are skipped, and fields
      // missing from the stream keep their current value and flag.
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
              NetworkId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Hp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Mana = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Boss travels as a Thrift bool, the only non-I32 field. A boss field sent with
            // another type is skipped, and Boss keeps its value.
            if (field.Type == TType.Bool) {
              Boss = iprot.ReadBool();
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
      TStruct struc = new TStruct("CardState");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.networkId) {
        field.Name = "networkId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NetworkId);
        oprot.WriteFieldEnd();
      }
      if (__isset.hp) {
        field.Name = "hp";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Hp);
        oprot.WriteFieldEnd();
      }
      if (__isset.mana) {
        field.Name = "mana";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Mana);
        oprot.WriteFieldEnd();
      }
      // An unflagged boss is omitted rather than written as false, so the receiver's flag for it
      // stays false.
      if (__isset.boss) {
        field.Name = "boss";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Boss);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct so Read's loop terminates.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CardState;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the four values regardless of flags, so a state with Boss never set equals one
      // with Boss set to false.
      return System.Object.Equals(NetworkId, other.NetworkId)
        && System.Object.Equals(Hp, other.Hp)
        && System.Object.Equals(Mana, other.Mana)
        && System.Object.Equals(Boss, other.Boss);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields add 0. For example, with NetworkId 1 and Hp 100 set: 1, then 1*397 ^ 100 =
        // 489, then 489*397 = 194133 for the unset mana, then 194133*397 = 77070801 for the unset
        // boss, wrapping under unchecked if larger.
        hashcode = (hashcode * 397) ^ ((__isset.networkId) ? NetworkId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.hp) ? Hp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.mana) ? Mana.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.boss) ? Boss.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("CardState(");
      bool __first = true;
      // With only Hp 50 and Boss true set, this gives "CardState(Hp: 50, Boss: True)".
      if (__isset.networkId) { __sb.Append(__first ? "" : ", ").Append("NetworkId: "); __sb.Append(NetworkId); __first = false; }
      if (__isset.hp) { __sb.Append(__first ? "" : ", ").Append("Hp: "); __sb.Append(Hp); __first = false; }
      if (__isset.mana) { __sb.Append(__first ? "" : ", ").Append("Mana: "); __sb.Append(Mana); __first = false; }
      if (__isset.boss) { __sb.Append(__first ? "" : ", ").Append("Boss: "); __sb.Append(Boss); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
