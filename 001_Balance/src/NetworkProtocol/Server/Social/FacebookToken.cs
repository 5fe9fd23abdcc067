/*
 * Carries a user id, a token string and an optional list of Request structs as Thrift fields 1, 2
 * and 3. The setters flag each field in __isset, and Write and ToString emit a field only when it
 * is flagged and non-null. Read rebuilds the list from its length header and hands each element to
 * Request.Read. Write mirrors this by writing a struct-typed list header and then each element's
 * own Write. Equality and hashing treat the list by its content through TCollections.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server.Social
{
  [Serializable]
  public partial class FacebookToken : TAbstractBase, TBase
  {
    private string _userId;
    private string _token;
    private List<Request> _requests;

    [UnityEngine.SerializeField]
    public string UserId
    {
      get { return _userId; }
      set { __isset.userId = true; _userId = value; }
    }

    [UnityEngine.SerializeField]
    public string Token
    {
      get { return _token; }
      set { __isset.token = true; _token = value; }
    }

    [UnityEngine.SerializeField]
    public List<Request> Requests
    {
      get { return _requests; }
      // The list is stored by reference, so changes made later through the caller's reference are
      // seen here as well.
      set { __isset.requests = true; _requests = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool userId;
      public bool token;
      public bool requests;
    }

    public FacebookToken() {
    }

    public FacebookToken Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<FacebookToken>(this);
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
            if (field.Type == TType.String) {
              UserId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // The element type named in the list header is not consulted; each element is read as
            // a Request.
            if (field.Type == TType.List) {
              {
                // A new list replaces any previous one even when the incoming count is 0, which
                // leaves an empty but flagged list.
                Requests = new List<Request>();
                TList _list65 = iprot.ReadListBegin();
                // The loop runs exactly the count given in the header, and each Request.Read
                // consumes one nested struct.
                for( int _i65 = 0; _i65 < _list65.Count; ++_i65)
                {
                  Request _elem65;
                  _elem65 = new Request();
                  _elem65.Read(iprot);
                  Requests.Add(_elem65);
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
      TStruct struc = new TStruct("FacebookToken");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (UserId != null && __isset.userId) {
        field.Name = "userId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UserId);
        oprot.WriteFieldEnd();
      }
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      // An empty list is still written, as a header with count 0; a null list is left out even
      // when it is flagged.
      if (Requests != null && __isset.requests) {
        field.Name = "requests";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Every element must be non-null, because each element writes itself through its own
          // Write.
          oprot.WriteListBegin(new TList(TType.Struct, Requests.Count));
          foreach (Request _iter66 in Requests)
          {
            _iter66.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as FacebookToken;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The strings go through Object.Equals and the list is compared by content through
      // TCollections.Equals; no flags are checked.
      return System.Object.Equals(UserId, other.UserId)
        && System.Object.Equals(Token, other.Token)
        && TCollections.Equals(Requests, other.Requests);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.userId && UserId != null) ? UserId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.token && Token != null) ? Token.GetHashCode() : 0);
        // The list contributes a content-based hash from TCollections, so two distinct lists with
        // equal elements can hash alike.
        hashcode = (hashcode * 397) ^ ((__isset.requests && Requests != null) ? TCollections.GetHashCode(Requests) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("FacebookToken(");
      bool __first = true;
      if (UserId != null && __isset.userId) { __sb.Append(__first ? "" : ", ").Append("UserId: "); __sb.Append(UserId); __first = false; }
      if (Token != null && __isset.token) { __sb.Append(__first ? "" : ", ").Append("Token: "); __sb.Append(Token); __first = false; }
      // TCollections.ToStringAppend writes the list's rendering straight into the same builder.
      if (Requests != null && __isset.requests) { __sb.Append(__first ? "" : ", ").Append("Requests: "); TCollections.ToStringAppend(Requests, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
