/*
 * Wraps one serialized ConsumptionTimer and adds live queries that read the energy purchase count
 * and the daily cap through a ShopManager. SetManager has to run before CanBuyEnergy,
 * TodayEnergyBoughtTimes or the OnBuyCountRestoreTimerUpdate event is used, because each of them
 * dereferences that manager. Those queries read the manager's energyBuyCountRestoreTimer rather
 * than this object's EnergyBuyCountRestoreTimer property, which only the Thrift members handle.
 */
namespace NetworkProtocol.Shops {
  // 自定义的逻辑start
  [System.Serializable]
  // 自定义的逻辑end
  public class EnergyShop : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    // 自定义的逻辑start
    private ShopManager ShopManager;

    /// <summary>
    /// Handlers are attached directly to the manager's timer, so nothing is stored here, and
    /// removing a handler needs the same manager to still be set.
    /// </summary>
    public event RenewableGoodsManager.OnValueUpdateDelegate OnBuyCountRestoreTimerUpdate
    {
      add
      {
        ShopManager.energyBuyCountRestoreTimer.OnValueUpdate += value;
      }

      remove
      {
        ShopManager.energyBuyCountRestoreTimer.OnValueUpdate -= value;
      }
    }

    /// <summary>
    /// Replaces any earlier manager; later queries and event subscriptions go through the new one.
    /// </summary>
    public void SetManager(ShopManager manager)
    {
      ShopManager = manager;
    }

    /// <summary>
    /// True while purchases used stay below the cap for the current VIP status; with a cap of 3, a
    /// count of 2 gives true and a count of 3 gives false.
    /// </summary>
    public bool CanBuyEnergy => ShopManager.energyBuyCountRestoreTimer.Timer.Consumed < B.gameSettings.vip[R.profile.VipStatus].restoreEnergyTimes;

    public int TodayEnergyBoughtTimes => ShopManager.energyBuyCountRestoreTimer.Timer.Consumed;

    /// <summary>
    /// Takes the VIP status as a parameter, so callers can look up the cap for any tier, not just
    /// the profile's own.
    /// </summary>
    public int MaxEnergyBoughtTimesPerDay(VipStatus vipStatus) => B.gameSettings.vip[vipStatus].restoreEnergyTimes;
    // 自定义的逻辑end

    // ============================== 以下是原始定义 ==============================
    private ConsumptionTimer _energyBuyCountRestoreTimer;

    [UnityEngine.SerializeField]
    public ConsumptionTimer EnergyBuyCountRestoreTimer
    {
      get
      {
        return _energyBuyCountRestoreTimer;
      }
      set
      {
        __isset.energyBuyCountRestoreTimer = true;
        _energyBuyCountRestoreTimer = value;
      }
    }


    /// <summary>
    /// Holds a single flag; the timer is written only when this flag is set and the timer is
    /// non-null.
    /// </summary>
    [System.NonSerialized]
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool energyBuyCountRestoreTimer;
    }

    public EnergyShop Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A nested struct is read by creating a new ConsumptionTimer and letting it consume
            // its own fields up to its own stop marker.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              EnergyBuyCountRestoreTimer = new ConsumptionTimer();
              EnergyBuyCountRestoreTimer.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EnergyShop");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Delegates the body to the timer's Write, which must close its own struct so that this
      // struct's field end and stop follow correctly.
      if (EnergyBuyCountRestoreTimer != null && __isset.energyBuyCountRestoreTimer) {
        field.Name = "energyBuyCountRestoreTimer";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        EnergyBuyCountRestoreTimer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EnergyShop;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // The static Object.Equals returns true when both timers are null, otherwise it defers to
      // the timer's Equals.
      return System.Object.Equals(EnergyBuyCountRestoreTimer, other.EnergyBuyCountRestoreTimer);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // A timer that is flagged but null still hashes to 0, the same as an unset one.
        hashcode = (hashcode * 397) ^ (!__isset.energyBuyCountRestoreTimer ? 0 : ((EnergyBuyCountRestoreTimer == null) ? 0 : EnergyBuyCountRestoreTimer.GetHashCode()));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("EnergyShop(");
      bool __first = true;
      if (EnergyBuyCountRestoreTimer != null && __isset.energyBuyCountRestoreTimer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyBuyCountRestoreTimer: ");
        __sb.Append(EnergyBuyCountRestoreTimer== null ? "<null>" : EnergyBuyCountRestoreTimer.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
