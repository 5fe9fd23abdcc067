/*
 * Stores the soul shop's state, a seed, the bought entries, a timestamp and a refresh count, and
 * moves it to and from a Thrift protocol as a struct with fields 1 to 4. Each property setter
 * marks its field in __isset. Write emits a field only when marked, and the list only when it is
 * also not null, so a zero set through a property is written while an untouched zero is not. Read
 * decodes through the same setters. The other part of this partial class supplies Settings,
 * isAvailable and OnRefreshed for IShop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Shops
{
  [Serializable]
  public partial class SoulShop : ShopItems, TAbstractBase, TBase, IShop
  {
    /// <summary>
    /// Backing fields. Writing them directly skips the __isset marks that Write, GetHashCode and
    /// ToString rely on.
    /// </summary>
    private int _seed;
    private List<int> _boughtItmes;
    private long _timestamp;
    private int _refreshTimes;

    [UnityEngine.SerializeField]
    public int Seed
    {
      get { return _seed; }
      set { __isset.seed = true; _seed = value; }
    }

    [UnityEngine.SerializeField]
    public List<int> BoughtItmes
    {
      get { return _boughtItmes; }
      set { __isset.boughtItmes = true; _boughtItmes = value; }
    }

    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get { return _timestamp; }
      set { __isset.timestamp = true; _timestamp = value; }
    }

    [UnityEngine.SerializeField]
    public int RefreshTimes
    {
      get { return _refreshTimes; }
      set { __isset.refreshTimes = true; _refreshTimes = value; }
    }


    /// <summary>
    /// NonSerialized keeps the marks out of serializers that honour it, so such a restored object
    /// has every mark false and Write emits an empty struct.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool seed;
      public bool boughtItmes;
      public bool timestamp;
      public bool refreshTimes;
    }

    public SoulShop() {
    }

    public SoulShop Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SoulShop>(this);
    }

    /// <summary>
    /// Reads field by field until the Stop marker. A known ID with the wrong wire type, and any
    /// unknown ID, is skipped. A field that never arrives keeps its current value and mark.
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
              Seed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // The list is replaced, not appended to: reading [3, 7] into an object holding [1]
                // leaves [3, 7] and marks it set.
                BoughtItmes = new List<int>();
                TList _list59 = iprot.ReadListBegin();
                for( int _i59 = 0; _i59 < _list59.Count; ++_i59)
                {
                  int _elem59;
                  _elem59 = iprot.ReadI32();
                  BoughtItmes.Add(_elem59);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              RefreshTimes = iprot.ReadI32();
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
      TStruct struc = new TStruct("SoulShop");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Seed, Timestamp and RefreshTimes are value types, so only the mark decides: Seed set to 0
      // through the property is written as 0.
      if (__isset.seed) {
        field.Name = "seed";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Seed);
        oprot.WriteFieldEnd();
      }
      // A marked but null list is omitted, so the reader leaves BoughtItmes as it was.
      if (BoughtItmes != null && __isset.boughtItmes) {
        field.Name = "boughtItmes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header records the element type I32 and the count, e.g. TList(I32, 2) for [3,
          // 7], before each value is written.
          oprot.WriteListBegin(new TList(TType.I32, BoughtItmes.Count));
          foreach (int _iter60 in BoughtItmes)
          {
            oprot.WriteI32(_iter60);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.refreshTimes) {
        field.Name = "refreshTimes";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefreshTimes);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SoulShop;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares all four values, the list through TCollections.Equals, without consulting the
      // isset marks.
      return System.Object.Equals(Seed, other.Seed)
        && TCollections.Equals(BoughtItmes, other.BoughtItmes)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(RefreshTimes, other.RefreshTimes);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs the next field's hash, or 0 if unmarked. With only
        // Seed = 5 set: 5, then 1985, 788045 and finally 312853865. Unchecked lets larger values
        // wrap instead of throwing.
        hashcode = (hashcode * 397) ^ ((__isset.seed) ? Seed.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.boughtItmes && BoughtItmes != null) ? TCollections.GetHashCode(BoughtItmes) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timestamp) ? Timestamp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.refreshTimes) ? RefreshTimes.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("SoulShop(");
      bool __first = true;
      // Unmarked fields are left out, and commas go only between printed ones, for example
      // SoulShop(Seed: 5, RefreshTimes: 2).
      if (__isset.seed) { __sb.Append(__first ? "" : ", ").Append("Seed: "); __sb.Append(Seed); __first = false; }
      if (BoughtItmes != null && __isset.boughtItmes) { __sb.Append(__first ? "" : ", ").Append("BoughtItmes: "); TCollections.ToStringAppend(BoughtItmes, __sb); __first = false; }
      if (__isset.timestamp) { __sb.Append(__first ? "" : ", ").Append("Timestamp: "); __sb.Append(Timestamp); __first = false; }
      if (__isset.refreshTimes) { __sb.Append(__first ? "" : ", ").Append("RefreshTimes: "); __sb.Append(RefreshTimes); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
