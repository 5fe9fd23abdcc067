/*
 * Carries a profile's login count, two timestamps and AppsFlyerId as a Thrift struct, and reads or
 * writes it on a TProtocol stream. Setters flag each assigned field in __isset. Read assigns
 * through those setters, and Write, GetHashCode and ToString use only flagged fields; AppsFlyerId
 * must also be non-null. Read and Write must agree on field IDs and wire types: 1 is I32, 2 and 3
 * are I64, 4 is String.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Profiles
{
  [Serializable]
  public partial class ProfileStatistics : TAbstractBase, TBase
  {
    /// <summary>
    /// Writing these fields directly bypasses __isset, so Write would omit the value.
    /// </summary>
    private int _loginCount;
    private long _startGameTimestamp;
    private long _lastLevelUpTimestamp;
    private string _appsFlyerId;

    [UnityEngine.SerializeField]
    public int LoginCount
    {
      get { return _loginCount; }
      set { __isset.loginCount = true; _loginCount = value; }
    }

    [UnityEngine.SerializeField]
    public long StartGameTimestamp
    {
      get { return _startGameTimestamp; }
      set { __isset.startGameTimestamp = true; _startGameTimestamp = value; }
    }

    [UnityEngine.SerializeField]
    public long LastLevelUpTimestamp
    {
      get { return _lastLevelUpTimestamp; }
      set { __isset.lastLevelUpTimestamp = true; _lastLevelUpTimestamp = value; }
    }

    [UnityEngine.SerializeField]
    public string AppsFlyerId
    {
      get { return _appsFlyerId; }
      set { __isset.appsFlyerId = true; _appsFlyerId = value; }
    }


    /// <summary>
    /// [NonSerialized] keeps these flags out of [Serializable]-driven serialization.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool loginCount;
      public bool startGameTimestamp;
      public bool lastLevelUpTimestamp;
      public bool appsFlyerId;
    }

    public ProfileStatistics() {
    }

    public ProfileStatistics Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ProfileStatistics>(this);
    }

    /// <summary>
    /// Loops until the Stop marker and skips unknown IDs and type mismatches, so a stream with
    /// extra or retyped fields still parses. Fields that don't match keep their earlier values.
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
              LoginCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              StartGameTimestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              LastLevelUpTimestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              AppsFlyerId = iprot.ReadString();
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
    /// A zero value is still written when its flag is set, because the test is on the flag and not
    /// on the value. AppsFlyerId is the only field dropped for being null, even when flagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ProfileStatistics");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.loginCount) {
        field.Name = "loginCount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LoginCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.startGameTimestamp) {
        field.Name = "startGameTimestamp";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(StartGameTimestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastLevelUpTimestamp) {
        field.Name = "lastLevelUpTimestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastLevelUpTimestamp);
        oprot.WriteFieldEnd();
      }
      if (AppsFlyerId != null && __isset.appsFlyerId) {
        field.Name = "appsFlyerId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AppsFlyerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all four values and ignores __isset; System.Object.Equals gives value equality for
    /// the numbers and string equality for AppsFlyerId.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ProfileStatistics;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(LoginCount, other.LoginCount)
        && System.Object.Equals(StartGameTimestamp, other.StartGameTimestamp)
        && System.Object.Equals(LastLevelUpTimestamp, other.LastLevelUpTimestamp)
        && System.Object.Equals(AppsFlyerId, other.AppsFlyerId);
    }

    /// <summary>
    /// With only LoginCount set to 5, the hash goes 5, 1985, 788045, 312853865. Each of the three
    /// unset fields multiplies by 397 and XORs in 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.loginCount) ? LoginCount.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.startGameTimestamp) ? StartGameTimestamp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.lastLevelUpTimestamp) ? LastLevelUpTimestamp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.appsFlyerId && AppsFlyerId != null) ? AppsFlyerId.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// With no flags set this returns ProfileStatistics(); with only LoginCount set to 5 it returns
    /// ProfileStatistics(LoginCount: 5).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ProfileStatistics(");
      bool __first = true;
      if (__isset.loginCount) { __sb.Append(__first ? "" : ", ").Append("LoginCount: "); __sb.Append(LoginCount); __first = false; }
      if (__isset.startGameTimestamp) { __sb.Append(__first ? "" : ", ").Append("StartGameTimestamp: "); __sb.Append(StartGameTimestamp); __first = false; }
      if (__isset.lastLevelUpTimestamp) { __sb.Append(__first ? "" : ", ").Append("LastLevelUpTimestamp: "); __sb.Append(LastLevelUpTimestamp); __first = false; }
      if (AppsFlyerId != null && __isset.appsFlyerId) { __sb.Append(__first ? "" : ", ").Append("AppsFlyerId: "); __sb.Append(AppsFlyerId); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
