/*
 * Client side of a Thrift RPC service with ten calls, offered by two classes that both return
 * TCall handles. Client writes each call as a message on oprot_ and starts an asynchronous flush.
 * It then runs a coroutine through the transport's ICoroutineController, which polls the flush,
 * reads the reply from iprot_, and completes the TCall with a result or an exception. LocalClient
 * instead calls an in-process Iface implementation at once and completes the TCall one frame later
 * through a MonoBehaviour coroutine. The nested _args and _result classes are the wire structs:
 * args carry parameters from field ID 1, and results carry success at ID 0 with declared error
 * structs at 1 and up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;
using UnityEngine;
using NetworkProtocol.Server.Transactions;

namespace NetworkProtocol.Server
{
  public partial class ServerQueriesHandler {

    /// <summary>
    /// Synchronous form of the service: each method returns its value directly or throws.
    /// LocalClient wraps an implementation of it so that in-process calls are handed out in the
    /// same TCall shape as remote ones.
    /// </summary>
    public interface Iface {
      string ping();
      SessionId login(LoginRequest request);
      ServerProfile loadProfile(SessionId sessionId);
      SessionEnvironment getSessionEnvironment(SessionId sessionId);
      AuthenticateResponse authenticate(AuthenticateRequest authenticateRequest);
      StartSessionResponse startSession(StartSessionRequest startSessionRequest);
      TryLinkProfileResponse tryLinkProfile(TryLinkProfileRequest tryLinkProfileRequest);
      LinkProfileResponse linkProfile(LinkProfileRequest linkProfileRequest);
      List<MessageToClient> applyTransactions(SessionContext sessionContext, TransactionsBatch transactionsBatch);
      List<MessageToClient> validatePurchase(SessionContext sessionContext, Purchase.Purchase purchase);
    }

    /// <summary>
    /// Asynchronous form implemented by both Client and LocalClient. Each method returns a TCall at
    /// once, and the result or exception becomes visible when the TCall is completed on a later
    /// coroutine step.
    /// </summary>
    public interface ClientIface {
      TCall<string> ping();
      TCall<SessionId> login(LoginRequest request);
      TCall<ServerProfile> loadProfile(SessionId sessionId);
      TCall<SessionEnvironment> getSessionEnvironment(SessionId sessionId);
      TCall<AuthenticateResponse> authenticate(AuthenticateRequest authenticateRequest);
      TCall<StartSessionResponse> startSession(StartSessionRequest startSessionRequest);
      TCall<TryLinkProfileResponse> tryLinkProfile(TryLinkProfileRequest tryLinkProfileRequest);
      TCall<LinkProfileResponse> linkProfile(LinkProfileRequest linkProfileRequest);
      TCall<List<MessageToClient>> applyTransactions(SessionContext sessionContext, TransactionsBatch transactionsBatch);
      TCall<List<MessageToClient>> validatePurchase(SessionContext sessionContext, Purchase.Purchase purchase);
    }

    public partial class LocalClient : IDisposable, ClientIface {
      /// <summary>
      /// The MonoBehaviour runs the coroutines that complete each call, so it has to stay active
      /// for calls to reach Complete. iface is the object that actually serves every request.
      /// </summary>
      public LocalClient(MonoBehaviour monoBehaviour, Iface iface)
      {
        monoBehaviour_ = monoBehaviour;
        // One handler is created per client and assigned as the ServiceExceptionHandler of every
        // TCall this client creates.
        ExceptionHandler = new TCallExceptionHandler();
        iface_ = iface;
      }

      protected MonoBehaviour monoBehaviour_;
      private Iface iface_;

      public TCallExceptionHandler ExceptionHandler { get; private set; }

      /// <summary>
      /// Holds nothing to release. Neither the wrapped iface nor the MonoBehaviour is disposed
      /// here.
      /// </summary>
      public void Dispose() {
      }

      /// <summary>
      /// The Iface method runs synchronously inside this call, so its work is finished before the
      /// TCall is returned. A thrown exception is stored on the call instead of reaching the
      /// caller.
      /// </summary>
      public TCall<string> ping()
      {
        TCallImpl<string> call = new TCallImpl<string>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.ping(); }
        catch (Exception e) { call.Exception = e; }
        // Completion is left to a coroutine so the caller receives the TCall before Complete
        // fires, the same order the network Client produces.
        monoBehaviour_.StartCoroutine(ping_coroutine(call));
        return call;
      }

      /// <summary>
      /// MonoBehaviour.StartCoroutine runs a coroutine immediately up to its first yield. The
      /// single yield null therefore moves Complete to the next frame, when the caller already
      /// holds the TCall.
      /// </summary>
      private IEnumerator ping_coroutine(TCallImpl<string> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// The LoginRequest is passed straight to iface_, so the implementation receives the caller's
      /// own object rather than a serialized copy.
      /// </summary>
      public TCall<SessionId> login(LoginRequest request)
      {
        TCallImpl<SessionId> call = new TCallImpl<SessionId>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.login(request); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(login_coroutine(call));
        return call;
      }

      private IEnumerator login_coroutine(TCallImpl<SessionId> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// The ServerProfile returned by the Iface, including null, becomes the result as is. No
      /// MissingResult check happens on this path, unlike in Client.recv_loadProfile.
      /// </summary>
      public TCall<ServerProfile> loadProfile(SessionId sessionId)
      {
        TCallImpl<ServerProfile> call = new TCallImpl<ServerProfile>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.loadProfile(sessionId); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(loadProfile_coroutine(call));
        return call;
      }

      private IEnumerator loadProfile_coroutine(TCallImpl<ServerProfile> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// No result struct is involved here. Errors surface as whatever exception the Iface throws,
      /// not as ServerErr or SessionErr fields decoded from a reply.
      /// </summary>
      public TCall<SessionEnvironment> getSessionEnvironment(SessionId sessionId)
      {
        TCallImpl<SessionEnvironment> call = new TCallImpl<SessionEnvironment>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getSessionEnvironment(sessionId); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getSessionEnvironment_coroutine(call));
        return call;
      }

      private IEnumerator getSessionEnvironment_coroutine(TCallImpl<SessionEnvironment> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// The same capture-then-defer pattern as ping. The AuthenticateResponse or exception is
      /// fixed before the coroutine starts, and the coroutine only calls Complete.
      /// </summary>
      public TCall<AuthenticateResponse> authenticate(AuthenticateRequest authenticateRequest)
      {
        TCallImpl<AuthenticateResponse> call = new TCallImpl<AuthenticateResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.authenticate(authenticateRequest); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(authenticate_coroutine(call));
        return call;
      }

      private IEnumerator authenticate_coroutine(TCallImpl<AuthenticateResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// As with the other LocalClient calls, StartSessionRequest is handed over by reference and
      /// nothing is written to a protocol.
      /// </summary>
      public TCall<StartSessionResponse> startSession(StartSessionRequest startSessionRequest)
      {
        TCallImpl<StartSessionResponse> call = new TCallImpl<StartSessionResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.startSession(startSessionRequest); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(startSession_coroutine(call));
        return call;
      }

      private IEnumerator startSession_coroutine(TCallImpl<StartSessionResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// tryLinkProfile and linkProfile differ only in the Iface method called. Both complete one
      /// frame after the synchronous call.
      /// </summary>
      public TCall<TryLinkProfileResponse> tryLinkProfile(TryLinkProfileRequest tryLinkProfileRequest)
      {
        TCallImpl<TryLinkProfileResponse> call = new TCallImpl<TryLinkProfileResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.tryLinkProfile(tryLinkProfileRequest); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(tryLinkProfile_coroutine(call));
        return call;
      }

      private IEnumerator tryLinkProfile_coroutine(TCallImpl<TryLinkProfileResponse> call)
      {
        yield return null;
        call.Complete();
      }

      public TCall<LinkProfileResponse> linkProfile(LinkProfileRequest linkProfileRequest)
      {
        TCallImpl<LinkProfileResponse> call = new TCallImpl<LinkProfileResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.linkProfile(linkProfileRequest); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(linkProfile_coroutine(call));
        return call;
      }

      private IEnumerator linkProfile_coroutine(TCallImpl<LinkProfileResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Both arguments go to the Iface unchanged. The returned list of MessageToClient becomes
      /// call.Result without being copied.
      /// </summary>
      public TCall<List<MessageToClient>> applyTransactions(SessionContext sessionContext, TransactionsBatch transactionsBatch)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.applyTransactions(sessionContext, transactionsBatch); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(applyTransactions_coroutine(call));
        return call;
      }

      private IEnumerator applyTransactions_coroutine(TCallImpl<List<MessageToClient>> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// The Purchase object is passed by reference. Any exception from the Iface's
      /// validatePurchase is stored on the call and delivered at Complete.
      /// </summary>
      public TCall<List<MessageToClient>> validatePurchase(SessionContext sessionContext, Purchase.Purchase purchase)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.validatePurchase(sessionContext, purchase); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(validatePurchase_coroutine(call));
        return call;
      }

      /// <summary>
      /// The last of the one-frame completion coroutines. Each yields exactly once, so every
      /// LocalClient call completes on the frame after it was made.
      /// </summary>
      private IEnumerator validatePurchase_coroutine(TCallImpl<List<MessageToClient>> call)
      {
        yield return null;
        call.Complete();
      }

    }

    public partial class Client : IDisposable, ClientIface {
      /// <summary>
      /// Protocol from which replies are read. With the single-protocol constructor it is the same
      /// object as oprot_.
      /// </summary>
      protected TProtocol iprot_;
      /// <summary>
      /// Protocol to which requests are written. Its Transport also provides BeginFlush and
      /// EndFlush and, cast to ICoroutineController, runs the completion coroutines.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Sequence id written into every outgoing message header. The recv methods read the next
      /// message on iprot_ without comparing its id to this value.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Shared by every TCall this client creates, the same way as in LocalClient.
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
      /// Uses one protocol for both directions, so requests and replies travel over the same
      /// transport.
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
      /// Set at the end of Dispose(bool) whether disposing is true or false, so this path releases
      /// the protocols at most once.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      protected virtual void Dispose(bool disposing)
      {
        if (!this._IsDisposed)
        {
          // Only a call with disposing true, as from Dispose(), releases the protocols. With false
          // nothing is released, yet the flag is still set.
          if (disposing)
          {
            // Each protocol is cast to IDisposable and disposed if the field is non-null.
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
      /// Begin_ methods only delegate to send_. callback and state are handed to BeginFlush, and
      /// every public call method passes null for both.
      /// </summary>
      private IAsyncResult Begin_ping(AsyncCallback callback, object state)
      {
        return send_ping(callback, state);
      }

      /// <summary>
      /// EndFlush comes first: it ends the flush begun in send_ping and reports any flush failure
      /// as an exception before recv_ping reads the reply.
      /// </summary>
      private string End_ping(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_ping();
      }

      /// <summary>
      /// Writing and the start of the flush happen synchronously here. If either throws, the
      /// exception goes onto the TCall and asyncResult stays null, which the coroutine checks
      /// before using it. The transport must implement ICoroutineController, or the cast on the
      /// next statement throws to the caller.
      /// </summary>
      public TCall<string> ping()
      {
        TCallImpl<string> call = new TCallImpl<string>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_ping(null, null); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(ping_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Trace: if the flush has already finished at the coroutine's first step, the loop never
      /// yields. End_ping reads the reply at once, yieldedOnce stays false, and one yield null
      /// defers Complete by a frame. If the flush takes three steps, the loop yields three times
      /// and Complete runs right after the reply is read.
      /// </summary>
      private IEnumerator ping_coroutine(TCallImpl<string> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        // Skips waiting and reading when Begin_ping already failed, because asyncResult is null in
        // that case.
        if (call.Exception == null)
        {
          // Checks IsCompleted once per coroutine step until the flush finishes. The loop has no
          // bound of its own.
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          // The reply is read on this coroutine step. Any TApplicationException, declared service
          // error or protocol exception thrown by End_ping is stored as call.Exception.
          try { call.Result = End_ping(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        // Ensures every path yields at least once, so Complete does not run inside StartCoroutine
        // before ping() has returned the TCall, provided the controller starts coroutines the way
        // MonoBehaviour does.
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Writes the message header with the method name, the Call type and seqid_, then an empty
      /// ping_args struct, then ends the message. BeginFlush sends the buffered bytes and returns
      /// the handle the coroutine polls.
      /// </summary>
      private IAsyncResult send_ping(AsyncCallback callback, object state)
      {
        oprot_.WriteMessageBegin(new TMessage("ping", TMessageType.Call, seqid_));
        ping_args args = new ping_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// A reply takes one of three shapes. It may be an Exception message carrying a
      /// TApplicationException, a ping_result whose first set field decides the outcome, or a
      /// result with no field set, which becomes MissingResult.
      /// </summary>
      private string recv_ping()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // The message is closed with ReadMessageEnd before throwing, so iprot_ is left at a
        // message boundary for the next reply.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ping_result result = new ping_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Fields are checked in order, so if a reply sets both success and an error, success wins.
        // Declared errors are thrown as the exception objects decoded from the reply.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.serverErr) {
          throw result.ServerErr;
        }
        if (result.__isset.sessionErr) {
          throw result.SessionErr;
        }
        // Reached when the result struct had no recognised field set, for example a reply holding
        // only fields with unknown IDs or wrong wire types, which Read skipped.
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ping failed: unknown result");
      }

      private IAsyncResult Begin_login(AsyncCallback callback, object state, LoginRequest request)
      {
        return send_login(callback, state, request);
      }

      private SessionId End_login(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_login();
      }

      /// <summary>
      /// send_login serializes the LoginRequest during this call, so later changes to the request
      /// object do not affect what was written.
      /// </summary>
      public TCall<SessionId> login(LoginRequest request)
      {
        TCallImpl<SessionId> call = new TCallImpl<SessionId>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_login(null, null, request); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(login_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same completion timing as ping_coroutine. The decoded SessionId is stored in call.Result
      /// before Complete runs.
      /// </summary>
      private IEnumerator login_coroutine(TCallImpl<SessionId> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_login(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// The request goes in login_args field 1. A null request yields an args struct with no
      /// fields, because Write omits null values.
      /// </summary>
      private IAsyncResult send_login(AsyncCallback callback, object state, LoginRequest request)
      {
        oprot_.WriteMessageBegin(new TMessage("login", TMessageType.Call, seqid_));
        login_args args = new login_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// login declares the same two errors as ping: ServerError at field 1 and SessionError at
      /// field 2. They are checked after success, in that order.
      /// </summary>
      private SessionId recv_login()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        login_result result = new login_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "login failed: unknown result");
      }

      private IAsyncResult Begin_loadProfile(AsyncCallback callback, object state, SessionId sessionId)
      {
        return send_loadProfile(callback, state, sessionId);
      }

      /// <summary>
      /// Called only from the coroutine after IsCompleted is true, so EndFlush finds the flush
      /// already finished.
      /// </summary>
      private ServerProfile End_loadProfile(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_loadProfile();
      }

      /// <summary>
      /// Identical flow to login, with the SessionId as the single argument and a ServerProfile as
      /// the result.
      /// </summary>
      public TCall<ServerProfile> loadProfile(SessionId sessionId)
      {
        TCallImpl<ServerProfile> call = new TCallImpl<ServerProfile>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_loadProfile(null, null, sessionId); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(loadProfile_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// A failure in Begin_loadProfile goes straight to the single yield and Complete, so the
      /// TCall completes one frame later carrying that exception.
      /// </summary>
      private IEnumerator loadProfile_coroutine(TCallImpl<ServerProfile> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_loadProfile(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// The SessionId is written as loadProfile_args field 1 and is omitted if null.
      /// </summary>
      private IAsyncResult send_loadProfile(AsyncCallback callback, object state, SessionId sessionId)
      {
        oprot_.WriteMessageBegin(new TMessage("loadProfile", TMessageType.Call, seqid_));
        loadProfile_args args = new loadProfile_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// A ServerProfile is returned only when field 0 was decoded as a struct. Otherwise one of
      /// the two declared errors or MissingResult is thrown.
      /// </summary>
      private ServerProfile recv_loadProfile()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        loadProfile_result result = new loadProfile_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "loadProfile failed: unknown result");
      }

      private IAsyncResult Begin_getSessionEnvironment(AsyncCallback callback, object state, SessionId sessionId)
      {
        return send_getSessionEnvironment(callback, state, sessionId);
      }

      /// <summary>
      /// EndFlush must succeed before recv_getSessionEnvironment runs. A failed flush skips the
      /// read, and its exception becomes the call's result.
      /// </summary>
      private SessionEnvironment End_getSessionEnvironment(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getSessionEnvironment();
      }

      /// <summary>
      /// Takes the same SessionId argument as loadProfile but is a separate message named
      /// getSessionEnvironment, answered with a SessionEnvironment.
      /// </summary>
      public TCall<SessionEnvironment> getSessionEnvironment(SessionId sessionId)
      {
        TCallImpl<SessionEnvironment> call = new TCallImpl<SessionEnvironment>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getSessionEnvironment(null, null, sessionId); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getSessionEnvironment_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// The result is assigned only when End_getSessionEnvironment returns. If it throws,
      /// call.Result is left untouched and call.Exception holds the error.
      /// </summary>
      private IEnumerator getSessionEnvironment_coroutine(TCallImpl<SessionEnvironment> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getSessionEnvironment(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Message name, args struct name and field 1 all come from this method, so the server
      /// dispatches on the string getSessionEnvironment.
      /// </summary>
      private IAsyncResult send_getSessionEnvironment(AsyncCallback callback, object state, SessionId sessionId)
      {
        oprot_.WriteMessageBegin(new TMessage("getSessionEnvironment", TMessageType.Call, seqid_));
        getSessionEnvironment_args args = new getSessionEnvironment_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same reply handling as loadProfile. An Exception-type message is decoded as
      /// TApplicationException and rethrown, before any result struct is read.
      /// </summary>
      private SessionEnvironment recv_getSessionEnvironment()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getSessionEnvironment_result result = new getSessionEnvironment_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getSessionEnvironment failed: unknown result");
      }

      private IAsyncResult Begin_authenticate(AsyncCallback callback, object state, AuthenticateRequest authenticateRequest)
      {
        return send_authenticate(callback, state, authenticateRequest);
      }

      /// <summary>
      /// Ends the flush for authenticate and decodes an authenticate_result, which can carry one
      /// more error type than the session calls.
      /// </summary>
      private AuthenticateResponse End_authenticate(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_authenticate();
      }

      /// <summary>
      /// AuthenticateRequest is written into the message within this call. Completion follows the
      /// same coroutine timing as the other Client methods.
      /// </summary>
      public TCall<AuthenticateResponse> authenticate(AuthenticateRequest authenticateRequest)
      {
        TCallImpl<AuthenticateResponse> call = new TCallImpl<AuthenticateResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_authenticate(null, null, authenticateRequest); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(authenticate_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Exceptions from recv_authenticate, including a Social.SocialTokenError, reach the caller
      /// only through call.Exception once Complete runs.
      /// </summary>
      private IEnumerator authenticate_coroutine(TCallImpl<AuthenticateResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_authenticate(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// AuthenticateRequest goes in field 1 of authenticate_args and is omitted if null.
      /// </summary>
      private IAsyncResult send_authenticate(AsyncCallback callback, object state, AuthenticateRequest authenticateRequest)
      {
        oprot_.WriteMessageBegin(new TMessage("authenticate", TMessageType.Call, seqid_));
        authenticate_args args = new authenticate_args();
        args.AuthenticateRequest = authenticateRequest;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Adds a fourth outcome to the usual three.
      /// </summary>
      private AuthenticateResponse recv_authenticate()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        authenticate_result result = new authenticate_result();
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
        // The Social.SocialTokenError at field 3 is checked last. It is thrown only when success,
        // serverErr and sessionErr are all unset.
        if (result.__isset.socialTokenErr) {
          throw result.SocialTokenErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "authenticate failed: unknown result");
      }

      private IAsyncResult Begin_startSession(AsyncCallback callback, object state, StartSessionRequest startSessionRequest)
      {
        return send_startSession(callback, state, startSessionRequest);
      }

      /// <summary>
      /// Ends the flush and reads a startSession_result, which declares only ServerError and
      /// SessionError.
      /// </summary>
      private StartSessionResponse End_startSession(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_startSession();
      }

      /// <summary>
      /// The StartSessionRequest is serialized here. The returned TCall completes with a
      /// StartSessionResponse or an exception.
      /// </summary>
      public TCall<StartSessionResponse> startSession(StartSessionRequest startSessionRequest)
      {
        TCallImpl<StartSessionResponse> call = new TCallImpl<StartSessionResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_startSession(null, null, startSessionRequest); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(startSession_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// The same polling loop as the other calls. A completed flush with a failing reply still
      /// produces exactly one Complete, carrying the exception.
      /// </summary>
      private IEnumerator startSession_coroutine(TCallImpl<StartSessionResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_startSession(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// startSession_args holds the request in field 1.
      /// </summary>
      private IAsyncResult send_startSession(AsyncCallback callback, object state, StartSessionRequest startSessionRequest)
      {
        oprot_.WriteMessageBegin(new TMessage("startSession", TMessageType.Call, seqid_));
        startSession_args args = new startSession_args();
        args.StartSessionRequest = startSessionRequest;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Success at field 0 takes precedence. The two session-style errors follow, and
      /// MissingResult is thrown when none is set.
      /// </summary>
      private StartSessionResponse recv_startSession()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        startSession_result result = new startSession_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "startSession failed: unknown result");
      }

      private IAsyncResult Begin_tryLinkProfile(AsyncCallback callback, object state, TryLinkProfileRequest tryLinkProfileRequest)
      {
        return send_tryLinkProfile(callback, state, tryLinkProfileRequest);
      }

      /// <summary>
      /// Ends the flush and reads a tryLinkProfile_result, which, like authenticate, can carry a
      /// Social.SocialTokenError.
      /// </summary>
      private TryLinkProfileResponse End_tryLinkProfile(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_tryLinkProfile();
      }

      /// <summary>
      /// Follows the same begin-then-coroutine flow as authenticate, with TryLinkProfileRequest as
      /// the argument.
      /// </summary>
      public TCall<TryLinkProfileResponse> tryLinkProfile(TryLinkProfileRequest tryLinkProfileRequest)
      {
        TCallImpl<TryLinkProfileResponse> call = new TCallImpl<TryLinkProfileResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_tryLinkProfile(null, null, tryLinkProfileRequest); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(tryLinkProfile_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Delivers a TryLinkProfileResponse, or the first declared error found in the reply, through
      /// the TCall.
      /// </summary>
      private IEnumerator tryLinkProfile_coroutine(TCallImpl<TryLinkProfileResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_tryLinkProfile(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// The request is written to field 1 of tryLinkProfile_args. The message name tryLinkProfile
      /// selects the server method.
      /// </summary>
      private IAsyncResult send_tryLinkProfile(AsyncCallback callback, object state, TryLinkProfileRequest tryLinkProfileRequest)
      {
        oprot_.WriteMessageBegin(new TMessage("tryLinkProfile", TMessageType.Call, seqid_));
        tryLinkProfile_args args = new tryLinkProfile_args();
        args.TryLinkProfileRequest = tryLinkProfileRequest;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Checks four fields in order: success, serverErr, sessionErr, socialTokenErr.
      /// </summary>
      private TryLinkProfileResponse recv_tryLinkProfile()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        tryLinkProfile_result result = new tryLinkProfile_result();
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
        // Only reached when none of the first three fields was decoded.
        if (result.__isset.socialTokenErr) {
          throw result.SocialTokenErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "tryLinkProfile failed: unknown result");
      }

      private IAsyncResult Begin_linkProfile(AsyncCallback callback, object state, LinkProfileRequest linkProfileRequest)
      {
        return send_linkProfile(callback, state, linkProfileRequest);
      }

      /// <summary>
      /// Ends the flush and reads a linkProfile_result, which has the same four-outcome shape as
      /// tryLinkProfile_result.
      /// </summary>
      private LinkProfileResponse End_linkProfile(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_linkProfile();
      }

      /// <summary>
      /// Sends a LinkProfileRequest and completes with a LinkProfileResponse. A synchronous write
      /// failure is held on the TCall rather than thrown.
      /// </summary>
      public TCall<LinkProfileResponse> linkProfile(LinkProfileRequest linkProfileRequest)
      {
        TCallImpl<LinkProfileResponse> call = new TCallImpl<LinkProfileResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_linkProfile(null, null, linkProfileRequest); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(linkProfile_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same completion rules as tryLinkProfile_coroutine. At least one yield happens before
      /// Complete.
      /// </summary>
      private IEnumerator linkProfile_coroutine(TCallImpl<LinkProfileResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_linkProfile(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// The single argument goes in field 1 of linkProfile_args.
      /// </summary>
      private IAsyncResult send_linkProfile(AsyncCallback callback, object state, LinkProfileRequest linkProfileRequest)
      {
        oprot_.WriteMessageBegin(new TMessage("linkProfile", TMessageType.Call, seqid_));
        linkProfile_args args = new linkProfile_args();
        args.LinkProfileRequest = linkProfileRequest;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Uses the same order of checks as recv_tryLinkProfile.
      /// </summary>
      private LinkProfileResponse recv_linkProfile()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        linkProfile_result result = new linkProfile_result();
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
        // A SocialTokenError is thrown only when no success or earlier error field was set.
        if (result.__isset.socialTokenErr) {
          throw result.SocialTokenErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "linkProfile failed: unknown result");
      }

      private IAsyncResult Begin_applyTransactions(AsyncCallback callback, object state, SessionContext sessionContext, TransactionsBatch transactionsBatch)
      {
        return send_applyTransactions(callback, state, sessionContext, transactionsBatch);
      }

      /// <summary>
      /// Ends the flush and reads a list of MessageToClient as the success value.
      /// </summary>
      private List<MessageToClient> End_applyTransactions(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_applyTransactions();
      }

      /// <summary>
      /// Takes two arguments and writes both into one message. The TCall's result is the list
      /// decoded from the reply.
      /// </summary>
      public TCall<List<MessageToClient>> applyTransactions(SessionContext sessionContext, TransactionsBatch transactionsBatch)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_applyTransactions(null, null, sessionContext, transactionsBatch); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(applyTransactions_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// The decoded list, possibly empty, is stored on the call. An empty list is still a success,
      /// not a missing result.
      /// </summary>
      private IEnumerator applyTransactions_coroutine(TCallImpl<List<MessageToClient>> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_applyTransactions(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// SessionContext goes in field 1 and TransactionsBatch in field 2. A null argument is
      /// omitted from the struct without affecting the other.
      /// </summary>
      private IAsyncResult send_applyTransactions(AsyncCallback callback, object state, SessionContext sessionContext, TransactionsBatch transactionsBatch)
      {
        oprot_.WriteMessageBegin(new TMessage("applyTransactions", TMessageType.Call, seqid_));
        applyTransactions_args args = new applyTransactions_args();
        args.SessionContext = sessionContext;
        args.TransactionsBatch = transactionsBatch;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// applyTransactions declares TransactionApplyError as its third error instead of a
      /// social-token error.
      /// </summary>
      private List<MessageToClient> recv_applyTransactions()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        applyTransactions_result result = new applyTransactions_result();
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
        // Checked after the session errors, so a reply carrying both sessionErr and
        // transactionApplyErr throws the SessionError.
        if (result.__isset.transactionApplyErr) {
          throw result.TransactionApplyErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "applyTransactions failed: unknown result");
      }

      private IAsyncResult Begin_validatePurchase(AsyncCallback callback, object state, SessionContext sessionContext, Purchase.Purchase purchase)
      {
        return send_validatePurchase(callback, state, sessionContext, purchase);
      }

      /// <summary>
      /// Ends the flush and reads a validatePurchase_result, whose success value is also a list of
      /// MessageToClient.
      /// </summary>
      private List<MessageToClient> End_validatePurchase(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_validatePurchase();
      }

      /// <summary>
      /// Takes the session context and a Purchase.Purchase, using the same two-argument layout as
      /// applyTransactions.
      /// </summary>
      public TCall<List<MessageToClient>> validatePurchase(SessionContext sessionContext, Purchase.Purchase purchase)
      {
        TCallImpl<List<MessageToClient>> call = new TCallImpl<List<MessageToClient>>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_validatePurchase(null, null, sessionContext, purchase); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(validatePurchase_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Delivers the decoded message list or the first declared error found. The timing is the
      /// same as every other Client call.
      /// </summary>
      private IEnumerator validatePurchase_coroutine(TCallImpl<List<MessageToClient>> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_validatePurchase(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// SessionContext goes in field 1 and Purchase in field 2. Either is omitted when null.
      /// </summary>
      private IAsyncResult send_validatePurchase(AsyncCallback callback, object state, SessionContext sessionContext, Purchase.Purchase purchase)
      {
        oprot_.WriteMessageBegin(new TMessage("validatePurchase", TMessageType.Call, seqid_));
        validatePurchase_args args = new validatePurchase_args();
        args.SessionContext = sessionContext;
        args.Purchase = purchase;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Declares only ServerError and SessionError.
      /// </summary>
      private List<MessageToClient> recv_validatePurchase()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        validatePurchase_result result = new validatePurchase_result();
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
        // A reply whose only field is a field 3 is skipped on read, because
        // validatePurchase_result knows no such field, and then ends here as MissingResult.
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "validatePurchase failed: unknown result");
      }
    }

    [Serializable]
    public partial class ping_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Skips the whole struct in one call instead of reading fields one by one, since ping takes
      /// no arguments. The skip consumes everything through the struct end.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty struct: begin, stop marker, end.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ping_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ping_result : TAbstractBase, TBase
    {
      private string _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      /// <summary>
      /// Each setter raises its __isset flag even when the value assigned is null. Write and
      /// recv_ping rely on those flags, not only on non-null values.
      /// </summary>
      public string Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      /// <summary>
      /// Starts with every flag false, so a reply from which no field was decoded makes recv_ping
      /// throw MissingResult.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
      }

      /// <summary>
      /// Reads fields until the Stop marker. Field 0 must be a string and fields 1 and 2 structs; a
      /// value with any other wire type is skipped and its flag stays false.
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
              if (field.Type == TType.String) { Success = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 1:
              if (field.Type == TType.Struct) {
                // A fresh error object is assigned before it reads itself, so serverErr counts as
                // set even if the nested struct has no fields.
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
      /// Writes at most one field: the else-if chain takes the first of success, serverErr and
      /// sessionErr that is both set and non-null. Example: Success set to null with ServerErr set
      /// yields a struct containing only field 1.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ping_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null Success is flagged in __isset but fails the null test, so the chain falls through
        // to the error fields.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.String; field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Success);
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
    public partial class login_args : TAbstractBase, TBase
    {
      private LoginRequest _request;
      /// <summary>
      /// Setting Request marks it set. Write still omits it while it is null.
      /// </summary>
      public LoginRequest Request { get { return _request; } set { __isset.request = true; _request = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool request;
      }

      /// <summary>
      /// Field 1 must arrive as a struct. A new LoginRequest is allocated and reads its own fields
      /// from the protocol.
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
                Request = new LoginRequest();
                Request.Read(iprot);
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
      /// The only argument is written as field 1, followed by the stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("login_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Request != null && __isset.request) {
          field.Name = "request"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class login_result : TAbstractBase, TBase
    {
      private SessionId _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      /// <summary>
      /// Success is a SessionId struct here, not a string as in ping_result.
      /// </summary>
      public SessionId Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Field 0 is read only when its wire type is Struct. Fields 1 and 2 hold the same error
      /// types as in ping_result.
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
                Success = new SessionId();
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
      /// Same one-field-at-most rule as ping_result.Write, with success written as a nested struct.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("login_result");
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
    public partial class loadProfile_args : TAbstractBase, TBase
    {
      private SessionId _sessionId;
      /// <summary>
      /// Both flags and value are set through this property, both by callers and during Read.
      /// </summary>
      public SessionId SessionId { get { return _sessionId; } set { __isset.sessionId = true; _sessionId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionId;
      }

      /// <summary>
      /// Reads the SessionId from field 1 and skips anything else.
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
                SessionId = new SessionId();
                SessionId.Read(iprot);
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
      /// Writes field 1 only when a non-null SessionId has been assigned.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("loadProfile_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionId != null && __isset.sessionId) {
          field.Name = "sessionId"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionId.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class loadProfile_result : TAbstractBase, TBase
    {
      private ServerProfile _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      /// <summary>
      /// success holds a ServerProfile struct. The two error fields use the same IDs as in the
      /// other session-style results.
      /// </summary>
      public ServerProfile Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Decodes field 0 as a ServerProfile struct. Fields with a wrong wire type are skipped,
      /// leaving recv_loadProfile to report MissingResult.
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
                Success = new ServerProfile();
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
      /// Only the first set, non-null field of the three is written.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("loadProfile_result");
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
    public partial class getSessionEnvironment_args : TAbstractBase, TBase
    {
      private SessionId _sessionId;
      /// <summary>
      /// Same single-field layout as loadProfile_args; only the struct name on the wire differs.
      /// </summary>
      public SessionId SessionId { get { return _sessionId; } set { __isset.sessionId = true; _sessionId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionId;
      }

      /// <summary>
      /// Reads field 1 as a SessionId and skips other fields.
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
                SessionId = new SessionId();
                SessionId.Read(iprot);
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
      /// Writes struct name getSessionEnvironment_args with the optional field 1.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getSessionEnvironment_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionId != null && __isset.sessionId) {
          field.Name = "sessionId"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionId.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getSessionEnvironment_result : TAbstractBase, TBase
    {
      private SessionEnvironment _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      /// <summary>
      /// success carries a SessionEnvironment.
      /// </summary>
      public SessionEnvironment Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// A reply whose field 0 has a non-struct type leaves success unset, so
      /// recv_getSessionEnvironment falls through to the error checks.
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
                Success = new SessionEnvironment();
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
      /// Writes success, serverErr or sessionErr, whichever comes first in that order while set and
      /// non-null.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getSessionEnvironment_result");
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
    public partial class authenticate_args : TAbstractBase, TBase
    {
      private AuthenticateRequest _authenticateRequest;
      /// <summary>
      /// The request is the only argument, at field 1.
      /// </summary>
      public AuthenticateRequest AuthenticateRequest { get { return _authenticateRequest; } set { __isset.authenticateRequest = true; _authenticateRequest = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool authenticateRequest;
      }

      /// <summary>
      /// Decodes field 1 into a new AuthenticateRequest when its wire type is Struct.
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
                AuthenticateRequest = new AuthenticateRequest();
                AuthenticateRequest.Read(iprot);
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
      /// Omits the field when the request is null, producing an empty args struct.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("authenticate_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (AuthenticateRequest != null && __isset.authenticateRequest) {
          field.Name = "authenticateRequest"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          AuthenticateRequest.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class authenticate_result : TAbstractBase, TBase
    {
      private AuthenticateResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      private Social.SocialTokenError _socialTokenErr;
      public AuthenticateResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      /// <summary>
      /// The fourth result field holds a Social.SocialTokenError at ID 3.
      /// </summary>
      public Social.SocialTokenError SocialTokenErr { get { return _socialTokenErr; } set { __isset.socialTokenErr = true; _socialTokenErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
        public bool socialTokenErr;
      }

      /// <summary>
      /// Four possible fields: success at 0 and three error structs at 1, 2 and 3. The social-token
      /// error at 3 is what sets this apart from the session-only results.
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
                Success = new AuthenticateResponse();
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
            // Field 3 is decoded only as a struct. A field 3 with another wire type is skipped.
            case 3:
              if (field.Type == TType.Struct) {
                SocialTokenErr = new Social.SocialTokenError();
                SocialTokenErr.Read(iprot);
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
      /// The else-if chain has four branches, so at most one of success and the three errors is
      /// written.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("authenticate_result");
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
        else if (SocialTokenErr != null && __isset.socialTokenErr) {
          field.Name = "socialTokenErr"; field.Type = TType.Struct; field.ID = 3;
          oprot.WriteFieldBegin(field);
          SocialTokenErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class startSession_args : TAbstractBase, TBase
    {
      private StartSessionRequest _startSessionRequest;
      /// <summary>
      /// A StartSessionRequest at field 1 is the call's only argument.
      /// </summary>
      public StartSessionRequest StartSessionRequest { get { return _startSessionRequest; } set { __isset.startSessionRequest = true; _startSessionRequest = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool startSessionRequest;
      }

      /// <summary>
      /// Decodes field 1 into a new StartSessionRequest and skips unknown fields.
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
                StartSessionRequest = new StartSessionRequest();
                StartSessionRequest.Read(iprot);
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
      /// Writes the request as field 1 when it is set and non-null.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("startSession_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (StartSessionRequest != null && __isset.startSessionRequest) {
          field.Name = "startSessionRequest"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          StartSessionRequest.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class startSession_result : TAbstractBase, TBase
    {
      private StartSessionResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      /// <summary>
      /// success is a StartSessionResponse. The errors are the usual ServerError and SessionError.
      /// </summary>
      public StartSessionResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Reads up to three fields, each only when its wire type is Struct.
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
                Success = new StartSessionResponse();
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
      /// Same three-way precedence as the other session-style results.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("startSession_result");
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
    public partial class tryLinkProfile_args : TAbstractBase, TBase
    {
      private TryLinkProfileRequest _tryLinkProfileRequest;
      /// <summary>
      /// The only argument, at field 1.
      /// </summary>
      public TryLinkProfileRequest TryLinkProfileRequest { get { return _tryLinkProfileRequest; } set { __isset.tryLinkProfileRequest = true; _tryLinkProfileRequest = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool tryLinkProfileRequest;
      }

      /// <summary>
      /// Decodes field 1 into a TryLinkProfileRequest.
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
                TryLinkProfileRequest = new TryLinkProfileRequest();
                TryLinkProfileRequest.Read(iprot);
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
      /// Writes the request as field 1 when present.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("tryLinkProfile_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (TryLinkProfileRequest != null && __isset.tryLinkProfileRequest) {
          field.Name = "tryLinkProfileRequest"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          TryLinkProfileRequest.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class tryLinkProfile_result : TAbstractBase, TBase
    {
      private TryLinkProfileResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      private Social.SocialTokenError _socialTokenErr;
      public TryLinkProfileResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      /// <summary>
      /// Like authenticate_result, this result can carry a Social.SocialTokenError at ID 3.
      /// </summary>
      public Social.SocialTokenError SocialTokenErr { get { return _socialTokenErr; } set { __isset.socialTokenErr = true; _socialTokenErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
        public bool socialTokenErr;
      }

      /// <summary>
      /// Reads success and three possible error structs. Any field ID above 3 falls to the default
      /// branch and is skipped.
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
                Success = new TryLinkProfileResponse();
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
            // Allocates a Social.SocialTokenError and lets it read itself, which also marks
            // socialTokenErr as set.
            case 3:
              if (field.Type == TType.Struct) {
                SocialTokenErr = new Social.SocialTokenError();
                SocialTokenErr.Read(iprot);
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
      /// Four-branch else-if: the first set, non-null field in ID order is the only one written.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("tryLinkProfile_result");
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
        else if (SocialTokenErr != null && __isset.socialTokenErr) {
          field.Name = "socialTokenErr"; field.Type = TType.Struct; field.ID = 3;
          oprot.WriteFieldBegin(field);
          SocialTokenErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class linkProfile_args : TAbstractBase, TBase
    {
      private LinkProfileRequest _linkProfileRequest;
      /// <summary>
      /// The only argument, at field 1.
      /// </summary>
      public LinkProfileRequest LinkProfileRequest { get { return _linkProfileRequest; } set { __isset.linkProfileRequest = true; _linkProfileRequest = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool linkProfileRequest;
      }

      /// <summary>
      /// Decodes field 1 into a LinkProfileRequest and skips other fields.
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
                LinkProfileRequest = new LinkProfileRequest();
                LinkProfileRequest.Read(iprot);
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
      /// Writes the request as field 1 when it is set and non-null.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("linkProfile_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (LinkProfileRequest != null && __isset.linkProfileRequest) {
          field.Name = "linkProfileRequest"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          LinkProfileRequest.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class linkProfile_result : TAbstractBase, TBase
    {
      private LinkProfileResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      private Social.SocialTokenError _socialTokenErr;
      public LinkProfileResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      /// <summary>
      /// Shares the four-field layout of tryLinkProfile_result, with a LinkProfileResponse as
      /// success.
      /// </summary>
      public Social.SocialTokenError SocialTokenErr { get { return _socialTokenErr; } set { __isset.socialTokenErr = true; _socialTokenErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
        public bool socialTokenErr;
      }

      /// <summary>
      /// Fields 0 to 3 are decoded as structs. Other IDs or types are skipped.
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
                Success = new LinkProfileResponse();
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
            case 3:
              if (field.Type == TType.Struct) {
                SocialTokenErr = new Social.SocialTokenError();
                SocialTokenErr.Read(iprot);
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
      /// Writes one of the four fields at most, in ID order.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("linkProfile_result");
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
        else if (SocialTokenErr != null && __isset.socialTokenErr) {
          field.Name = "socialTokenErr"; field.Type = TType.Struct; field.ID = 3;
          oprot.WriteFieldBegin(field);
          SocialTokenErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class applyTransactions_args : TAbstractBase, TBase
    {
      private SessionContext _sessionContext;
      private TransactionsBatch _transactionsBatch;
      /// <summary>
      /// Two independent arguments, each with its own isset flag.
      /// </summary>
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public TransactionsBatch TransactionsBatch { get { return _transactionsBatch; } set { __isset.transactionsBatch = true; _transactionsBatch = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool transactionsBatch;
      }

      /// <summary>
      /// Fields 1 and 2 may arrive in either order, since each case is matched by ID inside the
      /// loop.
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
              if (field.Type == TType.Struct) {
                TransactionsBatch = new TransactionsBatch();
                TransactionsBatch.Read(iprot);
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
      /// Writes field 1, then field 2, each only when set and non-null.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("applyTransactions_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // This is a separate if, not an else-if, so both arguments are written when both are set.
        if (TransactionsBatch != null && __isset.transactionsBatch) {
          field.Name = "transactionsBatch"; field.Type = TType.Struct; field.ID = 2;
          oprot.WriteFieldBegin(field);
          TransactionsBatch.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class applyTransactions_result : TAbstractBase, TBase
    {
      private List<MessageToClient> _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      private TransactionApplyError _transactionApplyErr;
      /// <summary>
      /// success is a List of MessageToClient. The third error here is TransactionApplyError rather
      /// than a social-token error.
      /// </summary>
      public List<MessageToClient> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public ServerError ServerErr { get { return _serverErr; } set { __isset.serverErr = true; _serverErr = value; } }
      public SessionError SessionErr { get { return _sessionErr; } set { __isset.sessionErr = true; _sessionErr = value; } }
      public TransactionApplyError TransactionApplyErr { get { return _transactionApplyErr; } set { __isset.transactionApplyErr = true; _transactionApplyErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool serverErr;
        public bool sessionErr;
        public bool transactionApplyErr;
      }

      /// <summary>
      /// Field 0 is decoded as a list. The error fields at 1, 2 and 3 are decoded as structs.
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
                  // A new list replaces any earlier one, so if field 0 arrives twice only the last
                  // list is kept.
                  Success = new List<MessageToClient>();
                  // The list header supplies the count, and exactly that many MessageToClient
                  // structs are read. A count of 0 gives an empty, non-null list that still counts
                  // as success.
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
            // Field 3 decodes a TransactionApplyError, which recv_applyTransactions throws only
            // when the earlier fields are unset.
            case 3:
              if (field.Type == TType.Struct) {
                TransactionApplyErr = new TransactionApplyError();
                TransactionApplyErr.Read(iprot);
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
      /// Writes at most one field. A non-null Success, even an empty one, takes precedence over
      /// every error.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("applyTransactions_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            // The header declares element type Struct and the current count. For example, two
            // messages produce a (Struct, 2) header followed by two struct bodies, and an empty
            // list produces a header with count 0.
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
        else if (TransactionApplyErr != null && __isset.transactionApplyErr) {
          field.Name = "transactionApplyErr"; field.Type = TType.Struct; field.ID = 3;
          oprot.WriteFieldBegin(field);
          TransactionApplyErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class validatePurchase_args : TAbstractBase, TBase
    {
      private SessionContext _sessionContext;
      private Purchase.Purchase _purchase;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      /// <summary>
      /// Purchase is at field 2, alongside the SessionContext at field 1.
      /// </summary>
      public Purchase.Purchase Purchase { get { return _purchase; } set { __isset.purchase = true; _purchase = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool purchase;
      }

      /// <summary>
      /// Decodes SessionContext from field 1 and Purchase.Purchase from field 2, skipping
      /// everything else.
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
              if (field.Type == TType.Struct) {
                Purchase = new Purchase.Purchase();
                Purchase.Read(iprot);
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
      /// Writes each argument that is set and non-null, field 1 before field 2.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("validatePurchase_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // Independent of the SessionContext check, so a purchase is written even when the context
        // is absent.
        if (Purchase != null && __isset.purchase) {
          field.Name = "purchase"; field.Type = TType.Struct; field.ID = 2;
          oprot.WriteFieldBegin(field);
          Purchase.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class validatePurchase_result : TAbstractBase, TBase
    {
      private List<MessageToClient> _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      /// <summary>
      /// success is a list of MessageToClient, as in applyTransactions_result, but there is no
      /// field 3.
      /// </summary>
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
      /// Field IDs 0 to 2 are recognised. Any field 3 goes to the default branch and is skipped.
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
                  // Reads as many MessageToClient structs as the header's count. Zero gives an
                  // empty list, which recv_validatePurchase returns as success.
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
      /// Three-way else-if: success first, then serverErr, then sessionErr.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("validatePurchase_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            // Writes a Struct-typed list header with the current count, then each message in list
            // order.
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
