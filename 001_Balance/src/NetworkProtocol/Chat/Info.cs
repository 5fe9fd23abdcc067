/*
 * Holds the player's chat state as a Thrift struct: a count of messages left, a block list of
 * PublicPlayerInfo entries, and the id of the last private message read. Each setter raises the
 * matching __isset flag. The two number fields cannot be null, so their presence depends on the
 * flag alone: setting MessagesLeft to 0 still writes 0, while never setting it leaves the field
 * out. Read, Write, Equals, GetHashCode and ToString all use field ids 1 to 3 in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Chat
{
  [Serializable]
  public partial class Info : TAbstractBase, TBase
  {
    /// <summary>
    /// Value-type backing fields default to 0 before any set or read. Only the flags tell that
    /// default apart from a real 0.
    /// </summary>
    private int _messagesLeft;
    private List<PublicPlayerInfo> _blockList;
    private long _lastReadPrivateMessageId;

    [UnityEngine.SerializeField]
    public int MessagesLeft
    {
      get { return _messagesLeft; }
      set { __isset.messagesLeft = true; _messagesLeft = value; }
    }

    [UnityEngine.SerializeField]
    public List<PublicPlayerInfo> BlockList
    {
      get { return _blockList; }
      set { __isset.blockList = true; _blockList = value; }
    }

    [UnityEngine.SerializeField]
    public long LastReadPrivateMessageId
    {
      get { return _lastReadPrivateMessageId; }
      set { __isset.lastReadPrivateMessageId = true; _lastReadPrivateMessageId = value; }
    }


    /// <summary>
    /// Excluded from .NET serialization, so the flags come back false in a copy rebuilt that way,
    /// and Write would omit all three fields.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool messagesLeft;
      public bool blockList;
      public bool lastReadPrivateMessageId;
    }

    public Info() {
    }

    public Info Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Info>(this);
    }

    /// <summary>
    /// Fields are matched by id and by type: 1 as I32, 2 as List, 3 as I64. A type mismatch is
    /// skipped; for example, if field 3 is sent as I32, LastReadPrivateMessageId and its flag stay
    /// as they were.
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
            if (field.Type == TType.I32) {
              MessagesLeft = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list replaces any previous block list, so entries are never merged across
                // reads.
                BlockList = new List<PublicPlayerInfo>();
                TList _list31 = iprot.ReadListBegin();
                for( int _i31 = 0; _i31 < _list31.Count; ++_i31)
                {
                  PublicPlayerInfo _elem31;
                  // Each entry is a new PublicPlayerInfo filled by its own Read, which consumes
                  // that entry's nested struct.
                  _elem31 = new PublicPlayerInfo();
                  _elem31.Read(iprot);
                  BlockList.Add(_elem31);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              LastReadPrivateMessageId = iprot.ReadI64();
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
      TStruct struc = new TStruct("Info");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Gated by the flag only, because an int is never null. This is why a MessagesLeft set to 0
      // is still sent.
      if (__isset.messagesLeft) {
        field.Name = "messagesLeft";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MessagesLeft);
        oprot.WriteFieldEnd();
      }
      // The block list needs both a set flag and a non-null value. A set but empty list is written
      // with a count of 0.
      if (BlockList != null && __isset.blockList) {
        field.Name = "blockList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BlockList.Count));
          foreach (PublicPlayerInfo _iter32 in BlockList)
          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The long id follows the same rule as MessagesLeft: it is written whenever the flag is set,
      // including a value of 0.
      if (__isset.lastReadPrivateMessageId) {
        field.Name = "lastReadPrivateMessageId";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastReadPrivateMessageId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the values through boxed Object.Equals and ignores the flags. An instance whose
    /// MessagesLeft was never set therefore equals one where it was set to 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Info;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(MessagesLeft, other.MessagesLeft)
        && TCollections.Equals(BlockList, other.BlockList)
        && System.Object.Equals(LastReadPrivateMessageId, other.LastReadPrivateMessageId);
    }

    /// <summary>
    /// Unset fields add 0 at their step of hash = hash*397 xor value. With only
    /// LastReadPrivateMessageId set, the result is that long's hash code with no further factor,
    /// since it is the last step.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.messagesLeft) ? MessagesLeft.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.blockList && BlockList != null) ? TCollections.GetHashCode(BlockList) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.lastReadPrivateMessageId) ? LastReadPrivateMessageId.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only present fields, and number fields appear whenever their flag is set. For
    /// example, with only MessagesLeft set to 5, the output is Info(MessagesLeft: 5).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("Info(");
      bool __first = true;
      if (__isset.messagesLeft) { __sb.Append(__first ? "" : ", ").Append("MessagesLeft: "); __sb.Append(MessagesLeft); __first = false; }
      if (BlockList != null && __isset.blockList) { __sb.Append(__first ? "" : ", ").Append("BlockList: "); TCollections.ToStringAppend(BlockList, __sb); __first = false; }
      if (__isset.lastReadPrivateMessageId) { __sb.Append(__first ? "" : ", ").Append("LastReadPrivateMessageId: "); __sb.Append(LastReadPrivateMessageId); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
