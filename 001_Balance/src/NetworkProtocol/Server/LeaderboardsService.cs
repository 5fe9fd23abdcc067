/*
 * Defines a leaderboard service with two requests, getArenaLeaderboard and getLeaderboard, each
 * taking a session context, from, count, a leaderboard type and a time period. Iface is the
 * blocking shape that returns or throws, and ClientIface returns a TCall that completes later on a
 * Unity coroutine. LocalClient answers by calling an in-process Iface at once. Client writes a
 * named call message holding an _args struct, flushes it asynchronously, polls the flush each
 * frame, then reads an _result struct whose flags decide between returning the response and
 * throwing. Both clients let at least one frame pass before Complete.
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
  public partial class LeaderboardsService {

    /// <summary>
    /// Implementations return the response directly or throw. LocalClient catches anything thrown
    /// and stores it on the TCall.
    /// </summary>
    public interface Iface {
      GetArenaLeaderbordResponse getArenaLeaderboard(SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod);
      GetLeaderboardResponse getLeaderboard(SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod);
    }

    public interface ClientIface {
      TCall<GetArenaLeaderbordResponse> getArenaLeaderboard(SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod);
      TCall<GetLeaderboardResponse> getLeaderboard(SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod);
    }

    public partial class LocalClient : IDisposable, ClientIface {
      /// <summary>
      /// The given MonoBehaviour runs the coroutines that complete every call, so it must stay
      /// active for calls to finish.
      /// </summary>
      public LocalClient(MonoBehaviour monoBehaviour, Iface iface)
      {
        monoBehaviour_ = monoBehaviour;
        // Each LocalClient owns one handler, and it is attached to every TCall the client creates.
        ExceptionHandler = new TCallExceptionHandler();
        iface_ = iface;
      }

      protected MonoBehaviour monoBehaviour_;
      private Iface iface_;

      public TCallExceptionHandler ExceptionHandler { get; private set; }

      /// <summary>
      /// There is nothing to release, because LocalClient holds no protocol or transport.
      /// </summary>
      public void Dispose() {
      }

      public TCall<GetArenaLeaderbordResponse> getArenaLeaderboard(SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod)
      {
        TCallImpl<GetArenaLeaderbordResponse> call = new TCallImpl<GetArenaLeaderbordResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        // The Iface runs synchronously here, before the TCall is returned. Anything it throws is
        // stored on the call instead of reaching the caller.
        try { call.Result = iface_.getArenaLeaderboard(sessionContext, from, count, type, timePeriod); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getArenaLeaderboard_coroutine(call));
        return call;
      }

      private IEnumerator getArenaLeaderboard_coroutine(TCallImpl<GetArenaLeaderbordResponse> call)
      {
        // Complete is deferred by one frame, so the caller always holds the TCall before it
        // completes, even though the result is already known.
        yield return null;
        call.Complete();
      }

      public TCall<GetLeaderboardResponse> getLeaderboard(SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod)
      {
        TCallImpl<GetLeaderboardResponse> call = new TCallImpl<GetLeaderboardResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        // As in getArenaLeaderboard: a synchronous Iface call, with any exception stored on the
        // call rather than thrown.
        try { call.Result = iface_.getLeaderboard(sessionContext, from, count, type, timePeriod); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(getLeaderboard_coroutine(call));
        return call;
      }

      private IEnumerator getLeaderboard_coroutine(TCallImpl<GetLeaderboardResponse> call)
      {
        // The one-frame delay again ensures the method has returned before Complete runs.
        yield return null;
        call.Complete();
      }

    }

    public partial class Client : IDisposable, ClientIface {
      protected TProtocol iprot_;
      protected TProtocol oprot_;
      /// <summary>
      /// Sent as the sequence id in the header of every call message written by send_.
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
      /// Uses one protocol for both directions, so requests and responses share a transport.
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
      /// When disposing is true, both protocols are disposed on the first call only. Because
      /// _IsDisposed is set at the end, later calls do nothing.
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


      private IAsyncResult Begin_getArenaLeaderboard(AsyncCallback callback, object state, SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod)
      {
        return send_getArenaLeaderboard(callback, state, sessionContext, from, count, type, timePeriod);
      }

      /// <summary>
      /// EndFlush finishes the pending write before recv_ reads the reply from iprot_. Anything
      /// either step throws reaches the coroutine, which stores it on the call.
      /// </summary>
      private GetArenaLeaderbordResponse End_getArenaLeaderboard(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getArenaLeaderboard();
      }

      public TCall<GetArenaLeaderbordResponse> getArenaLeaderboard(SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod)
      {
        TCallImpl<GetArenaLeaderbordResponse> call = new TCallImpl<GetArenaLeaderbordResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        // If writing or starting the flush throws, asyncResult stays null and the exception goes
        // on the call. The coroutine is still started, so the call still completes.
        try { asyncResult = Begin_getArenaLeaderboard(null, null, sessionContext, from, count, type, timePeriod); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getArenaLeaderboard_coroutine(call, asyncResult));
        return call;
      }

      private IEnumerator getArenaLeaderboard_coroutine(TCallImpl<GetArenaLeaderbordResponse> call, IAsyncResult asyncResult)
      {
        // Tracks whether the polling loop already gave up a frame. If the flush is done at the
        // first check, the loop never yields, and the extra yield below still delays Complete by
        // one frame. A flush that takes 3 frames yields 3 times and adds no extra yield.
        bool yieldedOnce = false;
        // When Begin failed, polling is skipped because asyncResult is null, and the call
        // completes with the stored exception.
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getArenaLeaderboard(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      private IAsyncResult send_getArenaLeaderboard(AsyncCallback callback, object state, SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod)
      {
        // The message carries the method name, the Call type and seqid_. Because the args setters
        // raise every flag, all five arguments are written, except SessionContext, which is
        // written only when it is non-null.
        oprot_.WriteMessageBegin(new TMessage("getArenaLeaderboard", TMessageType.Call, seqid_));
        getArenaLeaderboard_args args = new getArenaLeaderboard_args();
        args.SessionContext = sessionContext;
        args.From = from;
        args.Count = count;
        args.Type = type;
        args.TimePeriod = timePeriod;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // The returned IAsyncResult is what the coroutine polls through IsCompleted and later
        // hands to EndFlush.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private GetArenaLeaderbordResponse recv_getArenaLeaderboard()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // A server-level failure arrives as an Exception message. It is read in full and the
        // message is ended before throwing, so the input protocol stops at the message boundary.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getArenaLeaderboard_result result = new getArenaLeaderboard_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Precedence is success, then serverErr, then sessionErr. If none is flagged, a
        // MissingResult TApplicationException is thrown, so the call always ends in either a value
        // or an exception.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.serverErr) {
          throw result.ServerErr;
        }
        if (result.__isset.sessionErr) {
          throw result.SessionErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getArenaLeaderboard failed: unknown result");
      }

      private IAsyncResult Begin_getLeaderboard(AsyncCallback callback, object state, SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod)
      {
        return send_getLeaderboard(callback, state, sessionContext, from, count, type, timePeriod);
      }

      /// <summary>
      /// Same order as End_getArenaLeaderboard: finish the flush, then read the reply.
      /// </summary>
      private GetLeaderboardResponse End_getLeaderboard(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getLeaderboard();
      }

      public TCall<GetLeaderboardResponse> getLeaderboard(SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod)
      {
        TCallImpl<GetLeaderboardResponse> call = new TCallImpl<GetLeaderboardResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        // A failure while sending leaves asyncResult null and is stored on the call. The coroutine
        // below still completes it after one frame.
        try { asyncResult = Begin_getLeaderboard(null, null, sessionContext, from, count, type, timePeriod); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getLeaderboard_coroutine(call, asyncResult));
        return call;
      }

      private IEnumerator getLeaderboard_coroutine(TCallImpl<GetLeaderboardResponse> call, IAsyncResult asyncResult)
      {
        // Guarantees at least one yield before Complete, whether the flush finished immediately,
        // took several frames or never started.
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getLeaderboard(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      private IAsyncResult send_getLeaderboard(AsyncCallback callback, object state, SessionContext sessionContext, int from, int count, Leaderboards.LeaderboardType type, Leaderboards.TimePeriod timePeriod)
      {
        // Writes the getLeaderboard call header and all five flagged arguments, then starts the
        // asynchronous flush that the coroutine polls.
        oprot_.WriteMessageBegin(new TMessage("getLeaderboard", TMessageType.Call, seqid_));
        getLeaderboard_args args = new getLeaderboard_args();
        args.SessionContext = sessionContext;
        args.From = from;
        args.Count = count;
        args.Type = type;
        args.TimePeriod = timePeriod;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private GetLeaderboardResponse recv_getLeaderboard()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type reply becomes a TApplicationException, thrown after the message is
        // fully consumed.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getLeaderboard_result result = new getLeaderboard_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The same precedence applies as for getArenaLeaderboard: success, then serverErr, then
        // sessionErr, else MissingResult.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.serverErr) {
          throw result.ServerErr;
        }
        if (result.__isset.sessionErr) {
          throw result.SessionErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getLeaderboard failed: unknown result");
      }
    }

    [Serializable]
    public partial class getArenaLeaderboard_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Carries the five getArenaLeaderboard arguments as Thrift fields 1 to 5. Each setter raises
      /// its flag, and only flagged arguments are serialized.
      /// </summary>
      private SessionContext _sessionContext;
      private int _from;
      private int _count;
      private Leaderboards.LeaderboardType _type;
      private Leaderboards.TimePeriod _timePeriod;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public int From { get { return _from; } set { __isset.from = true; _from = value; } }
      public int Count { get { return _count; } set { __isset.count = true; _count = value; } }
      public Leaderboards.LeaderboardType Type { get { return _type; } set { __isset.type = true; _type = value; } }
      public Leaderboards.TimePeriod TimePeriod { get { return _timePeriod; } set { __isset.timePeriod = true; _timePeriod = value; } }
      /// <summary>
      /// Unlike the response structs, these flags carry no NonSerialized attribute.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool from;
        public bool count;
        public bool type;
        public bool timePeriod;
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
          // Ids 1 to 5 map to the arguments, and any other id or an unexpected wire type is
          // skipped without raising a flag.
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
              if (field.Type == TType.I32) { From = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I32) { Count = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              // The cast accepts any 32-bit value, so a number that matches no named
              // LeaderboardType member still becomes the Type value.
              if (field.Type == TType.I32) { Type = (Leaderboards.LeaderboardType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.I32) { TimePeriod = (Leaderboards.TimePeriod)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("getArenaLeaderboard_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // Integer arguments are written whenever flagged, whatever their value, so From = 0 is
        // still sent. Unflagged ones are left out of the message entirely.
        if (__isset.from) {
          field.Name = "from"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(From);
          oprot.WriteFieldEnd();
        }
        if (__isset.count) {
          field.Name = "count"; field.Type = TType.I32; field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Count);
          oprot.WriteFieldEnd();
        }
        if (__isset.type) {
          field.Name = "type"; field.Type = TType.I32; field.ID = 4;
          oprot.WriteFieldBegin(field);
          // Enums travel as their int value and are cast back on Read.
          oprot.WriteI32((int)Type);
          oprot.WriteFieldEnd();
        }
        if (__isset.timePeriod) {
          field.Name = "timePeriod"; field.Type = TType.I32; field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)TimePeriod);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getArenaLeaderboard_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Holds one call outcome: the response as field 0, or ServerError or SessionError as fields
      /// 1 and 2.
      /// </summary>
      private GetArenaLeaderbordResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetArenaLeaderbordResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
          // Read accepts any mix of the three fields, and recv_ then applies precedence to
          // whatever was flagged.
          switch (field.ID)
          {
            case 0:
              if (field.Type == TType.Struct) {
                Success = new GetArenaLeaderbordResponse();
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
        TStruct struc = new TStruct("getArenaLeaderboard_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The else-if chain writes at most one outcome. If both Success and ServerErr are set and
        // non-null, only Success goes on the wire.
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
    public partial class getLeaderboard_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Mirrors getArenaLeaderboard_args with the same five fields and ids, labelled
      /// getLeaderboard_args.
      /// </summary>
      private SessionContext _sessionContext;
      private int _from;
      private int _count;
      private Leaderboards.LeaderboardType _type;
      private Leaderboards.TimePeriod _timePeriod;
      public SessionContext SessionContext { get { return _sessionContext; } set { __isset.sessionContext = true; _sessionContext = value; } }
      public int From { get { return _from; } set { __isset.from = true; _from = value; } }
      public int Count { get { return _count; } set { __isset.count = true; _count = value; } }
      public Leaderboards.LeaderboardType Type { get { return _type; } set { __isset.type = true; _type = value; } }
      public Leaderboards.TimePeriod TimePeriod { get { return _timePeriod; } set { __isset.timePeriod = true; _timePeriod = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool sessionContext;
        public bool from;
        public bool count;
        public bool type;
        public bool timePeriod;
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
          // Decodes fields 1 to 5 exactly as the arena args do, and skips everything else.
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
              if (field.Type == TType.I32) { From = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              if (field.Type == TType.I32) { Count = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 4:
              // As with the arena args, the cast does not check the value against the
              // LeaderboardType members.
              if (field.Type == TType.I32) { Type = (Leaderboards.LeaderboardType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 5:
              if (field.Type == TType.I32) { TimePeriod = (Leaderboards.TimePeriod)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("getLeaderboard_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (SessionContext != null && __isset.sessionContext) {
          field.Name = "sessionContext"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          SessionContext.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.from) {
          field.Name = "from"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(From);
          oprot.WriteFieldEnd();
        }
        if (__isset.count) {
          field.Name = "count"; field.Type = TType.I32; field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Count);
          oprot.WriteFieldEnd();
        }
        // Type and TimePeriod are written as ints, and only when their flags are raised.
        if (__isset.type) {
          field.Name = "type"; field.Type = TType.I32; field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)Type);
          oprot.WriteFieldEnd();
        }
        if (__isset.timePeriod) {
          field.Name = "timePeriod"; field.Type = TType.I32; field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)TimePeriod);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getLeaderboard_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Outcome of getLeaderboard: a GetLeaderboardResponse as field 0, or one of the two error
      /// structs.
      /// </summary>
      private GetLeaderboardResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public GetLeaderboardResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
          // Any combination of fields may be decoded here, and recv_getLeaderboard decides which
          // one wins.
          switch (field.ID)
          {
            case 0:
              if (field.Type == TType.Struct) {
                Success = new GetLeaderboardResponse();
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
        TStruct struc = new TStruct("getLeaderboard_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Only the first flagged, non-null outcome is written, in the order success, serverErr,
        // sessionErr. If none qualifies, only the Stop marker is sent.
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
