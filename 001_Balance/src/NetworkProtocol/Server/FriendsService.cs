/*
 * Defines a friends service in two forms: a synchronous contract, Iface, and a call-object
 * contract, ClientIface, whose four operations return a TCall that completes on a later Unity
 * frame. LocalClient meets ClientIface by running an in-process Iface at once and deferring
 * completion through a coroutine on a MonoBehaviour. Client meets it over Thrift. Each operation
 * writes a call message holding an *_args struct and starts an asynchronous flush. A coroutine on
 * the output transport then polls the flush, reads the *_result reply, and sets either the result
 * or the exception before completing the call.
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
  public partial class FriendsService {

    /// <summary>
    /// Synchronous form: each method returns its response directly or throws.
    /// </summary>
    public interface Iface {
      GetFriendListResponse getFriendList(SessionContext sessionContext);
      GetFriendDeckResponse getFriendDeck(SessionContext sessionContext, string uuid);
      FindFriendListResponse findFriends(SessionContext sessionContext, string matchExpression);
      UpdateFriendResponse updateFriend(SessionContext sessionContext, string uuid, FriendMessageState messageState);
    }

    /// <summary>
    /// Asynchronous form: each method returns a TCall immediately, and its Result or Exception is
    /// delivered when the call completes.
    /// </summary>
    public interface ClientIface {
      TCall<GetFriendListResponse> getFriendList(SessionContext sessionContext);
      TCall<GetFriendDeckResponse> getFriendDeck(SessionContext sessionContext, string uuid);
      TCall<FindFriendListResponse> findFriends(SessionContext sessionContext, string matchExpression);
      TCall<UpdateFriendResponse> updateFriend(SessionContext sessionContext, string uuid, FriendMessageState messageState);
    }

    public partial class LocalClient : IDisposable, ClientIface {
      /// <summary>
      /// monoBehaviour hosts the completion coroutines, so calls only complete while its coroutines
      /// keep running; iface does the actual work synchronously inside each call.
      /// </summary>
      public LocalClient(MonoBehaviour monoBehaviour, Iface iface)
      {
        monoBehaviour_ = monoBehaviour;
        // This one handler instance is shared by every TCall this client returns.
        ExceptionHandler = new TCallExceptionHandler();
        iface_ = iface;
      }

      protected MonoBehaviour monoBehaviour_;
      /// <summary>
      /// The implementation every operation forwards to; it is never replaced after construction.
      /// </summary>
      private Iface iface_;

      public TCallExceptionHandler ExceptionHandler { get; private set; }

      public void Dispose() {
      }

      /// <summary>
      /// Runs the implementation immediately on the calling thread and stores either its response
      /// or the exception it threw on the TCall. Completion is then scheduled for a later frame, so
      /// the call always completes after this method has returned it.
      /// </summary>
      public TCall<GetFriendListResponse> getFriendList(SessionContext sessionContext)
      {
        TCallImpl<GetFriendListResponse> call = new TCallImpl<GetFriendListResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getFriendList(sessionContext); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getFriendList_coroutine(call));
        return call;
      }

      /// <summary>
      /// StartCoroutine runs the body up to its first yield straight away; without this yield,
      /// Complete would fire inside StartCoroutine, before the caller holds the TCall.
      /// </summary>
      private IEnumerator getFriendList_coroutine(TCallImpl<GetFriendListResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Same pattern as getFriendList: the deck lookup happens synchronously, and only completion
      /// is deferred by a frame.
      /// </summary>
      public TCall<GetFriendDeckResponse> getFriendDeck(SessionContext sessionContext, string uuid)
      {
        TCallImpl<GetFriendDeckResponse> call = new TCallImpl<GetFriendDeckResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getFriendDeck(sessionContext, uuid); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getFriendDeck_coroutine(call));
        return call;
      }

      /// <summary>
      /// One-frame delay before Complete, for the same reason as in getFriendList_coroutine.
      /// </summary>
      private IEnumerator getFriendDeck_coroutine(TCallImpl<GetFriendDeckResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// matchExpression reaches the implementation unchanged. An exception from the implementation
      /// is stored on the call instead of being thrown here.
      /// </summary>
      public TCall<FindFriendListResponse> findFriends(SessionContext sessionContext, string matchExpression)
      {
        TCallImpl<FindFriendListResponse> call = new TCallImpl<FindFriendListResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.findFriends(sessionContext, matchExpression); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(findFriends_coroutine(call));
        return call;
      }

      /// <summary>
      /// Defers Complete by one frame like the other coroutines of this client.
      /// </summary>
      private IEnumerator findFriends_coroutine(TCallImpl<FindFriendListResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// The update is applied during this call, so its effect is already in place a frame before
      /// the TCall reports completion.
      /// </summary>
      public TCall<UpdateFriendResponse> updateFriend(SessionContext sessionContext, string uuid, FriendMessageState messageState)
      {
        TCallImpl<UpdateFriendResponse> call = new TCallImpl<UpdateFriendResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.updateFriend(sessionContext, uuid, messageState); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(updateFriend_coroutine(call));
        return call;
      }

      /// <summary>
      /// One-frame delay before Complete, as for the other operations.
      /// </summary>
      private IEnumerator updateFriend_coroutine(TCallImpl<UpdateFriendResponse> call)
      {
        yield return null;
        call.Complete();
      }

    }

    public partial class Client : IDisposable, ClientIface {
      /// <summary>
      /// Protocols for reading replies and writing calls; with the one-argument constructor both
      /// fields hold the same object.
      /// </summary>
      protected TProtocol iprot_;
      protected TProtocol oprot_;
      /// <summary>
      /// Written into every call message header; no method in this class changes it, and the recv
      /// methods do not compare it against the reply.
      /// </summary>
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
      /// Uses a single protocol for both directions.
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
        // One handler shared by every TCall this client returns.
        ExceptionHandler = new TCallExceptionHandler();
      }

      #region " IDisposable Support "
      /// <summary>
      /// Once set, later Dispose calls do nothing.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// When disposing is false the protocols are left alone, but the client is still marked
      /// disposed.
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
      /// Only sends: the request is fully serialized into the output protocol before the flush is
      /// started.
      /// </summary>
      private IAsyncResult Begin_getFriendList(AsyncCallback callback, object state, SessionContext sessionContext)
      {
        return send_getFriendList(callback, state, sessionContext);
      }

      /// <summary>
      /// Meant to run once asyncResult reports completion. EndFlush finishes the flush, and then
      /// the reply is read synchronously from iprot_ in the same step.
      /// </summary>
      private GetFriendListResponse End_getFriendList(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getFriendList();
      }

      /// <summary>
      /// If serializing or starting the flush throws, the exception goes on the call and
      /// asyncResult stays null. The coroutine starts either way, so the call always completes on a
      /// later frame. oprot_.Transport must be an ICoroutineController, or the cast throws here.
      /// </summary>
      public TCall<GetFriendListResponse> getFriendList(SessionContext sessionContext)
      {
        TCallImpl<GetFriendListResponse> call = new TCallImpl<GetFriendListResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getFriendList(null, null, sessionContext); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getFriendList_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// When sending already failed, the wait is skipped, which also avoids touching the null
      /// asyncResult. yieldedOnce guarantees at least one frame passes before Complete, so even a
      /// flush that finished instantly completes after getFriendList has returned the call.
      /// </summary>
      private IEnumerator getFriendList_coroutine(TCallImpl<GetFriendListResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          // Polls once per frame until the asynchronous flush reports completion.
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          // Any exception from EndFlush or from decoding lands on call.Exception, including the
          // ServerError or SessionError that recv_getFriendList throws.
          try { call.Result = End_getFriendList(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// The message name must match the server's method name for the call to be dispatched.
      /// callback and state are passed straight through to BeginFlush; Begin_getFriendList receives
      /// null for both.
      /// </summary>
      private IAsyncResult send_getFriendList(AsyncCallback callback, object state, SessionContext sessionContext)
      {
        oprot_.WriteMessageBegin(new TMessage("getFriendList", TMessageType.Call, seqid_));
        getFriendList_args args = new getFriendList_args();
        args.SessionContext = sessionContext;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// A TApplicationException reply is read and rethrown. Otherwise the result struct is checked
      /// for success, then serverErr, then sessionErr. Example: a reply holding only field 1 throws
      /// its ServerError, and one holding only the Stop marker throws MissingResult.
      /// </summary>
      private GetFriendListResponse recv_getFriendList()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          // The message end is consumed before throwing, so the input protocol stops at a message
          // boundary.
          iprot_.ReadMessageEnd();
          throw x;
        }
        getFriendList_result result = new getFriendList_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getFriendList failed: unknown result");
      }

      /// <summary>
      /// Starts the call by serializing and flushing; nothing is read here.
      /// </summary>
      private IAsyncResult Begin_getFriendDeck(AsyncCallback callback, object state, SessionContext sessionContext, string uuid)
      {
        return send_getFriendDeck(callback, state, sessionContext, uuid);
      }

      /// <summary>
      /// Runs only after the flush completes, then decodes the deck reply from iprot_.
      /// </summary>
      private GetFriendDeckResponse End_getFriendDeck(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getFriendDeck();
      }

      /// <summary>
      /// Same send-then-poll flow as getFriendList, with uuid added to the request. A null uuid is
      /// simply left out of the request by getFriendDeck_args.Write.
      /// </summary>
      public TCall<GetFriendDeckResponse> getFriendDeck(SessionContext sessionContext, string uuid)
      {
        TCallImpl<GetFriendDeckResponse> call = new TCallImpl<GetFriendDeckResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getFriendDeck(null, null, sessionContext, uuid); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getFriendDeck_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same completion logic as getFriendList_coroutine: wait only if sending succeeded, and
      /// always yield at least once before Complete.
      /// </summary>
      private IEnumerator getFriendDeck_coroutine(TCallImpl<GetFriendDeckResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getFriendDeck(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Both assignments raise their presence flags; Write still drops a value that is null.
      /// </summary>
      private IAsyncResult send_getFriendDeck(AsyncCallback callback, object state, SessionContext sessionContext, string uuid)
      {
        oprot_.WriteMessageBegin(new TMessage("getFriendDeck", TMessageType.Call, seqid_));
        getFriendDeck_args args = new getFriendDeck_args();
        args.SessionContext = sessionContext;
        args.Uuid = uuid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reply handling matches recv_getFriendList, returning a GetFriendDeckResponse on success.
      /// </summary>
      private GetFriendDeckResponse recv_getFriendDeck()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getFriendDeck_result result = new getFriendDeck_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getFriendDeck failed: unknown result");
      }

      /// <summary>
      /// Begin/End pair for findFriends, wired exactly like the getFriendList pair.
      /// </summary>
      private IAsyncResult Begin_findFriends(AsyncCallback callback, object state, SessionContext sessionContext, string matchExpression)
      {
        return send_findFriends(callback, state, sessionContext, matchExpression);
      }

      private FindFriendListResponse End_findFriends(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_findFriends();
      }

      /// <summary>
      /// matchExpression travels as field 2 of findFriends_args, and nothing in this client
      /// inspects it.
      /// </summary>
      public TCall<FindFriendListResponse> findFriends(SessionContext sessionContext, string matchExpression)
      {
        TCallImpl<FindFriendListResponse> call = new TCallImpl<FindFriendListResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_findFriends(null, null, sessionContext, matchExpression); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(findFriends_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same wait-then-complete sequence as the other operations, with a guaranteed yield before
      /// Complete.
      /// </summary>
      private IEnumerator findFriends_coroutine(TCallImpl<FindFriendListResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_findFriends(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// The call message is named findFriends and carries the session context and match
      /// expression.
      /// </summary>
      private IAsyncResult send_findFriends(AsyncCallback callback, object state, SessionContext sessionContext, string matchExpression)
      {
        oprot_.WriteMessageBegin(new TMessage("findFriends", TMessageType.Call, seqid_));
        findFriends_args args = new findFriends_args();
        args.SessionContext = sessionContext;
        args.MatchExpression = matchExpression;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// If a reply carried more than one of success, serverErr and sessionErr, success wins
      /// because it is checked first.
      /// </summary>
      private FindFriendListResponse recv_findFriends()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        findFriends_result result = new findFriends_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "findFriends failed: unknown result");
      }

      /// <summary>
      /// Begin/End pair for updateFriend; End may throw from either the flush or the decoded reply.
      /// </summary>
      private IAsyncResult Begin_updateFriend(AsyncCallback callback, object state, SessionContext sessionContext, string uuid, FriendMessageState messageState)
      {
        return send_updateFriend(callback, state, sessionContext, uuid, messageState);
      }

      private UpdateFriendResponse End_updateFriend(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_updateFriend();
      }

      /// <summary>
      /// messageState is always sent: assigning it in send_updateFriend raises its flag, and
      /// updateFriend_args writes that field whenever the flag is raised, whatever the value.
      /// </summary>
      public TCall<UpdateFriendResponse> updateFriend(SessionContext sessionContext, string uuid, FriendMessageState messageState)
      {
        TCallImpl<UpdateFriendResponse> call = new TCallImpl<UpdateFriendResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_updateFriend(null, null, sessionContext, uuid, messageState); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(updateFriend_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same wait-then-complete sequence, with at least one yield before Complete.
      /// </summary>
      private IEnumerator updateFriend_coroutine(TCallImpl<UpdateFriendResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_updateFriend(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// The enum reaches the wire as its underlying int through updateFriend_args.Write.
      /// </summary>
      private IAsyncResult send_updateFriend(AsyncCallback callback, object state, SessionContext sessionContext, string uuid, FriendMessageState messageState)
      {
        oprot_.WriteMessageBegin(new TMessage("updateFriend", TMessageType.Call, seqid_));
        updateFriend_args args = new updateFriend_args();
        args.SessionContext = sessionContext;
        args.Uuid = uuid;
        args.MessageState = messageState;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// A reply with none of its three fields set throws MissingResult, so even a successful
      /// update has to carry a response struct.
      /// </summary>
      private UpdateFriendResponse recv_updateFriend()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        updateFriend_result result = new updateFriend_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "updateFriend failed: unknown result");
      }
    }

    [Serializable]
    public partial class getFriendList_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for getFriendList; its only field, id 1, is the session context.
      /// </summary>
      private SessionContext _sessionContext;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      /// <summary>
      /// Presence flags raised by the setter; Write emits a field only when its flag is raised and
      /// its value is non-null.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
      }

      /// <summary>
      /// Unknown ids and wrong wire types are skipped, leaving the session context unset.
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
        TStruct struc = new TStruct("getFriendList_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null or unset session context is omitted, which sends a struct holding only the Stop
        // marker.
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
    public partial class getFriendList_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct for getFriendList: field 0 holds the response, and fields 1 and 2 hold the
      /// two declared errors.
      /// </summary>
      private GetFriendListResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetFriendListResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Every field read goes through its setter and raises the flag that recv_getFriendList
      /// tests.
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
                Success = new GetFriendListResponse();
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
      /// Writes at most one field, preferring success, then serverErr, then sessionErr, the same
      /// order in which recv_getFriendList checks them.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getFriendList_result");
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
    public partial class getFriendDeck_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for getFriendDeck: session context as id 1 and the uuid string as id 2.
      /// </summary>
      private SessionContext _sessionContext;
      private string _uuid;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public string Uuid { get { return _uuid; } set { __isset.uuid = true; _uuid = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool uuid;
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
              // A uuid arriving with a non-string type is skipped and stays unset.
              if (field.Type == TType.String) { Uuid = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("getFriendDeck_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // A null uuid is left out even if it was assigned, because the check requires both a
        // raised flag and a value.
        if (Uuid != null && __isset.uuid) {
          field.Name = "uuid"; field.Type = TType.String; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Uuid);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getFriendDeck_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Same three-field reply layout as getFriendList_result, with a GetFriendDeckResponse in
      /// field 0.
      /// </summary>
      private GetFriendDeckResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetFriendDeckResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Reads until Stop; with a well-formed reply, at most one of the three fields ends up
      /// flagged.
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
                Success = new GetFriendDeckResponse();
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
      /// Example: with both Success and ServerErr set, only field 0 is written, and the error is
      /// dropped.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getFriendDeck_result");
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
    public partial class findFriends_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for findFriends: session context as id 1 and the match expression string as
      /// id 2.
      /// </summary>
      private SessionContext _sessionContext;
      private string _matchExpression;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public string MatchExpression { get { return _matchExpression; } set { __isset.matchExpression = true; _matchExpression = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool matchExpression;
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
              // A match expression with a non-string wire type is skipped and stays unset.
              if (field.Type == TType.String) { MatchExpression = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("findFriends_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // Omitted when null, so the server sees the field as absent rather than empty.
        if (MatchExpression != null && __isset.matchExpression) {
          field.Name = "matchExpression"; field.Type = TType.String; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(MatchExpression);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class findFriends_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct for findFriends, laid out like the other result structs with the response in
      /// field 0.
      /// </summary>
      private FindFriendListResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public FindFriendListResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
                Success = new FindFriendListResponse();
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
      /// Writes only the first set field of success, serverErr and sessionErr.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("findFriends_result");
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
    public partial class updateFriend_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Request struct for updateFriend; the session context, uuid and message state are ids 1, 2
      /// and 3.
      /// </summary>
      private SessionContext _sessionContext;
      private string _uuid;
      /// <summary>
      /// An enum, so it can never be null; its presence is tracked only by its flag.
      /// </summary>
      private FriendMessageState _messageState;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public string Uuid { get { return _uuid; } set { __isset.uuid = true; _uuid = value; } }
      public FriendMessageState MessageState { get { return _messageState; } set { __isset.messageState = true; _messageState = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool uuid;
        public bool messageState;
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
              if (field.Type == TType.String) { Uuid = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              // The int is cast to FriendMessageState without checking that it names a member, so
              // an unknown value is kept as its number.
              if (field.Type == TType.I32) { MessageState = (FriendMessageState)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("updateFriend_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Uuid != null && __isset.uuid) {
          field.Name = "uuid"; field.Type = TType.String; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Uuid);
          oprot.WriteFieldEnd();
        }
        // Checks only the flag, since an enum has no null. An unassigned state is not sent, even
        // though the field holds its default value.
        if (__isset.messageState) {
          field.Name = "messageState"; field.Type = TType.I32; field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)MessageState);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class updateFriend_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct for updateFriend with the same success, serverErr and sessionErr fields as
      /// the other operations.
      /// </summary>
      private UpdateFriendResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public UpdateFriendResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Each recognised field replaces its property with a newly read struct and raises that
      /// field's flag.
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
                Success = new UpdateFriendResponse();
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
      /// At most one field goes out, chosen in the order success, serverErr, sessionErr.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("updateFriend_result");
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
  }
}
