/*
 * Holds one rival entry and an integer index as a Thrift struct bound for the client, and converts
 * it to and from a Thrift protocol stream. Each property setter raises a flag in __isset. Write,
 * GetHashCode and ToString consult those flags, so only assigned fields are emitted. Read assigns
 * through the same setters, so a decoded message is flagged for exactly the fields present on the
 * wire. Equals compares the values alone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
  [Serializable]
  public partial class CrusadeRivalClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    /// <summary>
    /// Field id 1 on the wire; stays null until assigned or read, and Write omits it while null.
    /// </summary>
    private Rivals.CrusadeRival _rival;
    /// <summary>
    /// Field id 2 on the wire; its default 0 is not sent unless Index was assigned, because Write
    /// tests the flag rather than the value.
    /// </summary>
    private int _index;

    [UnityEngine.SerializeField]
    public Rivals.CrusadeRival Rival
    {
      get { return _rival; }
      set { __isset.rival = true; _rival = value; }
    }

    [UnityEngine.SerializeField]
    public int Index
    {
      get { return _index; }
      set { __isset.index = true; _index = value; }
    }


    /// <summary>
    /// One presence flag per field, raised only by the property setters; NonSerialized keeps .NET
    /// serialization from carrying them.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool rival;
      public bool index;
    }

    public CrusadeRivalClientMessage() {
    }

    public CrusadeRivalClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CrusadeRivalClientMessage>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker, dispatching on field id. A known id with an unexpected
    /// wire type, or any unknown id, is skipped with TProtocolUtil.Skip, which keeps the stream
    /// aligned and leaves that property unset.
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
              // A fresh CrusadeRival replaces any earlier one, and the setter flags rival as
              // present before its contents are read.
              Rival = new Rivals.CrusadeRival();
              Rival.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Index = iprot.ReadI32();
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
    /// Example: with Index = 7 assigned and Rival never touched, only field 2 with value 7 is
    /// written, followed by the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CrusadeRivalClientMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Rival != null && __isset.rival) {
        field.Name = "rival";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Rival.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.index) {
        field.Name = "index";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Index);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrusadeRivalClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Ignores the presence flags, so an unassigned Index and an assigned Index of 0 compare
      // equal.
      return System.Object.Equals(Rival, other.Rival)
        && System.Object.Equals(Index, other.Index);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: rival unset and Index = 5 assigned gives (0*397)^0 = 0, then (0*397)^5 = 5,
        // since an int hashes to its own value; unchecked lets the multiply wrap instead of
        // throwing.
        hashcode = (hashcode * 397) ^ ((__isset.rival && Rival != null) ? Rival.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.index) ? Index.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("CrusadeRivalClientMessage(");
      bool __first = true;
      // With only Index = 3 assigned this yields CrusadeRivalClientMessage(Index: 3); __first
      // decides whether a separating comma comes before each entry.
      if (Rival != null && __isset.rival) { __sb.Append(__first ? "" : ", ").Append("Rival: "); __sb.Append(Rival); __first = false; }
      if (__isset.index) { __sb.Append(__first ? "" : ", ").Append("Index: "); __sb.Append(Index); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
