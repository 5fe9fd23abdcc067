/*
 * Client side of the social friends service: three calls, getSocialFriendList,
 * updateSocialFriendList and postInvitationInfo, each yielding a SocialFriendsResponse. Iface is a
 * blocking contract; ClientIface hands back TCall handles that complete later. LocalClient runs an
 * in-process Iface at once and completes the handle a frame later, while Client writes a Call
 * message, starts an async flush, and has a coroutine poll until it finishes before reading the
 * reply. The _args and _result classes are the wire envelopes: args carry the session context in
 * field 1 and the payload in field 2, results carry success in field 0 or an error in field 1 or
 * 2.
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
  public partial class SocialFriendsService {

    /// <summary>
    /// Blocking form of the three calls; LocalClient invokes it directly, and anything it throws
    /// ends up in the returned call's Exception instead of reaching the caller.
    /// </summary>
    public interface Iface {
      SocialFriendsResponse getSocialFriendList(SessionContext sessionContext, SocialFriendFilter filter);
      SocialFriendsResponse updateSocialFriendList(SessionContext sessionContext, List<SocialFriendIdList> idLists);
      SocialFriendsResponse postInvitationInfo(SessionContext sessionContext, List<SocialFriendInvitationInfo> invitations);
    }

    /// <summary>
    /// Deferred form implemented by both LocalClient and Client, so a caller holding this interface
    /// gets the same TCall-based completion whether the work is in-process or remote.
    /// </summary>
    public interface ClientIface {
      TCall<SocialFriendsResponse> getSocialFriendList(SessionContext sessionContext, SocialFriendFilter filter);
      TCall<SocialFriendsResponse> updateSocialFriendList(SessionContext sessionContext, List<SocialFriendIdList> idLists);
      TCall<SocialFriendsResponse> postInvitationInfo(SessionContext sessionContext, List<SocialFriendInvitationInfo> invitations);
    }

    public partial class LocalClient : IDisposable, ClientIface {
      /// <summary>
      /// The coroutines that finish each call run on monoBehaviour; a new exception handler is
      /// created per client and attached to every call it starts.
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
      /// Runs the implementation synchronously and stores either its result or the exception it
      /// threw, then starts a coroutine to call Complete, so completion never happens before this
      /// method has returned the call.
      /// </summary>
      public TCall<SocialFriendsResponse> getSocialFriendList(SessionContext sessionContext, SocialFriendFilter filter)
      {
        TCallImpl<SocialFriendsResponse> call = new TCallImpl<SocialFriendsResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getSocialFriendList(sessionContext, filter); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getSocialFriendList_coroutine(call));
        return call;
      }

      /// <summary>
      /// Waits one frame, then completes the call whether it holds a result or an exception.
      /// </summary>
      private IEnumerator getSocialFriendList_coroutine(TCallImpl<SocialFriendsResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Same pattern as getSocialFriendList, passing the ID lists through unchanged.
      /// </summary>
      public TCall<SocialFriendsResponse> updateSocialFriendList(SessionContext sessionContext, List<SocialFriendIdList> idLists)
      {
        TCallImpl<SocialFriendsResponse> call = new TCallImpl<SocialFriendsResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.updateSocialFriendList(sessionContext, idLists); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(updateSocialFriendList_coroutine(call));
        return call;
      }

      private IEnumerator updateSocialFriendList_coroutine(TCallImpl<SocialFriendsResponse> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Same pattern again, passing the invitation list through unchanged.
      /// </summary>
      public TCall<SocialFriendsResponse> postInvitationInfo(SessionContext sessionContext, List<SocialFriendInvitationInfo> invitations)
      {
        TCallImpl<SocialFriendsResponse> call = new TCallImpl<SocialFriendsResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.postInvitationInfo(sessionContext, invitations); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(postInvitationInfo_coroutine(call));
        return call;
      }

      private IEnumerator postInvitationInfo_coroutine(TCallImpl<SocialFriendsResponse> call)
      {
        yield return null;
        call.Complete();
      }

    }

    public partial class Client : IDisposable, ClientIface {
      /// <summary>
      /// Replies are read from iprot_ and requests written to oprot_; the single-protocol
      /// constructor makes both the same object.
      /// </summary>
      protected TProtocol iprot_;
      protected TProtocol oprot_;
      /// <summary>
      /// Used as the sequence ID in each outgoing Call header; it starts at 0.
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
      /// Uses one protocol for both directions, so requests and replies share one transport.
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
      /// Set after the first Dispose(bool) call so the protocols are not disposed again by later
      /// calls.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// With disposing true, disposes the input protocol and then the output one, skipping any
      /// that is null; the flag is set even when disposing is false, so a later Dispose(true)
      /// releases nothing.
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
      /// Only sends the request; the callback and state go straight to BeginFlush.
      /// </summary>
      private IAsyncResult Begin_getSocialFriendList(AsyncCallback callback, object state, SessionContext sessionContext, SocialFriendFilter filter)
      {
        return send_getSocialFriendList(callback, state, sessionContext, filter);
      }

      /// <summary>
      /// Ends the request's flush before reading, so the reply is decoded only after the whole call
      /// has gone out.
      /// </summary>
      private SocialFriendsResponse End_getSocialFriendList(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getSocialFriendList();
      }

      /// <summary>
      /// Writes the request and starts the flush on the calling thread; a write failure is stored
      /// in call.Exception and leaves asyncResult null. The coroutine starts either way, so
      /// Complete always runs, and oprot's transport must implement ICoroutineController or the
      /// cast throws before the call is returned.
      /// </summary>
      public TCall<SocialFriendsResponse> getSocialFriendList(SessionContext sessionContext, SocialFriendFilter filter)
      {
        TCallImpl<SocialFriendsResponse> call = new TCallImpl<SocialFriendsResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getSocialFriendList(null, null, sessionContext, filter); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getSocialFriendList_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// If sending failed, skips straight to completion; otherwise polls IsCompleted once per
      /// frame, then reads the reply, storing the result or the thrown exception. yieldedOnce
      /// guarantees at least one frame before Complete: if the flush was already done at the first
      /// check, End runs at once and one extra frame is waited; if it took three frames, those
      /// three yields suffice and no extra one is added.
      /// </summary>
      private IEnumerator getSocialFriendList_coroutine(TCallImpl<SocialFriendsResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getSocialFriendList(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// The header carries the method name, the Call type and the sequence ID; the args struct is
      /// fully written and the message ended before BeginFlush, so the flush starts only once the
      /// whole request is in place.
      /// </summary>
      private IAsyncResult send_getSocialFriendList(AsyncCallback callback, object state, SessionContext sessionContext, SocialFriendFilter filter)
      {
        oprot_.WriteMessageBegin(new TMessage("getSocialFriendList", TMessageType.Call, seqid_));
        getSocialFriendList_args args = new getSocialFriendList_args();
        args.SessionContext = sessionContext;
        args.Filter = filter;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// A reply of type Exception holds a TApplicationException instead of a result struct; it is
      /// read and the message end consumed before throwing, leaving the input protocol past this
      /// reply. Otherwise the result struct is checked in the order success, serverErr, sessionErr,
      /// and the first flagged one decides the outcome.
      /// </summary>
      private SocialFriendsResponse recv_getSocialFriendList()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getSocialFriendList_result result = new getSocialFriendList_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The success flag is raised only when field 0 arrived as a struct, in which case Success
        // holds a newly read object.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.serverErr) {
          throw result.ServerErr;
        }
        if (result.__isset.sessionErr) {
          throw result.SessionErr;
        }
        // Reached when the result struct carried none of fields 0 to 2, for example only fields
        // with unknown IDs or wrong wire types, which Read skipped.
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getSocialFriendList failed: unknown result");
      }

      /// <summary>
      /// Mirrors Begin_getSocialFriendList for the update call.
      /// </summary>
      private IAsyncResult Begin_updateSocialFriendList(AsyncCallback callback, object state, SessionContext sessionContext, List<SocialFriendIdList> idLists)
      {
        return send_updateSocialFriendList(callback, state, sessionContext, idLists);
      }

      /// <summary>
      /// Same ordering as End_getSocialFriendList: the flush ends first, then the reply is read.
      /// </summary>
      private SocialFriendsResponse End_updateSocialFriendList(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_updateSocialFriendList();
      }

      /// <summary>
      /// Same flow as getSocialFriendList: a failure while writing the ID lists is stored on the
      /// call and the coroutine still completes it.
      /// </summary>
      public TCall<SocialFriendsResponse> updateSocialFriendList(SessionContext sessionContext, List<SocialFriendIdList> idLists)
      {
        TCallImpl<SocialFriendsResponse> call = new TCallImpl<SocialFriendsResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_updateSocialFriendList(null, null, sessionContext, idLists); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(updateSocialFriendList_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same frame logic as getSocialFriendList_coroutine: at least one frame passes before
      /// Complete.
      /// </summary>
      private IEnumerator updateSocialFriendList_coroutine(TCallImpl<SocialFriendsResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_updateSocialFriendList(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Writes an updateSocialFriendList Call whose args hold the session context and the ID
      /// lists, then begins the flush.
      /// </summary>
      private IAsyncResult send_updateSocialFriendList(AsyncCallback callback, object state, SessionContext sessionContext, List<SocialFriendIdList> idLists)
      {
        oprot_.WriteMessageBegin(new TMessage("updateSocialFriendList", TMessageType.Call, seqid_));
        updateSocialFriendList_args args = new updateSocialFriendList_args();
        args.SessionContext = sessionContext;
        args.IdLists = idLists;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the reply like recv_getSocialFriendList, with the MissingResult message naming
      /// updateSocialFriendList when no known field was present.
      /// </summary>
      private SocialFriendsResponse recv_updateSocialFriendList()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        updateSocialFriendList_result result = new updateSocialFriendList_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "updateSocialFriendList failed: unknown result");
      }

      /// <summary>
      /// Mirrors the other Begin methods for the invitation call.
      /// </summary>
      private IAsyncResult Begin_postInvitationInfo(AsyncCallback callback, object state, SessionContext sessionContext, List<SocialFriendInvitationInfo> invitations)
      {
        return send_postInvitationInfo(callback, state, sessionContext, invitations);
      }

      /// <summary>
      /// Ends the flush, then reads the reply, in the same order as the other End methods.
      /// </summary>
      private SocialFriendsResponse End_postInvitationInfo(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_postInvitationInfo();
      }

      /// <summary>
      /// Same flow as the other calls; the invitations are written element by element inside
      /// send_postInvitationInfo, within the try, so a failing element write is also captured on
      /// the call.
      /// </summary>
      public TCall<SocialFriendsResponse> postInvitationInfo(SessionContext sessionContext, List<SocialFriendInvitationInfo> invitations)
      {
        TCallImpl<SocialFriendsResponse> call = new TCallImpl<SocialFriendsResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_postInvitationInfo(null, null, sessionContext, invitations); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(postInvitationInfo_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Same frame logic as the other coroutines: the wait loop runs only when sending succeeded,
      /// and at least one frame passes before Complete.
      /// </summary>
      private IEnumerator postInvitationInfo_coroutine(TCallImpl<SocialFriendsResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_postInvitationInfo(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      /// <summary>
      /// Writes a postInvitationInfo Call whose args hold the session context and the invitation
      /// list, then begins the flush.
      /// </summary>
      private IAsyncResult send_postInvitationInfo(AsyncCallback callback, object state, SessionContext sessionContext, List<SocialFriendInvitationInfo> invitations)
      {
        oprot_.WriteMessageBegin(new TMessage("postInvitationInfo", TMessageType.Call, seqid_));
        postInvitationInfo_args args = new postInvitationInfo_args();
        args.SessionContext = sessionContext;
        args.Invitations = invitations;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same decoding order as the other recv methods: a transport-level exception first, then
      /// success, serverErr and sessionErr.
      /// </summary>
      private SocialFriendsResponse recv_postInvitationInfo()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        postInvitationInfo_result result = new postInvitationInfo_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "postInvitationInfo failed: unknown result");
      }
    }

    [Serializable]
    public partial class getSocialFriendList_args : TAbstractBase, TBase
    {
      private SessionContext _sessionContext;
      private SocialFriendFilter _filter;
      /// <summary>
      /// Setters raise presence flags; Write sends a field only when it is flagged and non-null, so
      /// a null filter is absent on the wire.
      /// </summary>
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public SocialFriendFilter Filter { get { return _filter; } set { __isset.filter = true; _filter = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool filter;
      }

      /// <summary>
      /// Decodes the args on the receiving side: field 1 as the session context and field 2 as the
      /// filter, each only when it arrives as a struct; anything else is skipped.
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
                Filter = new SocialFriendFilter();
                Filter.Read(iprot);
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
      /// Writes the session context as field 1 and the filter as field 2, each preceded by a header
      /// from the one reused TField.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getSocialFriendList_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Filter != null && __isset.filter) {
          field.Name = "filter"; field.Type = TType.Struct; field.ID = 2;
          oprot.WriteFieldBegin(field);
          Filter.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getSocialFriendList_result : TAbstractBase, TBase
    {
      private SocialFriendsResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      /// <summary>
      /// Setters raise the presence flags that the recv methods read to tell success from error.
      /// </summary>
      public SocialFriendsResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Field 0 is the success value and fields 1 and 2 are the two errors; if a stream carried
      /// more than one, all are flagged and the recv method picks success first.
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
                Success = new SocialFriendsResponse();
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
      /// sessionErr; with both Success and ServerErr set, only field 0 is written.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("getSocialFriendList_result");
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
    public partial class updateSocialFriendList_args : TAbstractBase, TBase
    {
      private SessionContext _sessionContext;
      private List<SocialFriendIdList> _idLists;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      /// <summary>
      /// Setting the list flags it even when the value is null, but Write still leaves a null list
      /// out.
      /// </summary>
      public List<SocialFriendIdList> IdLists { get { return _idLists; } set { __isset.idLists = true; _idLists = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool idLists;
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
                  // A new list replaces any earlier one and is filled with exactly the header's
                  // count of elements, each decoded by its own Read; a count of 0 yields an empty
                  // list that is still flagged.
                  IdLists = new List<SocialFriendIdList>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    SocialFriendIdList _elem6;
                    _elem6 = new SocialFriendIdList();
                    _elem6.Read(iprot);
                    IdLists.Add(_elem6);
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
        TStruct struc = new TStruct("updateSocialFriendList_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (IdLists != null && __isset.idLists) {
          field.Name = "idLists"; field.Type = TType.List; field.ID = 2;
          oprot.WriteFieldBegin(field);
          {
            // The count in the header must equal the elements written next, since Read loops that
            // many times.
            oprot.WriteListBegin(new TList(TType.Struct, IdLists.Count));
            foreach (SocialFriendIdList _iter7 in IdLists)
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
    public partial class updateSocialFriendList_result : TAbstractBase, TBase
    {
      private SocialFriendsResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public SocialFriendsResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Same success-first layout as getSocialFriendList_result, with field 0 read as a
      /// SocialFriendsResponse.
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
                Success = new SocialFriendsResponse();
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
        TStruct struc = new TStruct("updateSocialFriendList_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Writes at most one field, with the same preference order as the other result types.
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
    public partial class postInvitationInfo_args : TAbstractBase, TBase
    {
      private SessionContext _sessionContext;
      private List<SocialFriendInvitationInfo> _invitations;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      /// <summary>
      /// The invitation list is sent as field 2 only when it is flagged and non-null.
      /// </summary>
      public List<SocialFriendInvitationInfo> Invitations { get { return _invitations; } set { __isset.invitations = true; _invitations = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool invitations;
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
                  // A new list replaces any earlier one; each element is a
                  // SocialFriendInvitationInfo decoded by its own Read, so its network type and
                  // request are flagged as they arrive.
                  Invitations = new List<SocialFriendInvitationInfo>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    SocialFriendInvitationInfo _elem6;
                    _elem6 = new SocialFriendInvitationInfo();
                    _elem6.Read(iprot);
                    Invitations.Add(_elem6);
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
        TStruct struc = new TStruct("postInvitationInfo_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Invitations != null && __isset.invitations) {
          field.Name = "invitations"; field.Type = TType.List; field.ID = 2;
          oprot.WriteFieldBegin(field);
          {
            // Each invitation then writes only its own flagged fields inside its struct.
            oprot.WriteListBegin(new TList(TType.Struct, Invitations.Count));
            foreach (SocialFriendInvitationInfo _iter7 in Invitations)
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
    public partial class postInvitationInfo_result : TAbstractBase, TBase
    {
      private SocialFriendsResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public SocialFriendsResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
      /// Decodes the postInvitationInfo reply with the same field IDs as the other result types: 0
      /// for success, 1 and 2 for the errors.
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
                Success = new SocialFriendsResponse();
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
        TStruct struc = new TStruct("postInvitationInfo_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Writes at most one field, preferring success over either error.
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
