/*
 * Client side of a Thrift service whose calls never block the caller and are finished by
 * coroutines. Each public operation builds a TCallImpl, writes the request onto the output
 * protocol and starts an asynchronous flush, then hands a coroutine to the output transport, which
 * must act as an ICoroutineController. The coroutine polls the flush until it finishes, reads the
 * reply from the input protocol, stores any exception on the call and finally marks it complete.
 * The operations share that send, poll, receive, complete sequence and differ only in message
 * name, argument struct and result struct. Replies are read and discarded, except where an End
 * method returns a value.
 */
namespace NetworkProtocol {
  using System;
  using System.Collections;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Unity;
  public partial class ProgressService {

    public partial class Client : IDisposable, ClientIface {
      /// <summary>
      /// Uses one protocol object for both directions, so requests are written to and replies read
      /// from the same protocol and transport.
      /// </summary>
      public Client(TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Keeps separate input and output protocols. Requests are written and flushed on oprot_, and
      /// replies are parsed from iprot_. The output transport also runs every call's coroutine, so
      /// the choice of oprot_ decides where completion is driven.
      /// </summary>
      public Client(TProtocol iprot, TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
        // One handler is created here and attached to every TCallImpl this client makes, so all
        // calls share the same instance. The private setter keeps outside code from replacing it
        // after construction.
        ExceptionHandler = new TCallExceptionHandler();
      }

      /// <summary>
      /// Protocol that replies are read from. The receive methods read from it, and Dispose
      /// releases it.
      /// </summary>
      protected TProtocol iprot_;
      /// <summary>
      /// Protocol that requests are written to. Its Transport is also cast to ICoroutineController
      /// to start each call's coroutine.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Sequence id stamped into every outgoing message header. The send methods here only read
      /// it, so each request carries whatever value it holds at that moment (zero by default for an
      /// int field).
      /// </summary>
      protected int seqid_;

      public TProtocol InputProtocol
      {
        get { return iprot_; }
      }
      public TProtocol OutputProtocol
      {
        get { return oprot_; }
      }
      /// <summary>
      /// Passed to each call as ServiceExceptionHandler. It is never read by the client itself.
      /// </summary>
      public TCallExceptionHandler ExceptionHandler { get; private set; }

      #region " IDisposable Support "
      /// <summary>
      /// Set once disposal has run, so a repeated Dispose does not dispose the protocols a second
      /// time.
      /// </summary>
      private bool _IsDisposed;

      // IDisposable
      public void Dispose()
      {
        // Dispose(true) is the only path that releases the protocols. No finalizer is declared
        // here that would call Dispose(false).
        Dispose(true);
      }

      /// <summary>
      /// With disposing true, each non-null protocol is cast to IDisposable and disposed. The flag
      /// is set even when disposing is false, so a later Dispose(true) then releases nothing.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            // The explicit cast throws InvalidCastException if the protocol does not implement
            // IDisposable. With the one-argument constructor, iprot_ and oprot_ are the same
            // object, so this branch and the next both reach that one protocol.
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
        // Placed outside the checks, so the client counts as disposed after any call of this
        // method, whatever the value of disposing.
        _IsDisposed = true;
      }
      #endregion


      #region Login
      /// <summary>
      /// The Begin/End pair follows the asynchronous pattern. Begin only writes and starts the
      /// flush. End finishes the flush and then parses the reply.
      /// </summary>
      private IAsyncResult Begin_Login(AsyncCallback callback, object state, LoginData data)
      {
        return send_Login(callback, state, data);
      }

      private void End_Login(IAsyncResult asyncResult)
      {
        // EndFlush must come before reading. It finishes the flush started in send_Login and
        // rethrows any error from it, and only then does recv_Login parse the reply from the input
        // protocol.
        oprot_.Transport.EndFlush(asyncResult);
        recv_Login();
      }

