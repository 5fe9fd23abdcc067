/*
 * Carries a profile's total power and total stars, plus a list of CardsAveragePower entries, as a
 * Thrift struct. Setters flag each field in __isset, and Write sends flagged fields as IDs 1 to 3,
 * with the list as a Thrift list of structs. Read rebuilds the list by creating one
 * CardsAveragePower per announced element and letting it decode itself. Each element's own flags
 * decide which of its two integers reach the wire. Equals compares values, while GetHashCode and
 * ToString include only flagged fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.ServerMessages
{
  [Serializable]
  public partial class UpdateProfileDeckServerMessage : TAbstractBase, TBase
  {
    private int _totalPower;
    private int _totalStars;
    /// <summary>
    /// Element order is preserved both ways: Write enumerates the list front to back, and Read
    /// appends in arrival order.
    /// </summary>
    private List<CardsAveragePower> _averagePowers;

    [UnityEngine.SerializeField]
    public int TotalPower
    {
      get { return _totalPower; }
      set { __isset.totalPower = true; _totalPower = value; }
    }

    [UnityEngine.SerializeField]
    public int TotalStars
    {
      get { return _totalStars; }
      set { __isset.totalStars = true; _totalStars = value; }
    }

    [UnityEngine.SerializeField]
    public List<CardsAveragePower> AveragePowers
    {
      get { return _averagePowers; }
      set { __isset.averagePowers = true; _averagePowers = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool totalPower;
      public bool totalStars;
      public bool averagePowers;
    }

    public UpdateProfileDeckServerMessage() {
    }

    public UpdateProfileDeckServerMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<UpdateProfileDeckServerMessage>(this);
    }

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
              TotalPower = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TotalStars = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // The list is replaced, not appended to, each time field 3 is read.
                AveragePowers = new List<CardsAveragePower>();
                TList _list43 = iprot.ReadListBegin();
                // The element count comes from ReadListBegin; for example, a count of 3 calls
                // CardsAveragePower.Read three times in a row on the same protocol.
                for( int _i43 = 0; _i43 < _list43.Count; ++_i43)
                {
                  CardsAveragePower _elem43;
                  // A fresh element per iteration keeps the entries independent; reusing one
                  // instance would make every slot the same object.
                  _elem43 = new CardsAveragePower();
                  _elem43.Read(iprot);
                  AveragePowers.Add(_elem43);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("UpdateProfileDeckServerMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.totalPower) {
        field.Name = "totalPower";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalPower);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalStars) {
        field.Name = "totalStars";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalStars);
        oprot.WriteFieldEnd();
      }
      if (AveragePowers != null && __isset.averagePowers) {
        field.Name = "averagePowers";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the element type and count. An empty list writes a header with
          // count 0 and no elements, which Read turns back into an empty, flagged list.
          oprot.WriteListBegin(new TList(TType.Struct, AveragePowers.Count));
          foreach (CardsAveragePower _iter44 in AveragePowers)
          {
            // Every element must be non-null, because Write is invoked on each one.
            _iter44.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpdateProfileDeckServerMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The list is compared through TCollections.Equals, while the totals use static
      // Object.Equals on boxed ints; flags are ignored.
      return System.Object.Equals(TotalPower, other.TotalPower)
        && System.Object.Equals(TotalStars, other.TotalStars)
        && TCollections.Equals(AveragePowers, other.AveragePowers);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.totalPower) ? TotalPower.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.totalStars) ? TotalStars.GetHashCode() : 0);
        // Example: with only TotalPower = 100 set, the hash goes 100, then 100*397 = 39700, then
        // 39700*397 = 15760900, since the unset fields add 0.
        hashcode = (hashcode * 397) ^ ((__isset.averagePowers && AveragePowers != null) ? TCollections.GetHashCode(AveragePowers) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("UpdateProfileDeckServerMessage(");
      bool __first = true;
      if (__isset.totalPower) { __sb.Append(__first ? "" : ", ").Append("TotalPower: "); __sb.Append(TotalPower); __first = false; }
      if (__isset.totalStars) { __sb.Append(__first ? "" : ", ").Append("TotalStars: "); __sb.Append(TotalStars); __first = false; }
      // The list is rendered into the same builder by TCollections.ToStringAppend.
      if (AveragePowers != null && __isset.averagePowers) { __sb.Append(__first ? "" : ", ").Append("AveragePowers: "); TCollections.ToStringAppend(AveragePowers, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
