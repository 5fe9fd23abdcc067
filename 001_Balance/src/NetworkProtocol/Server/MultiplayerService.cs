/*
 * Defines a three-call rival-lookup service and two clients for it, both of which hand back TCall
 * handles that complete on a later frame through Unity coroutines. Iface is the synchronous form
 * that does the work, and ClientIface is the handle-returning form. LocalClient calls an Iface
 * directly in the same process. Client writes each call as a Thrift message on the output
 * protocol, polls the flush from a coroutine, then reads the reply from the input protocol. The
 * nested _args and _result classes carry the parameters and the outcome on the wire, and each
 * result holds a success list or one of two error structs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;
using UnityEngine;

namespace NetworkProtocol.Server
{
  public partial class MultiplayerService {

    /// <summary>
    /// Synchronous form: each method returns the list of messages directly or throws.
    /// </summary>
    public interface Iface {
      List<MessageToClient> getArenaRivals(SessionContext sessionContext);
      List<MessageToClient> getCrusadeRival(SessionContext sessionContext, int index);
      List<MessageToClient> getCrusadeRivals(SessionContext sessionContext);
    }

    /// <summary>
    /// Handle form: the result or the exception is delivered through the returned TCall. In both
    /// clients here the handle completes only after at least one coroutine yield, never inside the
    /// call itself.
    /// </summary>
    public interface ClientIface {
      TCall<List<MessageToClient>> getArenaRivals(SessionContext sessionContext);
      TCall<List<MessageToClient>> getCrusadeRival(SessionContext sessionContext, int index);
      TCall<List<MessageToClient>> getCrusadeRivals(SessionContext sessionContext);
    }

    public partial class LocalClient : IDisposable, ClientIface {
      /// <summary>
      /// monoBehaviour runs the completion coroutines, and a coroutine stops if its MonoBehaviour
      /// is destroyed, which would leave pending calls uncompleted; iface does the actual work.
      /// </summary>
      public LocalClient(MonoBehaviour monoBehaviour, Iface iface)
      {
        monoBehaviour_ = monoBehaviour;
        // Every call made by this client is given this same handler.
        ExceptionHandler = new TCallExceptionHandler();
        iface_ = iface;
      }

      protected MonoBehaviour monoBehaviour_;
      private Iface iface_;

      public TCallExceptionHandler ExceptionHandler { get; private set; }

      /// <summary>
      /// Nothing is released here; neither the Iface nor the MonoBehaviour is disposed.
      /// </summary>
      public void Dispose() {
      }

      /// <summary>
      /// Runs the service method synchronously in this call, stores its return value or the
      /// exception it throws on the TCall, and then leaves completion to a coroutine.
      /// </summary>
      public TCall<List<MessageToClient>> getArenaRivals(SessionContext sessionContext)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        // Catching here keeps a service failure from escaping to the caller; it is reported
        // through the handle instead.
        try { call.Result = iface_.getArenaRivals(sessionContext); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getArenaRivals_coroutine(call));
        return call;
      }

      /// <summary>
      /// The single yield moves Complete to a later frame, so the caller always receives the handle
      /// before it completes.
      /// </summary>
      private IEnumerator getArenaRivals_coroutine(TCallImpl<List<MessageToClient>> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Follows the same pattern as getArenaRivals, forwarding index to the service unchanged.
      /// </summary>
      public TCall<List<MessageToClient>> getCrusadeRival(SessionContext sessionContext, int index)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getCrusadeRival(sessionContext, index); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getCrusadeRival_coroutine(call));
        return call;
      }

      /// <summary>
      /// Completion is likewise deferred by one frame.
      /// </summary>
      private IEnumerator getCrusadeRival_coroutine(TCallImpl<List<MessageToClient>> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Follows the same pattern as getArenaRivals, with the session context as the only argument.
      /// </summary>
      public TCall<List<MessageToClient>> getCrusadeRivals(SessionContext sessionContext)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getCrusadeRivals(sessionContext); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getCrusadeRivals_coroutine(call));
        return call;
      }

      /// <summary>
      /// Completion is likewise deferred by one frame.
      /// </summary>
      private IEnumerator getCrusadeRivals_coroutine(TCallImpl<List<MessageToClient>> call)
      {
        yield return null;
        call.Complete();
      }

    }

    public partial class Client : IDisposable, ClientIface {
      protected TProtocol iprot_;
      protected TProtocol oprot_;
      /// <summary>
      /// Written as the sequence id of each outgoing call message.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Shared by every call this client starts; the setter is private, so the instance never
      /// changes after construction.
      /// </summary>
      public TCallExceptionHandler ExceptionHandler { get; private set; }

      public TProtocol InputProtocol
      {
        get { return iprot_; }
      }

      public TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      /// <summary>
      /// Uses one protocol for both directions, so that protocol's transport must also be an
      /// ICoroutineController.
      /// </summary>
      public Client(TProtocol prot)
        : this(prot, prot)
      {
      }

      /// <summary>
      /// oprot's transport must be an ICoroutineController: it runs the coroutines that complete
      /// the calls.
      /// </summary>
      public Client(TProtocol iprot, TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
        ExceptionHandler = new TCallExceptionHandler();
      }

      #region " IDisposable Support "
      /// <summary>
      /// Set after the first Dispose, so later calls release nothing more.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Only Dispose(true) releases the protocols. With the one-argument constructor both fields
      /// hold the same protocol, which then receives Dispose twice.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!this._IsDisposed)
        {
          if (disposing)
          {
            if (iprot_ != null)
            {
              ((IDisposable)iprot_).Dispose();
            }
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        // The flag is set on either path, so a Dispose(true) that follows a Dispose(false)
        // releases nothing.
        this._IsDisposed = true;
      }
      #endregion


      private IAsyncResult Begin_getArenaRivals(AsyncCallback callback, object state, SessionContext sessionContext)
      {
        // Begin only sends: send_getArenaRivals writes the request and starts the flush.
        return send_getArenaRivals(callback, state, sessionContext);
      }

      private List<MessageToClient> End_getArenaRivals(IAsyncResult asyncResult)
      {
        // EndFlush runs first, so the request is fully sent before the reply is read from iprot_.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getArenaRivals();
      }

      /// <summary>
      /// A failure while writing the request or starting the flush is stored on the call and leaves
      /// asyncResult null. The output transport is then cast to ICoroutineController to run the
      /// coroutine anyway, so even that failure is delivered through Complete.
      /// </summary>
      public TCall<List<MessageToClient>> getArenaRivals(SessionContext sessionContext)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getArenaRivals(null, null, sessionContext); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getArenaRivals_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Polls once per frame until the flush finishes, then reads the reply. The Exception check
      /// keeps a failed send away from the null asyncResult. yieldedOnce guarantees at least one
      /// yield before Complete, so when the flush had already finished, or the send failed,
      /// completion still moves off the frame that started the call.
      /// </summary>
      private IEnumerator getArenaRivals_coroutine(TCallImpl<List<MessageToClient>> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          // A failure in EndFlush or in decoding the reply lands on call.Exception, and so do the
          // service's error structs that recv throws.
          try { call.Result = End_getArenaRivals(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Writes the message header (method name, Call type, seqid_), the argument struct and the
      /// message end, then starts an asynchronous flush whose IAsyncResult the coroutine polls.
      /// </summary>
      private IAsyncResult send_getArenaRivals(AsyncCallback callback, object state, SessionContext sessionContext)
      {
        oprot_.WriteMessageBegin(new TMessage("getArenaRivals", TMessageType.Call, seqid_));
        getArenaRivals_args args = new getArenaRivals_args();
        args.SessionContext = sessionContext;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// An Exception-type message is decoded as a TApplicationException and thrown after its
      /// message end is read. Otherwise the result struct is read and checked in a fixed order:
      /// success, then serverErr, then sessionErr. A result with none of them set, such as an empty
      /// struct, ends in a MissingResult exception.
      /// </summary>
      private List<MessageToClient> recv_getArenaRivals()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getArenaRivals_result result = new getArenaRivals_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A success list with zero elements still counts as set and is returned as an empty list.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.serverErr) {
          // ServerError and SessionError are thrown as they are; the coroutine's catch turns them
          // into call.Exception.
          throw result.ServerErr;
        }
        if (result.__isset.sessionErr) {
          throw result.SessionErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getArenaRivals failed: unknown result");
      }

      private IAsyncResult Begin_getCrusadeRival(AsyncCallback callback, object state, SessionContext sessionContext, int index)
      {
        // Follows the same send path as getArenaRivals, with index added to the arguments.
        return send_getCrusadeRival(callback, state, sessionContext, index);
      }

      private List<MessageToClient> End_getCrusadeRival(IAsyncResult asyncResult)
      {
        // The flush is ended before the reply is read, as in End_getArenaRivals.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getCrusadeRival();
      }

      /// <summary>
      /// Starts the call the same way as getArenaRivals, and a send failure is reported through the
      /// returned handle.
      /// </summary>
      public TCall<List<MessageToClient>> getCrusadeRival(SessionContext sessionContext, int index)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getCrusadeRival(null, null, sessionContext, index); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getCrusadeRival_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Uses the same polling and at-least-one-yield rule as getArenaRivals_coroutine.
      /// </summary>
      private IEnumerator getCrusadeRival_coroutine(TCallImpl<List<MessageToClient>> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getCrusadeRival(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      private IAsyncResult send_getCrusadeRival(AsyncCallback callback, object state, SessionContext sessionContext, int index)
      {
        oprot_.WriteMessageBegin(new TMessage("getCrusadeRival", TMessageType.Call, seqid_));
        getCrusadeRival_args args = new getCrusadeRival_args();
        args.SessionContext = sessionContext;
        // Assigning Index through its setter flags it, so an index of 0 is still sent as field 2.
        args.Index = index;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Uses the same decoding order as recv_getArenaRivals: success, serverErr, sessionErr, then
      /// MissingResult.
      /// </summary>
      private List<MessageToClient> recv_getCrusadeRival()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getCrusadeRival_result result = new getCrusadeRival_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.serverErr) {
          throw result.ServerErr;
        }
        if (result.__isset.sessionErr) {
          throw result.SessionErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getCrusadeRival failed: unknown result");
      }

      private IAsyncResult Begin_getCrusadeRivals(AsyncCallback callback, object state, SessionContext sessionContext)
      {
        // Follows the same send path as getArenaRivals.
        return send_getCrusadeRivals(callback, state, sessionContext);
      }

      private List<MessageToClient> End_getCrusadeRivals(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getCrusadeRivals();
      }

      /// <summary>
      /// Starts the call the same way as getArenaRivals, with the session context as the only
      /// argument.
      /// </summary>
      public TCall<List<MessageToClient>> getCrusadeRivals(SessionContext sessionContext)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getCrusadeRivals(null, null, sessionContext); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getCrusadeRivals_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Uses the same polling and at-least-one-yield rule as getArenaRivals_coroutine.
      /// </summary>
      private IEnumerator getCrusadeRivals_coroutine(TCallImpl<List<MessageToClient>> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getCrusadeRivals(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      private IAsyncResult send_getCrusadeRivals(AsyncCallback callback, object state, SessionContext sessionContext)
      {
        oprot_.WriteMessageBegin(new TMessage("getCrusadeRivals", TMessageType.Call, seqid_));
        getCrusadeRivals_args args = new getCrusadeRivals_args();
        args.SessionContext = sessionContext;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Uses the same decoding order as recv_getArenaRivals.
      /// </summary>
      private List<MessageToClient> recv_getCrusadeRivals()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getCrusadeRivals_result result = new getCrusadeRivals_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.serverErr) {
          throw result.ServerErr;
        }
        if (result.__isset.sessionErr) {
          throw result.SessionErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getCrusadeRivals failed: unknown result");
      }
    }

    [Serializable]
    public partial class getArenaRivals_args : TAbstractBase, TBase
    {
      private SessionContext _sessionContext;
      /// <summary>
      /// The setter flags the context, and Write leaves it out if it is null or was never set.
      /// </summary>
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
      }

      /// <summary>
      /// Decodes field 1 as the SessionContext struct; other IDs, and a field 1 of another type,
      /// are skipped.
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
              if (field.Type == TType.Struct) {
                SessionContext = new SessionContext();
                SessionContext.Read(iprot);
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
      /// Writes the context as field 1 when it is set, then the stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getArenaRivals_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getArenaRivals_result : TAbstractBase, TBase
    {
      /// <summary>
      /// The outcome fields use ID 0 for success and IDs 1 and 2 for the two error structs.
      /// </summary>
      private List<MessageToClient> _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public List<MessageToClient> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
      }

      /// <summary>
      /// Each outcome present in the reply becomes flagged. If several arrive, all of them are
      /// kept, and recv gives priority to success.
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
              if (field.Type == TType.List) {
                {
                  // Success is replaced by a new list before the count-driven loop, so a
                  // zero-length list still marks success.
                  Success = new List<MessageToClient>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    MessageToClient _elem6;
                    _elem6 = new MessageToClient();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) {
                ServerErr = new ServerError();
                ServerErr.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Struct) {
                SessionErr = new SessionError();
                SessionErr.Read(iprot);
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
      /// Writes at most one outcome: success when it is set and non-null, else serverErr, else
      /// sessionErr. With none set only the stop marker goes out, and recv turns that into
      /// MissingResult.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getArenaRivals_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (MessageToClient _iter7 in Success)
            {
              _iter7.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        else if (ServerErr != null && __isset.serverErr) {
          field.Name = "serverErr"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          ServerErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        else if (SessionErr != null && __isset.sessionErr) {
          field.Name = "sessionErr"; field.Type = TType.Struct; field.ID = 2;
          oprot.WriteFieldBegin(field);
          SessionErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getCrusadeRival_args : TAbstractBase, TBase
    {
      private SessionContext _sessionContext;
      private int _index;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      /// <summary>
      /// Index is a value type and can never be null, so only its flag decides whether it is
      /// written.
      /// </summary>
      public int Index { get { return _index; } set { __isset.index = true; _index = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool index;
      }

      /// <summary>
      /// Field 1 is decoded as the session context and field 2 as the index; any other ID is
      /// skipped.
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
              if (field.Type == TType.Struct) {
                SessionContext = new SessionContext();
                SessionContext.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              // Index is accepted only as a 32-bit integer. Another wire type is skipped, and
              // Index stays unset on a freshly created args object.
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
        TStruct struc = new TStruct("getCrusadeRival_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // Guarded by the flag alone: an unset Index is left out, and a set Index of 0 is written.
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
    public partial class getCrusadeRival_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Uses the same outcome layout as getArenaRivals_result: success as ID 0 and the error
      /// structs as IDs 1 and 2.
      /// </summary>
      private List<MessageToClient> _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public List<MessageToClient> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
      }

      /// <summary>
      /// Decodes in the same way as getArenaRivals_result.Read.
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
              if (field.Type == TType.List) {
                {
                  Success = new List<MessageToClient>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    MessageToClient _elem6;
                    _elem6 = new MessageToClient();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) {
                ServerErr = new ServerError();
                ServerErr.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Struct) {
                SessionErr = new SessionError();
                SessionErr.Read(iprot);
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
      /// Writes at most one outcome, with the same priority as getArenaRivals_result.Write.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getCrusadeRival_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (MessageToClient _iter7 in Success)
            {
              _iter7.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        else if (ServerErr != null && __isset.serverErr) {
          field.Name = "serverErr"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          ServerErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        else if (SessionErr != null && __isset.sessionErr) {
          field.Name = "sessionErr"; field.Type = TType.Struct; field.ID = 2;
          oprot.WriteFieldBegin(field);
          SessionErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getCrusadeRivals_args : TAbstractBase, TBase
    {
      private SessionContext _sessionContext;
      /// <summary>
      /// Works like getArenaRivals_args: the setter flags the context, and an unset or null context
      /// is left out of the output.
      /// </summary>
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
      }

      /// <summary>
      /// Decodes field 1 as the SessionContext struct and skips everything else.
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
              if (field.Type == TType.Struct) {
                SessionContext = new SessionContext();
                SessionContext.Read(iprot);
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
      /// Writes the context as field 1 when it is set, then the stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getCrusadeRivals_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getCrusadeRivals_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Uses the same outcome layout as the other two result types.
      /// </summary>
      private List<MessageToClient> _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public List<MessageToClient> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
      }

      /// <summary>
      /// A zero-length success list still marks success, as in the other result readers.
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
              if (field.Type == TType.List) {
                {
                  Success = new List<MessageToClient>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    MessageToClient _elem6;
                    _elem6 = new MessageToClient();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) {
                ServerErr = new ServerError();
                ServerErr.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Struct) {
                SessionErr = new SessionError();
                SessionErr.Read(iprot);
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
      /// Writes only the first outcome that is set and non-null, in the order success, serverErr,
      /// sessionErr.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getCrusadeRivals_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (MessageToClient _iter7 in Success)
            {
              _iter7.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        else if (ServerErr != null && __isset.serverErr) {
          field.Name = "serverErr"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          ServerErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        else if (SessionErr != null && __isset.sessionErr) {
          field.Name = "sessionErr"; field.Type = TType.Struct; field.ID = 2;
          oprot.WriteFieldBegin(field);
          SessionErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }
  }
}
