/*
 * Holds one purchase record of twelve optional fields and moves it to and from a Thrift protocol
 * stream. Each property setter records that its field was assigned in the shared __isset flags.
 * Read fills the record through those setters, so decoding marks fields as present. Write,
 * GetHashCode and ToString then use the flags to decide which fields count. Equals compares the
 * raw values and ignores the flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;

namespace NetworkProtocol.Purchase
{
  /// <summary>
  /// A Thrift struct whose field IDs 1 to 12 are fixed by the case labels in Read and the IDs in
  /// Write; changing an ID on one side only would make the other side skip that field as unknown.
  /// </summary>
  [Serializable]
  public class Purchase : TAbstractBase, TBase
  {
    /// <summary>
    /// Presence flags, one per field, which start false and are set only by the property setters.
    /// Being [NonSerialized], they are not carried by .NET runtime serialization and come back
    /// false after it.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    /// <summary>
    /// Public and mutable, so callers may clear a flag directly to stop Write and ToString from
    /// emitting that field without changing its stored value.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool itemType;
      public bool orderId;
      public bool packageName;
      public bool sku;
      public bool purchaseTime;
      public bool purchaseState;
      public bool developerPayload;
      public bool token;
      public bool originalJson;
      public bool signature;
      public bool appstoreName;
      public bool receipt;
    }

    #region XmlSerializer support
    private string _itemType;

    private string _orderId;

    private string _packageName;

    private string _sku;

    /// <summary>
    /// A value type, so "absent" cannot be shown as null; only __isset.purchaseTime tells 0 apart
    /// from "never assigned".
    /// </summary>
    private long _purchaseTime;

    private int _purchaseState;

    private string _developerPayload;

    private string _token;

    private string _originalJson;

    private string _signature;

    private string _appstoreName;

    private string _receipt;

    #endregion
    /// <summary>
    /// Leaves every field at its default and every presence flag false, so Write on a fresh
    /// instance emits an empty struct.
    /// </summary>
    public Purchase() {
    }

    #region XmlSerializer support

    /// <summary>
    /// Any assignment marks the field present, null included. After ItemType = null the flag is
    /// true, but Write and ToString still omit it because they also require a non-null string.
    /// </summary>
    [UnityEngine.SerializeField]
    public string ItemType {
      get {
        return _itemType;
      }
      set {
        __isset.itemType = true;
        this._itemType = value;
      }
    }

    [UnityEngine.SerializeField]
    public string OrderId {
      get {
        return _orderId;
      }
      set {
        __isset.orderId = true;
        this._orderId = value;
      }
    }

    [UnityEngine.SerializeField]
    public string PackageName {
      get {
        return _packageName;
      }
      set {
        __isset.packageName = true;
        this._packageName = value;
      }
    }

    [UnityEngine.SerializeField]
    public string Sku {
      get {
        return _sku;
      }
      set {
        __isset.sku = true;
        this._sku = value;
      }
    }

    /// <summary>
    /// Assigning 0 still marks the field present, and Write then emits purchaseTime = 0; only a
    /// never-assigned field is left out.
    /// </summary>
    [UnityEngine.SerializeField]
    public long PurchaseTime {
      get {
        return _purchaseTime;
      }
      set {
        __isset.purchaseTime = true;
        this._purchaseTime = value;
      }
    }

    [UnityEngine.SerializeField]
    public int PurchaseState {
      get {
        return _purchaseState;
      }
      set {
        __isset.purchaseState = true;
        this._purchaseState = value;
      }
    }

    [UnityEngine.SerializeField]
    public string DeveloperPayload {
      get {
        return _developerPayload;
      }
      set {
        __isset.developerPayload = true;
        this._developerPayload = value;
      }
    }

    [UnityEngine.SerializeField]
    public string Token {
      get {
        return _token;
      }
      set {
        __isset.token = true;
        this._token = value;
      }
    }

    [UnityEngine.SerializeField]
    public string OriginalJson {
      get {
        return _originalJson;
      }
      set {
        __isset.originalJson = true;
        this._originalJson = value;
      }
    }

    [UnityEngine.SerializeField]
    public string Signature {
      get {
        return _signature;
      }
      set {
        __isset.signature = true;
        this._signature = value;
      }
    }

    [UnityEngine.SerializeField]
    public string AppstoreName {
      get {
        return _appstoreName;
      }
      set {
        __isset.appstoreName = true;
        this._appstoreName = value;
      }
    }

    [UnityEngine.SerializeField]
    public string Receipt {
      get {
        return _receipt;
      }
      set {
        __isset.receipt = true;
        this._receipt = value;
      }
    }

    #endregion
    /// <summary>
    /// Delegates the whole copy to TSerializer.Copy, so what the copy shares with this instance
    /// depends on that helper.
    /// </summary>
    public Purchase Copy() {
      return TSerializer.Copy(this);
    }
    /// <summary>
    /// Decodes fields in whatever order the stream gives until the Stop marker. It only assigns, so
    /// fields absent from the input keep their previous values and flags, and a field ID that
    /// repeats takes its last value.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each iteration consumes one field header, which gives the wire type and the numeric ID
        // used below.
        TField field = iprot.ReadFieldBegin();
        // Stop ends the struct body; without this check the loop would read past the end of the
        // struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Matches on the numeric ID only, so field names on the wire play no part in decoding.
        switch (field.ID)
        {
          case 1:
            // A wire type other than the expected one is skipped, not converted, and the property
            // and its flag stay untouched. For example, field 1 sent as I32 leaves ItemType as it
            // was.
            if (field.Type == TType.String) {
              ItemType = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              OrderId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PackageName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Sku = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Field 5 must arrive as I64 and field 6 below as I32; a width mismatch is skipped
            // like any other wrong type.
            if (field.Type == TType.I64) {
              PurchaseTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              PurchaseState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              DeveloperPayload = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              OriginalJson = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              Signature = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              AppstoreName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              Receipt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, which lets a stream carrying newer fields still decode
          // into this shape.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes each field header whatever branch ran, keeping the protocol state in step for the
        // next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      // Reached only through the Stop break, so every struct opened by ReadStructBegin is closed.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ID order, 1 to 12, and ends with a Stop marker so that Read on the other
    /// side knows where the struct ends.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Purchase");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; each block overwrites Name, Type and ID
      // before WriteFieldBegin, so no stale value carries over.
      TField field = new TField();
      // Strings need both the flag and a non-null value. For example, with only Sku = "a" and
      // PurchaseState = 0 assigned, exactly fields 4 and 6 are written.
      if (ItemType != null && __isset.itemType) {
        field.Name = "itemType";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ItemType);
        oprot.WriteFieldEnd();
      }
      if (OrderId != null && __isset.orderId) {
        field.Name = "orderId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderId);
        oprot.WriteFieldEnd();
      }
      if (PackageName != null && __isset.packageName) {
        field.Name = "packageName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackageName);
        oprot.WriteFieldEnd();
      }
      if (Sku != null && __isset.sku) {
        field.Name = "sku";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Sku);
        oprot.WriteFieldEnd();
      }
      // Numeric fields are gated on the flag alone, since they can never be null.
      if (__isset.purchaseTime) {
        field.Name = "purchaseTime";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PurchaseTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.purchaseState) {
        field.Name = "purchaseState";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PurchaseState);
        oprot.WriteFieldEnd();
      }
      if (DeveloperPayload != null && __isset.developerPayload) {
        field.Name = "developerPayload";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DeveloperPayload);
        oprot.WriteFieldEnd();
      }
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (OriginalJson != null && __isset.originalJson) {
        field.Name = "originalJson";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OriginalJson);
        oprot.WriteFieldEnd();
      }
      if (Signature != null && __isset.signature) {
        field.Name = "signature";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Signature);
        oprot.WriteFieldEnd();
      }
      if (AppstoreName != null && __isset.appstoreName) {
        field.Name = "appstoreName";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AppstoreName);
        oprot.WriteFieldEnd();
      }
      if (Receipt != null && __isset.receipt) {
        field.Name = "receipt";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Receipt);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is written even when no field was emitted, so an empty record is still a
      // valid struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all twelve values whether or not they were assigned, so an unset field equals an
    /// assigned field that holds the same default, such as null or 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Purchase;
      if (other == null) {
        return false;
      }
      // Shortcut for the same instance; the null check above has already sent non-Purchase
      // arguments and null to false.
      if (ReferenceEquals(this, other)) {
        return true;
      }
      // System.Object.Equals handles null on either side; the long and int fields are boxed and
      // compared by value.
      return System.Object.Equals(ItemType, other.ItemType)
        && System.Object.Equals(OrderId, other.OrderId)
        && System.Object.Equals(PackageName, other.PackageName)
        && System.Object.Equals(Sku, other.Sku)
        && System.Object.Equals(PurchaseTime, other.PurchaseTime)
        && System.Object.Equals(PurchaseState, other.PurchaseState)
        && System.Object.Equals(DeveloperPayload, other.DeveloperPayload)
        && System.Object.Equals(Token, other.Token)
        && System.Object.Equals(OriginalJson, other.OriginalJson)
        && System.Object.Equals(Signature, other.Signature)
        && System.Object.Equals(AppstoreName, other.AppstoreName)
        && System.Object.Equals(Receipt, other.Receipt);
    }

    /// <summary>
    /// Mixes the fields in ID order with multiply-by-397 and XOR. A field that is unset, or a
    /// string that is null, adds 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // Starting from 0, the first step leaves just the ItemType hash h. Each later unset field
      // multiplies the running value by 397 and XORs 0, so with only ItemType set the result is h
      // * 397^11, wrapping on int overflow.
      hashcode = (hashcode * 397) ^ (!__isset.itemType ? 0 : ((ItemType != null) ? ItemType.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.orderId ? 0 : ((OrderId != null) ? OrderId.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.packageName ? 0 : ((PackageName != null) ? PackageName.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.sku ? 0 : ((Sku != null) ? Sku.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.purchaseTime ? 0 : (PurchaseTime.GetHashCode()));
      hashcode = (hashcode * 397) ^ (!__isset.purchaseState ? 0 : (PurchaseState.GetHashCode()));
      hashcode = (hashcode * 397) ^ (!__isset.developerPayload ? 0 : ((DeveloperPayload != null) ? DeveloperPayload.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.token ? 0 : ((Token != null) ? Token.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.originalJson ? 0 : ((OriginalJson != null) ? OriginalJson.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.signature ? 0 : ((Signature != null) ? Signature.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.appstoreName ? 0 : ((AppstoreName != null) ? AppstoreName.GetHashCode() : 0));
      hashcode = (hashcode * 397) ^ (!__isset.receipt ? 0 : ((Receipt != null) ? Receipt.GetHashCode() : 0));
      // Field order matters: the same values in different fields give different results, because
      // each earlier value has been multiplied by 397 more times.
      return hashcode;
    }

    /// <summary>
    /// Lists only fields that are flagged and, for strings, non-null, in ID order. With only Sku =
    /// "a" and PurchaseState = 0 assigned it gives "Purchase(Sku: a, PurchaseState: 0)".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("Purchase(");
      // Tracks whether any field has been written yet, so the ", " separator goes only between
      // entries and never before the first.
      bool __first = true;
      if (ItemType != null && __isset.itemType) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ItemType: ");
        __sb.Append(ItemType);
      }
      if (OrderId != null && __isset.orderId) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OrderId: ");
        __sb.Append(OrderId);
      }
      if (PackageName != null && __isset.packageName) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackageName: ");
        __sb.Append(PackageName);
      }
      if (Sku != null && __isset.sku) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sku: ");
        __sb.Append(Sku);
      }
      // Numeric fields appear whenever flagged, including 0, just as in Write.
      if (__isset.purchaseTime) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseTime: ");
        __sb.Append(PurchaseTime);
      }
      if (__isset.purchaseState) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseState: ");
        __sb.Append(PurchaseState);
      }
      if (DeveloperPayload != null && __isset.developerPayload) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DeveloperPayload: ");
        __sb.Append(DeveloperPayload);
      }
      if (Token != null && __isset.token) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      if (OriginalJson != null && __isset.originalJson) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OriginalJson: ");
        __sb.Append(OriginalJson);
      }
      if (Signature != null && __isset.signature) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Signature: ");
        __sb.Append(Signature);
      }
      if (AppstoreName != null && __isset.appstoreName) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AppstoreName: ");
        __sb.Append(AppstoreName);
      }
      if (Receipt != null && __isset.receipt) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Receipt: ");
        __sb.Append(Receipt);
      }
      // With no field present, the result is just "Purchase()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
