using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Unity;
using Thrift.Unity.Transport;
using Thrift.Transport;

namespace NetworkProtocol.Server.Transactions
{
#if !SILVERLIGHT
  [Serializable]
#endif
  public class Transaction : TAbstractBase, TBase
  {
    private long _id;
    private string _data;
    private long _timestamp;
    private string _hash;
    private TransactionContext _context;

    [NonSerialized]
    public Isset __isset;
#if !SILVERLIGHT
    [Serializable]
#endif
    public struct Isset {
      public bool id;
      public bool data;
      public bool timestamp;
      public bool hash;
      public bool context;
    }

    public Transaction()
    {
    }

    public string GenerateTransactionHash( string basedOnHash )
    {
      StringBuilder sb = new StringBuilder();

      sb.Append( basedOnHash );
      sb.Append( Id );
      sb.Append( Data );
      sb.Append( Timestamp );

      return sb.ToString().GetMD5AsHex();
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public long Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public string Data
    {
      get
      {
        return _data;
      }
      set
      {
        __isset.data = true;
        this._data = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public long Timestamp
    {
      get
      {
        return _timestamp;
      }
      set
      {
        __isset.timestamp = true;
        this._timestamp = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public string Hash
    {
      get
      {
        return _hash;
      }
      set
      {
        __isset.hash = true;
        this._hash = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public TransactionContext Context
    {
      get
      {
        return _context;
      }
      set
      {
        __isset.context = true;
        this._context = value;
      }
    }


    public Transaction Copy()
    {
      return TSerializer.Copy(this);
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
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Data = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Hash = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Context = new TransactionContext();
              Context.Read(iprot);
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
      TStruct struc = new TStruct("Transaction");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Data);
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (Hash != null && __isset.hash) {
        field.Name = "hash";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Hash);
        oprot.WriteFieldEnd();
      }
      if (Context != null && __isset.context) {
        field.Name = "context";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Context.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Transaction;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Id, other.Id)
        && System.Object.Equals(Data, other.Data)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(Hash, other.Hash)
        && System.Object.Equals(Context, other.Context);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : (Id.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.data ? 0 : ((Data != null) ? Data.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : (Timestamp.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.hash ? 0 : ((Hash != null) ? Hash.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.context ? 0 : ((Context != null) ? Context.GetHashCode() : 0));
      }      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Transaction(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Data != null && __isset.data) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Data: ");
        __sb.Append(Data);
      }
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (Hash != null && __isset.hash) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Hash: ");
        __sb.Append(Hash);
      }
      if (Context != null && __isset.context) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Context: ");
        __sb.Append(Context== null ? "<null>" : Context.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
