/*
 * Exposes service operations as Thrift.Unity TCall objects that finish on a later Unity frame, in
 * two forms. The Client half encodes each request with oprot_ and starts an asynchronous flush. It
 * then gives the transport a coroutine that polls the flush, decodes the reply from iprot_, and
 * stores a result or exception on the call. The LocalClient half calls an in-process Iface
 * synchronously, captures any exception, and completes the call one frame later on a MonoBehaviour
 * coroutine. Both attach the client's ExceptionHandler to every call they create.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity;
using NetworkProtocol.Inventory;

namespace NetworkProtocol
{
  public partial class ProgressService {
    public partial class Client : IDisposable, ClientIface {
      /// <summary>
      /// Decodes the reply to ConfirmRewardForInstallFromInvite, which returns no value; the result
      /// struct is still read so the whole reply is consumed from iprot_ before ReadMessageEnd.
      /// </summary>
      private void recv_ConfirmRewardForInstallFromInvite()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // A server-side application error arrives as an Exception-type message. It is decoded and
        // the message closed before rethrowing, so iprot_ is left at a message boundary for the
        // next reply.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ConfirmRewardForInstallFromInvite_result result = new ConfirmRewardForInstallFromInvite_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }
      /// <summary>
      /// Begin step only: it writes the request and starts the flush, and returns the flush's
      /// IAsyncResult for the coroutine to poll.
      /// </summary>
      private IAsyncResult Begin_UpdateSpendHardCurrencyProgress(AsyncCallback callback, object state)
      {
        return send_UpdateSpendHardCurrencyProgress(callback, state);
      }

      /// <summary>
      /// Must run only after asyncResult reports IsCompleted. EndFlush closes the asynchronous
      /// write started by Begin, and only after it is the reply read; reversing the two would read
      /// before the request is finished.
      /// </summary>
      private void End_UpdateSpendHardCurrencyProgress(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_UpdateSpendHardCurrencyProgress();
      }

      /// <summary>
      /// Returns the TCall at once, before any network result exists. If Begin throws while writing
      /// or flushing, the exception is stored on the call instead of propagating, and asyncResult
      /// stays null.
      /// </summary>
      public Thrift.Unity.TCall UpdateSpendHardCurrencyProgress ()
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_UpdateSpendHardCurrencyProgress(null, null);
        } catch (Exception e) {
          call.Exception = e;
        }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(UpdateSpendHardCurrencyProgress_coroutine (call, asyncResult));

        // The transport must implement ICoroutineController. The cast sits outside the try, so a
        // failing cast reaches the caller directly instead of landing on the call.
        return call;
      }

      /// <summary>
      /// Drives one call to completion. If the flush is already done when the coroutine starts, End
      /// runs immediately and the tail yields once. Otherwise it yields, polls each frame, and then
      /// runs End. Either way at least one frame passes before Complete, so completion never runs
      /// inside StartCoroutine before the caller holds the call.
      /// </summary>
      private System.Collections.IEnumerator UpdateSpendHardCurrencyProgress_coroutine (TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        // Skipped when Begin failed, which also keeps the null asyncResult from being
        // dereferenced.
        if (call.Exception == null) {
          if (!asyncResult.IsCompleted) {
            // Recording this first yield lets the tail skip its extra frame.
            yieldedOnce = true;
            yield return null;
          }

          // Polls once per frame with no timeout here, so a flush that never completes leaves the
          // call pending.
          while (!asyncResult.IsCompleted) {
            yield return null;
          }

          // Errors from finishing the flush or decoding the reply, including a server
          // TApplicationException, become call.Exception instead of escaping the coroutine.
          try {
            End_UpdateSpendHardCurrencyProgress(asyncResult);
          } catch (Exception e) {
            call.Exception = e;
          }
        }

        // Ensures at least one frame has elapsed even when nothing above yielded, for example
        // after Begin failed.
        if (!yieldedOnce) {
          yield return null;
        }

        // Runs whether or not call.Exception was set.
        call.Complete ();

        yield break;
      }

      private IAsyncResult send_UpdateSpendHardCurrencyProgress(AsyncCallback callback, object state)
      {
        // Tags the request with the method name and the client's current seqid_.
        oprot_.WriteMessageBegin(new TMessage("UpdateSpendHardCurrencyProgress", TMessageType.Call, seqid_));
        UpdateSpendHardCurrencyProgress_args args = new UpdateSpendHardCurrencyProgress_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // callback and state go straight to BeginFlush; the public method always passes null for
        // both.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same reply handling as the other void calls: an Exception message is rethrown, otherwise
      /// the result struct is read only to consume it.
      /// </summary>
      private void recv_UpdateSpendHardCurrencyProgress()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        UpdateSpendHardCurrencyProgress_result result = new UpdateSpendHardCurrencyProgress_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }
      /// <summary>
      /// The id argument is handed through to send_ unchanged.
      /// </summary>
      private IAsyncResult Begin_GetSpendHardCurrencyReward(AsyncCallback callback, object state, int id)
      {
        return send_GetSpendHardCurrencyReward(callback, state, id);
      }

      /// <summary>
      /// Returns the decoded item list, which the coroutine stores in call.Result.
      /// </summary>
      private List<ItemInstance> End_GetSpendHardCurrencyReward(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetSpendHardCurrencyReward();
      }

      /// <summary>
      /// Same flow as the void calls, but the call is typed. A successful End fills call.Result; on
      /// any failure Result is never assigned and only Exception is set.
      /// </summary>
      public Thrift.Unity.TCall<List<ItemInstance>> GetSpendHardCurrencyReward (int id)
      {
        var call = new Thrift.Unity.TCallImpl<List<ItemInstance>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_GetSpendHardCurrencyReward(null, null, id);
        } catch (Exception e) {
          call.Exception = e;
        }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(GetSpendHardCurrencyReward_coroutine (call, asyncResult));

        return call;
      }

      /// <summary>
      /// Same frame logic as the void coroutines; only the handling of End's return value differs.
      /// </summary>
      private System.Collections.IEnumerator GetSpendHardCurrencyReward_coroutine (TCallImpl<List<ItemInstance>> call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (!asyncResult.IsCompleted) {
            yieldedOnce = true;
            yield return null;
          }

          while (!asyncResult.IsCompleted) {
            yield return null;
          }

          try {
            // Result is assigned only when End returns normally.
            call.Result = End_GetSpendHardCurrencyReward(asyncResult);
          } catch (Exception e) {
            call.Exception = e;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete ();

        yield break;
      }

      private IAsyncResult send_GetSpendHardCurrencyReward(AsyncCallback callback, object state, int id)
      {
        oprot_.WriteMessageBegin(new TMessage("GetSpendHardCurrencyReward", TMessageType.Call, seqid_));
        GetSpendHardCurrencyReward_args args = new GetSpendHardCurrencyReward_args();
        // id is set on the args struct before Write so that it is serialized into the request.
        args.Id = id;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private List<ItemInstance> recv_GetSpendHardCurrencyReward()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetSpendHardCurrencyReward_result result = new GetSpendHardCurrencyReward_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A reply whose success field is unset is treated as an error: MissingResult is thrown,
        // and the coroutine turns it into call.Exception.
        if (result.__isset.success) {
          return result.Success;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetSpendHardCurrencyReward failed: unknown result");
      }
      /// <summary>
      /// The logined flag is passed through to send_ unchanged.
      /// </summary>
      private IAsyncResult Begin_LoginToFacebook(AsyncCallback callback, object state, bool logined)
      {
        return send_LoginToFacebook(callback, state, logined);
      }

      private void End_LoginToFacebook(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_LoginToFacebook();
      }

      /// <summary>
      /// Void call with one bool argument. It completes through the same coroutine pattern as
      /// UpdateSpendHardCurrencyProgress.
      /// </summary>
      public Thrift.Unity.TCall LoginToFacebook (bool logined)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_LoginToFacebook(null, null, logined);
        } catch (Exception e) {
          call.Exception = e;
        }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(LoginToFacebook_coroutine (call, asyncResult));

        return call;
      }

      /// <summary>
      /// Same frame logic as the other coroutines: at least one yield before Complete, and errors
      /// from End captured on the call.
      /// </summary>
      private System.Collections.IEnumerator LoginToFacebook_coroutine (TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (!asyncResult.IsCompleted) {
            yieldedOnce = true;
            yield return null;
          }

          while (!asyncResult.IsCompleted) {
            yield return null;
          }

          try {
            End_LoginToFacebook(asyncResult);
          } catch (Exception e) {
            call.Exception = e;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete ();

        yield break;
      }

      private IAsyncResult send_LoginToFacebook(AsyncCallback callback, object state, bool logined)
      {
        oprot_.WriteMessageBegin(new TMessage("LoginToFacebook", TMessageType.Call, seqid_));
        LoginToFacebook_args args = new LoginToFacebook_args();
        // logined is copied onto the args struct before it is written.
        args.Logined = logined;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Consumes the LoginToFacebook reply; only an Exception-type message produces an error.
      /// </summary>
      private void recv_LoginToFacebook()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        LoginToFacebook_result result = new LoginToFacebook_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }
      /// <summary>
      /// Takes no arguments; the request body is an empty args struct.
      /// </summary>
      private IAsyncResult Begin_InviteFriendFacebook(AsyncCallback callback, object state)
      {
        return send_InviteFriendFacebook(callback, state);
      }

      private void End_InviteFriendFacebook(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_InviteFriendFacebook();
      }

      /// <summary>
      /// Returns the pending call immediately. A failure in Begin is recorded on the call and still
      /// completes a frame later.
      /// </summary>
      public Thrift.Unity.TCall InviteFriendFacebook ()
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_InviteFriendFacebook(null, null);
        } catch (Exception e) {
          call.Exception = e;
        }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(InviteFriendFacebook_coroutine (call, asyncResult));

        return call;
      }

      /// <summary>
      /// Polls the flush, finishes it, reads the reply, and completes the call. It follows the same
      /// order as the other coroutines.
      /// </summary>
      private System.Collections.IEnumerator InviteFriendFacebook_coroutine (TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (!asyncResult.IsCompleted) {
            yieldedOnce = true;
            yield return null;
          }

          while (!asyncResult.IsCompleted) {
            yield return null;
          }

          try {
            End_InviteFriendFacebook(asyncResult);
          } catch (Exception e) {
            call.Exception = e;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete ();

        yield break;
      }

      /// <summary>
      /// Writes a Call message with an empty InviteFriendFacebook_args and starts the flush.
      /// </summary>
      private IAsyncResult send_InviteFriendFacebook(AsyncCallback callback, object state)
      {
        oprot_.WriteMessageBegin(new TMessage("InviteFriendFacebook", TMessageType.Call, seqid_));
        InviteFriendFacebook_args args = new InviteFriendFacebook_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads and discards the InviteFriendFacebook result after checking for an application
      /// exception.
      /// </summary>
      private void recv_InviteFriendFacebook()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        InviteFriendFacebook_result result = new InviteFriendFacebook_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

    }

    public partial class LocalClient : IDisposable, ClientIface
    {
      /// <summary>
      /// Host whose StartCoroutine schedules the deferred completion of every local call.
      /// </summary>
      protected MonoBehaviour monoBehaviour_;

      /// <summary>
      /// Each LocalClient gets a fresh TCallExceptionHandler, attached to every call it returns.
      /// </summary>
      public LocalClient(MonoBehaviour monoBehaviour, Iface iface)
      {
        monoBehaviour_ = monoBehaviour;
        ExceptionHandler = new TCallExceptionHandler();
        iface_ = iface;
      }

      public TCallExceptionHandler ExceptionHandler { get; private set; }

      public void Dispose()
      {
      }

      /// <summary>
      /// In-process implementation that every LocalClient method forwards to synchronously.
      /// </summary>
      private Iface iface_;

      /// <summary>
      /// The Iface call runs to completion before this returns, so its effects are already in place
      /// when the caller gets the call. Only the completion is deferred by one frame. An exception
      /// from Iface is stored, not thrown.
      /// </summary>
      public TCall Login (LoginData data) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.Login (data);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (Login_coroutine(call));
        return (TCall)call;
      }

      /// <summary>
      /// Yields once before Complete, so completion never runs inside StartCoroutine, the same as
      /// the remote client.
      /// </summary>
      private System.Collections.IEnumerator Login_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards name and offset unchanged. It follows the same synchronous-then-deferred pattern
      /// as Login.
      /// </summary>
      public TCall SetTimeZone (String name, long offset) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SetTimeZone (name, offset);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SetTimeZone_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SetTimeZone_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// playerInfo is passed by reference to Iface as is; nothing is copied or checked at this
      /// layer.
      /// </summary>
      public TCall UpdatePlayerInfo (PlayerInfo playerInfo) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.UpdatePlayerInfo (playerInfo);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (UpdatePlayerInfo_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator UpdatePlayerInfo_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// battleHashCode is forwarded unchanged; any rejection by Iface shows up only as
      /// call.Exception.
      /// </summary>
      public TCall ApplyCampaignBattle (int battleHashCode) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ApplyCampaignBattle (battleHashCode);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ApplyCampaignBattle_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ApplyCampaignBattle_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Mirrors ApplyCampaignBattle, forwarding battleHashCode to the auto-battle operation.
      /// </summary>
      public TCall ApplyCampaignAutoBattle (int battleHashCode) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ApplyCampaignAutoBattle (battleHashCode);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ApplyCampaignAutoBattle_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ApplyCampaignAutoBattle_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// stage and level are forwarded as given, with no range check here.
      /// </summary>
      public TCall ResetEliteLevelAttempts (int stage, int level) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ResetEliteLevelAttempts (stage, level);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ResetEliteLevelAttempts_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ResetEliteLevelAttempts_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards battleHashCode to the crusade operation; an error is stored on the call, not
      /// thrown.
      /// </summary>
      public TCall ApplyCrusadeBattle (int battleHashCode) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ApplyCrusadeBattle (battleHashCode);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ApplyCrusadeBattle_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ApplyCrusadeBattle_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// hardMode is forwarded unchanged.
      /// </summary>
      public TCall ResetCrusade (bool hardMode) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ResetCrusade (hardMode);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ResetCrusade_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ResetCrusade_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Takes no arguments. The Iface call has already run when the call is returned.
      /// </summary>
      public TCall ReduceCrusadeDifficulty () 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ReduceCrusadeDifficulty ();
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ReduceCrusadeDifficulty_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ReduceCrusadeDifficulty_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards a single opponent id.
      /// </summary>
      public TCall SetCrusadeOpponent (Int64 id) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SetCrusadeOpponent (id);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SetCrusadeOpponent_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SetCrusadeOpponent_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Takes a single id, like SetCrusadeOpponent, and forwards it to a separate Iface method.
      /// </summary>
      public TCall SetCrusadeOpponents (Int64 id) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SetCrusadeOpponents (id);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SetCrusadeOpponents_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SetCrusadeOpponents_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Typed variant. Result is set only if Iface returns without throwing; otherwise only
      /// Exception is set, and Result keeps its default.
      /// </summary>
      public TCall<List<ItemInstance>> GetCrusadeReward () 
      { 
        TCallImpl<List<ItemInstance>> call = new TCallImpl<List<ItemInstance>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          call.Result = iface_.GetCrusadeReward ();
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (GetCrusadeReward_coroutine(call));
        return (TCall<List<ItemInstance>>)call;
      }

      /// <summary>
      /// Result or Exception is already on the call; this only delays Complete by one frame.
      /// </summary>
      private System.Collections.IEnumerator GetCrusadeReward_coroutine (TCallImpl<List<ItemInstance>> call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards battleHashCode to the challenge operation.
      /// </summary>
      public TCall ApplyChallengeBattle (int battleHashCode) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ApplyChallengeBattle (battleHashCode);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ApplyChallengeBattle_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ApplyChallengeBattle_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// The defendersSquad list reference is handed to Iface as is; no copy is made here.
      /// </summary>
      public TCall SetArenaDefendersSquad (List<int> defendersSquad) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SetArenaDefendersSquad (defendersSquad);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SetArenaDefendersSquad_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SetArenaDefendersSquad_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// No arguments. Completion is deferred one frame, like every other local call.
      /// </summary>
      public TCall ResetArenaTimer () 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ResetArenaTimer ();
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ResetArenaTimer_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ResetArenaTimer_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// No arguments. An Iface failure is stored as call.Exception.
      /// </summary>
      public TCall RestoreArenaAttempts () 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.RestoreArenaAttempts ();
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (RestoreArenaAttempts_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator RestoreArenaAttempts_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards a mail message id unchanged.
      /// </summary>
      public TCall ConfirmMailMessage (Int64 id) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ConfirmMailMessage (id);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ConfirmMailMessage_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ConfirmMailMessage_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards an arena rank message id.
      /// </summary>
      public TCall ConfirmArenaRankMessage (Int64 id) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ConfirmArenaRankMessage (id);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ConfirmArenaRankMessage_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ConfirmArenaRankMessage_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards an arena defend message id.
      /// </summary>
      public TCall ConfirmArenaDefendMessage (Int64 id) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ConfirmArenaDefendMessage (id);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ConfirmArenaDefendMessage_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ConfirmArenaDefendMessage_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Takes a timestamp rather than an id, and passes it through unchanged.
      /// </summary>
      public TCall ConfirmArenaHigestRankMessage (Int64 timestamp) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.ConfirmArenaHigestRankMessage (timestamp);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (ConfirmArenaHigestRankMessage_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator ConfirmArenaHigestRankMessage_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards the notification type and the enabled flag as given.
      /// </summary>
      public TCall SetLocalNotification (LocalNotificationType type, bool enabled) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SetLocalNotification (type, enabled);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SetLocalNotification_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SetLocalNotification_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Same shape as SetLocalNotification, with a ServerNotificationType.
      /// </summary>
      public TCall SetServerNotification (ServerNotificationType type, bool enabled) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SetServerNotification (type, enabled);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SetServerNotification_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SetServerNotification_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// No arguments. The synchronous Iface call runs before the call is returned.
      /// </summary>
      public TCall SendChatMessage () 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SendChatMessage ();
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SendChatMessage_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SendChatMessage_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// No arguments. Errors are captured, and the call still completes next frame.
      /// </summary>
      public TCall BuyChatMessages () 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.BuyChatMessages ();
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (BuyChatMessages_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator BuyChatMessages_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// The PublicPlayerInfo is forwarded by reference without inspection.
      /// </summary>
      public TCall BlockChatPlayer (PublicPlayerInfo info) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.BlockChatPlayer (info);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (BlockChatPlayer_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator BlockChatPlayer_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Counterpart to BlockChatPlayer, forwarding the same kind of argument.
      /// </summary>
      public TCall UnblockChatPlayer (PublicPlayerInfo info) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.UnblockChatPlayer (info);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (UnblockChatPlayer_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator UnblockChatPlayer_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Passes the dictionary reference and the private message id to Iface unchanged. An empty
      /// dictionary is forwarded as is.
      /// </summary>
      public TCall SetLastReadChatMessageIds (Dictionary<Int64, Int64> lastReadRoomMessageIds, Int64 lastReadPrivateMessageId) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SetLastReadChatMessageIds (lastReadRoomMessageIds, lastReadPrivateMessageId);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SetLastReadChatMessageIds_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SetLastReadChatMessageIds_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Forwards the last seen replay message id unchanged.
      /// </summary>
      public TCall SetLastSeenReplayMessageId (long lastSeenReplayMessageId) 
      { 
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          iface_.SetLastSeenReplayMessageId (lastSeenReplayMessageId);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (SetLastSeenReplayMessageId_coroutine(call));
        return (TCall)call;
      }

      private System.Collections.IEnumerator SetLastSeenReplayMessageId_coroutine (TCallImpl call) {
        yield return null;

        call.Complete();

        yield break;
      }

      /// <summary>
      /// Like GetCrusadeReward: the list returned by Iface becomes call.Result directly, with no
      /// copy made here.
      /// </summary>
      public TCall<List<ItemInstance>> GetSocialFriendsRewards (long id, String name) 
      { 
        TCallImpl<List<ItemInstance>> call = new TCallImpl<List<ItemInstance>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try {
          call.Result = iface_.GetSocialFriendsRewards (id, name);
        } catch (Exception e) {
          call.Exception = e;
        }

        monoBehaviour_.StartCoroutine (GetSocialFriendsRewards_coroutine(call));
        return (TCall<List<ItemInstance>>)call;
      }

      /// <summary>
      /// Completes one frame later with whatever Result or Exception was captured synchronously.
      /// </summary>
      private System.Collections.IEnumerator GetSocialFriendsRewards_coroutine (TCallImpl<List<ItemInstance>> call) {
        yield return null;

        call.Complete();

        yield break;
      }
	}
  }
}
