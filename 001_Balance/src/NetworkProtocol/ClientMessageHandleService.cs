/*
 * Carries a one-way notice made of a list of long ids between a caller and an Iface implementation
 * over Thrift protocols. TransactionClient runs each call on its own Iface first, then writes the
 * same call to its output protocol. Processor works the other way: it reads a call from an input
 * protocol, dispatches it by name to its Iface and writes an empty reply. Both sides encode the
 * ids through OnRecieveNewClientMessages_args. OnRecieveNewClientMessages_result has no fields and
 * only marks the reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;

namespace NetworkProtocol
{
  public partial class ClientMessageHandleService {

    /// <summary>
    /// Implemented by whatever handles the notice; TransactionClient and Processor both forward
    /// each call to an instance of it.
    /// </summary>
    public interface Iface {
      void OnRecieveNewClientMessages(List<long> ids);
    }

    public interface ClientIface {
      TCall OnRecieveNewClientMessages(List<long> ids);
    }

    public partial class TransactionClient : IDisposable, Iface {
      /// <summary>
      /// Every call is written to this protocol, and Dispose also disposes it.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Written as the sequence id of every call; this class never assigns it, so calls carry
      /// whatever a subclass sets, or 0.
      /// </summary>
      protected int seqid_;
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
      /// Set after the first Dispose so later calls do not touch oprot_ again.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Only an explicit Dispose, which passes true, releases oprot_; the flag is raised either
      /// way.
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


        public void OnRecieveNewClientMessages (List<long> ids)
        {
          OnRecieveNewClientMessages_args args;
          OnRecieveNewClientMessages_args args1 = new OnRecieveNewClientMessages_args();
          args1.Ids = ids;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<OnRecieveNewClientMessages_args>(args1);
          // If the handler throws, the exception leaves this method and no call is written.
          iface_.OnRecieveNewClientMessages(ids);
          transact_OnRecieveNewClientMessages (null, null, args);
        }
        /// <summary>
        /// Writes one Call message and starts an asynchronous flush; callback and state go straight
        /// to BeginFlush, and the caller above passes null for both and does not keep the result.
        /// </summary>
        private IAsyncResult transact_OnRecieveNewClientMessages (AsyncCallback callback, object state, OnRecieveNewClientMessages_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("OnRecieveNewClientMessages", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    /// <summary>
    /// Dispatches each incoming call by method name through processMap_ to the matching handler
    /// function.
    /// </summary>
    public class Processor : TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        // The key must match the name the sender writes in its TMessage, which is the same string
        // TransactionClient uses.
        processMap_["OnRecieveNewClientMessages"] = OnRecieveNewClientMessages_Process;
      }

      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Maps wire method names to handler functions; it is protected, so a subclass can add
      /// entries.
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
          // For an unknown name TryGetValue leaves fn null, and the branch below handles that
          // case.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The argument struct of the unknown call is still read and discarded, so the input is
            // left at the start of the next message.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the incoming name and sequence id so the caller can match
            // it to its request.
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
          // Only an IOException becomes false; any other exception, including one thrown by the
          // handler, leaves Process.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the arguments and closes the incoming message before it calls the handler, then
      /// answers with an empty Reply under the caller's sequence id; if the handler throws, no
      /// reply is written.
      /// </summary>
      public void OnRecieveNewClientMessages_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        OnRecieveNewClientMessages_args args = new OnRecieveNewClientMessages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        OnRecieveNewClientMessages_result result = new OnRecieveNewClientMessages_result();
        iface_.OnRecieveNewClientMessages(args.Ids);
        oprot.WriteMessageBegin(new TMessage("OnRecieveNewClientMessages", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class OnRecieveNewClientMessages_args : TAbstractBase, TBase
    {
      private List<long> _ids;
      /// <summary>
      /// Any assignment, including the one in Read, marks the field as set so that Write includes
      /// it.
      /// </summary>
      public List<long> Ids { get { return _ids; } set { __isset.ids = true; _ids = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool ids;
      }

      /// <summary>
      /// Reads fields until the Stop marker. Field 1 of list type fills a new Ids list one I64 at a
      /// time; a wrong type or any other id is skipped, so Ids stays null when field 1 is absent.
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
              if (field.Type == TType.List) {
                {
                  Ids = new List<long>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    long _elem6;
                    _elem6 = iprot.ReadI64();
                    Ids.Add(_elem6);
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

      /// <summary>
      /// Field 1 is written only when Ids is non-null and flagged as set; otherwise the struct
      /// holds only the Stop marker. For ids [3, 7] it writes an I64 list header with count 2, then
      /// 3 and 7.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("OnRecieveNewClientMessages_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Ids != null && __isset.ids) {
          field.Name = "ids"; field.Type = TType.List; field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.I64, Ids.Count));
            foreach (long _iter7 in Ids)
            {
              oprot.WriteI64(_iter7);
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
    public partial class OnRecieveNewClientMessages_result : TAbstractBase, TBase
    {
      /// <summary>
      /// The result has no fields, so reading it skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty struct that holds only the Stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("OnRecieveNewClientMessages_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
