/*
 * Exposes a getTime call that yields a ServerTime, with two clients that both hand back a
 * TCall<ServerTime> and finish it in a coroutine. LocalClient calls an in-process Iface straight
 * away and completes the call one frame later. Client writes a "getTime" call message to its
 * output protocol and starts an asynchronous flush. A coroutine on the transport then polls until
 * the flush is done, reads the reply from the input protocol and completes the call. getTime_args
 * carries no fields, and getTime_result holds at most one of a success value, a ServerError or a
 * SessionError. Errors raised while sending or receiving are stored on the call instead of being
 * thrown to the caller.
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
  public partial class TimeService {

    /// <summary>
    /// Contract that LocalClient forwards to; its getTime returns synchronously, and any exception
    /// it throws ends up on the TCall.
    /// </summary>
    public interface Iface {
      ServerTime getTime();
    }

    /// <summary>
    /// Shared by LocalClient and Client, so callers can switch between in-process and networked
    /// time lookups without other changes.
    /// </summary>
    public interface ClientIface {
      TCall<ServerTime> getTime();
    }

    public partial class LocalClient : IDisposable, ClientIface {
      /// <summary>
      /// Each LocalClient gets its own TCallExceptionHandler, which is attached to every call it
      /// creates.
      /// </summary>
      public LocalClient(MonoBehaviour monoBehaviour, Iface iface)
      {
        monoBehaviour_ = monoBehaviour;
        ExceptionHandler = new TCallExceptionHandler();
        iface_ = iface;
      }

      protected MonoBehaviour monoBehaviour_;
      private Iface iface_;

      public TCallExceptionHandler ExceptionHandler { get; private set; }

      public void Dispose() {
      }

      /// <summary>
      /// The Iface result or exception is recorded before the coroutine starts, so the coroutine
      /// only has to wait one frame and then complete the call.
      /// </summary>
      public TCall<ServerTime> getTime()
      {
        TCallImpl<ServerTime> call = new TCallImpl<ServerTime>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getTime(); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getTime_coroutine(call));
        return call;
      }

      /// <summary>
      /// Yielding once means Complete runs only after getTime has already returned the call object
      /// to its caller.
      /// </summary>
      private IEnumerator getTime_coroutine(TCallImpl<ServerTime> call)
      {
        yield return null;
        call.Complete();
      }

    }

    public partial class Client : IDisposable, ClientIface {
      protected TProtocol iprot_;
      protected TProtocol oprot_;
      protected int seqid_;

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
      /// Uses the same protocol for reading and writing, so its transport must also be the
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
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Both protocols are disposed only when disposing is true, and only on the first call; the
      /// flag is set in every case, so later calls do nothing.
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
        this._IsDisposed = true;
      }
      #endregion


      private IAsyncResult Begin_getTime(AsyncCallback callback, object state)
      {
        return send_getTime(callback, state);
      }

      /// <summary>
      /// The flush has to be finished before the reply is read from the input protocol.
      /// </summary>
      private ServerTime End_getTime(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getTime();
      }

      /// <summary>
      /// If sending throws, asyncResult stays null and the exception goes on the call, but the
      /// coroutine still starts, so Complete is always reached.
      /// </summary>
      public TCall<ServerTime> getTime()
      {
        TCallImpl<ServerTime> call = new TCallImpl<ServerTime>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getTime(null, null); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getTime_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// The null asyncResult is never touched, because the polling loop is skipped whenever an
      /// exception was already stored. yieldedOnce ensures at least one yield: if the flush is
      /// already finished at the first check, the loop never runs, the reply is read, and then one
      /// extra yield comes before Complete.
      /// </summary>
      private IEnumerator getTime_coroutine(TCallImpl<ServerTime> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getTime(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      private IAsyncResult send_getTime(AsyncCallback callback, object state)
      {
        // The message header carries the method name, the Call type and seqid_, followed by an
        // empty argument struct.
        oprot_.WriteMessageBegin(new TMessage("getTime", TMessageType.Call, seqid_));
        getTime_args args = new getTime_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Returns without waiting; completion is detected by polling IsCompleted on the returned
        // IAsyncResult.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private ServerTime recv_getTime()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type reply has a TApplicationException in place of a result struct; it is
        // read in full and its message end consumed before it is thrown.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getTime_result result = new getTime_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The fields are checked in the order success, serverErr, sessionErr, so the first one
        // flagged wins.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.serverErr) {
          throw result.ServerErr;
        }
        if (result.__isset.sessionErr) {
          throw result.SessionErr;
        }
        // Reached when the reply struct had none of the three fields flagged, for example an empty
        // struct.
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getTime failed: unknown result");
      }
    }

    [Serializable]
    public partial class getTime_args : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // With no fields to read, the whole incoming struct is skipped.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("getTime_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class getTime_result : TAbstractBase, TBase
    {
      private ServerTime _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      /// <summary>
      /// Each setter also flags its field in __isset, and Write and recv_getTime check those flags.
      /// </summary>
      public ServerTime Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Reads fields until Stop. Recognised IDs with the wrong wire type, and unknown IDs, are
      /// skipped instead of failing.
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
                Success = new ServerTime();
                Success.Read(iprot);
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

      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getTime_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Only the first field that is both flagged and non-null is written, so the result goes
        // out with at most one field even if several are set.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.Struct; field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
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
