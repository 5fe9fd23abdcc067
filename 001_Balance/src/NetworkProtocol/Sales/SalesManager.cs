/*
 * Groups the player's sales state: a list of hero pack sales and one mini subscription sale, read
 * from and written to a Thrift protocol as a struct named Sales. Setters raise __isset flags, Read
 * stores incoming fields through them, and Write and ToString emit only flagged, non-null fields.
 * Each HeroPackSale in the list serializes itself in turn.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace NetworkProtocol.Sales
{
  [Serializable]
	public class Sales : TAbstractBase, TBase
	{
    /// <summary>
    /// Set only through HeroPackSales, so the presence flag stays in step.
    /// </summary>
    private List<HeroPackSale> _heroPackSales;
    private MiniSubscriptionSale _subscriptionSale;

    [NonSerialized]
    public Isset __isset;

    public Sales()
    {
    }

    public void SetManager(SalesManager manager)
    {
    }

    [UnityEngine.SerializeField]
    public List<HeroPackSale> HeroPackSales
    {
      get { return _heroPackSales; }
      set
      {
        __isset.heroPackSales = true;
        _heroPackSales = value;
      }
    }

    [UnityEngine.SerializeField]
    public MiniSubscriptionSale SubscriptionSale
    {
      get { return _subscriptionSale; }
      set
      {
        __isset.subscriptionSale = true;
        _subscriptionSale = value;
      }
    }

    public Sales Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Sales>(this);
    }

    /// <summary>
    /// Field 1 rebuilds HeroPackSales from the count in the list header, with each element reading
    /// itself. Field 2 replaces SubscriptionSale with a fresh instance. An unknown ID or a wrong
    /// wire type is skipped and leaves the property unchanged.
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
            if (field.Type == TType.List)
            {
              HeroPackSales = new List<HeroPackSale>();
              TList list = iprot.ReadListBegin();
              for (int i = 0; i < list.Count; i++)
              {
                var heroPackSale = new HeroPackSale();
                heroPackSale.Read(iprot);
                HeroPackSales.Add(heroPackSale);
              }
              iprot.ReadListEnd();
            }
            else
              TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 2:
            if (field.Type == TType.Struct)
            {
              SubscriptionSale = new MiniSubscriptionSale();
              SubscriptionSale.Read(iprot);
            }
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
    /// A list that is flagged but empty is still written, as a header with count 0, and Read turns
    /// that back into an empty list rather than null.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      var struc = new TStruct("Sales");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (HeroPackSales != null && __isset.heroPackSales)
      {
        field.Name = "heroPackSales";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, HeroPackSales.Count));
        foreach (var heroPackSale in HeroPackSales)
          heroPackSale.Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (SubscriptionSale != null && __isset.subscriptionSale)
      {
        field.Name = "subscriptionSale";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SubscriptionSale.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares list contents through TCollections.Equals and the subscription through its own
    /// Equals, ignoring the flags.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as Sales;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return TCollections.Equals(HeroPackSales, other.HeroPackSales)
        && Equals(SubscriptionSale, other.SubscriptionSale);
    }

    public override int GetHashCode()
    {
      // An unset field contributes 0, so with neither field set the hash is 0; otherwise it is the
      // list hash times 397, XORed with the subscription hash.
      int hashcode = 0;
      hashcode = (hashcode * 397) ^ (!__isset.heroPackSales ? 0 : TCollections.GetHashCode(HeroPackSales));
      hashcode = (hashcode * 397) ^ (!__isset.subscriptionSale ? 0 : (SubscriptionSale != null ? SubscriptionSale.GetHashCode() : 0));
      return hashcode;
    }

    /// <summary>
    /// With only SubscriptionSale set, the text is Sales(SubscriptionSale: ...) with no leading
    /// separator.
    /// </summary>
    public override string ToString()
    {
      var sb = new StringBuilder("Sales(");
      bool first = true;
      if (HeroPackSales != null && __isset.heroPackSales)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("HeroPackSales: ");
        TCollections.ToStringAppend(HeroPackSales, sb);
      }
      if (SubscriptionSale != null && __isset.subscriptionSale)
      {
        if (!first) sb.Append(", ");
        first = false;
        sb.Append("SubscriptionSale: ");
        sb.Append(SubscriptionSale == null ? "<null>" : SubscriptionSale.ToString());
      }
      sb.Append(")");
      return sb.ToString();
    }

    /// <summary>
    /// Both flags start false, so a new Sales writes only the Stop marker.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool heroPackSales;
      public bool subscriptionSale;
    }
  }
}
