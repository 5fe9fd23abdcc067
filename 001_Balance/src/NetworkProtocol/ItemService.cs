/*
 * Defines four item operations and moves them as Thrift call messages in two directions.
 * TransactionClient wraps a local Iface: each call runs there first, then its arguments are
 * written to the output protocol as a Call message and a flush is started. Processor is the
 * reading side: it reads one message, picks a handler by method name, decodes the matching _args
 * struct, runs the call on its own Iface and answers with a Reply carrying an empty _result
 * struct. The _args structs keep an __isset flag per parameter, and the _result structs carry no
 * fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;
using NetworkProtocol.Inventory;

namespace NetworkProtocol
{
  public partial class ItemService {

    /// <summary>
    /// The operations as plain calls; both TransactionClient and Processor hand their work to an
    /// implementation of this interface.
    /// </summary>
    public interface Iface {
      void UseItem(int cardId, string itemName, int amount);
      void SellItem(string itemName, int amount);
      void CraftItem(string itemName, int amount);
      void Enhance(int networkId, int position, List<ItemInstance> itemsForEnhance);
    }

    public interface ClientIface {
      TCall UseItem(int cardId, string itemName, int amount);
      TCall SellItem(string itemName, int amount);
      TCall CraftItem(string itemName, int amount);
      TCall Enhance(int networkId, int position, List<ItemInstance> itemsForEnhance);
    }

    public partial class TransactionClient : IDisposable, Iface {
      /// <summary>
      /// Protocol that every transaction message is written to; Dispose disposes it.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Sequence id stamped on each outgoing Call message.
      /// </summary>
      protected int seqid_;
      /// <summary>
      /// Implementation that runs each call before it is recorded.
      /// </summary>
      private Iface iface_;

      /// <summary>
      /// Each call runs on iface first; only when it returns is the call, with the arguments as
      /// they were before it ran, written to oprot as a transaction.
      /// </summary>
      public TransactionClient(TProtocol oprot, Iface iface)
      {
        oprot_ = oprot;
        iface_ = iface;
      }

      public TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      #region IDisposable Support
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// With disposing true, the first call disposes oprot_. _IsDisposed is set in either case, so
      /// later calls do nothing, and disposing false only marks the object.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        _IsDisposed = true;
      }
      #endregion


        public void UseItem (int cardId, string itemName, int amount)
        {
          UseItem_args args;
          UseItem_args args1 = new UseItem_args();
          args1.CardId = cardId;
          args1.ItemName = itemName;
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<UseItem_args>(args1);
          iface_.UseItem(cardId, itemName, amount);
          // Callback and state are null, and the IAsyncResult from transact_UseItem is discarded,
          // so this method returns without waiting for the flush.
          transact_UseItem (null, null, args);
        }
        private IAsyncResult transact_UseItem (AsyncCallback callback, object state, UseItem_args args)
        {
          // Message layout: a Call header with the method name and seqid_, then the args struct,
          // then the message end. The transport flush starts only after all three are written.
          oprot_.WriteMessageBegin(new TMessage("UseItem", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          // A flush is started for every call, so each transaction is pushed to the transport on
          // its own.
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void SellItem (string itemName, int amount)
        {
          SellItem_args args;
          SellItem_args args1 = new SellItem_args();
          args1.ItemName = itemName;
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SellItem_args>(args1);
          iface_.SellItem(itemName, amount);
          transact_SellItem (null, null, args);
        }
        private IAsyncResult transact_SellItem (AsyncCallback callback, object state, SellItem_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SellItem", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void CraftItem (string itemName, int amount)
        {
          CraftItem_args args;
          CraftItem_args args1 = new CraftItem_args();
          args1.ItemName = itemName;
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<CraftItem_args>(args1);
          // A call that throws in iface_.CraftItem leaves no CraftItem message in oprot_, because
          // recording comes after it.
          iface_.CraftItem(itemName, amount);
          transact_CraftItem (null, null, args);
        }
        private IAsyncResult transact_CraftItem (AsyncCallback callback, object state, CraftItem_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("CraftItem", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void Enhance (int networkId, int position, List<ItemInstance> itemsForEnhance)
        {
          Enhance_args args;
          Enhance_args args1 = new Enhance_args();
          args1.NetworkId = networkId;
          args1.Position = position;
          args1.ItemsForEnhance = itemsForEnhance;
          // args1 holds a reference to the caller's itemsForEnhance list, and the message is
          // written from args, the TSerializer.Copy result, not from args1.
          args = global::Thrift.Unity.Transport.TSerializer.Copy<Enhance_args>(args1);
          iface_.Enhance(networkId, position, itemsForEnhance);
          transact_Enhance (null, null, args);
        }
        private IAsyncResult transact_Enhance (AsyncCallback callback, object state, Enhance_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("Enhance", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    /// <summary>
    /// Serves the four methods from one Iface. The constructor fills processMap_ with one handler
    /// per method name, and Process routes each incoming message through that map.
    /// </summary>
    public class Processor : TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["UseItem"] = UseItem_Process;
        processMap_["SellItem"] = SellItem_Process;
        processMap_["CraftItem"] = CraftItem_Process;
        processMap_["Enhance"] = Enhance_Process;
      }

      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Keys must equal the names the sender writes into TMessage, which TransactionClient takes
      /// from the method names, such as "UseItem".
      /// </summary>
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Runs one call read from iprot and writes its reply to oprot. A call of a method this
      /// service does not have is answered with an exception and gives false.
      /// </summary>
      public bool Process(TProtocol iprot, TProtocol oprot)
      {
        try
        {
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for an unknown name, which selects the exception path
          // below.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unknown call's argument struct is skipped and the message closed, so the input
            // stays aligned for the next message.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the incoming name and sequence id, so the caller can
            // match it to its call.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            // The exception is flushed at once, and false tells the caller the call was not
            // served.
            oprot.Transport.Flush();
            return false;
          }
          // fn consumes the rest of the message, including ReadMessageEnd, and writes its own
          // reply.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // Only IOException is turned into false; any other exception, including one thrown by an
          // Iface method, propagates out of Process.
          return false;
        }
        return true;
      }

      public void UseItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        // Handler order: decode args, close the incoming message, run iface_, then write a Reply
        // with the same seqid and flush. If iface_ throws, no Reply is written.
        UseItem_args args = new UseItem_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        // The result struct has no fields, so the reply only tells the caller that the call
        // finished.
        UseItem_result result = new UseItem_result();
        // Parameters missing from the message reach iface_ as their defaults: 0 for the ints and
        // null for ItemName.
        iface_.UseItem(args.CardId, args.ItemName, args.Amount);
        oprot.WriteMessageBegin(new TMessage("UseItem", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void SellItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SellItem_args args = new SellItem_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SellItem_result result = new SellItem_result();
        iface_.SellItem(args.ItemName, args.Amount);
        oprot.WriteMessageBegin(new TMessage("SellItem", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void CraftItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        CraftItem_args args = new CraftItem_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        CraftItem_result result = new CraftItem_result();
        iface_.CraftItem(args.ItemName, args.Amount);
        oprot.WriteMessageBegin(new TMessage("CraftItem", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void Enhance_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        Enhance_args args = new Enhance_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        Enhance_result result = new Enhance_result();
        // ItemsForEnhance is null when the sender left out field 3, and it is passed to iface_ as
        // is.
        iface_.Enhance(args.NetworkId, args.Position, args.ItemsForEnhance);
        oprot.WriteMessageBegin(new TMessage("Enhance", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class UseItem_args : TAbstractBase, TBase
    {
      private int _cardId;
      private string _itemName;
      private int _amount;
      /// <summary>
      /// Each setter raises its __isset flag, which Write checks; fields that were never set are
      /// left out of the message.
      /// </summary>
      public int CardId { get { return _cardId; } set { __isset.cardId = true; _cardId = value; } }
      public string ItemName { get { return _itemName; } set { __isset.itemName = true; _itemName = value; } }
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      /// <summary>
      /// Unlike FriendInfo's flags, this field is not marked NonSerialized, so .NET serialization
      /// of the args object includes it.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool cardId;
        public bool itemName;
        public bool amount;
      }

      /// <summary>
      /// Read sets a flag only for fields it actually decodes, so an args object reused across
      /// reads keeps earlier values for absent fields.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          TField field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // Field ids 1 to 3 follow the parameter order of UseItem; a field with an unexpected
              // type is skipped and keeps its default.
              if (field.Type == TType.I32) { CardId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { ItemName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        // Read on the other side switches only on the ids written here; the names do not affect
        // decoding.
        TStruct struc = new TStruct("UseItem_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.cardId) {
          field.Name = "cardId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(CardId);
          oprot.WriteFieldEnd();
        }
        // A null ItemName is left out even if its flag is set, so the reader sees the field as
        // absent.
        if (ItemName != null && __isset.itemName) {
          field.Name = "itemName"; field.Type = TType.String; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ItemName);
          oprot.WriteFieldEnd();
        }
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class UseItem_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // Reads no fields: the whole result struct, whatever it contains, is skipped in one step.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        // Writes an empty struct: just the begin, the Stop marker and the end.
        oprot.WriteStructBegin(new TStruct("UseItem_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SellItem_args : TAbstractBase, TBase
    {
      private string _itemName;
      private int _amount;
      public string ItemName { get { return _itemName; } set { __isset.itemName = true; _itemName = value; } }
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool itemName;
        public bool amount;
      }

      public void Read (TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          TField field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // Here ItemName is id 1 and Amount is id 2, so these ids do not line up with
              // UseItem_args, which puts ItemName at id 2.
              if (field.Type == TType.String) { ItemName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("SellItem_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (ItemName != null && __isset.itemName) {
          field.Name = "itemName"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ItemName);
          oprot.WriteFieldEnd();
        }
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SellItem_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SellItem_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class CraftItem_args : TAbstractBase, TBase
    {
      private string _itemName;
      private int _amount;
      public string ItemName { get { return _itemName; } set { __isset.itemName = true; _itemName = value; } }
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool itemName;
        public bool amount;
      }

      public void Read (TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          TField field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // Same layout as SellItem_args: ItemName at id 1, Amount at id 2.
              if (field.Type == TType.String) { ItemName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("CraftItem_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (ItemName != null && __isset.itemName) {
          field.Name = "itemName"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ItemName);
          oprot.WriteFieldEnd();
        }
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class CraftItem_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("CraftItem_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class Enhance_args : TAbstractBase, TBase
    {
      private int _networkId;
      private int _position;
      private List<ItemInstance> _itemsForEnhance;
      public int NetworkId { get { return _networkId; } set { __isset.networkId = true; _networkId = value; } }
      public int Position { get { return _position; } set { __isset.position = true; _position = value; } }
      public List<ItemInstance> ItemsForEnhance { get { return _itemsForEnhance; } set { __isset.itemsForEnhance = true; _itemsForEnhance = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool networkId;
        public bool position;
        public bool itemsForEnhance;
      }

      public void Read (TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          TField field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // NetworkId and Position are plain I32 fields, and neither is range-checked here.
              if (field.Type == TType.I32) { NetworkId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.I32) { Position = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  // A fresh list is built for each field 3 and filled with nested ItemInstance
                  // structs, as many as the list header count.
                  ItemsForEnhance = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    ItemsForEnhance.Add(_elem6);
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
        TStruct struc = new TStruct("Enhance_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        if (__isset.position) {
          field.Name = "position"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Position);
          oprot.WriteFieldEnd();
        }
        // A null or unset list is left out; an empty list is still written, with a count of 0.
        if (ItemsForEnhance != null && __isset.itemsForEnhance) {
          field.Name = "itemsForEnhance"; field.Type = TType.List; field.ID = 3;
          oprot.WriteFieldBegin(field);
          {
            // The header count and element type must match what follows, because Read on the other
            // side loops exactly Count times.
            oprot.WriteListBegin(new TList(TType.Struct, ItemsForEnhance.Count));
            foreach (ItemInstance _iter7 in ItemsForEnhance)
            {
              _iter7.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class Enhance_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        // Empty reply body, written after Enhance has already run on the Processor's Iface.
        oprot.WriteStructBegin(new TStruct("Enhance_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
