/*
 * Defines a service with one method that takes no arguments and returns nothing. TransactionClient
 * runs each call on a local Iface and then writes the same call as a Call message to its output
 * protocol, starting an asynchronous flush. Processor works the other way: it reads a message,
 * looks up the method name in its map, runs the method on its own Iface and writes an empty Reply.
 * The args and result structs have no fields, so each goes on the wire as a struct holding only a
 * stop marker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;

namespace NetworkProtocol
{
  public partial class TimeBasedManagersService {

    public interface Iface {
      void RefreshTimeBasedManagers();
    }

    public interface ClientIface {
      TCall RefreshTimeBasedManagers();
    }

    public partial class TransactionClient : IDisposable, Iface {
      /// <summary>
      /// Output protocol that every call is written to. Dispose also disposes it, if one was given.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Sequence id written into each outgoing call header.
      /// </summary>
      protected int seqid_;
      /// <summary>
      /// Local implementation that each call runs on before the call is written out.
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

      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            // A null protocol is allowed. Only a protocol that was given gets disposed.
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        _IsDisposed = true;
      }
      #endregion


        public void RefreshTimeBasedManagers ()
        {
          // The argument struct is copied before the local call runs, so the message carries the
          // arguments as they were beforehand.
          RefreshTimeBasedManagers_args args = global::Thrift.Unity.Transport.TSerializer.Copy<RefreshTimeBasedManagers_args>(new RefreshTimeBasedManagers_args());
          iface_.RefreshTimeBasedManagers();
          // The call is written only after the local call returns, so if that call throws, nothing
          // is sent. No callback or state is passed, and the returned IAsyncResult is dropped.
          transact_RefreshTimeBasedManagers (null, null, args);
        }
        private IAsyncResult transact_RefreshTimeBasedManagers (AsyncCallback callback, object state, RefreshTimeBasedManagers_args args)
        {
          // The header holds the method name, the Call type and the sequence id. Processor.Process
          // on the other end matches the name against its map.
          oprot_.WriteMessageBegin(new TMessage("RefreshTimeBasedManagers", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          // Starts flushing the transport and returns its handle without waiting for the flush to
          // finish.
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    public class Processor : TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        // The handler is stored under the same name the client writes into the header, and Process
        // dispatches by that key.
        processMap_["RefreshTimeBasedManagers"] = RefreshTimeBasedManagers_Process;
      }

      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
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
          // For a name that is not in the map, TryGetValue leaves fn null, which leads to the
          // unknown-method branch.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread arguments are skipped so the input stays aligned at the next message.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the caller's method name and sequence id so the caller
            // can match it to its request.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return false;
          }
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // Only IOException is turned into false. Any other exception, including one thrown by a
          // handler, leaves Process.
          return false;
        }
        return true;
      }

      public void RefreshTimeBasedManagers_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        RefreshTimeBasedManagers_args args = new RefreshTimeBasedManagers_args();
        // The arguments are read and the message is closed before the call runs, so the input is
        // fully consumed first.
        args.Read(iprot);
        iprot.ReadMessageEnd();
        RefreshTimeBasedManagers_result result = new RefreshTimeBasedManagers_result();
        // If this throws, no reply is written and the exception propagates.
        iface_.RefreshTimeBasedManagers();
        // The reply carries the incoming seqid so the caller can pair it with its request.
        oprot.WriteMessageBegin(new TMessage("RefreshTimeBasedManagers", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class RefreshTimeBasedManagers_args : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // Skips the whole incoming struct, whatever fields it holds, because these arguments have
        // none to keep.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RefreshTimeBasedManagers_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class RefreshTimeBasedManagers_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // Skips the whole reply struct, because the result carries no value.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RefreshTimeBasedManagers_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
