/*
 * Pairs a SocialNetworkType with a list of id strings and moves both through a Thrift protocol as
 * fields 1 and 2. The network type travels as an I32. The ids travel as a list whose string
 * elements are read and written one by one. The setters flag each field in __isset, and Write and
 * ToString include a field only when it is flagged and, for the list, non-null.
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
  public partial class SocialFriendIdList : TAbstractBase, TBase
  {
    /// <summary>
    /// Defaults to None (0) until assigned; the flag, not the value, decides whether it is written.
    /// </summary>
    private Social.SocialNetworkType _networkType;
    private List<string> _ids;

    [UnityEngine.SerializeField]
    public Social.SocialNetworkType NetworkType
    {
      get { return _networkType; }
      set { __isset.networkType = true; _networkType = value; }
    }

    [UnityEngine.SerializeField]
    public List<string> Ids
    {
      get { return _ids; }
      set { __isset.ids = true; _ids = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool networkType;
      public bool ids;
    }

    public SocialFriendIdList() {
    }

    public SocialFriendIdList Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SocialFriendIdList>(this);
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
              // Any integer is cast without a range check, so values outside 0 to 3 survive as
              // unnamed SocialNetworkType values.
              NetworkType = (Social.SocialNetworkType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Every field 2 replaces the old list with a fresh one, so a count of 0 yields an
                // empty, flagged list rather than null.
                Ids = new List<string>();
                TList _list63 = iprot.ReadListBegin();
                for( int _i63 = 0; _i63 < _list63.Count; ++_i63)
                {
                  string _elem63;
                  // Each element is read as a string, whatever element type the list header names.
                  _elem63 = iprot.ReadString();
                  Ids.Add(_elem63);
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
      TStruct struc = new TStruct("SocialFriendIdList");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Written whenever flagged, None included, because an enum has no null to test.
      if (__isset.networkType) {
        field.Name = "networkType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)NetworkType);
        oprot.WriteFieldEnd();
      }
      if (Ids != null && __isset.ids) {
        field.Name = "ids";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the String element type and Ids.Count, and the reading side uses
          // that count as its loop bound.
          oprot.WriteListBegin(new TList(TType.String, Ids.Count));
          foreach (string _iter64 in Ids)
          {
            oprot.WriteString(_iter64);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialFriendIdList;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The network types compare by value and the id lists by content through TCollections; the
      // flags take no part.
      return System.Object.Equals(NetworkType, other.NetworkType)
        && TCollections.Equals(Ids, other.Ids);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With networkType flagged as Facebook and ids unflagged, the result is (0*397 ^
        // hash(Facebook))*397 ^ 0, which is the enum's hash times 397.
        hashcode = (hashcode * 397) ^ ((__isset.networkType) ? NetworkType.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.ids && Ids != null) ? TCollections.GetHashCode(Ids) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("SocialFriendIdList(");
      bool __first = true;
      // StringBuilder.Append(object) prints the network type by its enum name, giving for example
      // SocialFriendIdList(NetworkType: Facebook, Ids: ...).
      if (__isset.networkType) { __sb.Append(__first ? "" : ", ").Append("NetworkType: "); __sb.Append(NetworkType); __first = false; }
      if (Ids != null && __isset.ids) { __sb.Append(__first ? "" : ", ").Append("Ids: "); TCollections.ToStringAppend(Ids, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
