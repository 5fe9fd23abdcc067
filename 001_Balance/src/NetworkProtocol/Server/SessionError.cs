/*
 * Carries a SessionErrorCode in a type that can be thrown as a TException and that also reads and
 * writes itself through a Thrift protocol as a struct with one I32 field. The setter flags the
 * code in __isset, and Write and ToString include the code only while that flag is raised. Read
 * assigns the code through the setter, so a received code becomes flagged.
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
  public partial class SessionError : TException, TAbstractBase, TBase
  {
    private SessionErrorCode _errorCode;

    [UnityEngine.SerializeField]
    public SessionErrorCode ErrorCode
    {
      get { return _errorCode; }
      set { __isset.errorCode = true; _errorCode = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool errorCode;
    }

    public SessionError() {
    }

    public SessionError Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SessionError>(this);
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
              // The integer is cast without a range check, so a value outside the enum's named
              // members is kept as an unnamed SessionErrorCode and written back unchanged.
              ErrorCode = (SessionErrorCode)iprot.ReadI32();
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
      TStruct struc = new TStruct("SessionError");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The code is a value type, so there is no null test; once flagged it is written even when
      // it is UNKNOWN_SESSION, whose value is 0.
      if (__isset.errorCode) {
        field.Name = "errorCode";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ErrorCode);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SessionError;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals boxes both codes and compares them by value; the flag is ignored.
      return System.Object.Equals(ErrorCode, other.ErrorCode);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only one field, the result is the code's own hash, or 0 when the code is unflagged.
        hashcode = (hashcode * 397) ^ ((__isset.errorCode) ? ErrorCode.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("SessionError(");
      bool __first = true;
      if (__isset.errorCode) { __sb.Append(__first ? "" : ", ").Append("ErrorCode: "); __sb.Append(ErrorCode); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
