using System;
using System.Collections;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Unity;
using Thrift.Transport;

namespace NetworkProtocol
{
  public partial class CheatService {
    public partial class Client : IDisposable, CheatService.ClientIface {
      /// <summary>
      /// Each public method writes one Call message to oprot_, flushes it asynchronously and reads
      /// the reply from iprot_ inside an engine coroutine. The returned TCall is the only channel
      /// for completion and errors.
      /// </summary>
      protected TProtocol iprot_;
      protected TProtocol oprot_;
      protected int seqid_;

      // Exception handler for calls using the Unity APIs
      public TCallExceptionHandler ExceptionHandler { get; private set; }

      /// <summary>
      /// This is the same object the client reads replies from. Reading from it elsewhere between a
      /// send and its End call would take bytes meant for that reply.
      /// </summary>
      public TProtocol InputProtocol
      {
        get { return iprot_; }
      }

      /// <summary>
      /// This is the same object requests are written to. Each request is fully written here before
      /// its flush begins.
      /// </summary>
      public TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      /// <summary>
      /// Uses one protocol for both reading replies and writing requests.
      /// </summary>
      public Client(TProtocol prot)
        : this(prot, prot)
      {
      }

      /// <summary>
      /// iprot_ and oprot_ may be the same object.
      /// </summary>
      public Client(TProtocol iprot, TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
        // Every call made through this client gets this handler. The private setter keeps it fixed
        // after construction.
        ExceptionHandler = new TCallExceptionHandler();
      }

      #region " IDisposable Support "
      private bool _IsDisposed;

      // IDisposable
      public void Dispose()
      {
        // Passes true so the protocols are disposed.
        Dispose(true);
      }


