/*
 * Holds a profile's daily-reward state as a Thrift struct and moves it to and from a TProtocol
 * stream. Each property setter records in __isset that its value was assigned. Read assigns
 * through those setters, so every field read from the wire becomes set, and Write, GetHashCode and
 * ToString then use only the set fields. ReceivedRewards elements and Retention2D read and write
 * themselves on the same protocol, between this struct's begin and end markers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using NetworkProtocol.Inventory;

namespace NetworkProtocol.Profiles
{
  [Serializable]
  public partial class DailyRewards : TAbstractBase, TBase
  {
    /// <summary>
    /// Assign through the properties, not these fields, or the matching __isset flag stays false
    /// and Write leaves the value out.
    /// </summary>
    private bool _enabled;
    private int _activeMonth;
    private bool _consumed;
    private List<ItemInstance> _receivedRewards;
    private Retention2D _retention2D;

    [UnityEngine.SerializeField]
    public bool Enabled
    {
      get { return _enabled; }
      set { __isset.enabled = true; _enabled = value; }
    }

    [UnityEngine.SerializeField]
    public int ActiveMonth
    {
      get { return _activeMonth; }
      set { __isset.activeMonth = true; _activeMonth = value; }
    }

    [UnityEngine.SerializeField]
    public bool Consumed
    {
      get { return _consumed; }
      set { __isset.consumed = true; _consumed = value; }
    }

    [UnityEngine.SerializeField]
    public List<ItemInstance> ReceivedRewards
    {
      get { return _receivedRewards; }
      // Assigning null still marks the field as set, but Write and ToString skip it because they
      // also need a non-null list.
      set { __isset.receivedRewards = true; _receivedRewards = value; }
    }

    [UnityEngine.SerializeField]
    public Retention2D Retention2D
    {
      get { return _retention2D; }
      set { __isset.retention2D = true; _retention2D = value; }
    }


    /// <summary>
    /// Holds one flag per field, set to true once that property's setter has run; [NonSerialized]
    /// keeps the flags out of [Serializable]-driven serialization.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool enabled;
      public bool activeMonth;
      public bool consumed;
      public bool receivedRewards;
      public bool retention2D;
    }

    public DailyRewards() {
    }

    public DailyRewards Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<DailyRewards>(this);
    }

    /// <summary>
    /// Reads field headers until the Stop marker, so fields may arrive in any order and absent ones
    /// keep their current values and flags. An unknown ID, or a known ID with an unexpected wire
    /// type, is passed over with TProtocolUtil.Skip, which keeps the stream aligned for the next
    /// header.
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
            if (field.Type == TType.Bool) {
              Enabled = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ActiveMonth = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Consumed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so a repeated field 4 keeps only the last
                // list read. The element count comes from the list header.
                ReceivedRewards = new List<ItemInstance>();
                TList _list25 = iprot.ReadListBegin();
                for( int _i25 = 0; _i25 < _list25.Count; ++_i25)
                {
                  ItemInstance _elem25;
                  _elem25 = new ItemInstance();
                  _elem25.Read(iprot);
                  ReceivedRewards.Add(_elem25);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Retention2D = new Retention2D();
              Retention2D.Read(iprot);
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
    /// Writes set fields in ID order 1 to 5, then the Stop marker that Read's loop waits for. One
    /// TField is reused, with its name, type and ID overwritten before each header.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DailyRewards");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.enabled) {
        field.Name = "enabled";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Enabled);
        oprot.WriteFieldEnd();
      }
      if (__isset.activeMonth) {
        field.Name = "activeMonth";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ActiveMonth);
        oprot.WriteFieldEnd();
      }
      if (__isset.consumed) {
        field.Name = "consumed";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Consumed);
        oprot.WriteFieldEnd();
      }
      if (ReceivedRewards != null && __isset.receivedRewards) {
        field.Name = "receivedRewards";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header records Count before the loop, so changing the list during the foreach
          // makes the enumerator throw.
          oprot.WriteListBegin(new TList(TType.Struct, ReceivedRewards.Count));
          foreach (ItemInstance _iter26 in ReceivedRewards)
          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Retention2D != null && __isset.retention2D) {
        field.Name = "retention2D";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Retention2D.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the five values directly, using TCollections.Equals for the list contents; the
    /// __isset flags take no part.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as DailyRewards;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Enabled, other.Enabled)
        && System.Object.Equals(ActiveMonth, other.ActiveMonth)
        && System.Object.Equals(Consumed, other.Consumed)
        && TCollections.Equals(ReceivedRewards, other.ReceivedRewards)
        && System.Object.Equals(Retention2D, other.Retention2D);
    }

    /// <summary>
    /// Multiplies the running value by 397 and XORs in each field's hash in ID order, using 0 for a
    /// field that is unset or null. With only Enabled set to true, the steps give 1, 397, 157609,
    /// 62570773 and then 24840596881, which unchecked wraps to -929206895.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.enabled) ? Enabled.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.activeMonth) ? ActiveMonth.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.consumed) ? Consumed.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.receivedRewards && ReceivedRewards != null) ? TCollections.GetHashCode(ReceivedRewards) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.retention2D && Retention2D != null) ? Retention2D.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only the set, non-null fields, e.g. DailyRewards(Enabled: True, ActiveMonth: 3);
    /// __first drops the separator before the first entry.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("DailyRewards(");
      bool __first = true;
      if (__isset.enabled) { __sb.Append(__first ? "" : ", ").Append("Enabled: "); __sb.Append(Enabled); __first = false; }
      if (__isset.activeMonth) { __sb.Append(__first ? "" : ", ").Append("ActiveMonth: "); __sb.Append(ActiveMonth); __first = false; }
      if (__isset.consumed) { __sb.Append(__first ? "" : ", ").Append("Consumed: "); __sb.Append(Consumed); __first = false; }
      if (ReceivedRewards != null && __isset.receivedRewards) { __sb.Append(__first ? "" : ", ").Append("ReceivedRewards: "); TCollections.ToStringAppend(ReceivedRewards, __sb); __first = false; }
      if (Retention2D != null && __isset.retention2D) { __sb.Append(__first ? "" : ", ").Append("Retention2D: "); __sb.Append(Retention2D); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
