/*
 * Response body for the social friends calls, holding a list of MessageToClient messages in field
 * 1. Read rebuilds the list from the element count in the list header, decoding each element with
 * its own Read; Write writes a struct-typed header with the current count, then each element. The
 * list is sent only when its presence flag is set and it is non-null, and Equals and the hash work
 * through TCollections.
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
  public partial class SocialFriendsResponse : TAbstractBase, TBase
  {
    /// <summary>
    /// Assigning this directly skips the presence flag, so Write would leave the list out.
    /// </summary>
    private List<MessageToClient> _newClientMessages;

    [UnityEngine.SerializeField]
    public List<MessageToClient> NewClientMessages
    {
      get { return _newClientMessages; }
      set { __isset.newClientMessages = true; _newClientMessages = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool newClientMessages;
    }

    public SocialFriendsResponse() {
    }

    public SocialFriendsResponse Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SocialFriendsResponse>(this);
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
                // A fresh list replaces any earlier one; a header count of 0 still yields an
                // empty, flagged list rather than null.
                NewClientMessages = new List<MessageToClient>();
                TList _list61 = iprot.ReadListBegin();
                // Exactly Count elements are read, each consuming its own struct from the stream
                // in order.
                for( int _i61 = 0; _i61 < _list61.Count; ++_i61)
                {
                  MessageToClient _elem61;
                  _elem61 = new MessageToClient();
                  _elem61.Read(iprot);
                  NewClientMessages.Add(_elem61);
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
      TStruct struc = new TStruct("SocialFriendsResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (NewClientMessages != null && __isset.newClientMessages) {
        field.Name = "newClientMessages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The count in the header must equal the number of elements written next, because Read
          // loops that many times.
          oprot.WriteListBegin(new TList(TType.Struct, NewClientMessages.Count));
          foreach (MessageToClient _iter62 in NewClientMessages)
          {
            _iter62.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialFriendsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the two lists through TCollections; presence flags take no part.
      return TCollections.Equals(NewClientMessages, other.NewClientMessages);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.newClientMessages && NewClientMessages != null) ? TCollections.GetHashCode(NewClientMessages) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("SocialFriendsResponse(");
      bool __first = true;
      // When the list is unset or null it is omitted entirely, leaving "SocialFriendsResponse()".
      if (NewClientMessages != null && __isset.newClientMessages) { __sb.Append(__first ? "" : ", ").Append("NewClientMessages: "); TCollections.ToStringAppend(NewClientMessages, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
