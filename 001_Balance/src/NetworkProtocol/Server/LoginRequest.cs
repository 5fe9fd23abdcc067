/*
 * Wraps the device identifier string sent with a login call and serializes it as Thrift field 1.
 * The DeviceId setter flags __isset.deviceId, and Read assigns through it. Write, GetHashCode and
 * ToString include the id only when it is flagged and non-null.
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
  public partial class LoginRequest : TAbstractBase, TBase
  {
    private string _deviceId;

    [UnityEngine.SerializeField]
    public string DeviceId
    {
      get { return _deviceId; }
      // An empty string still counts as present and is written; only a null or never-assigned id
      // is left out.
      set { __isset.deviceId = true; _deviceId = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool deviceId;
    }

    public LoginRequest() {
    }

    public LoginRequest Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<LoginRequest>(this);
    }

    /// <summary>
    /// A field 1 that is not a string, or any other field ID, is skipped, which leaves DeviceId
    /// unset.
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
            if (field.Type == TType.String) {
              DeviceId = iprot.ReadString();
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
    /// With DeviceId unset the output is just the struct header and the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LoginRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (DeviceId != null && __isset.deviceId) {
        field.Name = "deviceId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DeviceId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LoginRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two requests with a null DeviceId are equal, because Object.Equals treats both nulls
      // alike; strings compare by value.
      return System.Object.Equals(DeviceId, other.DeviceId);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single field, the hash is the string's own hash, or 0 when the id is unset or
        // null.
        hashcode = (hashcode * 397) ^ ((__isset.deviceId && DeviceId != null) ? DeviceId.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// With DeviceId "d1" the result is LoginRequest(DeviceId: d1).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("LoginRequest(");
      bool __first = true;
      if (DeviceId != null && __isset.deviceId) { __sb.Append(__first ? "" : ", ").Append("DeviceId: "); __sb.Append(DeviceId); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
