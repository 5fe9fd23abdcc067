/*
 * Carries a single arena rank to the client as Thrift field 1 of type i32. The Rank setter raises
 * __isset.rank, and that flag alone decides whether Write sends the value, whether ToString shows
 * it and whether GetHashCode includes it. Read raises the flag only when field 1 arrives as an
 * i32.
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
  public partial class ArenaRankClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    private int _rank;

    [UnityEngine.SerializeField]
    public int Rank
    {
      get { return _rank; }
      set { __isset.rank = true; _rank = value; }
    }


    /// <summary>
    /// All flags are false on a new instance, so a message whose Rank was never assigned writes an
    /// empty struct even though Rank reads as 0.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool rank;
    }

    public ArenaRankClientMessage() {
    }

    public ArenaRankClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ArenaRankClientMessage>(this);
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
          // Field 1 with another wire type, and any other id, is skipped, leaving Rank and its
          // flag as they were.
          case 1:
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
      TStruct struc = new TStruct("ArenaRankClientMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ArenaRankClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Rank, other.Rank);
    }

    /// <summary>
    /// With Rank = 7 set, the hash is 0 * 397 ^ 7 = 7. When the flag is unset, the hash is 0
    /// whatever _rank holds.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.rank) ? Rank.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ArenaRankClientMessage(");
      bool __first = true;
      if (__isset.rank) { __sb.Append(__first ? "" : ", ").Append("Rank: "); __sb.Append(Rank); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
