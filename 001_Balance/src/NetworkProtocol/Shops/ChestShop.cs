/*
 * Holds the chest shop's timers and counts for bronze, gold and magic chests and moves them to and
 * from a Thrift protocol, marking each field present in __isset whenever its setter runs.
 * Alongside these stored fields it exposes live values (refill lock, consumed and available
 * amounts, time to next refill) and two update events. All of these forward to a ChestShopManager
 * supplied through SetManager. Reading or writing the protocol never touches the manager, and the
 * forwarding members never touch the stored fields. SetManager has to run before any forwarding
 * member is used.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using NetworkProtocol.Shops;

namespace NetworkProtocol.Shops {
  [Serializable]
  public class ChestShop : TAbstractBase, TBase
  {
    /// <summary>
    /// Timers are nested Thrift structs; Read creates a new instance for each one present on the
    /// wire.
    /// </summary>
    private ConsumptionTimer _bronzeChestTimer;
    private ConsumptionTimer _goldChestTimer;
    private ConsumptionTimer _magicChestTimer;
    private long _bronzeChestCount;
    private long _goldChestCount;
    private long _magicChestCount;

    /// <summary>
    /// Flags recording which fields hold a value, tested by Write, ToString and GetHashCode.
    /// NonSerialized keeps .NET runtime serialization from carrying them.
    /// </summary>
    [NonSerialized]
    public ChestShop.Isset __isset;
    [Serializable]
    public struct Isset {
      public bool bronzeChestTimer;
      public bool goldChestTimer;
      public bool magicChestTimer;
      public bool bronzeChestCount;
      public bool goldChestCount;
      public bool magicChestCount;
    }

    public ChestShop() {
    }

    /// <summary>
    /// Subscribing attaches the handler directly to the bronze entry of the current manager, so a
    /// later SetManager call leaves existing handlers on the old manager. Throws
    /// NullReferenceException if no manager has been set.
    /// </summary>
    public event RenewableGoodsManager.OnValueUpdateDelegate OnFreeBronzeChestUpdate
    {
      add { ChestShopManager.bronze.OnValueUpdate += value; }
      remove { ChestShopManager.bronze.OnValueUpdate -= value; }
    }

    /// <summary>
    /// Forwards to the gold entry in the same way as the bronze event; there is no matching event
    /// for magic chests.
    /// </summary>
    public event RenewableGoodsManager.OnValueUpdateDelegate OnFreeGoldChestUpdate
    {
      add { ChestShopManager.gold.OnValueUpdate += value; }
      remove { ChestShopManager.gold.OnValueUpdate -= value; }
    }

    /// <summary>
    /// Not a protocol field: Read, Write, Equals, GetHashCode and ToString all ignore it, and Read
    /// leaves it untouched.
    /// </summary>
    private ChestShopManager  ChestShopManager;

    /// <summary>
    /// Replaces the manager consulted by every forwarding member. Handlers already added through
    /// the events are not moved.
    /// </summary>
    public void SetManager(ChestShopManager manager)
    {
      ChestShopManager = manager;
    }

    /// <summary>
    /// Each of these getters reads the manager on every access, so values are current, but a null
    /// manager makes them throw. Consumed and available amounts come from the timers held by the
    /// manager, not from the BronzeChestTimer field below.
    /// </summary>
    public bool IsBronzeChestRefillLocked { get { return ChestShopManager.bronze.IsRefillLocked; } }

    public int BronzeChestConsumedCount { get { return ChestShopManager.bronze.Timer.Consumed; } }

    public TimeSpan TimeUntilNextRefillBronze { get { return ChestShopManager.bronze.TimeUntilNextRefill; } }

    public TimeSpan TimeUntilNextRefillGold { get { return ChestShopManager.gold.TimeUntilNextRefill; } }

    public TimeSpan TimeUntilNextRefillMagic { get { return ChestShopManager.magic.TimeUntilNextRefill; } }

    public int BronzeChestAvailableAmount { get { return ChestShopManager.bronze.Timer.Value; } }

    public int GoldChestAvailableAmount { get { return ChestShopManager.gold.Timer.Value; } }

    /// <summary>
    /// Assigning marks the field present even when the value is null; Write still omits it because
    /// it also checks for null.
    /// </summary>
    [UnityEngine.SerializeField]
    public ConsumptionTimer BronzeChestTimer {
      get {
        return _bronzeChestTimer;
      }
      set {
        __isset.bronzeChestTimer = true;
        this._bronzeChestTimer = value;
      }
    }

    [UnityEngine.SerializeField]
    public ConsumptionTimer GoldChestTimer {
      get {
        return _goldChestTimer;
      }
      set {
        __isset.goldChestTimer = true;
        this._goldChestTimer = value;
      }
    }

    [UnityEngine.SerializeField]
    public ConsumptionTimer MagicChestTimer {
      get {
        return _magicChestTimer;
      }
      set {
        __isset.magicChestTimer = true;
        this._magicChestTimer = value;
      }
    }

    /// <summary>
    /// Counts travel as 64-bit values on the wire, unlike the int amounts reported through the
    /// manager.
    /// </summary>
    [UnityEngine.SerializeField]
    public long BronzeChestCount {
      get {
        return _bronzeChestCount;
      }
      set {
        __isset.bronzeChestCount = true;
        this._bronzeChestCount = value;
      }
    }

    [UnityEngine.SerializeField]
    public long GoldChestCount {
      get {
        return _goldChestCount;
      }
      set {
        __isset.goldChestCount = true;
        this._goldChestCount = value;
      }
    }

    [UnityEngine.SerializeField]
    public long MagicChestCount {
      get {
        return _magicChestCount;
      }
      set {
        __isset.magicChestCount = true;
        this._magicChestCount = value;
      }
    }

    /// <summary>
    /// Deep copy
    /// </summary>
    /// <returns>Copy</returns>
    public ChestShop Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    /// <summary>
    /// Loops until the Stop marker. Ids 1 and 3 to 7 are recognised. Id 2 has no case, so, like any
    /// unknown id or a known id with the wrong wire type, it is skipped. Fields missing from the
    /// input keep their current values and flags.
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
            if (field.Type == TType.Struct) {
              // The setter raises the flag before the nested Read runs, so the timer counts as
              // present even if all of its own fields are absent.
              BronzeChestTimer = new ConsumptionTimer();
              BronzeChestTimer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              GoldChestTimer = new ConsumptionTimer();
              GoldChestTimer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              MagicChestTimer = new ConsumptionTimer();
              MagicChestTimer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              BronzeChestCount = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              GoldChestCount = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              MagicChestCount = iprot.ReadI64();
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
    /// Emits only fields whose flags are set (and, for timers, that are non-null), in id order 1,
    /// 3, 4, 5, 6, 7, followed by the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ChestShop");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (BronzeChestTimer != null && __isset.bronzeChestTimer) {
        field.Name = "bronzeChestTimer";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        BronzeChestTimer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GoldChestTimer != null && __isset.goldChestTimer) {
        field.Name = "goldChestTimer";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        GoldChestTimer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (MagicChestTimer != null && __isset.magicChestTimer) {
        field.Name = "magicChestTimer";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        MagicChestTimer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.bronzeChestCount) {
        field.Name = "bronzeChestCount";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(BronzeChestCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.goldChestCount) {
        field.Name = "goldChestCount";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(GoldChestCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.magicChestCount) {
        field.Name = "magicChestCount";
        field.Type = TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MagicChestCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    
    /// <summary>
    /// Compares all six values regardless of flags. Timers use their own Equals through
    /// Object.Equals, which also treats two nulls as equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ChestShop;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(BronzeChestTimer, other.BronzeChestTimer)
        && System.Object.Equals(GoldChestTimer, other.GoldChestTimer)
        && System.Object.Equals(MagicChestTimer, other.MagicChestTimer)
        && System.Object.Equals(BronzeChestCount, other.BronzeChestCount)
        && System.Object.Equals(GoldChestCount, other.GoldChestCount)
        && System.Object.Equals(MagicChestCount, other.MagicChestCount);
    }
    
    /// <summary>
    /// Multiplies by 397 and XORs over the six fields in id order. A field contributes 0 when unset
    /// or, for timers, when null. With only MagicChestCount set to 3, every earlier step stays 0
    /// and the result is 3.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.bronzeChestTimer ? 0 : (BronzeChestTimer == null ? 0 : BronzeChestTimer.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.goldChestTimer ? 0 : (GoldChestTimer == null ? 0 : GoldChestTimer.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.magicChestTimer ? 0 : (MagicChestTimer == null ? 0 : MagicChestTimer.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.bronzeChestCount ? 0 : (BronzeChestCount.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.goldChestCount ? 0 : (GoldChestCount.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.magicChestCount ? 0 : (MagicChestCount.GetHashCode()));
      }
      return hashcode;
    }
    
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ChestShop(");
      // Tracks whether ", " must precede the next field, so skipped fields leave no stray
      // separators; nested timers print through their own ToString.
      bool __first = true;
      if (BronzeChestTimer != null && __isset.bronzeChestTimer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BronzeChestTimer: ");
        __sb.Append(BronzeChestTimer == null ? "<null>" : BronzeChestTimer.ToString());
      }
      if (GoldChestTimer != null && __isset.goldChestTimer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoldChestTimer: ");
        __sb.Append(GoldChestTimer == null ? "<null>" : GoldChestTimer.ToString());
      }
      if (MagicChestTimer != null && __isset.magicChestTimer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MagicChestTimer: ");
        __sb.Append(MagicChestTimer == null ? "<null>" : MagicChestTimer.ToString());
      }
      if (__isset.bronzeChestCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BronzeChestCount: ");
        __sb.Append(BronzeChestCount);
      }
      if (__isset.goldChestCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoldChestCount: ");
        __sb.Append(GoldChestCount);
      }
      if (__isset.magicChestCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MagicChestCount: ");
        __sb.Append(MagicChestCount);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
