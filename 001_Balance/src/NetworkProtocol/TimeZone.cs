/*
 * Holds a time zone record with four optional fields (a name, an offset, a flag and a UTC
 * timestamp) and reads and writes it as a struct with field IDs 1 to 4. Each property setter flags
 * its field in __isset. Read assigns values through those setters, and Write sends only flagged
 * fields, so a field that was never assigned is left out rather than sent as its default.
 * GetHashCode and ToString also look only at flagged fields, while Equals compares the plain
 * values.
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
  public partial class TimeZone : TAbstractBase, TBase
  {
    private string _name;
    private long _offset;
    private bool _isSet;
    private long _manualSetTimestampUtc;

    [UnityEngine.SerializeField]
    public string Name
    {
      get { return _name; }
      set { __isset.name = true; _name = value; }
    }

    [UnityEngine.SerializeField]
    public long Offset
    {
      get { return _offset; }
      set { __isset.offset = true; _offset = value; }
    }

    [UnityEngine.SerializeField]
    public bool IsSet
    {
      get { return _isSet; }
      set { __isset.isSet = true; _isSet = value; }
    }

    [UnityEngine.SerializeField]
    public long ManualSetTimestampUtc
    {
      get { return _manualSetTimestampUtc; }
      set { __isset.manualSetTimestampUtc = true; _manualSetTimestampUtc = value; }
    }


    /// <summary>
    /// Records which fields have been assigned. The setters only ever set these flags to true.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool name;
      public bool offset;
      public bool isSet;
      public bool manualSetTimestampUtc;
    }

    public TimeZone() {
    }

    public TimeZone Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<TimeZone>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until the stop marker. Fields may arrive in any order, since each one is
      // matched by its ID.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // A known ID with the wrong wire type is skipped and its field stays unset. Unknown IDs
        // are skipped as well, so a sender with extra fields can still be read.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              // Assigning through the property flags __isset.name, so a later Write sends the name
              // back.
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Offset = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              IsSet = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              ManualSetTimestampUtc = iprot.ReadI64();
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
      TStruct struc = new TStruct("TimeZone");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The name is written only when it is both flagged and non-null. Setting Name to null flags
      // it but still leaves it out.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Value fields are written whenever they are flagged, even when the value is 0 or false.
      if (__isset.offset) {
        field.Name = "offset";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Offset);
        oprot.WriteFieldEnd();
      }
      if (__isset.isSet) {
        field.Name = "isSet";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsSet);
        oprot.WriteFieldEnd();
      }
      if (__isset.manualSetTimestampUtc) {
        field.Name = "manualSetTimestampUtc";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ManualSetTimestampUtc);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TimeZone;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares all four values without looking at __isset, so an unset Offset equals an Offset
      // that was set to 0.
      return System.Object.Equals(Name, other.Name)
        && System.Object.Equals(Offset, other.Offset)
        && System.Object.Equals(IsSet, other.IsSet)
        && System.Object.Equals(ManualSetTimestampUtc, other.ManualSetTimestampUtc);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running hash by 397 and XORs in the next field's hash, with 0
        // for an unflagged field; unchecked lets the product wrap. Example with only Offset = 5
        // flagged: the name step gives 0, the offset step gives 0*397^5 = 5, the isSet step gives
        // 5*397^0 = 1985, and the timestamp step gives 1985*397 = 788045.
        hashcode = (hashcode * 397) ^ ((__isset.name && Name != null) ? Name.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.offset) ? Offset.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.isSet) ? IsSet.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.manualSetTimestampUtc) ? ManualSetTimestampUtc.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      // Lists only the flagged fields, separated by commas. When none are flagged, the result is
      // "TimeZone()".
      var __sb = new StringBuilder("TimeZone(");
      bool __first = true;
      if (Name != null && __isset.name) { __sb.Append(__first ? "" : ", ").Append("Name: "); __sb.Append(Name); __first = false; }
      if (__isset.offset) { __sb.Append(__first ? "" : ", ").Append("Offset: "); __sb.Append(Offset); __first = false; }
      if (__isset.isSet) { __sb.Append(__first ? "" : ", ").Append("IsSet: "); __sb.Append(IsSet); __first = false; }
      if (__isset.manualSetTimestampUtc) { __sb.Append(__first ? "" : ", ").Append("ManualSetTimestampUtc: "); __sb.Append(ManualSetTimestampUtc); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
