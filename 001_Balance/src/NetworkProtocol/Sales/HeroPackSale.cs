/*
 * Tracks one hero pack sale offered to the player: references to its sale settings and card, the
 * time it started, how many times it was bought and claimed, whether its start window was shown,
 * and a pack index. It uses the same Thrift pattern as the other protocol structs: setters raise
 * __isset flags, Read stores incoming fields through those setters, and Write and ToString emit
 * only flagged fields. IsActive and CanBeClaimed work out the sale's state from the start time and
 * the counters. The sale and card properties turn the two BalanceRef fields into typed balance
 * objects.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace NetworkProtocol.Sales
{
  [Serializable]
	public class HeroPackSale : TAbstractBase, TBase
	{
    private BalanceRef _saleRef;
    private BalanceRef _cardRef;
    private long _startTimestamp;
    private int _boughtTimes;
    private int _claimedTimes;
    private bool _startWindowShowed;
    private int _packIndex;

    [NonSerialized]
    public Isset __isset;

    public HeroPackSale()
    {
    }

    /// <summary>
    /// Active while less than the configured activeSaleDuration has passed since StartTimestamp and
    /// nothing has been bought yet. The comparison is strict, so the sale is over at exactly the
    /// duration. Example: with a 24-hour duration, a sale started 23 hours before currentTimeUtc
    /// with BoughtTimes 0 is active; at 25 hours, or with BoughtTimes 1, it is not.
    /// </summary>
    public bool IsActive(DateTime currentTimeUtc)
    {
      return currentTimeUtc - StartTimestamp.ToDateTimeFromUnixTimestamp() < B.gameSettings.sales.heroPackSale.activeSaleDuration.timeSpan && BoughtTimes == 0;
    }

    /// <summary>
    /// True while purchases outnumber claims: BoughtTimes 2 with ClaimedTimes 1 gives true, while 1
    /// with 1 gives false.
    /// </summary>
    public bool CanBeClaimed { get { return BoughtTimes > ClaimedTimes; } }

    /// <summary>
    /// Reading casts SaleRef.obj with as, so it yields null when the referenced object is another
    /// type; writing goes through the SaleRef setter and so also raises its __isset flag.
    /// </summary>
    public Balance.HeroPackSaleSettings sale { get { return SaleRef.obj as Balance.HeroPackSaleSettings; } set { SaleRef = value; } }
    /// <summary>
    /// Same pattern for the card, through CardRef.
    /// </summary>
    public Balance.Card card { get { return CardRef.obj as Balance.Card; } set { CardRef = value; } }

    [UnityEngine.SerializeField]
    public BalanceRef SaleRef
    {
      get { return _saleRef; }
      set
      {
        __isset.saleRef = true;
        _saleRef = value;
      }
    }

    [UnityEngine.SerializeField]
    public BalanceRef CardRef
    {
      get { return _cardRef; }
      set
      {
        __isset.cardRef = true;
        _cardRef = value;
      }
    }

    /// <summary>
    /// Stored as a long and converted by ToDateTimeFromUnixTimestamp only inside IsActive.
    /// </summary>
    [UnityEngine.SerializeField]
    public long StartTimestamp
    {
      get { return _startTimestamp; }
      set
      {
        __isset.startTimestamp = true;
        _startTimestamp = value;
      }
    }

    [UnityEngine.SerializeField]
    public int BoughtTimes
    {
      get { return _boughtTimes; }
      set
      {
        __isset.boughtTimes = true;
        _boughtTimes = value;
      }
    }

    [UnityEngine.SerializeField]
    public int ClaimedTimes
    {
      get { return _claimedTimes; }
      set
      {
        __isset.claimedTimes = true;
        _claimedTimes = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool StartWindowShowed
    {
      get { return _startWindowShowed; }
      set
      {
        __isset.startWindowShowed = true;
        _startWindowShowed = value;
      }
    }

    [UnityEngine.SerializeField]
    public int PackIndex
    {
      get { return _packIndex; }
      set
      {
        __isset.packIndex = true;
        _packIndex = value;
      }
    }

    public HeroPackSale Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<HeroPackSale>(this);
    }

    /// <summary>
    /// Fields 1 to 7 are matched by ID and by expected wire type. An unknown ID or a type mismatch
    /// is skipped and leaves that property untouched, and so does a field that is missing from the
    /// stream.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
          break;

        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct)
            {
              // A fresh BalanceRef replaces any earlier one before it reads itself from the
              // stream.
              SaleRef = new BalanceRef();
              SaleRef.Read(iprot);
            }
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 2:
            if (field.Type == TType.Struct)
            {
              CardRef = new BalanceRef();
              CardRef.Read(iprot);
            }
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 3:
            if (field.Type == TType.I64)
              StartTimestamp = iprot.ReadI64();
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 4:
            if (field.Type == TType.I32)
              BoughtTimes = iprot.ReadI32();
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 5:
            if (field.Type == TType.I32)
              ClaimedTimes = iprot.ReadI32();
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 6:
            if (field.Type == TType.Bool)
              StartWindowShowed = iprot.ReadBool();
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 7:
            if (field.Type == TType.I32)
              PackIndex = iprot.ReadI32();
            else
              TProtocolUtil.Skip(iprot, field.Type);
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
    /// Writes only flagged fields, in ID order. The five value-type fields depend on their flag
    /// alone, so a set zero such as BoughtTimes 0 is still written. The two references must also be
    /// non-null.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      var struc = new TStruct("HeroPackSale");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (SaleRef != null && __isset.saleRef)
      {
        field.Name = "saleRef";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        SaleRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CardRef != null && __isset.cardRef)
      {
        field.Name = "cardRef";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        CardRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.startTimestamp)
      {
        field.Name = "startTimestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(StartTimestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.boughtTimes)
      {
        field.Name = "boughtTimes";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BoughtTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.claimedTimes)
      {
        field.Name = "claimedTimes";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClaimedTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.startWindowShowed)
      {
        field.Name = "startWindowShowed";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(StartWindowShowed);
        oprot.WriteFieldEnd();
      }
      if (__isset.packIndex)
      {
        field.Name = "packIndex";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PackIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares every property's current value whether or not its flag is set; the long, int and
    /// bool values are compared by value.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as HeroPackSale;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return Equals(SaleRef, other.SaleRef)
        && Equals(CardRef, other.CardRef)
        && Equals(StartTimestamp, other.StartTimestamp)
        && Equals(BoughtTimes, other.BoughtTimes)
        && Equals(ClaimedTimes, other.ClaimedTimes)
        && Equals(StartWindowShowed, other.StartWindowShowed)
        && Equals(PackIndex, other.PackIndex);
    }

    public override int GetHashCode()
    {
      // Same 397 multiply-and-XOR chain over seven fields, with unset fields contributing 0; with
      // none set the result is 0.
      int hashcode = 0;
      hashcode = (hashcode * 397) ^ (!__isset.saleRef ? 0 : (SaleRef != null ? SaleRef.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.cardRef ? 0 : (CardRef != null ? CardRef.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.startTimestamp ? 0 : StartTimestamp.GetHashCode());
      hashcode = (hashcode * 397) ^ (!__isset.boughtTimes ? 0 : BoughtTimes.GetHashCode());
      hashcode = (hashcode * 397) ^ (!__isset.claimedTimes ? 0 : ClaimedTimes.GetHashCode());
      hashcode = (hashcode * 397) ^ (!__isset.startWindowShowed ? 0 : StartWindowShowed.GetHashCode());
      hashcode = (hashcode * 397) ^ (!__isset.packIndex ? 0 : PackIndex.GetHashCode());
      return hashcode;
    }

    /// <summary>
    /// With only StartTimestamp and BoughtTimes 3 set, the output has the form
    /// HeroPackSale(StartTimestamp: &lt;value&gt;, BoughtTimes: 3).
    /// </summary>
    public override string ToString()
    {
      var sb = new StringBuilder("HeroPackSale(");
      bool first = true;
      if (SaleRef != null && __isset.saleRef)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("SaleRef: ");
        sb.Append(SaleRef == null ? "<null>" : SaleRef.ToString());
      }
      if (CardRef != null && __isset.cardRef)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("CardRef: ");
        sb.Append(CardRef == null ? "<null>" : CardRef.ToString());
      }
      if (__isset.startTimestamp)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("StartTimestamp: ");
        sb.Append(StartTimestamp);
      }
      if (__isset.boughtTimes)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("BoughtTimes: ");
        sb.Append(BoughtTimes);
      }
      if (__isset.claimedTimes)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("ClaimedTimes: ");
        sb.Append(ClaimedTimes);
      }
      if (__isset.startWindowShowed)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("StartWindowShowed: ");
        sb.Append(StartWindowShowed);
      }
      if (__isset.packIndex)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("PackIndex: ");
        sb.Append(PackIndex);
      }
      sb.Append(")");
      return sb.ToString();
    }

    /// <summary>
    /// All seven flags start false, so a new HeroPackSale writes only the Stop marker.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool saleRef;
      public bool cardRef;
      public bool startTimestamp;
      public bool boughtTimes;
      public bool claimedTimes;
      public bool startWindowShowed;
      public bool packIndex;
    }
  }
}
