/*
 * Defines the client side of a chat RPC service over Thrift, with six operations: fetch room or
 * private messages, list rooms, and send room or private messages. Iface is the synchronous form
 * an implementation provides, and ClientIface returns TCall handles that a Unity coroutine
 * completes later. LocalClient runs an Iface in-process. Client writes each request in a send_
 * method, polls the flush from a coroutine, then decodes the reply in a recv_ method. The nested
 * _args and _result classes carry each call's parameters and outcome across the wire, and __isset
 * flags record which fields are present.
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
  public partial class ChatService {

    /// <summary>
    /// Synchronous contract. Each method returns its response directly and reports failure by
    /// throwing. LocalClient forwards every call to an instance of this.
    /// </summary>
    public interface Iface {
      GetAllMessagesResponse getAllMessages(SessionContext sessionContext, long lastRoomMessageId, long lastPrivateMessageId);
      GetMessagesResponse getRoomMessages(SessionContext sessionContext, List<long> roomId, long lastRoomMessageId);
      GetMessagesResponse getPrivateMessages(SessionContext sessionContext, long lastPrivateMessageId);
      GetAvialableRoomsResponse getAvailableRooms(SessionContext sessionContext);
      GetMessagesResponse sendRoomMessage(SessionContext sessionContext, long roomId, ChatMessageBody body, long lastRoomMessageId);
      GetMessagesResponse sendPrivateMessage(SessionContext sessionContext, string recieverGuid, ChatMessageBody body, long lastMessageId);
    }

    /// <summary>
    /// Asynchronous contract shared by LocalClient and Client. Each method returns a TCall at once.
    /// The TCall is completed on a later frame and carries either Result or Exception.
    /// </summary>
    public interface ClientIface {
      TCall<GetAllMessagesResponse> getAllMessages(SessionContext sessionContext, long lastRoomMessageId, long lastPrivateMessageId);
      TCall<GetMessagesResponse> getRoomMessages(SessionContext sessionContext, List<long> roomId, long lastRoomMessageId);
      TCall<GetMessagesResponse> getPrivateMessages(SessionContext sessionContext, long lastPrivateMessageId);
      TCall<GetAvialableRoomsResponse> getAvailableRooms(SessionContext sessionContext);
      TCall<GetMessagesResponse> sendRoomMessage(SessionContext sessionContext, long roomId, ChatMessageBody body, long lastRoomMessageId);
      TCall<GetMessagesResponse> sendPrivateMessage(SessionContext sessionContext, string recieverGuid, ChatMessageBody body, long lastMessageId);
    }

    public partial class LocalClient : IDisposable, ClientIface {
      /// <summary>
      /// monoBehaviour hosts the coroutines that finish each call, and iface does the work. Neither
      /// is checked for null. A null iface becomes a NullReferenceException captured in
      /// call.Exception on the first call. A null monoBehaviour makes the method itself throw,
      /// because StartCoroutine sits outside the try.
      /// </summary>
      public LocalClient(MonoBehaviour monoBehaviour, Iface iface)
      {
        monoBehaviour_ = monoBehaviour;
        ExceptionHandler = new TCallExceptionHandler();
        iface_ = iface;
      }

      protected MonoBehaviour monoBehaviour_;
      private Iface iface_;

      /// <summary>
      /// Created once here and set on every TCall this client creates as its
      /// ServiceExceptionHandler, so all calls share one handler.
      /// </summary>
      public TCallExceptionHandler ExceptionHandler { get; private set; }

      /// <summary>
      /// Holds nothing to release; the Iface and the MonoBehaviour are left untouched.
      /// </summary>
      public void Dispose() {
      }

      /// <summary>
      /// Runs the Iface method synchronously right here. The response, or the exception it throws,
      /// is therefore already stored when the TCall is returned; only completion is deferred to the
      /// coroutine.
      /// </summary>
      public TCall<GetAllMessagesResponse> getAllMessages(SessionContext sessionContext, long lastRoomMessageId, long lastPrivateMessageId)
      {
        TCallImpl<GetAllMessagesResponse> call = new TCallImpl<GetAllMessagesResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getAllMessages(sessionContext, lastRoomMessageId, lastPrivateMessageId); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getAllMessages_coroutine(call));
        return call;
      }

      /// <summary>
      /// Unity runs a new coroutine up to its first yield inside StartCoroutine. Yielding before
      /// Complete pushes completion to a later frame, so it never fires before the caller has
      /// received the TCall.
      /// </summary>
      private IEnumerator getAllMessages_coroutine(TCallImpl<GetAllMessagesResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Same pattern as getAllMessages. roomId is handed to the implementation as the same List
      /// instance, with no copy or wire encoding in between.
      /// </summary>
      public TCall<GetMessagesResponse> getRoomMessages(SessionContext sessionContext, List<long> roomId, long lastRoomMessageId)
      {
        TCallImpl<GetMessagesResponse> call = new TCallImpl<GetMessagesResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getRoomMessages(sessionContext, roomId, lastRoomMessageId); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getRoomMessages_coroutine(call));
        return call;
      }

      private IEnumerator getRoomMessages_coroutine(TCallImpl<GetMessagesResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Same immediate call with one-frame-deferred completion, for the private-message query
      /// keyed by lastPrivateMessageId.
      /// </summary>
      public TCall<GetMessagesResponse> getPrivateMessages(SessionContext sessionContext, long lastPrivateMessageId)
      {
        TCallImpl<GetMessagesResponse> call = new TCallImpl<GetMessagesResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getPrivateMessages(sessionContext, lastPrivateMessageId); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getPrivateMessages_coroutine(call));
        return call;
      }

      private IEnumerator getPrivateMessages_coroutine(TCallImpl<GetMessagesResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Takes only the session. Any exception from the implementation ends up in call.Exception
      /// instead of propagating to the caller.
      /// </summary>
      public TCall<GetAvialableRoomsResponse> getAvailableRooms(SessionContext sessionContext)
      {
        TCallImpl<GetAvialableRoomsResponse> call = new TCallImpl<GetAvialableRoomsResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getAvailableRooms(sessionContext); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getAvailableRooms_coroutine(call));
        return call;
      }

      private IEnumerator getAvailableRooms_coroutine(TCallImpl<GetAvialableRoomsResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// The body object is handed to the implementation as it is. Nothing is serialized on this
      /// path, so the body's __isset flags have no effect here, unlike in Client, where Write drops
      /// unflagged fields.
      /// </summary>
      public TCall<GetMessagesResponse> sendRoomMessage(SessionContext sessionContext, long roomId, ChatMessageBody body, long lastRoomMessageId)
      {
        TCallImpl<GetMessagesResponse> call = new TCallImpl<GetMessagesResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.sendRoomMessage(sessionContext, roomId, body, lastRoomMessageId); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(sendRoomMessage_coroutine(call));
        return call;
      }

      private IEnumerator sendRoomMessage_coroutine(TCallImpl<GetMessagesResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// recieverGuid is passed through as given, null included. Only Client's wire path leaves a
      /// null receiver out of the request.
      /// </summary>
      public TCall<GetMessagesResponse> sendPrivateMessage(SessionContext sessionContext, string recieverGuid, ChatMessageBody body, long lastMessageId)
      {
        TCallImpl<GetMessagesResponse> call = new TCallImpl<GetMessagesResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.sendPrivateMessage(sessionContext, recieverGuid, body, lastMessageId); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(sendPrivateMessage_coroutine(call));
        return call;
      }

      private IEnumerator sendPrivateMessage_coroutine(TCallImpl<GetMessagesResponse> call)
      {
        yield return null;
        call.Complete();
      }

    }

    public partial class Client : IDisposable, ClientIface {
      /// <summary>
      /// Protocol for reading replies; every recv_ method reads from it.
      /// </summary>
      protected TProtocol iprot_;
      /// <summary>
      /// Protocol for writing requests. Its Transport flushes the requests and, cast to
      /// ICoroutineController, also runs the coroutines that complete the calls.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Sequence id written into the header of every outgoing request message.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Assigned once in the constructor and given to every TCall as its ServiceExceptionHandler.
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
      /// Uses one protocol for both directions, so replies are read from the same protocol that
      /// requests are written to.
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
      /// Disposes both protocols on the first call made with disposing true, skipping any that is
      /// null. The disposed flag is set in every case, so later calls do nothing, including a later
      /// call with disposing true after a first call with false.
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


      /// <summary>
      /// Starts the call by writing the request. callback and state go straight to BeginFlush, and
      /// the public method passes null for both, because completion is detected by polling instead.
      /// </summary>
      private IAsyncResult Begin_getAllMessages(AsyncCallback callback, object state, SessionContext sessionContext, long lastRoomMessageId, long lastPrivateMessageId)
      {
        return send_getAllMessages(callback, state, sessionContext, lastRoomMessageId, lastPrivateMessageId);
      }

      /// <summary>
      /// Must run only after the flush has completed. EndFlush finishes the flush begun in
      /// send_getAllMessages, and only then is the reply read from iprot_.
      /// </summary>
      private GetAllMessagesResponse End_getAllMessages(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getAllMessages();
      }

      /// <summary>
      /// Writes the request at once and returns a TCall. If writing throws, the exception is stored
      /// and asyncResult stays null. The coroutine is started outside the try, so a transport that
      /// is not an ICoroutineController makes this method throw InvalidCastException instead of
      /// returning a call.
      /// </summary>
      public TCall<GetAllMessagesResponse> getAllMessages(SessionContext sessionContext, long lastRoomMessageId, long lastPrivateMessageId)
      {
        TCallImpl<GetAllMessagesResponse> call = new TCallImpl<GetAllMessagesResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getAllMessages(null, null, sessionContext, lastRoomMessageId, lastPrivateMessageId); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getAllMessages_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// If the send failed, goes straight to completion without touching asyncResult, which is
      /// null in that case. Otherwise it polls IsCompleted once per frame, then reads the reply and
      /// captures any exception. Example: a flush that takes two frames gives two polling yields
      /// and no extra yield; a flush already done skips the loop.
      /// </summary>
      private IEnumerator getAllMessages_coroutine(TCallImpl<GetAllMessagesResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getAllMessages(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        // Forces a one-frame delay when no polling yield happened, either because the send failed
        // or because the flush finished at once. Without it, Complete would run inside
        // StartCoroutine, before the caller holds the TCall.
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Writes one Call message in this order: the header with the method name and seqid_, the
      /// args struct, then the message end. Only after that does it begin the flush. Every argument
      /// goes through a setter and is flagged, so both longs are always written, while a null
      /// SessionContext is left out.
      /// </summary>
      private IAsyncResult send_getAllMessages(AsyncCallback callback, object state, SessionContext sessionContext, long lastRoomMessageId, long lastPrivateMessageId)
      {
        oprot_.WriteMessageBegin(new TMessage("getAllMessages", TMessageType.Call, seqid_));
        getAllMessages_args args = new getAllMessages_args();
        args.SessionContext = sessionContext;
        args.LastRoomMessageId = lastRoomMessageId;
        args.LastPrivateMessageId = lastPrivateMessageId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Treats the next message on iprot_ as this call's reply. An Exception-type message is
      /// decoded, closed with ReadMessageEnd, then thrown as a TApplicationException. Otherwise the
      /// result struct decides: Success is returned first, then ServerErr or SessionErr is thrown,
      /// in that order. A reply with none of the three flagged becomes a MissingResult error.
      /// </summary>
      private GetAllMessagesResponse recv_getAllMessages()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getAllMessages_result result = new getAllMessages_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getAllMessages failed: unknown result");
      }

      /// <summary>
      /// roomId is the list of rooms to query; the rest follows the getAllMessages path.
      /// </summary>
      private IAsyncResult Begin_getRoomMessages(AsyncCallback callback, object state, SessionContext sessionContext, List<long> roomId, long lastRoomMessageId)
      {
        return send_getRoomMessages(callback, state, sessionContext, roomId, lastRoomMessageId);
      }

      /// <summary>
      /// Completes the flush started by send_getRoomMessages, then reads and decodes the
      /// GetMessagesResponse reply.
      /// </summary>
      private GetMessagesResponse End_getRoomMessages(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getRoomMessages();
      }

      /// <summary>
      /// Same start-and-poll scheme as getAllMessages. An exception thrown while writing the
      /// request, such as one from SessionContext.Write, lands in call.Exception. The coroutine
      /// then completes the call one frame later without reading any reply.
      /// </summary>
      public TCall<GetMessagesResponse> getRoomMessages(SessionContext sessionContext, List<long> roomId, long lastRoomMessageId)
      {
        TCallImpl<GetMessagesResponse> call = new TCallImpl<GetMessagesResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getRoomMessages(null, null, sessionContext, roomId, lastRoomMessageId); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getRoomMessages_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same polling logic as getAllMessages_coroutine. asyncResult is used only when the send
      /// succeeded, because it is null otherwise.
      /// </summary>
      private IEnumerator getRoomMessages_coroutine(TCallImpl<GetMessagesResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getRoomMessages(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// A null roomId is flagged but not written, so the request then carries only the session and
      /// lastRoomMessageId. Example: roomId [3, 7] is written as a list header of type I64 with
      /// count 2, followed by 3 and 7.
      /// </summary>
      private IAsyncResult send_getRoomMessages(AsyncCallback callback, object state, SessionContext sessionContext, List<long> roomId, long lastRoomMessageId)
      {
        oprot_.WriteMessageBegin(new TMessage("getRoomMessages", TMessageType.Call, seqid_));
        getRoomMessages_args args = new getRoomMessages_args();
        args.SessionContext = sessionContext;
        args.RoomId = roomId;
        args.LastRoomMessageId = lastRoomMessageId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same reply handling as recv_getAllMessages. The MissingResult text names getRoomMessages,
      /// which identifies the failed operation.
      /// </summary>
      private GetMessagesResponse recv_getRoomMessages()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getRoomMessages_result result = new getRoomMessages_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getRoomMessages failed: unknown result");
      }

      /// <summary>
      /// Hands the session and lastPrivateMessageId to send_getPrivateMessages; callback and state
      /// only pass through to BeginFlush.
      /// </summary>
      private IAsyncResult Begin_getPrivateMessages(AsyncCallback callback, object state, SessionContext sessionContext, long lastPrivateMessageId)
      {
        return send_getPrivateMessages(callback, state, sessionContext, lastPrivateMessageId);
      }

      private GetMessagesResponse End_getPrivateMessages(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getPrivateMessages();
      }

      /// <summary>
      /// Only the session and lastPrivateMessageId travel in this request. The TCall is returned
      /// before any reply is read.
      /// </summary>
      public TCall<GetMessagesResponse> getPrivateMessages(SessionContext sessionContext, long lastPrivateMessageId)
      {
        TCallImpl<GetMessagesResponse> call = new TCallImpl<GetMessagesResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getPrivateMessages(null, null, sessionContext, lastPrivateMessageId); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getPrivateMessages_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Completes with either the decoded response or the first exception raised by EndFlush or by
      /// reply decoding.
      /// </summary>
      private IEnumerator getPrivateMessages_coroutine(TCallImpl<GetMessagesResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getPrivateMessages(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Writes args field 1 (session) and field 2 (lastPrivateMessageId). The long is written even
      /// when it is 0, because its flag is set here.
      /// </summary>
      private IAsyncResult send_getPrivateMessages(AsyncCallback callback, object state, SessionContext sessionContext, long lastPrivateMessageId)
      {
        oprot_.WriteMessageBegin(new TMessage("getPrivateMessages", TMessageType.Call, seqid_));
        getPrivateMessages_args args = new getPrivateMessages_args();
        args.SessionContext = sessionContext;
        args.LastPrivateMessageId = lastPrivateMessageId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Returns Success, or throws ServerErr, SessionErr or a MissingResult TApplicationException,
      /// checked in that order.
      /// </summary>
      private GetMessagesResponse recv_getPrivateMessages()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getPrivateMessages_result result = new getPrivateMessages_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getPrivateMessages failed: unknown result");
      }

      private IAsyncResult Begin_getAvailableRooms(AsyncCallback callback, object state, SessionContext sessionContext)
      {
        return send_getAvailableRooms(callback, state, sessionContext);
      }

      private GetAvialableRoomsResponse End_getAvailableRooms(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getAvailableRooms();
      }

      /// <summary>
      /// Takes only the session, so its args struct has a single field.
      /// </summary>
      public TCall<GetAvialableRoomsResponse> getAvailableRooms(SessionContext sessionContext)
      {
        TCallImpl<GetAvialableRoomsResponse> call = new TCallImpl<GetAvialableRoomsResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getAvailableRooms(null, null, sessionContext); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getAvailableRooms_coroutine(call, asyncResult));
        return call;
      }

      private IEnumerator getAvailableRooms_coroutine(TCallImpl<GetAvialableRoomsResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getAvailableRooms(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// With a null sessionContext the args struct is empty on the wire and holds only the Stop
      /// marker.
      /// </summary>
      private IAsyncResult send_getAvailableRooms(AsyncCallback callback, object state, SessionContext sessionContext)
      {
        oprot_.WriteMessageBegin(new TMessage("getAvailableRooms", TMessageType.Call, seqid_));
        getAvailableRooms_args args = new getAvailableRooms_args();
        args.SessionContext = sessionContext;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes a GetAvialableRoomsResponse, with success taking precedence over the two error
      /// fields as in the other recv_ methods.
      /// </summary>
      private GetAvialableRoomsResponse recv_getAvailableRooms()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getAvailableRooms_result result = new getAvailableRooms_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getAvailableRooms failed: unknown result");
      }

      private IAsyncResult Begin_sendRoomMessage(AsyncCallback callback, object state, SessionContext sessionContext, long roomId, ChatMessageBody body, long lastRoomMessageId)
      {
        return send_sendRoomMessage(callback, state, sessionContext, roomId, body, lastRoomMessageId);
      }

      private GetMessagesResponse End_sendRoomMessage(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_sendRoomMessage();
      }

      /// <summary>
      /// If Body.Write throws while the request is being written, the exception is stored and no
      /// reply is read for this call.
      /// </summary>
      public TCall<GetMessagesResponse> sendRoomMessage(SessionContext sessionContext, long roomId, ChatMessageBody body, long lastRoomMessageId)
      {
        TCallImpl<GetMessagesResponse> call = new TCallImpl<GetMessagesResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_sendRoomMessage(null, null, sessionContext, roomId, body, lastRoomMessageId); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(sendRoomMessage_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same polling and one-frame guarantee as the other Client coroutines.
      /// </summary>
      private IEnumerator sendRoomMessage_coroutine(TCallImpl<GetMessagesResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_sendRoomMessage(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Args fields are 1 session, 2 roomId, 3 body and 4 lastRoomMessageId. A null body is left
      /// out of the request, while roomId and lastRoomMessageId are always written, even as 0.
      /// </summary>
      private IAsyncResult send_sendRoomMessage(AsyncCallback callback, object state, SessionContext sessionContext, long roomId, ChatMessageBody body, long lastRoomMessageId)
      {
        oprot_.WriteMessageBegin(new TMessage("sendRoomMessage", TMessageType.Call, seqid_));
        sendRoomMessage_args args = new sendRoomMessage_args();
        args.SessionContext = sessionContext;
        args.RoomId = roomId;
        args.Body = body;
        args.LastRoomMessageId = lastRoomMessageId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same decoding and error order as the other recv_ methods. An Exception-type message is
      /// thrown before any result struct is read.
      /// </summary>
      private GetMessagesResponse recv_sendRoomMessage()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        sendRoomMessage_result result = new sendRoomMessage_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "sendRoomMessage failed: unknown result");
      }

      private IAsyncResult Begin_sendPrivateMessage(AsyncCallback callback, object state, SessionContext sessionContext, string recieverGuid, ChatMessageBody body, long lastMessageId)
      {
        return send_sendPrivateMessage(callback, state, sessionContext, recieverGuid, body, lastMessageId);
      }

      private GetMessagesResponse End_sendPrivateMessage(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_sendPrivateMessage();
      }

      /// <summary>
      /// Private counterpart of sendRoomMessage: the target is the string recieverGuid instead of a
      /// room ID, and lastMessageId takes the place of lastRoomMessageId.
      /// </summary>
      public TCall<GetMessagesResponse> sendPrivateMessage(SessionContext sessionContext, string recieverGuid, ChatMessageBody body, long lastMessageId)
      {
        TCallImpl<GetMessagesResponse> call = new TCallImpl<GetMessagesResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_sendPrivateMessage(null, null, sessionContext, recieverGuid, body, lastMessageId); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(sendPrivateMessage_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Completes with the decoded response or with the exception from EndFlush or from
      /// recv_sendPrivateMessage.
      /// </summary>
      private IEnumerator sendPrivateMessage_coroutine(TCallImpl<GetMessagesResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_sendPrivateMessage(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Args fields are 1 session, 2 recieverGuid as a string, 3 body and 4 lastMessageId. A null
      /// recieverGuid or body is left out, so a request with a null recieverGuid carries no
      /// receiver field at all.
      /// </summary>
      private IAsyncResult send_sendPrivateMessage(AsyncCallback callback, object state, SessionContext sessionContext, string recieverGuid, ChatMessageBody body, long lastMessageId)
      {
        oprot_.WriteMessageBegin(new TMessage("sendPrivateMessage", TMessageType.Call, seqid_));
        sendPrivateMessage_args args = new sendPrivateMessage_args();
        args.SessionContext = sessionContext;
        args.RecieverGuid = recieverGuid;
        args.Body = body;
        args.LastMessageId = lastMessageId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Throws MissingResult naming sendPrivateMessage when the reply flags none of its three
      /// fields.
      /// </summary>
      private GetMessagesResponse recv_sendPrivateMessage()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        sendPrivateMessage_result result = new sendPrivateMessage_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "sendPrivateMessage failed: unknown result");
      }
    }

    [Serializable]
    public partial class getAllMessages_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for getAllMessages: field 1 is SessionContext (struct), fields 2 and 3 are
      /// lastRoomMessageId and lastPrivateMessageId (both I64). Setters raise the __isset flags
      /// that Write checks.
      /// </summary>
      private SessionContext _sessionContext;
      private long _lastRoomMessageId;
      private long _lastPrivateMessageId;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public long LastRoomMessageId { get { return _lastRoomMessageId; } set { __isset.lastRoomMessageId = true; _lastRoomMessageId = value; } }
      public long LastPrivateMessageId { get { return _lastPrivateMessageId; } set { __isset.lastPrivateMessageId = true; _lastPrivateMessageId = value; } }
      /// <summary>
      /// Public flags. send_getAllMessages raises them through the setters, and Read raises them
      /// for each field it decodes.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool lastRoomMessageId;
        public bool lastPrivateMessageId;
      }

      /// <summary>
      /// Decodes by field ID until Stop. Wrong wire types and unknown IDs are skipped, and absent
      /// fields keep their earlier values.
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
              if (field.Type == TType.I64) { LastRoomMessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I64) { LastPrivateMessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Writes flagged fields in ID order; SessionContext must also be non-null to be written.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getAllMessages_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.lastRoomMessageId) {
          field.Name = "lastRoomMessageId"; field.Type = TType.I64; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LastRoomMessageId);
          oprot.WriteFieldEnd();
        }
        if (__isset.lastPrivateMessageId) {
          field.Name = "lastPrivateMessageId"; field.Type = TType.I64; field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LastPrivateMessageId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getAllMessages_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct for getAllMessages: field 0 holds the success value, field 1 a ServerError
      /// and field 2 a SessionError. recv_getAllMessages acts on the first flagged field in that
      /// order.
      /// </summary>
      private GetAllMessagesResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetAllMessagesResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Read can flag more than one field if the stream holds several, and recv_getAllMessages
      /// still returns Success first in that case.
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
                Success = new GetAllMessagesResponse();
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

      /// <summary>
      /// The else-if chain writes at most one field, preferring success, then serverErr, then
      /// sessionErr. With none usable, only Stop is written, which the reader reports as
      /// MissingResult.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getAllMessages_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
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

    [Serializable]
    public partial class getRoomMessages_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for getRoomMessages: field 1 is SessionContext, field 2 a list of I64 room
      /// IDs, field 3 lastRoomMessageId.
      /// </summary>
      private SessionContext _sessionContext;
      private List<long> _roomId;
      private long _lastRoomMessageId;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public List<long> RoomId { get { return _roomId; } set { __isset.roomId = true; _roomId = value; } }
      public long LastRoomMessageId { get { return _lastRoomMessageId; } set { __isset.lastRoomMessageId = true; _lastRoomMessageId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool roomId;
        public bool lastRoomMessageId;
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
                SessionContext = new SessionContext();
                SessionContext.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.List) {
                {
                  // A new list replaces any earlier one, then exactly the header's Count values
                  // are read as I64. A count of 0 gives an empty list that is still flagged as
                  // present.
                  RoomId = new List<long>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    long _elem6;
                    _elem6 = iprot.ReadI64();
                    RoomId.Add(_elem6);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == TType.I64) { LastRoomMessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("getRoomMessages_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (RoomId != null && __isset.roomId) {
          field.Name = "roomId"; field.Type = TType.List; field.ID = 2;
          oprot.WriteFieldBegin(field);
          {
            // The list header carries the element type and RoomId.Count, and each value follows in
            // list order. An empty list still writes a header with count 0.
            oprot.WriteListBegin(new TList(TType.I64, RoomId.Count));
            foreach (long _iter7 in RoomId)
            {
              oprot.WriteI64(_iter7);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (__isset.lastRoomMessageId) {
          field.Name = "lastRoomMessageId"; field.Type = TType.I64; field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LastRoomMessageId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getRoomMessages_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct with the same three-field layout as getAllMessages_result; here success is a
      /// GetMessagesResponse.
      /// </summary>
      private GetMessagesResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetMessagesResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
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
                Success = new GetMessagesResponse();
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

      /// <summary>
      /// Same else-if precedence: a flagged, non-null success keeps any error field from being
      /// written.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getRoomMessages_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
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

    [Serializable]
    public partial class getPrivateMessages_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for getPrivateMessages: field 1 is SessionContext, field 2
      /// lastPrivateMessageId.
      /// </summary>
      private SessionContext _sessionContext;
      private long _lastPrivateMessageId;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public long LastPrivateMessageId { get { return _lastPrivateMessageId; } set { __isset.lastPrivateMessageId = true; _lastPrivateMessageId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool lastPrivateMessageId;
      }

      /// <summary>
      /// Field 2 must arrive as I64. Any other type is skipped, and LastPrivateMessageId then stays
      /// unflagged unless it was set before.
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
              if (field.Type == TType.I64) { LastPrivateMessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("getPrivateMessages_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.lastPrivateMessageId) {
          field.Name = "lastPrivateMessageId"; field.Type = TType.I64; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LastPrivateMessageId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getPrivateMessages_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct for getPrivateMessages, using the same field IDs 0, 1 and 2 as the other
      /// result structs.
      /// </summary>
      private GetMessagesResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetMessagesResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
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
                Success = new GetMessagesResponse();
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

      /// <summary>
      /// Writes only the first usable field among success, serverErr and sessionErr, then Stop.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getPrivateMessages_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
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

    [Serializable]
    public partial class getAvailableRooms_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct with one field, the SessionContext at ID 1.
      /// </summary>
      private SessionContext _sessionContext;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
      }

      /// <summary>
      /// Every field other than ID 1 arriving as a struct is skipped.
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

      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getAvailableRooms_args");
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
    public partial class getAvailableRooms_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct whose success is a GetAvialableRoomsResponse; errors are laid out as in the
      /// other result structs.
      /// </summary>
      private GetAvialableRoomsResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetAvialableRoomsResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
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
                Success = new GetAvialableRoomsResponse();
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

      /// <summary>
      /// At most one of the three fields is written, chosen by the same precedence.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getAvailableRooms_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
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

    [Serializable]
    public partial class sendRoomMessage_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for sendRoomMessage: field 1 is SessionContext, 2 roomId, 3 the
      /// ChatMessageBody, 4 lastRoomMessageId.
      /// </summary>
      private SessionContext _sessionContext;
      private long _roomId;
      private ChatMessageBody _body;
      private long _lastRoomMessageId;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public long RoomId { get { return _roomId; } set { __isset.roomId = true; _roomId = value; } }
      public ChatMessageBody Body { get { return _body; } set { __isset.body = true; _body = value; } }
      public long LastRoomMessageId { get { return _lastRoomMessageId; } set { __isset.lastRoomMessageId = true; _lastRoomMessageId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool roomId;
        public bool body;
        public bool lastRoomMessageId;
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
                SessionContext = new SessionContext();
                SessionContext.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.I64) { RoomId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) {
                // The body is built fresh and filled by ChatMessageBody.Read, so its own __isset
                // flags show what the sender wrote.
                Body = new ChatMessageBody();
                Body.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I64) { LastRoomMessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("sendRoomMessage_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.roomId) {
          field.Name = "roomId"; field.Type = TType.I64; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(RoomId);
          oprot.WriteFieldEnd();
        }
        // The body goes out through its own Write, so only its flagged, non-null fields are sent.
        // A body with nothing flagged is sent as an empty struct.
        if (Body != null && __isset.body) {
          field.Name = "body"; field.Type = TType.Struct; field.ID = 3;
          oprot.WriteFieldBegin(field);
          Body.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.lastRoomMessageId) {
          field.Name = "lastRoomMessageId"; field.Type = TType.I64; field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LastRoomMessageId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class sendRoomMessage_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct for sendRoomMessage, with the same success-then-errors layout.
      /// </summary>
      private GetMessagesResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetMessagesResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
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
                Success = new GetMessagesResponse();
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
        TStruct struc = new TStruct("sendRoomMessage_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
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

    [Serializable]
    public partial class sendPrivateMessage_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for sendPrivateMessage: field 1 is SessionContext, 2 recieverGuid, 3 the
      /// body, 4 lastMessageId.
      /// </summary>
      private SessionContext _sessionContext;
      private string _recieverGuid;
      private ChatMessageBody _body;
      private long _lastMessageId;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public string RecieverGuid { get { return _recieverGuid; } set { __isset.recieverGuid = true; _recieverGuid = value; } }
      public ChatMessageBody Body { get { return _body; } set { __isset.body = true; _body = value; } }
      public long LastMessageId { get { return _lastMessageId; } set { __isset.lastMessageId = true; _lastMessageId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool recieverGuid;
        public bool body;
        public bool lastMessageId;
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
                SessionContext = new SessionContext();
                SessionContext.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              // recieverGuid must arrive as a String to be kept; an empty string is stored as
              // given.
              if (field.Type == TType.String) { RecieverGuid = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.Struct) {
                Body = new ChatMessageBody();
                Body.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == TType.I64) { LastMessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("sendPrivateMessage_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // An empty recieverGuid is non-null and still written; only null leaves the field out.
        if (RecieverGuid != null && __isset.recieverGuid) {
          field.Name = "recieverGuid"; field.Type = TType.String; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(RecieverGuid);
          oprot.WriteFieldEnd();
        }
        if (Body != null && __isset.body) {
          field.Name = "body"; field.Type = TType.Struct; field.ID = 3;
          oprot.WriteFieldBegin(field);
          Body.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.lastMessageId) {
          field.Name = "lastMessageId"; field.Type = TType.I64; field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LastMessageId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class sendPrivateMessage_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct for sendPrivateMessage, with the same field IDs and layout as the other five.
      /// </summary>
      private GetMessagesResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetMessagesResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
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
                Success = new GetMessagesResponse();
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
        TStruct struc = new TStruct("sendPrivateMessage_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // As in the other result structs, at most one of the three fields is written.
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
