/*
 * Carries a list of rivals to the client as a Thrift struct with one list field, id 1, and reads
 * or writes it through a Thrift protocol. Setting Rivals flags it in __isset. Write emits the list
 * only when it is both flagged and non-null. Equals compares the lists through TCollections and
 * does not look at the flag.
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
  public partial class CrusadeRivalsClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    private List<Rivals.CrusadeRival> _rivals;

    [UnityEngine.SerializeField]
    public List<Rivals.CrusadeRival> Rivals
    {
      get { return _rivals; }
      set { __isset.rivals = true; _rivals = value; }
    }


    /// <summary>
    /// Presence flag raised by the Rivals setter; NonSerialized keeps .NET serialization from
    /// carrying it.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool rivals;
    }

    public CrusadeRivalsClientMessage() {
    }

    public CrusadeRivalsClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CrusadeRivalsClientMessage>(this);
    }

    /// <summary>
    /// A list-typed field 1 replaces Rivals with a new list, filled by reading as many CrusadeRival
    /// structs as the list header counts, in wire order. Unknown ids and mismatched types are
    /// skipped.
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
            if (field.Type == TType.List) {
              {
                // Assigned before filling, so the field is flagged present at once. A count of 0
                // leaves an empty but present list.
                Rivals = new List<Rivals.CrusadeRival>();
                TList _list39 = iprot.ReadListBegin();
                for( int _i39 = 0; _i39 < _list39.Count; ++_i39)
                {
                  Rivals.CrusadeRival _elem39;
                  _elem39 = new Rivals.CrusadeRival();
                  _elem39.Read(iprot);
                  Rivals.Add(_elem39);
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

    /// <summary>
    /// An assigned empty list is written as a header with count 0, so the receiver gets an empty
    /// list rather than an absent field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CrusadeRivalsClientMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Rivals != null && __isset.rivals) {
        field.Name = "rivals";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header fixes element type Struct and the current count before any element is
          // written, so the list must not change during the write; foreach would also throw if it
          // did.
          oprot.WriteListBegin(new TList(TType.Struct, Rivals.Count));
          foreach (Rivals.CrusadeRival _iter40 in Rivals)
          {
            _iter40.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrusadeRivalsClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Rivals, other.Rivals);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unset or null list contributes 0; unchecked lets the multiply wrap.
        hashcode = (hashcode * 397) ^ ((__isset.rivals && Rivals != null) ? TCollections.GetHashCode(Rivals) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("CrusadeRivalsClientMessage(");
      bool __first = true;
      // Elements are rendered by TCollections.ToStringAppend; with no list the output is just
      // CrusadeRivalsClientMessage().
      if (Rivals != null && __isset.rivals) { __sb.Append(__first ? "" : ", ").Append("Rivals: "); TCollections.ToStringAppend(Rivals, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
