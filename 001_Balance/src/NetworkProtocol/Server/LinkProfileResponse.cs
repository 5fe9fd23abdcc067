/*
 * Carries the single optional AccessToken struct returned for a profile-link call and converts it
 * to and from a Thrift protocol. The setter raises __isset.accessToken, and Read fills the field
 * through that setter. Write, GetHashCode and ToString include the token only when it is flagged
 * and non-null.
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
  public partial class LinkProfileResponse : TAbstractBase, TBase
  {
    private AccessToken _accessToken;

    [UnityEngine.SerializeField]
    public AccessToken AccessToken
    {
      get { return _accessToken; }
      set { __isset.accessToken = true; _accessToken = value; }
    }


    /// <summary>
    /// Starts false, so a freshly constructed response writes no token.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool accessToken;
    }

    public LinkProfileResponse() {
    }

    public LinkProfileResponse Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<LinkProfileResponse>(this);
    }

    /// <summary>
    /// Any unknown field ID, and a field 1 that is not a struct, is skipped, so the response still
    /// decodes but leaves AccessToken unset instead of failing.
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
              // A new AccessToken is read in place of any earlier one.
              AccessToken = new AccessToken();
              AccessToken.Read(iprot);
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
    /// With no token set, only the struct header and the stop marker are written, and that decodes
    /// back as an empty response.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LinkProfileResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AccessToken != null && __isset.accessToken) {
        field.Name = "accessToken";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        AccessToken.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two responses whose tokens are both null compare equal; otherwise the tokens' own Equals
    /// decides.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as LinkProfileResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(AccessToken, other.AccessToken);
    }

    /// <summary>
    /// With the token set and hashing to t, the result is (0*397) ^ t = t; when the token is unset
    /// or null the result is 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.accessToken && AccessToken != null) ? AccessToken.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// With no token set the result is LinkProfileResponse().
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("LinkProfileResponse(");
      bool __first = true;
      if (AccessToken != null && __isset.accessToken) { __sb.Append(__first ? "" : ", ").Append("AccessToken: "); __sb.Append(AccessToken); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
