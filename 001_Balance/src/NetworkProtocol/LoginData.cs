/*
 * Carries one optional login string and reads and writes it with the Thrift protocol. The property
 * setter marks the field in __isset, and Write emits field 1 only when the value is non-null and
 * marked. Read fills the value through the same setter, so a round trip keeps the mark. Equals
 * compares only the value, while GetHashCode and ToString also check the mark.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol
{
  [Serializable]
  public partial class LoginData : TAbstractBase, TBase
  {
    private string _appsFlyerId;

    [UnityEngine.SerializeField]
    public string AppsFlyerId
    {
      get { return _appsFlyerId; }
      set { __isset.appsFlyerId = true; _appsFlyerId = value; }
    }


    /// <summary>
    /// NonSerialized, so .NET serialization of this object leaves these flags out.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool appsFlyerId;
    }

    public LoginData() {
    }

    /// <summary>
    /// Delegates the whole copy to the library's TSerializer.
    /// </summary>
    public LoginData Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<LoginData>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The stop marker ends the field list; the loop reads until it appears.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              AppsFlyerId = iprot.ReadString();
            } else { 
              // A field 1 with the wrong type is skipped rather than failing, as is any unknown id
              // below.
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
      TStruct struc = new TStruct("LoginData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null value is left out even when marked, so it reads back as unset.
      if (AppsFlyerId != null && __isset.appsFlyerId) {
        field.Name = "appsFlyerId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AppsFlyerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LoginData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Marks are ignored here: an object never assigned and one assigned null both hold null and
      // compare equal.
      return System.Object.Equals(AppsFlyerId, other.AppsFlyerId);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Starting from 0, the multiply leaves just the string's hash, or 0 when the field is
        // unmarked or null.
        hashcode = (hashcode * 397) ^ ((__isset.appsFlyerId && AppsFlyerId != null) ? AppsFlyerId.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("LoginData(");
      bool __first = true;
      // With the field absent, the output is LoginData().
      if (AppsFlyerId != null && __isset.appsFlyerId) { __sb.Append(__first ? "" : ", ").Append("AppsFlyerId: "); __sb.Append(AppsFlyerId); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
