/*
 * Defines the store calls as a Thrift service: chests, endurance, store refreshes and item
 * purchases, Midas and tickets. Iface is the plain handler contract, and ClientIface mirrors it
 * with TCall handles. TransactionClient implements Iface by running each call on a wrapped Iface,
 * then writing the same call to an output protocol, and it reads no reply. Processor goes the
 * other way: it reads a call, finds its name in processMap_, decodes the matching _args struct,
 * runs the handler and writes a Reply holding the _result struct. Each _args and _result class
 * encodes one call's parameters or return value.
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
  public partial class StoreService {

    /// <summary>
    /// Synchronous contract used on both sides. TransactionClient implements it and also wraps one,
    /// and Processor dispatches decoded calls to one. Void methods send back an empty result
    /// struct. The chest methods return item lists, and UseMidas returns a UseMidasResult.
    /// </summary>
    public interface Iface {
      void ApplyPurchase(long messageId);
      List<ItemInstance> FreeBronzeChest();
      List<ItemInstance> BuyBronzeChest();
      List<ItemInstance> BuyBronzeChestPack();
      List<ItemInstance> FreeGoldChest();
      List<ItemInstance> BuyGoldChest();
      List<ItemInstance> BuyGoldChestPack();
      List<ItemInstance> FreeMagicChest();
      List<ItemInstance> BuyMagicChest();
      void BuyEndurance();
      void RefreshStore(string storeType);
      void BuyStoreItem(string storeType, int index);
      UseMidasResult UseMidas();
      void BuyTickets(int tickets);
    }

    /// <summary>
    /// Mirrors Iface name for name and parameter for parameter. Each method returns a TCall, typed
    /// by the Iface return value where there is one.
    /// </summary>
    public interface ClientIface {
      TCall ApplyPurchase(long messageId);
      TCall<List<ItemInstance>> FreeBronzeChest();
      TCall<List<ItemInstance>> BuyBronzeChest();
      TCall<List<ItemInstance>> BuyBronzeChestPack();
      TCall<List<ItemInstance>> FreeGoldChest();
      TCall<List<ItemInstance>> BuyGoldChest();
      TCall<List<ItemInstance>> BuyGoldChestPack();
      TCall<List<ItemInstance>> FreeMagicChest();
      TCall<List<ItemInstance>> BuyMagicChest();
      TCall BuyEndurance();
      TCall RefreshStore(string storeType);
      TCall BuyStoreItem(string storeType, int index);
      TCall<UseMidasResult> UseMidas();
      TCall BuyTickets(int tickets);
    }

    public partial class TransactionClient : IDisposable, Iface {
      /// <summary>
      /// Output protocol every transaction is written to. The client owns it and disposes it in
      /// Dispose(true). Nothing in the client reads from it.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Sequence ID stamped on each outgoing Call. The methods here leave it unchanged, so
      /// successive calls made through them carry the same ID.
      /// </summary>
      protected int seqid_;
      /// <summary>
      /// Local handler run before each call is written. It alone decides what the public methods
      /// return, and Dispose does not dispose it.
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
      /// <summary>
      /// Set by the first Dispose, so the protocol is disposed at most once.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// With disposing false only the flag is set and oprot_ is left untouched. A repeat call does
      /// nothing, because the flag is already true.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            // A null protocol is tolerated, so a client built without one can still be disposed.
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
        /// Builds the argument struct, copies it, runs the local handler, then writes the copy. If
        /// iface_.ApplyPurchase throws, the exception leaves before transact_ApplyPurchase, so
        /// nothing is written for that call.
        /// </summary>
        public void ApplyPurchase (long messageId)
        {
          ApplyPurchase_args args;
          ApplyPurchase_args args1 = new ApplyPurchase_args();
          // Setting MessageId through the property marks it, so ApplyPurchase_args.Write includes
          // field 1. For messageId 42 the written call carries MessageId 42.
          args1.MessageId = messageId;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ApplyPurchase_args>(args1);
          iface_.ApplyPurchase(messageId);
          transact_ApplyPurchase (null, null, args);
        }
        /// <summary>
        /// Writes one Call message named ApplyPurchase with seqid_ and the argument struct, then
        /// starts an asynchronous flush. The callback and state go straight to BeginFlush; the
        /// public method passes null for both and drops the IAsyncResult, so it does not wait for
        /// the flush.
        /// </summary>
        private IAsyncResult transact_ApplyPurchase (AsyncCallback callback, object state, ApplyPurchase_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ApplyPurchase", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The argument struct has no fields, so the message body is an empty struct. The returned
        /// items come from iface_, because no reply is read.
        /// </summary>
        public List<ItemInstance> FreeBronzeChest ()
        {
          FreeBronzeChest_args args = global::Thrift.Unity.Transport.TSerializer.Copy<FreeBronzeChest_args>(new FreeBronzeChest_args());
          var result = iface_.FreeBronzeChest();
          transact_FreeBronzeChest (null, null, args);
          return result;
        }
        /// <summary>
        /// Same frame as every transact_ method: message begin, arguments, message end, then a
        /// flush that is started but not awaited.
        /// </summary>
        private IAsyncResult transact_FreeBronzeChest (AsyncCallback callback, object state, FreeBronzeChest_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("FreeBronzeChest", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The handler runs first and its result is held, then the transaction is written, then the
        /// result is returned. A throwing handler means no transaction and no result.
        /// </summary>
        public List<ItemInstance> BuyBronzeChest ()
        {
          BuyBronzeChest_args args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyBronzeChest_args>(new BuyBronzeChest_args());
          var result = iface_.BuyBronzeChest();
          transact_BuyBronzeChest (null, null, args);
          return result;
        }
        /// <summary>
        /// The name written here must match the key Processor registers, or the reader answers with
        /// an unknown-method exception.
        /// </summary>
        private IAsyncResult transact_BuyBronzeChest (AsyncCallback callback, object state, BuyBronzeChest_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyBronzeChest", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// If the handler returns null, null is returned here too. The written call is the same
        /// either way, since it carries no result.
        /// </summary>
        public List<ItemInstance> BuyBronzeChestPack ()
        {
          BuyBronzeChestPack_args args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyBronzeChestPack_args>(new BuyBronzeChestPack_args());
          var result = iface_.BuyBronzeChestPack();
          transact_BuyBronzeChestPack (null, null, args);
          return result;
        }
        private IAsyncResult transact_BuyBronzeChestPack (AsyncCallback callback, object state, BuyBronzeChestPack_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyBronzeChestPack", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// If transact_FreeGoldChest throws, for example from the protocol, the handler's items are
        /// lost to the caller even though the handler has already run.
        /// </summary>
        public List<ItemInstance> FreeGoldChest ()
        {
          FreeGoldChest_args args = global::Thrift.Unity.Transport.TSerializer.Copy<FreeGoldChest_args>(new FreeGoldChest_args());
          var result = iface_.FreeGoldChest();
          transact_FreeGoldChest (null, null, args);
          return result;
        }
        /// <summary>
        /// The message type is Call, not Oneway, even though this client never reads the reply.
        /// </summary>
        private IAsyncResult transact_FreeGoldChest (AsyncCallback callback, object state, FreeGoldChest_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("FreeGoldChest", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Writes BuyGoldChest with an empty argument struct once the local handler has produced
        /// its items.
        /// </summary>
        public List<ItemInstance> BuyGoldChest ()
        {
          BuyGoldChest_args args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyGoldChest_args>(new BuyGoldChest_args());
          var result = iface_.BuyGoldChest();
          transact_BuyGoldChest (null, null, args);
          return result;
        }
        private IAsyncResult transact_BuyGoldChest (AsyncCallback callback, object state, BuyGoldChest_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyGoldChest", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Like the other chest calls, the copy taken before the handler runs is what gets written.
        /// </summary>
        public List<ItemInstance> BuyGoldChestPack ()
        {
          BuyGoldChestPack_args args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyGoldChestPack_args>(new BuyGoldChestPack_args());
          var result = iface_.BuyGoldChestPack();
          transact_BuyGoldChestPack (null, null, args);
          return result;
        }
        private IAsyncResult transact_BuyGoldChestPack (AsyncCallback callback, object state, BuyGoldChestPack_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyGoldChestPack", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The local result is returned only after the message has been handed to the protocol and
        /// the flush started.
        /// </summary>
        public List<ItemInstance> FreeMagicChest ()
        {
          FreeMagicChest_args args = global::Thrift.Unity.Transport.TSerializer.Copy<FreeMagicChest_args>(new FreeMagicChest_args());
          var result = iface_.FreeMagicChest();
          transact_FreeMagicChest (null, null, args);
          return result;
        }
        private IAsyncResult transact_FreeMagicChest (AsyncCallback callback, object state, FreeMagicChest_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("FreeMagicChest", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// A handler that throws stops the call before anything reaches oprot_.
        /// </summary>
        public List<ItemInstance> BuyMagicChest ()
        {
          BuyMagicChest_args args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyMagicChest_args>(new BuyMagicChest_args());
          var result = iface_.BuyMagicChest();
          transact_BuyMagicChest (null, null, args);
          return result;
        }
        private IAsyncResult transact_BuyMagicChest (AsyncCallback callback, object state, BuyMagicChest_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyMagicChest", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// No return value: the local handler runs, then a BuyEndurance call with an empty argument
        /// struct is written.
        /// </summary>
        public void BuyEndurance ()
        {
          BuyEndurance_args args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyEndurance_args>(new BuyEndurance_args());
          iface_.BuyEndurance();
          transact_BuyEndurance (null, null, args);
        }
        private IAsyncResult transact_BuyEndurance (AsyncCallback callback, object state, BuyEndurance_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyEndurance", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// A null storeType still marks StoreType as set, but RefreshStore_args.Write skips a null
        /// string. The written call then has no field 1, and its reader sees StoreType as null.
        /// </summary>
        public void RefreshStore (string storeType)
        {
          RefreshStore_args args;
          RefreshStore_args args1 = new RefreshStore_args();
          args1.StoreType = storeType;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<RefreshStore_args>(args1);
          iface_.RefreshStore(storeType);
          transact_RefreshStore (null, null, args);
        }
        private IAsyncResult transact_RefreshStore (AsyncCallback callback, object state, RefreshStore_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("RefreshStore", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Both arguments are marked set, so Write emits StoreType unless it is null, and Index
        /// even when it is 0. For storeType "a" and index 0, fields 1 and 2 are both written.
        /// </summary>
        public void BuyStoreItem (string storeType, int index)
        {
          BuyStoreItem_args args;
          BuyStoreItem_args args1 = new BuyStoreItem_args();
          args1.StoreType = storeType;
          args1.Index = index;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyStoreItem_args>(args1);
          iface_.BuyStoreItem(storeType, index);
          transact_BuyStoreItem (null, null, args);
        }
        private IAsyncResult transact_BuyStoreItem (AsyncCallback callback, object state, BuyStoreItem_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyStoreItem", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The UseMidasResult returned is the local handler's; nothing from the other side can
        /// change it.
        /// </summary>
        public UseMidasResult UseMidas ()
        {
          UseMidas_args args = global::Thrift.Unity.Transport.TSerializer.Copy<UseMidas_args>(new UseMidas_args());
          var result = iface_.UseMidas();
          transact_UseMidas (null, null, args);
          return result;
        }
        private IAsyncResult transact_UseMidas (AsyncCallback callback, object state, UseMidas_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("UseMidas", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Tickets is written as field 1 with the count as given, whatever its sign; no range check
        /// is made here.
        /// </summary>
        public void BuyTickets (int tickets)
        {
          BuyTickets_args args;
          BuyTickets_args args1 = new BuyTickets_args();
          args1.Tickets = tickets;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyTickets_args>(args1);
          iface_.BuyTickets(tickets);
          transact_BuyTickets (null, null, args);
        }
        private IAsyncResult transact_BuyTickets (AsyncCallback callback, object state, BuyTickets_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyTickets", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    /// <summary>
    /// Dispatches by message name. The constructor fills processMap_ once, one entry per Iface
    /// method, and any other name reaches the unknown-method branch of Process.
    /// </summary>
    public class Processor : TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["ApplyPurchase"] = ApplyPurchase_Process;
        processMap_["FreeBronzeChest"] = FreeBronzeChest_Process;
        processMap_["BuyBronzeChest"] = BuyBronzeChest_Process;
        processMap_["BuyBronzeChestPack"] = BuyBronzeChestPack_Process;
        processMap_["FreeGoldChest"] = FreeGoldChest_Process;
        processMap_["BuyGoldChest"] = BuyGoldChest_Process;
        processMap_["BuyGoldChestPack"] = BuyGoldChestPack_Process;
        processMap_["FreeMagicChest"] = FreeMagicChest_Process;
        processMap_["BuyMagicChest"] = BuyMagicChest_Process;
        processMap_["BuyEndurance"] = BuyEndurance_Process;
        processMap_["RefreshStore"] = RefreshStore_Process;
        processMap_["BuyStoreItem"] = BuyStoreItem_Process;
        processMap_["UseMidas"] = UseMidas_Process;
        processMap_["BuyTickets"] = BuyTickets_Process;
      }

      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      /// <summary>
      /// Handler every decoded call is run on. Its return values become the Success fields of the
      /// replies.
      /// </summary>
      private Iface iface_;
      /// <summary>
      /// Keyed by the exact message name; Dictionary's default string comparer is case-sensitive,
      /// so "buytickets" would not match. Being protected, it can be changed by subclasses.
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
          // TryGetValue leaves fn null for an unknown name, and the next check catches that.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread argument struct is skipped and the message closed, so iprot is left at
            // the start of the next message before the error is sent.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the request's name and SeqID, so a call Foo with SeqID 7
            // is answered by an Exception message Foo, 7.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return false;
          }
          // The handler reads the rest of the message and writes its own reply, so Process does no
          // further reading or writing.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // Only IOException becomes false. Any other exception, including one from a handler,
          // passes out of Process.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the arguments and ends the input message before running the handler, so this call's
      /// input is fully consumed first. If field 1 was missing, MessageId stays 0 and the handler
      /// gets 0.
      /// </summary>
      public void ApplyPurchase_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ApplyPurchase_args args = new ApplyPurchase_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        // The result has no fields; the reply only signals that the handler returned.
        ApplyPurchase_result result = new ApplyPurchase_result();
        iface_.ApplyPurchase(args.MessageId);
        oprot.WriteMessageBegin(new TMessage("ApplyPurchase", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Flushing after each reply sends it at once instead of leaving it buffered.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Success is assigned through the setter, so it is marked even when the handler returns
      /// null. Write then omits the null list, and the reply is an empty struct.
      /// </summary>
      public void FreeBronzeChest_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        FreeBronzeChest_args args = new FreeBronzeChest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        FreeBronzeChest_result result = new FreeBronzeChest_result();
        result.Success = iface_.FreeBronzeChest();
        oprot.WriteMessageBegin(new TMessage("FreeBronzeChest", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// If the handler throws, nothing is written to oprot for this call, and the exception
      /// travels up through Process.
      /// </summary>
      public void BuyBronzeChest_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyBronzeChest_args args = new BuyBronzeChest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyBronzeChest_result result = new BuyBronzeChest_result();
        result.Success = iface_.BuyBronzeChest();
        oprot.WriteMessageBegin(new TMessage("BuyBronzeChest", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The reply carries the seqid of the call it answers, not a new one.
      /// </summary>
      public void BuyBronzeChestPack_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyBronzeChestPack_args args = new BuyBronzeChestPack_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyBronzeChestPack_result result = new BuyBronzeChestPack_result();
        result.Success = iface_.BuyBronzeChestPack();
        oprot.WriteMessageBegin(new TMessage("BuyBronzeChestPack", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Reads and discards the empty argument struct, then replies with the handler's items as
      /// field 0.
      /// </summary>
      public void FreeGoldChest_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        FreeGoldChest_args args = new FreeGoldChest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        FreeGoldChest_result result = new FreeGoldChest_result();
        result.Success = iface_.FreeGoldChest();
        oprot.WriteMessageBegin(new TMessage("FreeGoldChest", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A handler returning an empty list still writes field 0, with a count of 0.
      /// </summary>
      public void BuyGoldChest_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyGoldChest_args args = new BuyGoldChest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyGoldChest_result result = new BuyGoldChest_result();
        result.Success = iface_.BuyGoldChest();
        oprot.WriteMessageBegin(new TMessage("BuyGoldChest", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same order as the other handlers: read args, end input, run handler, then write and flush
      /// the reply.
      /// </summary>
      public void BuyGoldChestPack_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyGoldChestPack_args args = new BuyGoldChestPack_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyGoldChestPack_result result = new BuyGoldChestPack_result();
        result.Success = iface_.BuyGoldChestPack();
        oprot.WriteMessageBegin(new TMessage("BuyGoldChestPack", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The items reach the caller only through the reply, since Success is the only field of the
      /// result.
      /// </summary>
      public void FreeMagicChest_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        FreeMagicChest_args args = new FreeMagicChest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        FreeMagicChest_result result = new FreeMagicChest_result();
        result.Success = iface_.FreeMagicChest();
        oprot.WriteMessageBegin(new TMessage("FreeMagicChest", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Writing the reply begins only after the handler has returned, so a slow handler delays the
      /// whole reply.
      /// </summary>
      public void BuyMagicChest_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyMagicChest_args args = new BuyMagicChest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyMagicChest_result result = new BuyMagicChest_result();
        result.Success = iface_.BuyMagicChest();
        oprot.WriteMessageBegin(new TMessage("BuyMagicChest", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The argument struct is skipped whole, and the handler takes nothing from it.
      /// </summary>
      public void BuyEndurance_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyEndurance_args args = new BuyEndurance_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyEndurance_result result = new BuyEndurance_result();
        iface_.BuyEndurance();
        oprot.WriteMessageBegin(new TMessage("BuyEndurance", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A call without field 1 leaves StoreType null, and null is what the handler receives.
      /// </summary>
      public void RefreshStore_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        RefreshStore_args args = new RefreshStore_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        RefreshStore_result result = new RefreshStore_result();
        iface_.RefreshStore(args.StoreType);
        oprot.WriteMessageBegin(new TMessage("RefreshStore", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Missing fields fall back to null and 0, so a call carrying only storeType runs the handler
      /// with index 0.
      /// </summary>
      public void BuyStoreItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyStoreItem_args args = new BuyStoreItem_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyStoreItem_result result = new BuyStoreItem_result();
        iface_.BuyStoreItem(args.StoreType, args.Index);
        oprot.WriteMessageBegin(new TMessage("BuyStoreItem", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A null UseMidasResult from the handler leaves field 0 out of the reply.
      /// </summary>
      public void UseMidas_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        UseMidas_args args = new UseMidas_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        UseMidas_result result = new UseMidas_result();
        result.Success = iface_.UseMidas();
        oprot.WriteMessageBegin(new TMessage("UseMidas", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Tickets defaults to 0 when field 1 is absent or has the wrong type.
      /// </summary>
      public void BuyTickets_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyTickets_args args = new BuyTickets_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyTickets_result result = new BuyTickets_result();
        iface_.BuyTickets(args.Tickets);
        oprot.WriteMessageBegin(new TMessage("BuyTickets", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class ApplyPurchase_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Setting MessageId marks __isset.messageId, and Write omits field 1 unless it is marked.
      /// </summary>
      private long _messageId;
      public long MessageId { get { return _messageId; } set { __isset.messageId = true; _messageId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool messageId;
      }

      /// <summary>
      /// Accepts field 1 only as I64. Any other type or ID is skipped, and reading stops at the
      /// Stop field.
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
              if (field.Type == TType.I64) { MessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("ApplyPurchase_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // An unmarked MessageId leaves the struct empty, and the receiving Read then keeps
        // MessageId at 0.
        if (__isset.messageId) {
          field.Name = "messageId"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(MessageId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ApplyPurchase_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Skips a whole struct, consuming whatever fields it holds, because this result carries no
      /// value.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// An empty struct: begin, Stop marker, end.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ApplyPurchase_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class FreeBronzeChest_args : TAbstractBase, TBase
    {
      /// <summary>
      /// The sender may include fields; skipping the whole struct discards them without failing.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes no fields, only the Stop marker, which is all that Read on the other side expects.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("FreeBronzeChest_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class FreeBronzeChest_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Return value of FreeBronzeChest, carried in field 0. Assign it through Success so the mark
      /// follows.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            // Field 0 holds the return value. A field 0 of any other type is skipped, and Success
            // stays null and unmarked.
            case 0:
              if (field.Type == TType.List) {
                {
                  // Replaced by a fresh list and filled one ItemInstance at a time, each reading
                  // itself, so a list header of count 3 adds exactly 3 items.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
        TStruct struc = new TStruct("FreeBronzeChest_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null or unmarked list writes no field, so the reader's Success stays null.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            // The header records the element type Struct and the count, e.g. TList(Struct, 2) for
            // two items, before each item writes itself.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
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
    public partial class BuyBronzeChest_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Same empty argument shape as FreeBronzeChest_args; only the struct name written differs.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyBronzeChest_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyBronzeChest_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Carries BuyBronzeChest's items in field 0. It is set through Success on both the handler
      /// side and the reading side.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            // The return value uses ID 0, unlike argument fields, which start at 1.
            case 0:
              if (field.Type == TType.List) {
                {
                  // Each read starts a new list, so a result object reused for a second reply does
                  // not mix in earlier items.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
        TStruct struc = new TStruct("BuyBronzeChest_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null list from the handler yields an empty reply struct, which the reader decodes as a
        // null Success.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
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
    public partial class BuyBronzeChestPack_args : TAbstractBase, TBase
    {
      /// <summary>
      /// The whole incoming struct is consumed, even though no field of it is used.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyBronzeChestPack_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyBronzeChestPack_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Items bought as a pack, in field 0.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            case 0:
              if (field.Type == TType.List) {
                {
                  // Items are appended in wire order, so the list keeps the order the writer sent.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
        TStruct struc = new TStruct("BuyBronzeChestPack_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Both conditions are needed: the mark alone would let a null list reach Success.Count.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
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
    public partial class FreeGoldChest_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Reads nothing into the object and only moves iprot past the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("FreeGoldChest_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class FreeGoldChest_result : TAbstractBase, TBase
    {
      /// <summary>
      /// FreeGoldChest's items; the Isset mark turns on as soon as Success is assigned, even with
      /// null.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            case 0:
              // Only a list is accepted for field 0; a mismatched type is skipped instead of
              // failing the read.
              if (field.Type == TType.List) {
                {
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
        TStruct struc = new TStruct("FreeGoldChest_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The success field is written only when the handler's list was set and not null.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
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
    public partial class BuyGoldChest_args : TAbstractBase, TBase
    {
      /// <summary>
      /// An argument struct with no fields; Write sends just the Stop marker.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyGoldChest_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyGoldChest_result : TAbstractBase, TBase
    {
      /// <summary>
      /// BuyGoldChest's items, in field 0.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            case 0:
              if (field.Type == TType.List) {
                {
                  // The count read from the list header decides how many ItemInstance structs are
                  // read next.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
        TStruct struc = new TStruct("BuyGoldChest_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // An empty but non-null list is still written, as a header with count 0.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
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
    public partial class BuyGoldChestPack_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Skipping whole structs keeps the reader working if the sender adds fields.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyGoldChestPack_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyGoldChestPack_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Items from BuyGoldChestPack, in field 0.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            case 0:
              if (field.Type == TType.List) {
                {
                  // The loop bound comes from the wire, so a count of 0 leaves Success empty but
                  // marked.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
        TStruct struc = new TStruct("BuyGoldChestPack_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // An unmarked Success is omitted even when it holds a list.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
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
    public partial class FreeMagicChest_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No parameters; Read only advances iprot past the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("FreeMagicChest_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class FreeMagicChest_result : TAbstractBase, TBase
    {
      /// <summary>
      /// FreeMagicChest's items, in field 0.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            case 0:
              // Any other type in field 0 is skipped, and the method returns with Success
              // unchanged.
              if (field.Type == TType.List) {
                {
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
        TStruct struc = new TStruct("FreeMagicChest_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Omitting the field for null keeps the reader's Success null, not an empty list.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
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
    public partial class BuyMagicChest_args : TAbstractBase, TBase
    {
      /// <summary>
      /// The struct body is ignored; only its end matters for keeping iprot aligned.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyMagicChest_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyMagicChest_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Items from BuyMagicChest, in field 0.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            case 0:
              if (field.Type == TType.List) {
                {
                  // Each element is a new ItemInstance that reads its own struct from iprot.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
        TStruct struc = new TStruct("BuyMagicChest_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Same omission rule as the other results: the field is written only when marked and not
        // null.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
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
    public partial class BuyEndurance_args : TAbstractBase, TBase
    {
      /// <summary>
      /// BuyEndurance takes no arguments, so the struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyEndurance_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyEndurance_result : TAbstractBase, TBase
    {
      /// <summary>
      /// No return value, so the reply struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyEndurance_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class RefreshStore_args : TAbstractBase, TBase
    {
      /// <summary>
      /// StoreType travels as field 1, of wire type String.
      /// </summary>
      private string _storeType;
      public string StoreType { get { return _storeType; } set { __isset.storeType = true; _storeType = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool storeType;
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
              // A field 1 of another type is skipped, leaving StoreType null and unmarked.
              if (field.Type == TType.String) { StoreType = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("RefreshStore_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Both checks apply: a null string is omitted even when marked.
        if (StoreType != null && __isset.storeType) {
          field.Name = "storeType"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(StoreType);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class RefreshStore_result : TAbstractBase, TBase
    {
      /// <summary>
      /// An empty reply that only confirms the refresh handler returned.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RefreshStore_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyStoreItem_args : TAbstractBase, TBase
    {
      /// <summary>
      /// StoreType goes in field 1 and Index in field 2; each setter marks its own flag.
      /// </summary>
      private string _storeType;
      private int _index;
      public string StoreType { get { return _storeType; } set { __isset.storeType = true; _storeType = value; } }
      public int Index { get { return _index; } set { __isset.index = true; _index = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool storeType;
        public bool index;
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
              // Fields may arrive in any order; each ID sets only its own property.
              if (field.Type == TType.String) { StoreType = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              // Index is read only as I32; another type leaves it at 0 and unmarked.
              if (field.Type == TType.I32) { Index = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("BuyStoreItem_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (StoreType != null && __isset.storeType) {
          field.Name = "storeType"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(StoreType);
          oprot.WriteFieldEnd();
        }
        // Index is a value type, so the mark alone decides, and an explicitly set 0 is written.
        if (__isset.index) {
          field.Name = "index"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Index);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class BuyStoreItem_result : TAbstractBase, TBase
    {
      /// <summary>
      /// No return value for a store purchase; the struct is skipped.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyStoreItem_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UseMidas_args : TAbstractBase, TBase
    {
      /// <summary>
      /// UseMidas takes no arguments.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("UseMidas_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UseMidas_result : TAbstractBase, TBase
    {
      /// <summary>
      /// UseMidas's return value, nested as a struct in field 0.
      /// </summary>
      private UseMidasResult _success;
      public UseMidasResult Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
            case 0:
              if (field.Type == TType.Struct) {
                // A new UseMidasResult is made for each field 0 read and decodes its own fields.
                Success = new UseMidasResult();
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
        TStruct struc = new TStruct("UseMidas_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null result writes no field 0, and the reader's Success stays null.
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
    public partial class BuyTickets_args : TAbstractBase, TBase
    {
      private int _tickets;
      /// <summary>
      /// Tickets goes as field 1, an I32; setting it marks the field.
      /// </summary>
      public int Tickets { get { return _tickets; } set { __isset.tickets = true; _tickets = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool tickets;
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
              // Only an I32 is taken for field 1; anything else is skipped.
              if (field.Type == TType.I32) { Tickets = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("BuyTickets_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Written whenever marked, so Tickets = 0 set through the property still appears on the
        // wire.
        if (__isset.tickets) {
          field.Name = "tickets"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Tickets);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class BuyTickets_result : TAbstractBase, TBase
    {
      /// <summary>
      /// BuyTickets returns nothing, so the reply struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyTickets_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