      /// <summary>
      /// Disposes both protocols at most once, and later calls do nothing. Each protocol must
      /// implement IDisposable or the cast throws.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!this._IsDisposed)
        {
          if (disposing)
          {
            // With the one-argument constructor both fields hold the same protocol, so that object
            // receives Dispose twice and must accept a repeat call.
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
        // This flag is set on every path, including when disposing is false. After that, no later
        // Dispose call releases the protocols.
        this._IsDisposed = true;
      }
      #endregion


      /// <summary>
      /// Serializes the request and starts the flush. It does not wait for the reply.
      /// </summary>
      private IAsyncResult Begin_AddExp(AsyncCallback callback, object state, int amount)
      {
        return send_AddExp(callback, state, amount);
      }

      /// <summary>
      /// Must run only after the flush reports completion. EndFlush raises any flush error first,
      /// and the reply is read only once the whole request has gone out.
      /// </summary>
      private void End_AddExp(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddExp();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddExp( int amount)
      {
        // Each request gets its own call object. Its Exception and completion are how results and
        // errors reach the caller.
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        // Stays null when Begin throws. The coroutine then finds call.Exception set and never
        // dereferences it.
        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddExp(null, null, amount);
        }
        catch (Exception exception)
        {
          // A failure while serializing or starting the flush is stored rather than thrown. The
          // caller still gets a call, and that call completes carrying the error.
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddExp_coroutine(call, asyncResult));
        // The transport must implement ICoroutineController. The cast and the coroutine start sit
        // outside the try, so a failure there is thrown to the caller instead of being stored on
        // the call.
        return call;
      }

      // Coroutine

      private IEnumerator AddExp_coroutine(TCallImpl call, IAsyncResult asyncResult)
      {
        // Records whether the coroutine has already yielded, so the check before Complete adds a
        // yield only when none happened.
        bool yieldedOnce = false;

        // This block is skipped when Begin failed, because asyncResult is null on that path.
        if (call.Exception == null)
        {
          // The first wait is split out from the loop only so it can set yieldedOnce. The loop
          // below keeps polling, with one IsCompleted check each time the coroutine resumes.
          if (!asyncResult.IsCompleted)
          {
            yieldedOnce = true;
            yield return null;
          }

          while (!asyncResult.IsCompleted)
          {
            yield return null;
          }

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddExp(asyncResult);
          }
          catch (Exception exception)
          {
            // Transport errors, protocol errors and TApplicationException from the server all land
            // here. Complete still runs afterwards.
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          // This extra yield runs when Begin failed or when the flush had already completed at the
          // first check. It makes sure at least one yield comes before Complete on every path, so
          // Complete is never reached in the coroutine's first step.
          yield return null;
        }
        // Runs exactly once on every path, success or failure. After this the caller can check
        // Exception.
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddExp(AsyncCallback callback, object state,int amount)
      {
        // The method name string is what the server dispatches on, so it must stay exactly as
        // written. Nothing in this class changes seqid_.
        oprot_.WriteMessageBegin(new TMessage("AddExp", TMessageType.Call, seqid_));
        CheatService.AddExp_args args = new CheatService.AddExp_args();
        args.Amount = amount;
        // The whole message is written into oprot_ before anything is flushed. An exception here
        // propagates to the public method's catch.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Callback and state pass straight through; the public method passes null for both.
        // Completion is detected only by polling IsCompleted.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddExp()
      {
        // Blocks on iprot_ until the reply header arrives. It is reached only from End_AddExp,
        // after the flush has completed.
        TMessage msg = iprot_.ReadMessageBegin();
        // A server-side failure arrives as an Exception message. It is read in full, including
        // ReadMessageEnd, before being thrown, so the input stream is left at the start of the
        // next message.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddExp_result result = new CheatService.AddExp_result();
        // The result carries nothing back to the caller, but it must still be read so the reply
        // body is consumed.
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      /// <summary>
      /// Same send, flush and receive pattern as AddExp; only the message name and arguments
      /// differ.
      /// </summary>
      private IAsyncResult Begin_AddVipPoints(AsyncCallback callback, object state, int amount)
      {
        return send_AddVipPoints(callback, state, amount);
      }

      private void End_AddVipPoints(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddVipPoints();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddVipPoints( int amount)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddVipPoints(null, null, amount);
        }
        catch (Exception exception)
        {
          // As in AddExp, a failure from Begin is stored on the call and the coroutine skips the
          // wait.
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddVipPoints_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator AddVipPoints_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddVipPoints(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddVipPoints(AsyncCallback callback, object state,int amount)
      {
        // The server dispatches on this name, so it must stay exactly as written.
        oprot_.WriteMessageBegin(new TMessage("AddVipPoints", TMessageType.Call, seqid_));
        CheatService.AddVipPoints_args args = new CheatService.AddVipPoints_args();
        args.Amount = amount;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddVipPoints()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // As in recv_AddExp, the exception message is read to its end before throwing.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddVipPoints_result result = new CheatService.AddVipPoints_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_AddCardExp(AsyncCallback callback, object state, int networkId, int amount)
      {
        return send_AddCardExp(callback, state, networkId, amount);
      }

      private void End_AddCardExp(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddCardExp();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddCardExp( int networkId, int amount)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddCardExp(null, null, networkId, amount);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddCardExp_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator AddCardExp_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddCardExp(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddCardExp(AsyncCallback callback, object state,int networkId, int amount)
      {
        // AddCardExp sends networkId and amount together as fields of one args struct, in the same
        // message.
        oprot_.WriteMessageBegin(new TMessage("AddCardExp", TMessageType.Call, seqid_));
        CheatService.AddCardExp_args args = new CheatService.AddCardExp_args();
        args.NetworkId = networkId;
        args.Amount = amount;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddCardExp()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddCardExp_result result = new CheatService.AddCardExp_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_AddSoulGem(AsyncCallback callback, object state, string cardName, int amount)
      {
        return send_AddSoulGem(callback, state, cardName, amount);
      }

      private void End_AddSoulGem(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddSoulGem();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddSoulGem( string cardName, int amount)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddSoulGem(null, null, cardName, amount);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddSoulGem_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator AddSoulGem_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddSoulGem(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddSoulGem(AsyncCallback callback, object state,string cardName, int amount)
      {
        // AddSoulGem sends the card name string together with the amount in one message.
        oprot_.WriteMessageBegin(new TMessage("AddSoulGem", TMessageType.Call, seqid_));
        CheatService.AddSoulGem_args args = new CheatService.AddSoulGem_args();
        args.CardName = cardName;
        args.Amount = amount;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddSoulGem()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddSoulGem_result result = new CheatService.AddSoulGem_result();
        // Read only to consume the reply body; nothing from it is returned.
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_AddItem(AsyncCallback callback, object state, string itemName)
      {
        return send_AddItem(callback, state, itemName);
      }

      private void End_AddItem(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddItem();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddItem( string itemName)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddItem(null, null, itemName);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddItem_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator AddItem_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddItem(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddItem(AsyncCallback callback, object state,string itemName)
      {
        // AddItem sends only the item name, with no amount.
        oprot_.WriteMessageBegin(new TMessage("AddItem", TMessageType.Call, seqid_));
        CheatService.AddItem_args args = new CheatService.AddItem_args();
        args.ItemName = itemName;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddItem()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddItem_result result = new CheatService.AddItem_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_AddCoins(AsyncCallback callback, object state, int amount)
      {
        return send_AddCoins(callback, state, amount);
      }

      private void End_AddCoins(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddCoins();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddCoins( int amount)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddCoins(null, null, amount);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddCoins_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator AddCoins_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddCoins(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddCoins(AsyncCallback callback, object state,int amount)
      {
        oprot_.WriteMessageBegin(new TMessage("AddCoins", TMessageType.Call, seqid_));
        CheatService.AddCoins_args args = new CheatService.AddCoins_args();
        args.Amount = amount;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddCoins()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddCoins_result result = new CheatService.AddCoins_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_OpenNextCampaignLevel(AsyncCallback callback, object state, int mode)
      {
        return send_OpenNextCampaignLevel(callback, state, mode);
      }

      private void End_OpenNextCampaignLevel(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_OpenNextCampaignLevel();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall OpenNextCampaignLevel( int mode)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_OpenNextCampaignLevel(null, null, mode);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(OpenNextCampaignLevel_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator OpenNextCampaignLevel_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_OpenNextCampaignLevel(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_OpenNextCampaignLevel(AsyncCallback callback, object state,int mode)
      {
        // mode is sent as given. How it selects the campaign is decided by the server.
        oprot_.WriteMessageBegin(new TMessage("OpenNextCampaignLevel", TMessageType.Call, seqid_));
        CheatService.OpenNextCampaignLevel_args args = new CheatService.OpenNextCampaignLevel_args();
        args.Mode = mode;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_OpenNextCampaignLevel()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.OpenNextCampaignLevel_result result = new CheatService.OpenNextCampaignLevel_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_CompleteQuest(AsyncCallback callback, object state, NetworkProtocol.Quests.QuestInstance instance)
      {
        return send_CompleteQuest(callback, state, instance);
      }

      private void End_CompleteQuest(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_CompleteQuest();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall CompleteQuest( NetworkProtocol.Quests.QuestInstance instance)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_CompleteQuest(null, null, instance);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(CompleteQuest_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator CompleteQuest_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_CompleteQuest(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_CompleteQuest(AsyncCallback callback, object state,NetworkProtocol.Quests.QuestInstance instance)
      {
        // The quest instance is placed on the args and written as part of them in this one
        // message.
        oprot_.WriteMessageBegin(new TMessage("CompleteQuest", TMessageType.Call, seqid_));
        CheatService.CompleteQuest_args args = new CheatService.CompleteQuest_args();
        args.Instance = instance;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_CompleteQuest()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.CompleteQuest_result result = new CheatService.CompleteQuest_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Returns nothing to the caller; success is reported only by the call completing without
        // an Exception.
        return;
      }

      private IAsyncResult Begin_AddCrystals(AsyncCallback callback, object state, int amount)
      {
        return send_AddCrystals(callback, state, amount);
      }

      private void End_AddCrystals(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddCrystals();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddCrystals( int amount)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddCrystals(null, null, amount);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddCrystals_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator AddCrystals_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddCrystals(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddCrystals(AsyncCallback callback, object state,int amount)
      {
        oprot_.WriteMessageBegin(new TMessage("AddCrystals", TMessageType.Call, seqid_));
        CheatService.AddCrystals_args args = new CheatService.AddCrystals_args();
        args.Amount = amount;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddCrystals()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddCrystals_result result = new CheatService.AddCrystals_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_AddEnegry(AsyncCallback callback, object state, int amount)
      {
        return send_AddEnegry(callback, state, amount);
      }

      private void End_AddEnegry(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddEnegry();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddEnegry( int amount)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddEnegry(null, null, amount);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddEnegry_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator AddEnegry_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddEnegry(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddEnegry(AsyncCallback callback, object state,int amount)
      {
        // The message name and args type keep the spelling AddEnegry. The name sent must equal the
        // server's method name, so it cannot be changed here alone.
        oprot_.WriteMessageBegin(new TMessage("AddEnegry", TMessageType.Call, seqid_));
        CheatService.AddEnegry_args args = new CheatService.AddEnegry_args();
        args.Amount = amount;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddEnegry()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddEnegry_result result = new CheatService.AddEnegry_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_SetSkillPoints(AsyncCallback callback, object state, int amount)
      {
        return send_SetSkillPoints(callback, state, amount);
      }

      private void End_SetSkillPoints(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_SetSkillPoints();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall SetSkillPoints( int amount)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_SetSkillPoints(null, null, amount);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(SetSkillPoints_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator SetSkillPoints_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_SetSkillPoints(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_SetSkillPoints(AsyncCallback callback, object state,int amount)
      {
        // SetSkillPoints sends its value in the same Amount field the Add calls use.
        oprot_.WriteMessageBegin(new TMessage("SetSkillPoints", TMessageType.Call, seqid_));
        CheatService.SetSkillPoints_args args = new CheatService.SetSkillPoints_args();
        args.Amount = amount;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_SetSkillPoints()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.SetSkillPoints_result result = new CheatService.SetSkillPoints_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_AddFriend(AsyncCallback callback, object state, int amount)
      {
        return send_AddFriend(callback, state, amount);
      }

      private void End_AddFriend(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddFriend();
      }

      // Asynchronous, intended to be used as a Unity Coroutine
      // Either wait on .Done, or check .Exception if you want to detect exceptions
      public TCall AddFriend( int amount)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try
        {
           asyncResult = Begin_AddFriend(null, null, amount);
        }
        catch (Exception exception)
        {
          call.Exception = exception;
        }

        ((ICoroutineController)oprot_.Transport).StartCoroutine(AddFriend_coroutine(call, asyncResult));
        return call;
      }

      // Coroutine

      private IEnumerator AddFriend_coroutine(TCallImpl call, IAsyncResult asyncResult)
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

          // Get the result. We need to check the exceptions here...
          try
          {
            End_AddFriend(asyncResult);
          }
          catch (Exception exception)
          {
            call.Exception = exception;
          }
        }

        // We're actually completing the call on the main thread, to make things more friendly.
        // Send/Recv most likely does not need to be run in a thread anyway, but End_Op.. definitely does.
        if (!yieldedOnce)
        {
          yield return null;
        }
        call.Complete();
        yield break;
      }

      // Sending and Receiving

      private IAsyncResult send_AddFriend(AsyncCallback callback, object state,int amount)
      {
        // AddFriend also sends a single int amount.
        oprot_.WriteMessageBegin(new TMessage("AddFriend", TMessageType.Call, seqid_));
        CheatService.AddFriend_args args = new CheatService.AddFriend_args();
        args.Amount = amount;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      private void recv_AddFriend()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CheatService.AddFriend_result result = new CheatService.AddFriend_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      private IAsyncResult Begin_RemoveAccountLevel(AsyncCallback callback, object state, int amount)
      {
        return send_RemoveAccountLevel(callback, state, amount);
      }

      private void End_RemoveAccountLevel(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_RemoveAccountLevel();
      }
    }
  }
}
