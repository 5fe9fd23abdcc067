/*
 * Carries an arena rank together with a list of Rivals.ArenaRival entries, as Thrift field 1 (a
 * list of structs) and field 2 (an i32). Both setters raise their __isset flag. Write, ToString
 * and GetHashCode include the list only when it is flagged and non-null, and the rank only when it
 * is flagged. Read replaces the list with a new one built element by element from the input, so a
 * previously assigned list object is not reused.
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
  public partial class ArenaRivalsClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    /// <summary>
    /// The setter stores the caller's list reference itself, so later changes to that list show up
    /// in what Write sends.
    /// </summary>
    private List<Rivals.ArenaRival> _rivals;
    private int _rank;

    [UnityEngine.SerializeField]
    public List<Rivals.ArenaRival> Rivals
    {
      get { return _rivals; }
      set { __isset.rivals = true; _rivals = value; }
    }

    [UnityEngine.SerializeField]
    public int Rank
    {
      get { return _rank; }
      set { __isset.rank = true; _rank = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool rivals;
      public bool rank;
    }

    public ArenaRivalsClientMessage() {
    }

    public ArenaRivalsClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ArenaRivalsClientMessage>(this);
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
            if (field.Type == TType.List) {
              {
                // The list is replaced before the header is read. With a header count of 3, the
                // loop creates three ArenaRival objects and each reads its own struct from iprot
                // in order. A count of 0 leaves an empty but flagged list.
                Rivals = new List<Rivals.ArenaRival>();
                TList _list37 = iprot.ReadListBegin();
                for( int _i37 = 0; _i37 < _list37.Count; ++_i37)
                {
                  Rivals.ArenaRival _elem37;
                  _elem37 = new Rivals.ArenaRival();
                  _elem37.Read(iprot);
                  Rivals.Add(_elem37);
                }
                // Closes the list framing opened by ReadListBegin, after exactly Count elements
                // have been read.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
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
      TStruct struc = new TStruct("ArenaRivalsClientMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Rivals != null && __isset.rivals) {
        field.Name = "rivals";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header records element type struct and Rivals.Count, and the loop then writes that
          // many elements. An empty list writes a header with count 0 and no elements.
          oprot.WriteListBegin(new TList(TType.Struct, Rivals.Count));
          foreach (Rivals.ArenaRival _iter38 in Rivals)
          {
            _iter38.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ArenaRivalsClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The list is compared with TCollections.Equals rather than Object.Equals, and Rank by
      // value; the flags take no part.
      return TCollections.Equals(Rivals, other.Rivals)
        && System.Object.Equals(Rank, other.Rank);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.rivals && Rivals != null) ? TCollections.GetHashCode(Rivals) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rank) ? Rank.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ArenaRivalsClientMessage(");
      bool __first = true;
      if (Rivals != null && __isset.rivals) { __sb.Append(__first ? "" : ", ").Append("Rivals: "); TCollections.ToStringAppend(Rivals, __sb); __first = false; }
      if (__isset.rank) { __sb.Append(__first ? "" : ", ").Append("Rank: "); __sb.Append(Rank); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
