/*
 * Carries the same four saved fields as the other item shops (seed, BoughtItmes, timestamp,
 * refresh count), plus their Thrift encoding and settings taken from the goblin entry of the shop
 * settings. Setters raise per-field flags in __isset, and those flags decide what Write sends,
 * what ToString prints and what GetHashCode mixes in. Read and Write agree on ids 1 to 4, with a
 * stop marker ending each struct. Unlike the level-gated shop, isAvailable is a constant false, so
 * no game state opens it.
 */
namespace NetworkProtocol.Shops {
  // 自定义的逻辑start
  [System.Serializable]
  // 自定义的逻辑end
  public class GoblinShop : ShopItems, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IShop
  {
    // 自定义的逻辑start
    public Balance.ShopSettings Settings => B.gameSettings.shops.goblin;
    /// <summary>
    /// A constant false, so nothing that checks availability will ever open this shop.
    /// </summary>
    public bool isAvailable => false;

    public void OnRefreshed() {

    }
    // 自定义的逻辑end

    // ============================== 以下是原始定义 ==============================
    private int _seed;
    /// <summary>
    /// Null until assigned or read; the list is exposed directly, so callers that add to it change
    /// the saved state without touching the flag.
    /// </summary>
    private System.Collections.Generic.List<int> _boughtItmes;
    private long _timestamp;
    private int _refreshTimes;

    [UnityEngine.SerializeField]
    public int Seed
    {
      get
      {
        return _seed;
      }
      // Setting a field also sets its flag, so a later Write includes the value even if it equals
      // the default.
      set
      {
        __isset.seed = true;
        _seed = value;
      }
    }

    [UnityEngine.SerializeField]
    public System.Collections.Generic.List<int> BoughtItmes
    {
      get
      {
        return _boughtItmes;
      }
      set
      {
        __isset.boughtItmes = true;
        _boughtItmes = value;
      }
    }

    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get
      {
        return _timestamp;
      }
      set
      {
        __isset.timestamp = true;
        _timestamp = value;
      }
    }

    [UnityEngine.SerializeField]
    public int RefreshTimes
    {
      get
      {
        return _refreshTimes;
      }
      set
      {
        __isset.refreshTimes = true;
        _refreshTimes = value;
      }
    }


    /// <summary>
    /// Flags start false on a new instance and only ever move to true here, since no member shown
    /// clears them.
    /// </summary>
    [System.NonSerialized]
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool seed;
      public bool boughtItmes;
      public bool timestamp;
      public bool refreshTimes;
    }

    public GoblinShop Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    /// <summary>
    /// Read leaves any field it does not find untouched, so earlier values and flags survive into
    /// the result.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop ends only on a Stop field type; every other header is either decoded or
        // skipped.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A matching id with the wrong wire type is skipped, so the old value and flag stay as
            // they were.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Seed = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // The old list, if any, is dropped for a new one, and exactly the count in the
                // list header is read.
                BoughtItmes = new System.Collections.Generic.List<int>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  int _elem6;
                  _elem6 = iprot.ReadI32();
                  BoughtItmes.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RefreshTimes = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unrecognised ids are skipped by their wire type, so input with extra fields does not
          // break parsing.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GoblinShop");
      oprot.WriteStructBegin(struc);
      // The same TField object is refilled for each field before WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.seed) {
        field.Name = "seed";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Seed);
        oprot.WriteFieldEnd();
      }
      // An unflagged or null list produces no field at all, so a reader keeps whatever list it
      // already had.
      if (BoughtItmes != null && __isset.boughtItmes) {
        field.Name = "boughtItmes";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, BoughtItmes.Count));
          foreach (int _iter7 in BoughtItmes)
          {
            oprot.WriteI32(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.refreshTimes) {
        field.Name = "refreshTimes";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefreshTimes);
        oprot.WriteFieldEnd();
      }
      // The stop marker lets Read on the other side end its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GoblinShop;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Equality ignores the flags, so two instances with different flags can still compare equal.
      return System.Object.Equals(Seed, other.Seed)
        && Thrift.Collections.TCollections.Equals(BoughtItmes, other.BoughtItmes)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(RefreshTimes, other.RefreshTimes);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Multiplies the running value by 397 and xors in each set field, with 0 for unset ones;
        // with only RefreshTimes = 2 set, the first three steps stay 0 and the result is 2.
        hashcode = (hashcode * 397) ^ (!__isset.seed ? 0 : (Seed.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.boughtItmes ? 0 :  Thrift.Collections.TCollections.GetHashCode(BoughtItmes));
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : (Timestamp.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.refreshTimes ? 0 : (RefreshTimes.GetHashCode()));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GoblinShop(");
      // Separators go only between printed fields, so a shop with nothing set prints GoblinShop().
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
        Thrift.Collections.TCollections.ToStringAppend(BoughtItmes, __sb);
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
