/*
 * Holds a deck's cards, their states and a Facilited flag, and moves them through a Thrift
 * protocol as fields 1 to 3. Each property setter also marks its field in __isset. Write sends
 * only the fields whose flag is set, and a list also has to be non-null. Read fills the fields
 * back through the same setters, so after a read the flags show what arrived. Equals, GetHashCode
 * and ToString work from the same three values.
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
  public partial class Deck : TAbstractBase, TBase
  {
    private List<CardInstance> _cards;
    private List<CardState> _states;
    private bool _facilited;

    [UnityEngine.SerializeField]
    public List<CardInstance> Cards
    {
      get { return _cards; }
      // Setting the list, even to null, marks cards as present. Write still leaves a null list
      // out, so a null here goes out as an absent field.
      set { __isset.cards = true; _cards = value; }
    }

    [UnityEngine.SerializeField]
    public List<CardState> States
    {
      get { return _states; }
      set { __isset.states = true; _states = value; }
    }

    [UnityEngine.SerializeField]
    public bool Facilited
    {
      get { return _facilited; }
      set { __isset.facilited = true; _facilited = value; }
    }


    /// <summary>
    /// Presence flags, one per field, set by the property setters and by Read through them. They
    /// alone decide which fields Write sends. The NonSerialized mark keeps them out of .NET runtime
    /// serialization, so an object restored that way starts with every flag false.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool cards;
      public bool states;
      public bool facilited;
    }

    public Deck() {
    }

    public Deck Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Deck>(this);
    }

    /// <summary>
    /// Reads one Deck struct field by field until the Stop marker. A field missing from the input
    /// keeps its current value and flag, so reading into a used object merges into it rather than
    /// resetting it.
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
        // Fields are matched by numeric id, not by name, and may arrive in any order.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so if the cards field comes twice only
                // the last copy is kept.
                Cards = new List<CardInstance>();
                TList _list11 = iprot.ReadListBegin();
                // The element count comes from the list header. Each element reads itself as a
                // nested struct.
                for( int _i11 = 0; _i11 < _list11.Count; ++_i11)
                {
                  CardInstance _elem11;
                  _elem11 = new CardInstance();
                  _elem11.Read(iprot);
                  Cards.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A cards field of the wrong wire type is skipped whole, and the property keeps its
              // old value and flag.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                States = new List<CardState>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list12.Count; ++_i12)
                {
                  CardState _elem12;
                  _elem12 = new CardState();
                  _elem12.Read(iprot);
                  States.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Facilited = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids this struct does not know are skipped, so input that carries extra fields still
          // reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes each set field under the same id that Read expects, then the Stop marker that ends
    /// Read's loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Deck");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Cards != null && __isset.cards) {
        field.Name = "cards";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The count goes into the list header before the elements. Read relies on it to know how
          // many elements follow.
          oprot.WriteListBegin(new TList(TType.Struct, Cards.Count));
          foreach (CardInstance _iter13 in Cards)
          {
            _iter13.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (States != null && __isset.states) {
        field.Name = "states";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, States.Count));
          foreach (CardState _iter14 in States)
          {
            _iter14.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The bool is written whenever its flag is set, so a false value is sent too. Only an unset
      // flag leaves it out.
      if (__isset.facilited) {
        field.Name = "facilited";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Facilited);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the three values directly, without looking at the presence flags. The lists are
    /// compared through TCollections rather than by reference.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Deck;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Cards, other.Cards)
        && TCollections.Equals(States, other.States)
        && System.Object.Equals(Facilited, other.Facilited);
    }

    /// <summary>
    /// Mixes the three fields with multiply-by-397 and xor, using 0 for a field that is unset or
    /// null. With only Facilited set to true the steps are 0, then 0, then 0*397 ^ 1 = 1.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.cards && Cards != null) ? TCollections.GetHashCode(Cards) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.states && States != null) ? TCollections.GetHashCode(States) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.facilited) ? Facilited.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists the set fields in id order with comma separators. With only the flag set and true, the
    /// result is Deck(Facilited: True).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("Deck(");
      bool __first = true;
      if (Cards != null && __isset.cards) { __sb.Append(__first ? "" : ", ").Append("Cards: "); TCollections.ToStringAppend(Cards, __sb); __first = false; }
      if (States != null && __isset.states) { __sb.Append(__first ? "" : ", ").Append("States: "); TCollections.ToStringAppend(States, __sb); __first = false; }
      if (__isset.facilited) { __sb.Append(__first ? "" : ", ").Append("Facilited: "); __sb.Append(Facilited); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
