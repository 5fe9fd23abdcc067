/*
 * Describes the running client build as a Thrift struct holding platform, app store, version
 * string, balance version and a development flag, which can be written to and read from a
 * TProtocol. Generate fills one shared instance from GameApplication and RuntimeSettings the first
 * time it is called, and reuses it after that. Every call refreshes only the balance version. Each
 * property setter raises its flag in __isset. Write, ToString and GetHashCode check those flags,
 * so a field that was never assigned is left out of the wire data and the text. Read routes parsed
 * values through the same setters, so fields read from a stream count as set.
 */
using System;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using UnityEngine;

namespace NetworkProtocol.Server
{
  [Serializable]
  public class ClientVersion : TAbstractBase, TBase
  {
    /// <summary>
    /// Shared object handed out by Generate; it is built once and then changed in place, so every
    /// reference obtained earlier sees later balance-version refreshes.
    /// </summary>
    private static ClientVersion instance;
    private string _platform;
    private string _appStore;
    private string _version;
    private string _balanceVersion;
    private bool _developmentBuild;

    /// <summary>
    /// Presence flags, one per field. A setter raises its flag even when the value is null or
    /// false, and nothing here lowers a flag again.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool platform;
      public bool appStore;
      public bool version;
      public bool balanceVersion;
      public bool developmentBuild;
    }

    /// <summary>
    /// Returns the shared instance. Platform, AppStore, Version and DevelopmentBuild are captured
    /// only on the first call, so later changes to those sources are not picked up.
    /// </summary>
    public static ClientVersion Generate () {
      if ( instance == null ) {
        instance = new ClientVersion();
        instance.Platform = GameApplication.Platform.ToString();
        instance.AppStore = GameApplication.AppStore.ToString();
        instance.Version = GameApplication.Version;
        instance.DevelopmentBuild = RuntimeSettings.Instance.IsDevelopmentBuild;
      }

      // Sits outside the null check on purpose, so every call copies the current BalanceAccessor
      // value, while the other fields keep their first values.
      instance.BalanceVersion = BalanceAccessor.Instance.BalanceVersion;

      return instance;
    }

    [SerializeField]
    public string Platform
    {
      get
      {
        return _platform;
      }
      set
      {
        __isset.platform = true;
        _platform = value;
      }
    }

    [SerializeField]
    public string AppStore
    {
      get
      {
        return _appStore;
      }
      set
      {
        __isset.appStore = true;
        _appStore = value;
      }
    }

    [SerializeField]
    public string Version
    {
      get
      {
        return _version;
      }
      set
      {
        __isset.version = true;
        _version = value;
      }
    }

    [SerializeField]
    public string BalanceVersion
    {
      get
      {
        return _balanceVersion;
      }
      set
      {
        __isset.balanceVersion = true;
        _balanceVersion = value;
      }
    }

    [SerializeField]
    public bool DevelopmentBuild
    {
      get
      {
        return _developmentBuild;
      }
      set
      {
        __isset.developmentBuild = true;
        _developmentBuild = value;
      }
    }

    public ClientVersion Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy( this );
    }

    /// <summary>
    /// Reads field headers until the Stop marker. A known ID with the expected type goes through
    /// its setter; a wrong type or an unknown ID is skipped, so extra or changed fields do not
    /// break parsing. For example, field 5 arriving as a String is skipped and leaves
    /// DevelopmentBuild and its flag untouched.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Platform = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              AppStore = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Version = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              BalanceVersion = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              DevelopmentBuild = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called for every field, including skipped ones, so that each ReadFieldBegin is matched
        // before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only fields whose flag is set. String fields must also be non-null, while the bool
    /// needs only its flag, so a set DevelopmentBuild of false is still written. A single TField is
    /// reused and overwritten for each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ClientVersion");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (Platform != null && __isset.platform) {
        field.Name = "platform";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Platform);
        oprot.WriteFieldEnd();
      }
      if (AppStore != null && __isset.appStore) {
        field.Name = "appStore";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AppStore);
        oprot.WriteFieldEnd();
      }
      if (Version != null && __isset.version) {
        field.Name = "version";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Version);
        oprot.WriteFieldEnd();
      }
      if (BalanceVersion != null && __isset.balanceVersion) {
        field.Name = "balanceVersion";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BalanceVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.developmentBuild) {
        field.Name = "developmentBuild";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DevelopmentBuild);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the loop in Read on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the five values only and ignores __isset, so an unassigned string (null) equals a
    /// string explicitly set to null.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ClientVersion;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Platform, other.Platform)
        && System.Object.Equals(AppStore, other.AppStore)
        && System.Object.Equals(Version, other.Version)
        && System.Object.Equals(BalanceVersion, other.BalanceVersion)
        && System.Object.Equals(DevelopmentBuild, other.DevelopmentBuild);
    }

    /// <summary>
    /// Starts at 0 and, for each field in order, multiplies by 397 and then XORs in the field's
    /// hash, with unchecked letting the multiplication wrap. An unset or null field contributes 0.
    /// For example, with only DevelopmentBuild set to true, the first four steps stay 0 and the
    /// result is 0 * 397 ^ true.GetHashCode(), which is 1.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.platform ? 0 : ((Platform == null) ? 0 : Platform.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.appStore ? 0 : ((AppStore == null) ? 0 : AppStore.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : ((Version == null) ? 0 : Version.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.balanceVersion ? 0 : ((BalanceVersion == null) ? 0 : BalanceVersion.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.developmentBuild ? 0 : (DevelopmentBuild.GetHashCode()));
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only set, non-null fields, and __first keeps a separator from coming before the first
    /// one. With only Version set to "1.2", the result is "ClientVersion(Version: 1.2)", and with
    /// nothing set it is "ClientVersion()".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ClientVersion(");
      bool __first = true;
      if (Platform != null && __isset.platform) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Platform: ");
        __sb.Append(Platform);
      }
      if (AppStore != null && __isset.appStore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AppStore: ");
        __sb.Append(AppStore);
      }
      if (Version != null && __isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (BalanceVersion != null && __isset.balanceVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BalanceVersion: ");
        __sb.Append(BalanceVersion);
      }
      if (__isset.developmentBuild) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DevelopmentBuild: ");
        __sb.Append(DevelopmentBuild);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
