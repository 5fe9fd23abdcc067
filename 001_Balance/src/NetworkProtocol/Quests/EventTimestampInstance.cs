/*
 * Holds a name and a 64-bit timestamp as a Thrift struct that reads itself from and writes itself
 * to a TProtocol. Each property setter also raises the matching __isset flag. Write, GetHashCode
 * and ToString include a field only when its flag is set and, for Name, when it is non-null, while
 * Equals compares the values alone. Read assigns through the setters, so the fields it finds
 * become flagged, and it skips unknown ids or mismatched wire types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Quests
{
  [Serializable]
  public partial class EventTimestampInstance : TAbstractBase, TBase
  {
    private string _name;
    private long _timestamp;

    [UnityEngine.SerializeField]
    public string Name
    {
      get { return _name; }
      // The flag is raised even for a null value; Write still leaves such a Name out because it
      // also checks for null.
      set { __isset.name = true; _name = value; }
    }

    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get { return _timestamp; }
      set { __isset.timestamp = true; _timestamp = value; }
    }


    /// <summary>
    /// NonSerialized keeps the flags out of serialization of this [Serializable] class, so they are
    /// not carried along with the field values.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool name;
      public bool timestamp;
    }

    public EventTimestampInstance() {
    }

    public EventTimestampInstance Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<EventTimestampInstance>(this);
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
            // A field 1 with any other wire type is skipped rather than misread, and Name keeps
            // whatever it held.
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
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
      TStruct struc = new TStruct("EventTimestampInstance");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Only the flag decides here: a Timestamp set to 0 is written, while one never set is not,
      // though both read back as 0.
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Flags are ignored, so an instance whose Timestamp was never set equals one whose Timestamp
    /// was set to 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as EventTimestampInstance;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Name, other.Name)
        && System.Object.Equals(Timestamp, other.Timestamp);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: with Name unset and Timestamp set to 5, the first step gives (0*397)^0 = 0 and
        // the second gives (0*397)^5 = 5.
        hashcode = (hashcode * 397) ^ ((__isset.name && Name != null) ? Name.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timestamp) ? Timestamp.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("EventTimestampInstance(");
      bool __first = true;
      // With no flags set the result is "EventTimestampInstance()"; with both set it is
      // "EventTimestampInstance(Name: x, Timestamp: 5)".
      if (Name != null && __isset.name) { __sb.Append(__first ? "" : ", ").Append("Name: "); __sb.Append(Name); __first = false; }
      if (__isset.timestamp) { __sb.Append(__first ? "" : ", ").Append("Timestamp: "); __sb.Append(Timestamp); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