      /// <summary>
      /// Returns a pending TCall at once. The caller learns the outcome later, when the coroutine
      /// completes the call, with Exception set if sending, flushing or the reply failed.
      /// </summary>
      public TCall Login(LoginData data)
      {
        TCallImpl call = new TCallImpl();
        // The shared handler is attached before anything can fail, so even a call that fails
        // during sending carries it.
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        // A failure while writing the request or starting the flush is recorded on the call
        // instead of being thrown. In that case asyncResult stays null, and the coroutine checks
        // call.Exception before it touches asyncResult.
        try
        {
          asyncResult = Begin_Login(null, null, data);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(Login_coroutine(call,asyncResult));
        // The cast of the output transport to ICoroutineController sits outside the try. A
        // transport without that interface therefore makes this method throw InvalidCastException
        // instead of returning a failed call.
        return call;
      }

      /// <summary>
      /// Polls once per coroutine step instead of blocking. Example: if the flush is still running,
      /// the coroutine yields, keeps yielding until IsCompleted, then reads the reply and completes
      /// with no extra yield. If the flush is already done, or sending failed, it skips the
      /// polling, yields once at the end, and then completes.
      /// </summary>
      private IEnumerator Login_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        // A non-null Exception here means sending failed in Login, and asyncResult is null. The
        // whole wait-and-read block must be skipped.
        if (call.Exception == null)
        {
          // This first yield is recorded so the final yield below can be left out when the
          // coroutine has already suspended.
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          // Waits for the flush only. The reply is read synchronously inside End_Login once the
          // flush reports completion.
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            // EndFlush errors, protocol read errors and a server-sent TApplicationException all
            // end up on call.Exception instead of escaping the coroutine.
            End_Login(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        // Makes the coroutine suspend at least once before Complete on every path, so completion
        // never happens in the coroutine's first step.
        if (!yieldedOnce)
        {
          yield return null;
        }

        // Last step on every path. By now Exception has either been set or left null, so handlers
        // of the call see the final state.
        call.Complete();
      }

      /// <summary>
      /// Writes a complete Thrift call message: the header with the method name, the Call type and
      /// seqid_, then the Login_args struct, then the message end. Only after that does it start
      /// flushing, so nothing is sent before the message is fully written.
      /// </summary>
      private IAsyncResult send_Login(AsyncCallback callback, object state, LoginData data)
      {
        oprot_.WriteMessageBegin(new TMessage("Login", TMessageType.Call, seqid_));
        Login_args args = new Login_args();
        args.Data = data;
        // The args struct writes the LoginData it was given into the output protocol during this
        // call, before Login returns.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // callback and state are handed straight to BeginFlush. The public methods pass null for
        // both and poll IsCompleted instead.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_Login()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message is decoded as a TApplicationException. Its message end is
        // consumed before the throw, so the input protocol is left at a message boundary.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // The result struct is read only to consume the reply body, since Login gives the caller
        // no value.
        Login_result result = new Login_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region SetTimeZone
      /// <summary>
      /// Same send, poll, receive and complete sequence as Login. Only the message name and the two
      /// arguments differ.
      /// </summary>
      private IAsyncResult Begin_SetTimeZone(AsyncCallback callback, object state, string name, long offset)
      {
        return send_SetTimeZone(callback, state, name, offset);
      }

      private void End_SetTimeZone(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_SetTimeZone();
      }

      /// <summary>
      /// name and offset go into one SetTimeZone_args struct in a single call message. The returned
      /// TCall reports either success or the stored exception.
      /// </summary>
      public TCall SetTimeZone(string name, long offset)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_SetTimeZone(null, null, name, offset);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(SetTimeZone_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator SetTimeZone_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        // Same role as in Login_coroutine. It stays false only when the flush was already complete
        // or sending failed, and in that case one yield is added before Complete.
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_SetTimeZone(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      /// <summary>
      /// No range or null check is made on name or offset here. Whatever values are given are set
      /// on the args struct and written as they are.
      /// </summary>
      private IAsyncResult send_SetTimeZone(AsyncCallback callback, object state, string name, long offset)
      {
        oprot_.WriteMessageBegin(new TMessage("SetTimeZone", TMessageType.Call, seqid_));
        SetTimeZone_args args = new SetTimeZone_args();
        args.Name = name;
        args.Offset = offset;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reading the result struct carries nothing back to the caller. It advances the input past
      /// this reply so the next reply starts at a message boundary.
      /// </summary>
      private void recv_SetTimeZone()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        SetTimeZone_result result = new SetTimeZone_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region UpdatePlayerInfo
      private IAsyncResult Begin_UpdatePlayerInfo(AsyncCallback callback, object state, PlayerInfo playerInfo)
      {
        return send_UpdatePlayerInfo(callback, state, playerInfo);
      }

      private void End_UpdatePlayerInfo(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_UpdatePlayerInfo();
      }

      /// <summary>
      /// The PlayerInfo object is written into the output protocol inside this call, before the
      /// method returns. The written request reflects the object's state at that moment.
      /// </summary>
      public TCall UpdatePlayerInfo(PlayerInfo playerInfo)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_UpdatePlayerInfo(null, null, playerInfo);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(UpdatePlayerInfo_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator UpdatePlayerInfo_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        // Skipped when sending failed, because asyncResult is then null and only the trailing
        // yield and Complete run.
        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_UpdatePlayerInfo(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      private IAsyncResult send_UpdatePlayerInfo(AsyncCallback callback, object state, PlayerInfo playerInfo)
      {
        // The playerInfo reference is stored on the args as given. How a null value is written is
        // decided by UpdatePlayerInfo_args.Write.
        oprot_.WriteMessageBegin(new TMessage("UpdatePlayerInfo", TMessageType.Call, seqid_));
        UpdatePlayerInfo_args args = new UpdatePlayerInfo_args();
        args.PlayerInfo = playerInfo;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Throws on an exception reply. The coroutine catches that throw and stores it on the call.
      /// </summary>
      private void recv_UpdatePlayerInfo()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        UpdatePlayerInfo_result result = new UpdatePlayerInfo_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region ApplyCampaignBattle
      private IAsyncResult Begin_ApplyCampaignBattle(AsyncCallback callback, object state, int battleHashCode)
      {
        return send_ApplyCampaignBattle(callback, state, battleHashCode);
      }

      private void End_ApplyCampaignBattle(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ApplyCampaignBattle();
      }

      /// <summary>
      /// Sends a single int identifying the battle. The reply carries no data, so a null
      /// call.Exception after completion means only that the reply was not an exception message and
      /// parsed without error.
      /// </summary>
      public TCall ApplyCampaignBattle(int battleHashCode)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_ApplyCampaignBattle(null, null, battleHashCode);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(ApplyCampaignBattle_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator ApplyCampaignBattle_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_ApplyCampaignBattle(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      /// <summary>
      /// The int is set on ApplyCampaignBattle_args, and that struct alone forms the message body.
      /// </summary>
      private IAsyncResult send_ApplyCampaignBattle(AsyncCallback callback, object state, int battleHashCode)
      {
        oprot_.WriteMessageBegin(new TMessage("ApplyCampaignBattle", TMessageType.Call, seqid_));
        ApplyCampaignBattle_args args = new ApplyCampaignBattle_args();
        args.BattleHashCode = battleHashCode;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_ApplyCampaignBattle()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ApplyCampaignBattle_result result = new ApplyCampaignBattle_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region ApplyCampaignAutoBattle
      private IAsyncResult Begin_ApplyCampaignAutoBattle(AsyncCallback callback, object state, int battleHashCode)
      {
        return send_ApplyCampaignAutoBattle(callback, state, battleHashCode);
      }

      private void End_ApplyCampaignAutoBattle(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ApplyCampaignAutoBattle();
      }

      /// <summary>
      /// Same shape as ApplyCampaignBattle, including the int argument. Only the message name and
      /// the args and result types differ, so the receiving side tells the two requests apart by
      /// name.
      /// </summary>
      public TCall ApplyCampaignAutoBattle(int battleHashCode)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_ApplyCampaignAutoBattle(null, null, battleHashCode);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(ApplyCampaignAutoBattle_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator ApplyCampaignAutoBattle_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_ApplyCampaignAutoBattle(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      /// <summary>
      /// The message name written here is what separates this request from ApplyCampaignBattle on
      /// the wire.
      /// </summary>
      private IAsyncResult send_ApplyCampaignAutoBattle(AsyncCallback callback, object state, int battleHashCode)
      {
        oprot_.WriteMessageBegin(new TMessage("ApplyCampaignAutoBattle", TMessageType.Call, seqid_));
        ApplyCampaignAutoBattle_args args = new ApplyCampaignAutoBattle_args();
        args.BattleHashCode = battleHashCode;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_ApplyCampaignAutoBattle()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ApplyCampaignAutoBattle_result result = new ApplyCampaignAutoBattle_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region ResetEliteLevelAttempts
      private IAsyncResult Begin_ResetEliteLevelAttempts(AsyncCallback callback, object state, int stage, int level)
      {
        return send_ResetEliteLevelAttempts(callback, state, stage, level);
      }

      private void End_ResetEliteLevelAttempts(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ResetEliteLevelAttempts();
      }

      /// <summary>
      /// stage and level are sent together in one args struct. Both are int, so swapping them at a
      /// call site still compiles but sends the values in each other's fields.
      /// </summary>
      public TCall ResetEliteLevelAttempts(int stage, int level)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_ResetEliteLevelAttempts(null, null, stage, level);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(ResetEliteLevelAttempts_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator ResetEliteLevelAttempts_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_ResetEliteLevelAttempts(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      /// <summary>
      /// Stage and Level are set as separate fields of the args struct before it is written.
      /// </summary>
      private IAsyncResult send_ResetEliteLevelAttempts(AsyncCallback callback, object state, int stage, int level)
      {
        oprot_.WriteMessageBegin(new TMessage("ResetEliteLevelAttempts", TMessageType.Call, seqid_));
        ResetEliteLevelAttempts_args args = new ResetEliteLevelAttempts_args();
        args.Stage = stage;
        args.Level = level;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_ResetEliteLevelAttempts()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ResetEliteLevelAttempts_result result = new ResetEliteLevelAttempts_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region ApplyCrusadeBattle
      private IAsyncResult Begin_ApplyCrusadeBattle(AsyncCallback callback, object state, int battleHashCode)
      {
        return send_ApplyCrusadeBattle(callback, state, battleHashCode);
      }

      private void End_ApplyCrusadeBattle(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ApplyCrusadeBattle();
      }

      /// <summary>
      /// Same sequence as the campaign battle calls, with a single int argument under the
      /// ApplyCrusadeBattle message name.
      /// </summary>
      public TCall ApplyCrusadeBattle(int battleHashCode)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_ApplyCrusadeBattle(null, null, battleHashCode);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(ApplyCrusadeBattle_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator ApplyCrusadeBattle_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_ApplyCrusadeBattle(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      private IAsyncResult send_ApplyCrusadeBattle(AsyncCallback callback, object state, int battleHashCode)
      {
        oprot_.WriteMessageBegin(new TMessage("ApplyCrusadeBattle", TMessageType.Call, seqid_));
        ApplyCrusadeBattle_args args = new ApplyCrusadeBattle_args();
        args.BattleHashCode = battleHashCode;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_ApplyCrusadeBattle()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ApplyCrusadeBattle_result result = new ApplyCrusadeBattle_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region ResetCrusade
      private IAsyncResult Begin_ResetCrusade(AsyncCallback callback, object state, bool hardMode)
      {
        return send_ResetCrusade(callback, state, hardMode);
      }

      private void End_ResetCrusade(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ResetCrusade();
      }

      /// <summary>
      /// The bool is carried as HardMode in ResetCrusade_args. Both true and false produce a
      /// message, so the request always states the mode.
      /// </summary>
      public TCall ResetCrusade(bool hardMode)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_ResetCrusade(null, null, hardMode);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(ResetCrusade_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator ResetCrusade_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_ResetCrusade(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      private IAsyncResult send_ResetCrusade(AsyncCallback callback, object state, bool hardMode)
      {
        oprot_.WriteMessageBegin(new TMessage("ResetCrusade", TMessageType.Call, seqid_));
        ResetCrusade_args args = new ResetCrusade_args();
        args.HardMode = hardMode;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_ResetCrusade()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ResetCrusade_result result = new ResetCrusade_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region ReduceCrusadeDifficulty
      private IAsyncResult Begin_ReduceCrusadeDifficulty(AsyncCallback callback, object state)
      {
        return send_ReduceCrusadeDifficulty(callback, state);
      }

      private void End_ReduceCrusadeDifficulty(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ReduceCrusadeDifficulty();
      }

      /// <summary>
      /// Takes no arguments but still runs the full sequence and returns a TCall whose completion
      /// tells whether the server replied without an exception.
      /// </summary>
      public TCall ReduceCrusadeDifficulty()
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_ReduceCrusadeDifficulty(null, null);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(ReduceCrusadeDifficulty_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator ReduceCrusadeDifficulty_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_ReduceCrusadeDifficulty(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      private IAsyncResult send_ReduceCrusadeDifficulty(AsyncCallback callback, object state)
      {
        oprot_.WriteMessageBegin(new TMessage("ReduceCrusadeDifficulty", TMessageType.Call, seqid_));
        // An empty args struct is still written, so the message body holds the struct expected for
        // this call even though it has no fields set.
        ReduceCrusadeDifficulty_args args = new ReduceCrusadeDifficulty_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_ReduceCrusadeDifficulty()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ReduceCrusadeDifficulty_result result = new ReduceCrusadeDifficulty_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region SetCrusadeOpponent
      private IAsyncResult Begin_SetCrusadeOpponent(AsyncCallback callback, object state, long id)
      {
        return send_SetCrusadeOpponent(callback, state, id);
      }

      private void End_SetCrusadeOpponent(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_SetCrusadeOpponent();
      }

      /// <summary>
      /// Sends one long id under the SetCrusadeOpponent name. The reply is consumed without giving
      /// a value back.
      /// </summary>
      public TCall SetCrusadeOpponent(long id)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_SetCrusadeOpponent(null, null, id);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(SetCrusadeOpponent_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator SetCrusadeOpponent_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_SetCrusadeOpponent(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      private IAsyncResult send_SetCrusadeOpponent(AsyncCallback callback, object state, long id)
      {
        oprot_.WriteMessageBegin(new TMessage("SetCrusadeOpponent", TMessageType.Call, seqid_));
        SetCrusadeOpponent_args args = new SetCrusadeOpponent_args();
        args.Id = id;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_SetCrusadeOpponent()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        SetCrusadeOpponent_result result = new SetCrusadeOpponent_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region SetCrusadeOpponents
      private IAsyncResult Begin_SetCrusadeOpponents(AsyncCallback callback, object state, long id)
      {
        return send_SetCrusadeOpponents(callback, state, id);
      }

      private void End_SetCrusadeOpponents(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_SetCrusadeOpponents();
      }

      /// <summary>
      /// Takes the same single long argument as SetCrusadeOpponent. The two differ only in message
      /// name and in their args and result types, so picking the wrong one sends the same payload
      /// as a different method call.
      /// </summary>
      public TCall SetCrusadeOpponents(long id)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
          asyncResult = Begin_SetCrusadeOpponents(null, null, id);
        }
        catch (Exception e)
        {
          call.Exception = e;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(SetCrusadeOpponents_coroutine(call,asyncResult));
        return call;
      }

      private IEnumerator SetCrusadeOpponents_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;

        if (call.Exception == null)
        {
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }
          
          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          try
          {
            End_SetCrusadeOpponents(asyncResult);
          }
          catch (Exception e)
          {
            call.Exception = e;
          }
        }

        if (!yieldedOnce)
        {
          yield return null;
        }

        call.Complete();
      }

      private IAsyncResult send_SetCrusadeOpponents(AsyncCallback callback, object state, long id)
      {
        oprot_.WriteMessageBegin(new TMessage("SetCrusadeOpponents", TMessageType.Call, seqid_));
        SetCrusadeOpponents_args args = new SetCrusadeOpponents_args();
        args.Id = id;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_SetCrusadeOpponents()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        SetCrusadeOpponents_result result = new SetCrusadeOpponents_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();

        return;
      }

      #endregion

      #region GetCrusadeReward
      /// <summary>
      /// Starts the same way as the other argument-free call, writing an empty args struct and
      /// beginning the flush.
      /// </summary>
      private IAsyncResult Begin_GetCrusadeReward(AsyncCallback callback, object state)
      {
        return send_GetCrusadeReward(callback, state);
      }

      /// <summary>
      /// Unlike the other End methods, this one returns a value: the list of Inventory.ItemInstance
      /// that recv_GetCrusadeReward produces after the flush. An exception from EndFlush propagates
      /// before any reply is read.
      /// </summary>
      private System.Collections.Generic.List<Inventory.ItemInstance> End_GetCrusadeReward(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetCrusadeReward();
      }
      #endregion
    }
  }
}
