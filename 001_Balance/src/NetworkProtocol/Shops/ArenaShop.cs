/*
 * Holds the arena shop's state (seed, bought item ids, timestamp, refresh count) and moves it to
 * and from a Thrift protocol. Every property setter also raises the matching flag in __isset.
 * Write, ToString and GetHashCode consult those flags, so only fields that were assigned or read
 * from the wire are emitted. Read fills the fields through the setters, which is how a decoded
 * object ends up with its flags raised. Settings and isAvailable compute their values on every
 * access and store nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace NetworkProtocol.Shops {
  [Serializable]
  public class ArenaShop : ShopItems, TAbstractBase, TBase, IShop
  {
    private int _seed;
    private List<int> _boughtItmes;
    private long _timestamp;
    private int _refreshTimes;
    
    /// <summary>
    /// Records which fields hold a value. Write and ToString test these flags, not whether a value
    /// differs from its default. NonSerialized keeps .NET runtime serialization from carrying them.
    /// </summary>
    [NonSerialized]
    public ArenaShop.Isset __isset;
    [Serializable]
    public struct Isset {
      public bool seed;
      public bool boughtItmes;
      public bool timestamp;
      public bool refreshTimes;
    }
    
    public ArenaShop() {
    }
    /// <summary>
    /// Evaluated on every read, so it reflects whatever arena entry gameSettings.shops holds at
    /// that moment.
    /// </summary>
    public Balance.ShopSettings Settings{ get { return B.gameSettings.shops.arena; } }
    
    /// <summary>
    /// Compares R.profile.Level with bardelUnlockLevel, and equality counts: with a threshold of
    /// 10, a level of 10 already makes the shop available.
    /// </summary>
    public bool isAvailable { get { return R.profile.Level >= B.gameSettings.bardelUnlockLevel; } }
    
    /// <summary>
    /// The arena shop keeps no refresh flag and raises no event when refreshed.
    /// </summary>
    public void OnRefreshed() {}
    /// <summary>
    /// Assigning any value, even 0, marks the seed as present so that Write sends it.
    /// </summary>
    [UnityEngine.SerializeField]
    public int Seed
    {
      get {
        return _seed;
      }
      set {
        __isset.seed = true;
        this._seed = value;
      }
    }
    
    /// <summary>
    /// Stores the list reference as given. Assigning null still raises the flag, but Write and
    /// ToString skip the field while it is null.
    /// </summary>
    [UnityEngine.SerializeField]
    public List<int> BoughtItmes
    {
      get {
        return _boughtItmes;
      }
      set {
        __isset.boughtItmes = true;
        this._boughtItmes = value;
      }
    }
    
    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get {
        return _timestamp;
      }
      set {
        __isset.timestamp = true;
        this._timestamp = value;
      }
    }
    
    [UnityEngine.SerializeField]
    public int RefreshTimes
    {
      get {
        return _refreshTimes;
      }
      set {
        __isset.refreshTimes = true;
        this._refreshTimes = value;
      }
    }
    
    /// <summary>
    /// Deep copy
    /// </summary>
    /// <returns>Copy</returns>
    public ArenaShop Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy(this);
    }
    
    /// <summary>
    /// Reads fields until the Stop marker. An unknown id, or a known id with an unexpected wire
    /// type, is skipped rather than rejected. Fields absent from the input keep their current
    /// values and flags.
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
                // A fresh list replaces any earlier one, so reading twice does not append to old
                // contents.
                BoughtItmes = new List<int>();
                TList _list24 = iprot.ReadListBegin();
                for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
                {
                  int _elem26 = 0;
                  _elem26 = iprot.ReadI32();
                  BoughtItmes.Add(_elem26);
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
    
    /// <summary>
    /// Writes each field in id order, but only when its flag is set. It then writes the Stop marker
    /// that Read relies on to end its loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ArenaShop");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.seed) {
        field.Name = "seed";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Seed);
        oprot.WriteFieldEnd();
      }
      // The flag alone does not guarantee a list, so the null check is needed before Count is
      // read.
      if (BoughtItmes != null && __isset.boughtItmes) {
        field.Name = "boughtItmes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BoughtItmes.Count));
          foreach (int _iter27 in BoughtItmes)
          {
            oprot.WriteI32(_iter27);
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
    
    /// <summary>
    /// Compares all four values whether or not their flags are set; the list is compared by
    /// contents through TCollections.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ArenaShop;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Seed, other.Seed)
        && TCollections.Equals(BoughtItmes, other.BoughtItmes)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(RefreshTimes, other.RefreshTimes);
    }
    
    /// <summary>
    /// Folds each field by multiplying by 397 and then XORing, using 0 for unset fields. With only
    /// Seed set to 5, the steps give 5, 1985, 788045 and then 312853865. unchecked lets larger
    /// products wrap instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.seed ? 0 : (Seed.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.boughtItmes ? 0 : (TCollections.GetHashCode(BoughtItmes)));
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : (Timestamp.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.refreshTimes ? 0 : (RefreshTimes.GetHashCode()));
      }
      return hashcode;
    }
    
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ArenaShop(");
      // Tracks whether a ", " separator is needed before the next field, so unset fields leave no
      // stray commas.
      bool __first = true;
      if (__isset.seed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Seed: ");
        __sb.Append(Seed);
      }
      if (BoughtItmes != null && __isset.boughtItmes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BoughtItmes: ");
        TCollections.ToStringAppend(BoughtItmes, __sb);
      }
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (__isset.refreshTimes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RefreshTimes: ");
        __sb.Append(RefreshTimes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
