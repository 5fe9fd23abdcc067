/*
 * Defines a Thrift service of five calls, two returning an ItemInstance and three returning
 * nothing, with one args struct and one result struct per call. TransactionClient implements the
 * calls over a wrapped Iface: it runs each call locally and returns the local result. It then
 * writes the call as a Call message to its output protocol and starts an asynchronous flush
 * without waiting. Processor is the receiving side: it reads a message, picks a handler by method
 * name, reads the args, runs the call on its Iface and answers with a Reply that carries the
 * incoming sequence id. The args and result structs skip fields they do not know and write only
 * fields that are set and non-null.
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
  public partial class RewardsService {

    /// <summary>
    /// Synchronous contract that Processor dispatches to and that TransactionClient both implements
    /// and wraps.
    /// </summary>
    public interface Iface {
      ItemInstance ReceiveDailyReward();
      ItemInstance ReceiveRetention2DReward();
      void Retention2DWindowShown(string windowName);
      void HeroPackSaleWindowShown(BalanceRef saleRef, BalanceRef cardRef);
      void ClaimHeroPackSale(BalanceRef saleRef, BalanceRef cardRef);
    }

    /// <summary>
    /// The same five calls, each giving a TCall handle instead of a direct result, with
    /// TCall&lt;ItemInstance&gt; for the two that return an item.
    /// </summary>
    public interface ClientIface {
      TCall<ItemInstance> ReceiveDailyReward();
      TCall<ItemInstance> ReceiveRetention2DReward();
      TCall Retention2DWindowShown(string windowName);
      TCall HeroPackSaleWindowShown(BalanceRef saleRef, BalanceRef cardRef);
      TCall ClaimHeroPackSale(BalanceRef saleRef, BalanceRef cardRef);
    }

    public partial class TransactionClient : IDisposable, Iface {
      /// <summary>
      /// Every transaction message is written here, and Dispose disposes it, so the client owns it
      /// once constructed.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Nothing in this class changes it, so each message carries the same sequence id, 0 unless
      /// other code assigns it.
      /// </summary>
      protected int seqid_;
      /// <summary>
      /// Every call runs here first, and its return value is what the caller receives, not anything
      /// read back from the protocol.
      /// </summary>
      private Iface iface_;

      /// <summary>
      /// Each call runs on iface first; only when it returns is the call, with the arguments as
      /// they were before it ran, written to oprot as a transaction.
      /// </summary>
      public TransactionClient(TProtocol oprot, Iface iface)
      {
        // Neither argument is checked; a null iface fails on the first call, before anything is
        // written.
        oprot_ = oprot;
        iface_ = iface;
      }

      /// <summary>
      /// Gives the same protocol the client writes to and will dispose.
      /// </summary>
      public TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      #region IDisposable Support
      /// <summary>
      /// Set by the first Dispose call so that later calls do not dispose the protocol again.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Only the protocol is released, and the wrapped Iface is left alone. Calling with disposing
      /// false skips the release but still marks the client disposed.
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


        /// <summary>
        /// No argument is sent, yet the empty args struct is still written so the message has the
        /// shape a Processor reads. If iface_ throws, nothing is written. The returned item is not
        /// part of the message.
        /// </summary>
        public ItemInstance ReceiveDailyReward ()
        {
          ReceiveDailyReward_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ReceiveDailyReward_args>(new ReceiveDailyReward_args());
          var result = iface_.ReceiveDailyReward();
          // Null callback and state start the flush without a completion handler; the IAsyncResult
          // is dropped, so the method returns before the flush is known to finish.
          transact_ReceiveDailyReward (null, null, args);
          return result;
        }
        /// <summary>
        /// Writes one Call message named after the method, with the args struct as its body, then
        /// starts flushing the transport; all five transact methods share this shape.
        /// </summary>
        private IAsyncResult transact_ReceiveDailyReward (AsyncCallback callback, object state, ReceiveDailyReward_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ReceiveDailyReward", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          // BeginFlush returns at once while the transport completes the send asynchronously.
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same order as ReceiveDailyReward: the local call runs first, then the empty args go out.
        /// </summary>
        public ItemInstance ReceiveRetention2DReward ()
        {
          ReceiveRetention2DReward_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ReceiveRetention2DReward_args>(new ReceiveRetention2DReward_args());
          var result = iface_.ReceiveRetention2DReward();
          transact_ReceiveRetention2DReward (null, null, args);
          return result;
        }
        private IAsyncResult transact_ReceiveRetention2DReward (AsyncCallback callback, object state, ReceiveRetention2DReward_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ReceiveRetention2DReward", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void Retention2DWindowShown (string windowName)
        {
          Retention2DWindowShown_args args;
          Retention2DWindowShown_args args1 = new Retention2DWindowShown_args();
          // Setting through the property raises the isset flag, so the name is written unless it
          // is null; a null name still reaches iface_ but is left out of the message.
          args1.WindowName = windowName;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<Retention2DWindowShown_args>(args1);
          iface_.Retention2DWindowShown(windowName);
          transact_Retention2DWindowShown (null, null, args);
        }
        private IAsyncResult transact_Retention2DWindowShown (AsyncCallback callback, object state, Retention2DWindowShown_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("Retention2DWindowShown", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void HeroPackSaleWindowShown (BalanceRef saleRef, BalanceRef cardRef)
        {
          HeroPackSaleWindowShown_args args;
          HeroPackSaleWindowShown_args args1 = new HeroPackSaleWindowShown_args();
          // Both refs go through setters, so each is written when non-null. A null ref is passed
          // to iface_ as is but omitted from the message, and the receiver then sees it as null.
          args1.SaleRef = saleRef;
          args1.CardRef = cardRef;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<HeroPackSaleWindowShown_args>(args1);
          iface_.HeroPackSaleWindowShown(saleRef, cardRef);
          transact_HeroPackSaleWindowShown (null, null, args);
        }
        private IAsyncResult transact_HeroPackSaleWindowShown (AsyncCallback callback, object state, HeroPackSaleWindowShown_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("HeroPackSaleWindowShown", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same sequence as HeroPackSaleWindowShown under its own message name; the two args
        /// structs share one field layout.
        /// </summary>
        public void ClaimHeroPackSale (BalanceRef saleRef, BalanceRef cardRef)
        {
          ClaimHeroPackSale_args args;
          ClaimHeroPackSale_args args1 = new ClaimHeroPackSale_args();
          args1.SaleRef = saleRef;
          args1.CardRef = cardRef;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ClaimHeroPackSale_args>(args1);
          iface_.ClaimHeroPackSale(saleRef, cardRef);
          transact_ClaimHeroPackSale (null, null, args);
        }
        private IAsyncResult transact_ClaimHeroPackSale (AsyncCallback callback, object state, ClaimHeroPackSale_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ClaimHeroPackSale", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    /// <summary>
    /// Receiving side: dispatches each incoming message by name to a handler that calls the Iface
    /// given here.
    /// </summary>
    public class Processor : TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        // Keys must match the message names TransactionClient writes; any other name gets the
        // unknown-method reply in Process.
        processMap_["ReceiveDailyReward"] = ReceiveDailyReward_Process;
        processMap_["ReceiveRetention2DReward"] = ReceiveRetention2DReward_Process;
        processMap_["Retention2DWindowShown"] = Retention2DWindowShown_Process;
        processMap_["HeroPackSaleWindowShown"] = HeroPackSaleWindowShown_Process;
        processMap_["ClaimHeroPackSale"] = ClaimHeroPackSale_Process;
      }

      /// <summary>
      /// Each handler receives the sequence id already read from the message header, plus both
      /// protocols.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Protected, so a subclass can add or replace handlers after the constructor fills it.
      /// </summary>
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Runs one call read from iprot and writes its reply to oprot. A call of a method this
      /// service does not have is answered with an exception and gives false.
      /// </summary>
      public bool Process(TProtocol iprot, TProtocol oprot)
      {
        // Only IOException is caught and turned into false; any other exception, such as one
        // thrown by the Iface, reaches the caller.
        try
        {
          // msg.Name selects the handler, and msg.SeqID is handed to it for the reply.
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for an unregistered name, which selects the branch below.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread args are skipped and the message ended before replying, so the input
            // protocol is positioned at the next message.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the incoming name and SeqID so the caller can match it to
            // its call.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return false;
          }
          // The handler reads its args, ends the input message, runs the call, and writes and
          // flushes its own reply.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          return false;
        }
        return true;
      }

      /// <summary>
      /// If iface_ returns null, Success is flagged but Write leaves it out, so the reply carries
      /// an empty result struct.
      /// </summary>
      public void ReceiveDailyReward_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ReceiveDailyReward_args args = new ReceiveDailyReward_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ReceiveDailyReward_result result = new ReceiveDailyReward_result();
        result.Success = iface_.ReceiveDailyReward();
        // The reply echoes the caller's seqid; the flush below is synchronous, unlike the client's
        // BeginFlush.
        oprot.WriteMessageBegin(new TMessage("ReceiveDailyReward", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same steps as ReceiveDailyReward_Process, including an empty result struct when the call
      /// returns null.
      /// </summary>
      public void ReceiveRetention2DReward_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ReceiveRetention2DReward_args args = new ReceiveRetention2DReward_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ReceiveRetention2DReward_result result = new ReceiveRetention2DReward_result();
        result.Success = iface_.ReceiveRetention2DReward();
        oprot.WriteMessageBegin(new TMessage("ReceiveRetention2DReward", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The result struct has no fields, but a Reply is still written so the caller learns the
      /// call has finished.
      /// </summary>
      public void Retention2DWindowShown_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        Retention2DWindowShown_args args = new Retention2DWindowShown_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        Retention2DWindowShown_result result = new Retention2DWindowShown_result();
        // WindowName is null when the message had no field 1 or had it with a non-string type.
        iface_.Retention2DWindowShown(args.WindowName);
        oprot.WriteMessageBegin(new TMessage("Retention2DWindowShown", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void HeroPackSaleWindowShown_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        HeroPackSaleWindowShown_args args = new HeroPackSaleWindowShown_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        HeroPackSaleWindowShown_result result = new HeroPackSaleWindowShown_result();
        // Either ref is null when its field was absent or was not a struct in the message.
        iface_.HeroPackSaleWindowShown(args.SaleRef, args.CardRef);
        oprot.WriteMessageBegin(new TMessage("HeroPackSaleWindowShown", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void ClaimHeroPackSale_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ClaimHeroPackSale_args args = new ClaimHeroPackSale_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ClaimHeroPackSale_result result = new ClaimHeroPackSale_result();
        // Same as HeroPackSaleWindowShown_Process: nulls are passed on, and the reply is an empty
        // struct.
        iface_.ClaimHeroPackSale(args.SaleRef, args.CardRef);
        oprot.WriteMessageBegin(new TMessage("ClaimHeroPackSale", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class ReceiveDailyReward_args : TAbstractBase, TBase
    {
      /// <summary>
      /// The whole struct is skipped, so any fields a sender included are discarded.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes a struct containing only the stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ReceiveDailyReward_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ReceiveDailyReward_result : TAbstractBase, TBase
    {
      private ItemInstance _success;
      public ItemInstance Success { get { return _success; } set { __isset.success = true; _success = value; } }
      /// <summary>
      /// Public and writable, and Write reads it directly, so clearing success omits the item even
      /// when one is set.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
      }

      /// <summary>
      /// Field id 0 holds the call's return value; anything else is skipped.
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
            case 0:
              if (field.Type == TType.Struct) {
                // A fresh ItemInstance is assigned first, which raises the flag, and is then
                // filled from the stream.
                Success = new ItemInstance();
                Success.Read(iprot);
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
        TStruct struc = new TStruct("ReceiveDailyReward_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Both the flag and a non-null value are needed, so a null Success produces an empty
        // struct.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.Struct; field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ReceiveRetention2DReward_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Same empty-args handling as ReceiveDailyReward_args.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ReceiveRetention2DReward_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ReceiveRetention2DReward_result : TAbstractBase, TBase
    {
      private ItemInstance _success;
      public ItemInstance Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
      }

      /// <summary>
      /// Reads the reply body the same way as ReceiveDailyReward_result: only field 0 as a struct
      /// is kept.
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
            case 0:
              if (field.Type == TType.Struct) {
                Success = new ItemInstance();
                Success.Read(iprot);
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
        TStruct struc = new TStruct("ReceiveRetention2DReward_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.Struct; field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class Retention2DWindowShown_args : TAbstractBase, TBase
    {
      private string _windowName;
      /// <summary>
      /// The setter raises windowName even when null is assigned.
      /// </summary>
      public string WindowName { get { return _windowName; } set { __isset.windowName = true; _windowName = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool windowName;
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
              // A field 1 with a non-string type is skipped, and WindowName keeps its previous
              // value.
              if (field.Type == TType.String) { WindowName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("Retention2DWindowShown_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (WindowName != null && __isset.windowName) {
          field.Name = "windowName"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(WindowName);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class Retention2DWindowShown_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Void call: the result body is skipped whole and nothing is kept.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("Retention2DWindowShown_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class HeroPackSaleWindowShown_args : TAbstractBase, TBase
    {
      private BalanceRef _saleRef;
      private BalanceRef _cardRef;
      /// <summary>
      /// The setters flag each ref on assignment, null included, and Read assigns through them too.
      /// </summary>
      public BalanceRef SaleRef { get { return _saleRef; } set { __isset.saleRef = true; _saleRef = value; } }
      public BalanceRef CardRef { get { return _cardRef; } set { __isset.cardRef = true; _cardRef = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool saleRef;
        public bool cardRef;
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
              if (field.Type == TType.Struct) {
                // The new BalanceRef is assigned before Read fills it, so the flag is set even if
                // that Read throws.
                SaleRef = new BalanceRef();
                SaleRef.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Struct) {
                CardRef = new BalanceRef();
                CardRef.Read(iprot);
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
        TStruct struc = new TStruct("HeroPackSaleWindowShown_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each ref is written independently, so either can be absent from the message.
        if (SaleRef != null && __isset.saleRef) {
          field.Name = "saleRef"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SaleRef.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (CardRef != null && __isset.cardRef) {
          field.Name = "cardRef"; field.Type = TType.Struct; field.ID = 2;
          oprot.WriteFieldBegin(field);
          CardRef.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class HeroPackSaleWindowShown_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("HeroPackSaleWindowShown_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ClaimHeroPackSale_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Same field ids and types as HeroPackSaleWindowShown_args: saleRef is 1 and cardRef is 2.
      /// </summary>
      private BalanceRef _saleRef;
      private BalanceRef _cardRef;
      public BalanceRef SaleRef { get { return _saleRef; } set { __isset.saleRef = true; _saleRef = value; } }
      public BalanceRef CardRef { get { return _cardRef; } set { __isset.cardRef = true; _cardRef = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool saleRef;
        public bool cardRef;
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
            // Field 1 is the sale ref and field 2 the card ref; a non-struct type at either id is
            // skipped.
            case 1:
              if (field.Type == TType.Struct) {
                SaleRef = new BalanceRef();
                SaleRef.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Struct) {
                CardRef = new BalanceRef();
                CardRef.Read(iprot);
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
        TStruct struc = new TStruct("ClaimHeroPackSale_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Write order follows field id: saleRef, then cardRef, then the stop marker.
        if (SaleRef != null && __isset.saleRef) {
          field.Name = "saleRef"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SaleRef.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (CardRef != null && __isset.cardRef) {
          field.Name = "cardRef"; field.Type = TType.Struct; field.ID = 2;
          oprot.WriteFieldBegin(field);
          CardRef.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ClaimHeroPackSale_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Nothing to read for this void call's result, so the body is skipped.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ClaimHeroPackSale_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
