/*
 * Holds a VIP status record with eight optional fields, one of them a list of strings, and reads
 * and writes it as a struct with field IDs 1 to 8. Each property setter flags its field in
 * __isset. Read assigns values through the setters and builds a new list for field 7. Write sends
 * the flagged fields, but sends the list only when it is also non-null. The other part of this
 * partial class derives values from these fields, such as VipPointsAmount, which is
 * FreeVipPointsAmount plus HardCurrencyAmount.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol
{
  [Serializable]
  public partial class VipStatus : TAbstractBase, TBase
  {
    private int _status;
    private int _freeVipPointsAmount;
    private int _hardCurrencyAmount;
    private bool _hasSubscription;
    /// <summary>
    /// Subscription end as a Unix timestamp. The Logic part subtracts a given time from it to count
    /// the days left.
    /// </summary>
    private long _subsriptionTimestamp;
    private int _upgradeLevel;
    /// <summary>
    /// The setter stores the list it is given without copying it, so later changes to that list
    /// show up in Write, Equals and ToString.
    /// </summary>
    private List<string> _boughtOneTimeOffers;
    private bool _showNotification;

    [UnityEngine.SerializeField]
    public int Status
    {
      get { return _status; }
      set { __isset.status = true; _status = value; }
    }

    [UnityEngine.SerializeField]
    public int FreeVipPointsAmount
    {
      get { return _freeVipPointsAmount; }
      set { __isset.freeVipPointsAmount = true; _freeVipPointsAmount = value; }
    }

    [UnityEngine.SerializeField]
    public int HardCurrencyAmount
    {
      get { return _hardCurrencyAmount; }
      set { __isset.hardCurrencyAmount = true; _hardCurrencyAmount = value; }
    }

    [UnityEngine.SerializeField]
    public bool HasSubscription
    {
      get { return _hasSubscription; }
      set { __isset.hasSubscription = true; _hasSubscription = value; }
    }

    [UnityEngine.SerializeField]
    public long SubsriptionTimestamp
    {
      get { return _subsriptionTimestamp; }
      set { __isset.subsriptionTimestamp = true; _subsriptionTimestamp = value; }
    }

    [UnityEngine.SerializeField]
    public int UpgradeLevel
    {
      get { return _upgradeLevel; }
      set { __isset.upgradeLevel = true; _upgradeLevel = value; }
    }

    [UnityEngine.SerializeField]
    public List<string> BoughtOneTimeOffers
    {
      get { return _boughtOneTimeOffers; }
      set { __isset.boughtOneTimeOffers = true; _boughtOneTimeOffers = value; }
    }

    [UnityEngine.SerializeField]
    public bool ShowNotification
    {
      get { return _showNotification; }
      set { __isset.showNotification = true; _showNotification = value; }
    }


    /// <summary>
    /// Records which fields have been assigned. The setters only ever set these flags to true, and
    /// Write, GetHashCode and ToString check them.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool status;
      public bool freeVipPointsAmount;
      public bool hardCurrencyAmount;
      public bool hasSubscription;
      public bool subsriptionTimestamp;
      public bool upgradeLevel;
      public bool boughtOneTimeOffers;
      public bool showNotification;
    }

    public VipStatus() {
    }

    public VipStatus Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<VipStatus>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Reads fields until the stop marker, in any order. Each known ID is read only when its
        // wire type matches.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Status = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              FreeVipPointsAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              HardCurrencyAmount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              HasSubscription = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              SubsriptionTimestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              UpgradeLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                // Starts from a new, empty list, so reading into an object that already has offers
                // replaces them instead of appending to them.
                BoughtOneTimeOffers = new List<string>();
                // The list header gives the element count, and exactly that many strings are read.
                // For example, a count of 3 means three ReadString calls before ReadListEnd.
                TList _list19 = iprot.ReadListBegin();
                for( int _i19 = 0; _i19 < _list19.Count; ++_i19)
                {
                  string _elem19;
                  _elem19 = iprot.ReadString();
                  BoughtOneTimeOffers.Add(_elem19);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              ShowNotification = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs other than 1 to 8 are skipped whole, so extra fields from a sender are ignored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("VipStatus");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Scalar fields are written whenever they are flagged, even with a value of 0 or false.
      if (__isset.status) {
        field.Name = "status";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Status);
        oprot.WriteFieldEnd();
      }
      if (__isset.freeVipPointsAmount) {
        field.Name = "freeVipPointsAmount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FreeVipPointsAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.hardCurrencyAmount) {
        field.Name = "hardCurrencyAmount";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HardCurrencyAmount);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasSubscription) {
        field.Name = "hasSubscription";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasSubscription);
        oprot.WriteFieldEnd();
      }
      if (__isset.subsriptionTimestamp) {
        field.Name = "subsriptionTimestamp";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SubsriptionTimestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.upgradeLevel) {
        field.Name = "upgradeLevel";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UpgradeLevel);
        oprot.WriteFieldEnd();
      }
      // The list is written only when it is flagged and non-null. Its header declares String
      // elements and the current count, and the elements follow in list order.
      if (BoughtOneTimeOffers != null && __isset.boughtOneTimeOffers) {
        field.Name = "boughtOneTimeOffers";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, BoughtOneTimeOffers.Count));
          foreach (string _iter20 in BoughtOneTimeOffers)
          {
            oprot.WriteString(_iter20);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.showNotification) {
        field.Name = "showNotification";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ShowNotification);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VipStatus;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the values, and the list by content through TCollections.Equals, without looking
      // at __isset.
      return System.Object.Equals(Status, other.Status)
        && System.Object.Equals(FreeVipPointsAmount, other.FreeVipPointsAmount)
        && System.Object.Equals(HardCurrencyAmount, other.HardCurrencyAmount)
        && System.Object.Equals(HasSubscription, other.HasSubscription)
        && System.Object.Equals(SubsriptionTimestamp, other.SubsriptionTimestamp)
        && System.Object.Equals(UpgradeLevel, other.UpgradeLevel)
        && TCollections.Equals(BoughtOneTimeOffers, other.BoughtOneTimeOffers)
        && System.Object.Equals(ShowNotification, other.ShowNotification);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step sets the hash to hash*397 ^ the field's hash, with 0 for an unflagged field;
        // unchecked lets the products wrap. With Status = 1 and FreeVipPointsAmount = 2 flagged,
        // the first two steps give 1, then 397^2 = 399.
        hashcode = (hashcode * 397) ^ ((__isset.status) ? Status.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.freeVipPointsAmount) ? FreeVipPointsAmount.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.hardCurrencyAmount) ? HardCurrencyAmount.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.hasSubscription) ? HasSubscription.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.subsriptionTimestamp) ? SubsriptionTimestamp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.upgradeLevel) ? UpgradeLevel.GetHashCode() : 0);
        // A null or unflagged list contributes 0. Otherwise the hash of the list's contents is
        // mixed in.
        hashcode = (hashcode * 397) ^ ((__isset.boughtOneTimeOffers && BoughtOneTimeOffers != null) ? TCollections.GetHashCode(BoughtOneTimeOffers) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.showNotification) ? ShowNotification.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("VipStatus(");
      bool __first = true;
      if (__isset.status) { __sb.Append(__first ? "" : ", ").Append("Status: "); __sb.Append(Status); __first = false; }
      if (__isset.freeVipPointsAmount) { __sb.Append(__first ? "" : ", ").Append("FreeVipPointsAmount: "); __sb.Append(FreeVipPointsAmount); __first = false; }
      if (__isset.hardCurrencyAmount) { __sb.Append(__first ? "" : ", ").Append("HardCurrencyAmount: "); __sb.Append(HardCurrencyAmount); __first = false; }
      if (__isset.hasSubscription) { __sb.Append(__first ? "" : ", ").Append("HasSubscription: "); __sb.Append(HasSubscription); __first = false; }
      if (__isset.subsriptionTimestamp) { __sb.Append(__first ? "" : ", ").Append("SubsriptionTimestamp: "); __sb.Append(SubsriptionTimestamp); __first = false; }
      if (__isset.upgradeLevel) { __sb.Append(__first ? "" : ", ").Append("UpgradeLevel: "); __sb.Append(UpgradeLevel); __first = false; }
      // The list is printed through TCollections.ToStringAppend, and only when it is flagged and
      // non-null.
      if (BoughtOneTimeOffers != null && __isset.boughtOneTimeOffers) { __sb.Append(__first ? "" : ", ").Append("BoughtOneTimeOffers: "); TCollections.ToStringAppend(BoughtOneTimeOffers, __sb); __first = false; }
      if (__isset.showNotification) { __sb.Append(__first ? "" : ", ").Append("ShowNotification: "); __sb.Append(ShowNotification); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
