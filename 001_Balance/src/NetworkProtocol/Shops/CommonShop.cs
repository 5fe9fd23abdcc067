/*
 * Holds the common shop's state (seed, bought item ids, timestamp, refresh count) with the same
 * flag-driven Thrift read and write rules as the arena shop, and adds pricing and refresh
 * notification. SetPrices overrides the ShopItems method. The item returned by
 * items.RandomChoice(rnd) gets a crystal price, and every other soul gem item gets a gold price
 * derived from its base gold price. OnRefreshed raises a one-shot flag and fires OnShopRefreshed.
 * WasRefreshed reads and clears the flag, so a poller sees any number of refreshes between two
 * polls as a single true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using NetworkProtocol.Shops;

namespace NetworkProtocol.Shops {
  [Serializable]
  public class CommonShop : ShopItems, TAbstractBase, TBase, IShop
  {
    private int _seed;
    private List<int> _boughtItmes;
    private long _timestamp;
    private int _refreshTimes;
    
    [NonSerialized]
    public CommonShop.Isset __isset;
    [Serializable]
    public struct Isset {
      public bool seed;
      public bool boughtItmes;
      public bool timestamp;
      public bool refreshTimes;
    }
    
    public delegate void OnShopRefreshedDelegate();

    /// <summary>
    /// Add and remove take a lock on this so two concurrent subscriptions cannot overwrite each
    /// other's read-modify-write. Each change builds a new combined delegate and stores it.
    /// </summary>
    public event OnShopRefreshedDelegate OnShopRefreshed{
        add {
            lock(this){
                OnShopRefreshedDelegate d = onShopRefreshed;
                onShopRefreshed = d + value;
            }
        }
        remove {
            lock(this){
                onShopRefreshed = onShopRefreshed - value;
            }
        }
    }

    /// <summary>
    /// Starts as an empty handler, so OnRefreshed can invoke it without a null check even when
    /// nothing has subscribed. Removing subscribers never drops this initial entry.
    /// </summary>
    private OnShopRefreshedDelegate onShopRefreshed = ()=>{};
    /// <summary>
    /// Set by OnRefreshed and cleared by WasRefreshed.
    /// </summary>
    private bool refreshed = false;

    public CommonShop() {
    }
    /// <summary>
    /// Evaluated on every read, returning the common entry of gameSettings.shops.
    /// </summary>
    public Balance.ShopSettings Settings{ get { return B.gameSettings.shops.common; } }
    
    /// <summary>
    /// The common shop has no unlock condition.
    /// </summary>
    public bool isAvailable { get { return true; } }
    
    /// <summary>
    /// The loop skips the chosen item by reference, so that instance keeps its crystal price and is
    /// not repriced in gold. Items that are neither chosen nor soul gems keep the price they came
    /// in with.
    /// </summary>
    protected override void SetPrices(List<Balance.StoreItemInstance> items, Random rnd)
    {
        var soulgemItem = items.RandomChoice(rnd);

        // The crystal price is computed from the item's current price, so it has to be taken
        // before that price is overwritten here.
        soulgemItem.price = GetCrystalPrice(soulgemItem);

        foreach(var item in items)
        {
            if(item == soulgemItem)
                continue;

            if(item.item.item is Balance.SoulGemItem)
                item.price = GetGoldPrice(item);
        }
    }

    /// <summary>
    /// Scales the item's current price amount by the soul gem or the common crystal multiplier and
    /// casts to int, dropping any fraction. For example, an amount of 7 with a multiplier of 1.5
    /// gives 10.5, stored as 10. The result is always in crystals, whatever currency the item had
    /// before.
    /// </summary>
    private Currency GetCrystalPrice(Balance.StoreItemInstance item)
    {
        Currency price = new Currency();
        if(item.item.item is Balance.SoulGemItem)
        {
            price.Free = (int)(item.price.Amount * B.gameSettings.shops.soulgemItemCrystalPriceMultiplyer);
        }
        else
        {
            price.Free = (int)(item.price.Amount * B.gameSettings.shops.commonItemCrystalPriceMultiplyer);
        }

        price.Type = CurrencyType.Crystals;

        return price;
    }

    /// <summary>
    /// Multiplies the conversion rate, the item's gold price, its quantity and the soul gem gold
    /// multiplier, then casts to long. With rate 2, gold price 10, quantity 3 and multiplier 1.5,
    /// that gives 90. Only soul gem items get an amount; other items keep the Currency default for
    /// Free but still take iShop.Settings.currencyType. SetPrices only calls this for soul gem
    /// items.
    /// </summary>
    private Currency GetGoldPrice(Balance.StoreItemInstance item)
    {
        Currency price = new Currency();
        if(item.item.item is Balance.SoulGemItem)
        {
            price.Free = (long)(iShop.Settings.convertRate * item.item.item.goldPrice * item.item.amount * B.gameSettings.shops.soulgemItemGoldPriceMultiplayer);
        }

        price.Type = iShop.Settings.currencyType;

        return price;
    }

    /// <summary>
    /// Read and clear: returns true once after one or more OnRefreshed calls, then false until the
    /// next refresh.
    /// </summary>
    public bool WasRefreshed()
    {
        bool tmp = refreshed;
        refreshed = false;
        return tmp;
    }

    /// <summary>
    /// The flag is set before handlers run, so a handler that calls WasRefreshed sees true and
    /// consumes it.
    /// </summary>
    public void OnRefreshed() { 
      refreshed = true;
      onShopRefreshed();
    }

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
    /// Assigning null still raises the flag, but Write and ToString skip the field while it is
    /// null.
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
    public CommonShop Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy(this);
    }
    
    /// <summary>
    /// Unknown ids and mismatched wire types are skipped. Fields absent from the input keep their
    /// current values and flags, and the setters mark every field that is read as present.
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
                // A new list replaces any earlier one, so a second read does not append to old
                // contents.
                BoughtItmes = new List<int>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  int _elem18 = 0;
                  _elem18 = iprot.ReadI32();
                  BoughtItmes.Add(_elem18);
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
    /// Writes set fields in id order, followed by the Stop marker. The list must also be non-null,
    /// since its Count is read.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CommonShop");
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
      if (BoughtItmes != null && __isset.boughtItmes) {
        field.Name = "boughtItmes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BoughtItmes.Count));
          foreach (int _iter19 in BoughtItmes)
          {
            oprot.WriteI32(_iter19);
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
      var other = that as CommonShop;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Seed, other.Seed)
        && TCollections.Equals(BoughtItmes, other.BoughtItmes)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(RefreshTimes, other.RefreshTimes);
    }
    
    /// <summary>
    /// Folds the fields with the same multiply-by-397 and XOR steps, with unset fields contributing
    /// 0. With only RefreshTimes set to 4, every earlier step stays 0 and the result is 4.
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
      StringBuilder __sb = new StringBuilder("CommonShop(");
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
