/*
 * Carries a Thrift response made of a list of client messages and a friend list, and converts it
 * to and from a TProtocol. Setters record presence in __isset, and Read fills fields through those
 * setters. Write and ToString emit only fields that are both flagged and non-null. Equals compares
 * the values themselves, while GetHashCode folds in only flagged fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

namespace NetworkProtocol.Server
{
  /// <summary>
  /// 查看服务端玩家自己的好友列表响应
  /// </summary>
  [Serializable]
  public class FindFriendListResponse : TAbstractBase, TBase
  {

    // 消息们
    private List<MessageToClient> _newClientMessages;

    // 自己的好友的各类信息，包括返回给客户端的好友Id列表
    private FriendList _friends;

    /// <summary>
    /// Both flags start false; assigning null through a setter still flags the field, but Write
    /// then omits it.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool newClientMessages;
      public bool friends;
    }

    public FindFriendListResponse() {
    }

    /// <summary>
    /// 消息们
    /// </summary>
    [SerializeField]
    public List<MessageToClient> NewClientMessages
    {
      get
      {
        return _newClientMessages;
      }
      set
      {
        __isset.newClientMessages = true;
        this._newClientMessages = value;
      }
    }

    /// <summary>
    /// 自己的好友的各类信息，包括返回给客户端的好友Id列表
    /// </summary>
    [SerializeField]
    public FriendList Friends
    {
      get
      {
        return _friends;
      }
      set
      {
        __isset.friends = true;
        this._friends = value;
      }
    }

    /// <summary>
    /// 深拷贝
    /// </summary>
    /// <returns></returns>
    public FindFriendListResponse Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<FindFriendListResponse>(this); ;
    }

    /// <summary>
    /// Reads field headers until Stop. Field 1 must arrive as a list and field 2 as a struct; any
    /// other type, and any unknown ID, is skipped so the stream stays aligned.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // Any earlier list is discarded, and each MessageToClient is created empty and
                // then filled from the protocol in wire order.
                NewClientMessages = new List<MessageToClient>();
                TList _list52 = iprot.ReadListBegin();
                for( int _i53 = 0; _i53 < _list52.Count; ++_i53)
                {
                  MessageToClient _elem54 = new MessageToClient();
                  _elem54.Read(iprot);
                  NewClientMessages.Add(_elem54);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Friends = new FriendList();
              Friends.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field is closed before the next header is read, including fields that were skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes newClientMessages as ID 1 and friends as ID 2. A response with neither field set
    /// produces a struct holding only the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FindFriendListResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (NewClientMessages != null && __isset.newClientMessages) {
        field.Name = "newClientMessages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries element type Struct and the element count, which Read uses to
          // know how many elements follow.
          oprot.WriteListBegin(new TList(TType.Struct, NewClientMessages.Count));
          foreach (MessageToClient _iter55 in NewClientMessages)
          {
            _iter55.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Friends.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Null or any other type yields false. Otherwise the message lists are compared element by
    /// element via TCollections, and Friends through its own Equals.
    /// </summary>
    public override bool Equals(object that) {
      FindFriendListResponse other = that as FindFriendListResponse;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return TCollections.Equals(NewClientMessages, other.NewClientMessages)
        &&System.Object.Equals(Friends, other.Friends);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // For example, with only Friends set and a hash of h, the first step gives 0 and the
        // second gives 0*397 ^ h = h. With only NewClientMessages set and a list hash of g, the
        // result is g*397.
        hashcode = (hashcode * 397) ^ ((__isset.newClientMessages)? TCollections.GetHashCode(NewClientMessages) :0);
        hashcode = (hashcode * 397) ^ ((__isset.friends && Friends != null)? Friends.GetHashCode() :0);
      }
      return hashcode;
    }

    /// <summary>
    /// Output has the form FindFriendListResponse(NewClientMessages: ..., Friends: ...), where each
    /// part appears only when its field is flagged and non-null, separated by commas.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FindFriendListResponse(");
      bool __first = true;
      if (NewClientMessages != null && __isset.newClientMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewClientMessages: ");
        TCollections.ToStringAppend(NewClientMessages, __sb);
      }
      if (Friends != null && __isset.friends) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Friends: ");
        __sb.Append(Friends== null ? "<null>" : Friends.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
