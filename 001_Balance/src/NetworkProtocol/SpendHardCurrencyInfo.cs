/*
 * Holds a player's hard-currency spending state (three integers, an integer list and two
 * string-to-integer maps) and converts it to and from the Thrift wire format. Every property
 * setter raises a matching flag in __isset. Write and ToString include only flagged fields, and
 * GetHashCode gives unflagged fields a zero contribution. Read assigns through the setters, so
 * each field that arrives on the wire becomes flagged, and fields absent from the input keep their
 * previous values and flags. Equals compares the six values without looking at the flags.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;

namespace NetworkProtocol
{
  /// <summary>
  /// Information about hard currency spending
  /// </summary>
  [Serializable]
  public class SpendHardCurrencyInfo : TAbstractBase, TBase {
    /// <summary>
    /// Backing fields should be changed only through the properties: assigning a field directly
    /// leaves its flag false, so Write would silently leave that value out.
    /// </summary>
    private int _currentAmount;
    private int _totalSpended;
    private int _lastRewardRecieved;
    private List<int> _heroes;
    private Dictionary<string, int> _boughtHeroes;
    private Dictionary<string, int> _farmHeroes;

    /// <summary>
    /// Presence flags, one per field, set by the property setters and never cleared by this class;
    /// NonSerialized keeps them out of any runtime serialization that honours the attribute.
    /// </summary>
    [NonSerialized]
    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool currentAmount;
      public bool totalSpended;
      public bool lastRewardRecieved;
      public bool heroes;
      public bool boughtHeroes;
      public bool farmHeroes;
    }

    /// <summary>
    /// Leaves every flag false, so a fresh instance written at once produces an empty struct
    /// containing only the stop marker.
    /// </summary>
    public SpendHardCurrencyInfo()
    {
    }

    [UnityEngine.SerializeField]
    public int CurrentAmount {
      get {
        return _currentAmount;
      }
      // The flag is raised on any assignment, even of 0, so an explicit zero is still written,
      // unlike a value that was never assigned.
      set
      {
        __isset.currentAmount = true;
        this._currentAmount = value;
      }
    }

    [UnityEngine.SerializeField]
    public int TotalSpended {
      get {
        return _totalSpended;
      }
      set
      {
        __isset.totalSpended = true;
        this._totalSpended = value;
      }
    }

    [UnityEngine.SerializeField]
    public int LastRewardRecieved {
      get {
        return _lastRewardRecieved;
      }
      set
      {
        __isset.lastRewardRecieved = true;
        this._lastRewardRecieved = value;
      }
    }

    [UnityEngine.SerializeField]
    public List<int> Heroes {
      get {
        return _heroes;
      }
      // Stores the caller's list reference as is and raises the flag even for null; Write then
      // skips the field because it also requires a non-null list.
      set
      {
        __isset.heroes = true;
        this._heroes = value;
      }
    }

    [UnityEngine.SerializeField]
    public Dictionary<string, int> BoughtHeroes {
      get {
        return _boughtHeroes;
      }
      set
      {
        __isset.boughtHeroes = true;
        this._boughtHeroes = value;
      }
    }

    [UnityEngine.SerializeField]
    public Dictionary<string, int> FarmHeroes {
      get {
        return _farmHeroes;
      }
      set
      {
        __isset.farmHeroes = true;
        this._farmHeroes = value;
      }
    }

    /// <summary>
    /// Produces the copy through TSerializer.Copy; how deep the copy goes depends on that helper.
    /// </summary>
    public SpendHardCurrencyInfo Copy() {
      return TSerializer.Copy<SpendHardCurrencyInfo>(this);
    }

    /// <summary>
    /// Reads field headers until the Stop marker and dispatches on field ID. A known ID with an
    /// unexpected wire type, and any unknown ID, is skipped with TProtocolUtil.Skip, so extra or
    /// mistyped fields do not abort the read.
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
              CurrentAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TotalSpended = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              LastRewardRecieved = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one and is assigned through the setter before
                // filling, so a zero-count list still yields an empty list with its flag set.
                Heroes = new List<int>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  int _elem2 = 0;
                  _elem2 = iprot.ReadI32();
                  Heroes.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                // Entries go in through the indexer, so a key repeated on the wire overwrites the
                // earlier value instead of throwing; for example "a"→1 then "a"→4 leaves "a"→4.
                BoughtHeroes = new Dictionary<string, int>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                {
                  string _key5 = null;
                  int _val6 = 0;
                  _key5 = iprot.ReadString();
                  _val6 = iprot.ReadI32();
                  BoughtHeroes[_key5] = _val6;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                FarmHeroes = new Dictionary<string, int>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  string _key9 = null;
                  int _val10 = 0;
                  _key9 = iprot.ReadString();
                  _val10 = iprot.ReadI32();
                  FarmHeroes[_key9] = _val10;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after every field, including skipped and unknown ones, keeping the protocol's
        // begin/end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ID order 1 to 6, reusing one TField. Integer fields need only their flag;
    /// collections also need a non-null value. With only CurrentAmount = 5 set, the output is field
    /// 1 (I32, 5) followed by the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SpendHardCurrencyInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.currentAmount) {
        field.Name = "currentAmount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalSpended) {
        field.Name = "totalSpended";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalSpended);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastRewardRecieved) {
        field.Name = "lastRewardRecieved";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LastRewardRecieved);
        oprot.WriteFieldEnd();
      }
      if (Heroes != null && __isset.heroes) {
        field.Name = "heroes";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element count up front, so the list must not change during
          // the loop that follows.
          oprot.WriteListBegin(new TList(TType.I32, Heroes.Count));
          foreach (int _iter11 in Heroes)
          {
            oprot.WriteI32(_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BoughtHeroes != null && __isset.boughtHeroes) {
        field.Name = "boughtHeroes";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // Keys are written in the dictionary's enumeration order, and each value is looked up by
          // its key as it is written.
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, BoughtHeroes.Count));
          foreach (string _iter12 in BoughtHeroes.Keys)
          {
            oprot.WriteString(_iter12);
            oprot.WriteI32(BoughtHeroes[_iter12]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FarmHeroes != null && __isset.farmHeroes) {
        field.Name = "farmHeroes";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, FarmHeroes.Count));
          foreach (string _iter13 in FarmHeroes.Keys)
          {
            oprot.WriteString(_iter13);
            oprot.WriteI32(FarmHeroes[_iter13]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read; without it a reader would run on into
      // whatever bytes follow.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Returns false for null or another type, and true at once for the same instance. Otherwise it
    /// compares the three integers by value and delegates the three collections to
    /// TCollections.Equals; the __isset flags take no part.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SpendHardCurrencyInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(CurrentAmount, other.CurrentAmount)
        && System.Object.Equals(TotalSpended, other.TotalSpended)
        && System.Object.Equals(LastRewardRecieved, other.LastRewardRecieved)
        && TCollections.Equals(Heroes, other.Heroes)
        && TCollections.Equals(BoughtHeroes, other.BoughtHeroes)
        && TCollections.Equals(FarmHeroes, other.FarmHeroes);
    }

    /// <summary>
    /// Folds the fields in ID order as hash = hash * 397 XOR fieldHash, and unchecked lets the
    /// multiplication wrap instead of throwing. With only CurrentAmount = 5 flagged, the first step
    /// gives 5 and the second gives 5 * 397 XOR 0 = 1985.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.currentAmount ? CurrentAmount.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.totalSpended ? TotalSpended.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.lastRewardRecieved ? LastRewardRecieved.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.heroes ? TCollections.GetHashCode(Heroes) : 0);
        hashcode = (hashcode * 397) ^ (__isset.boughtHeroes ? TCollections.GetHashCode(BoughtHeroes) : 0);
        hashcode = (hashcode * 397) ^ (__isset.farmHeroes ? TCollections.GetHashCode(FarmHeroes) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// __first suppresses the separator before the first field printed, giving for example
    /// "SpendHardCurrencyInfo(CurrentAmount: 5, TotalSpended: 7)". With nothing flagged the result
    /// is "SpendHardCurrencyInfo()".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("SpendHardCurrencyInfo(");
      bool __first = true;
      if (__isset.currentAmount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentAmount: ");
        __sb.Append(CurrentAmount);
      }
      if (__isset.totalSpended) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalSpended: ");
        __sb.Append(TotalSpended);
      }
      if (__isset.lastRewardRecieved) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastRewardRecieved: ");
        __sb.Append(LastRewardRecieved);
      }
      // As in Write, a flagged but null collection is left out entirely rather than printed as
      // null.
      if (Heroes != null && __isset.heroes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Heroes: ");
        TCollections.ToStringAppend(Heroes, __sb);
      }
      if (BoughtHeroes != null && __isset.boughtHeroes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BoughtHeroes: ");
        TCollections.ToStringAppend(BoughtHeroes, __sb);
      }
      if (FarmHeroes != null && __isset.farmHeroes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FarmHeroes: ");
        TCollections.ToStringAppend(FarmHeroes, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
