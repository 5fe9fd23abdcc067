/*
 * Defines a two-call service that returns a CrusadeAutoTestResponse either for a level or for a
 * level, power and Cards.Deck. It offers two ways of calling it, and both hand back a TCall at
 * once and complete it from a coroutine. LocalClient runs an in-process Iface right away and
 * completes the call one frame later. Client writes a Thrift call message, starts an asynchronous
 * flush, polls it each frame, then reads and unpacks the reply. The nested _args and _result types
 * are the wire structs for those messages; recv_ turns a result's success field into a return
 * value and its error fields into thrown exceptions.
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
  public partial class AutoTestService {

    /// <summary>
    /// Synchronous contract: an implementation returns the response directly or throws. LocalClient
    /// wraps one of these.
    /// </summary>
    public interface Iface {
      CrusadeAutoTestResponse getCrusadeAutoTest(int level);
      CrusadeAutoTestResponse getCrusadeAutoTestForDeck(int level, int power, Cards.Deck deck);
    }

    /// <summary>
    /// Asynchronous contract shared by LocalClient and Client. Each method returns a TCall at once
    /// and sets its Result or Exception before Complete is called.
    /// </summary>
    public interface ClientIface {
      TCall<CrusadeAutoTestResponse> getCrusadeAutoTest(int level);
      TCall<CrusadeAutoTestResponse> getCrusadeAutoTestForDeck(int level, int power, Cards.Deck deck);
    }

    public partial class LocalClient : IDisposable, ClientIface {
      /// <summary>
      /// monoBehaviour must be able to run coroutines, since every call starts its completion
      /// coroutine on it.
      /// </summary>
      public LocalClient(MonoBehaviour monoBehaviour, Iface iface)
      {
        monoBehaviour_ = monoBehaviour;
        // Each client owns one handler, which every TCall it creates receives as
        // ServiceExceptionHandler.
        ExceptionHandler = new TCallExceptionHandler();
        iface_ = iface;
      }

      protected MonoBehaviour monoBehaviour_;
      private Iface iface_;

      public TCallExceptionHandler ExceptionHandler { get; private set; }

      /// <summary>
      /// Holds no disposable resources of its own; the Iface and the MonoBehaviour are left as they
      /// are.
      /// </summary>
      public void Dispose() {
      }

      public TCall<CrusadeAutoTestResponse> getCrusadeAutoTest(int level)
      {
        TCallImpl<CrusadeAutoTestResponse> call = new TCallImpl<CrusadeAutoTestResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        // The Iface method runs synchronously on the caller's thread. Any exception it throws is
        // stored on the call instead of escaping this method.
        try { call.Result = iface_.getCrusadeAutoTest(level); }
        catch (Exception e) { call.Exception = e; }
        // The result is already known, but Complete still runs from the coroutine, which reaches
        // it only after its first yield.
        monoBehaviour_.StartCoroutine(getCrusadeAutoTest_coroutine(call));
        return call;
      }

      private IEnumerator getCrusadeAutoTest_coroutine(TCallImpl<CrusadeAutoTestResponse> call)
      {
        // Waits one frame before completing, so completion does not happen inside the public call
        // itself.
        yield return null;
        call.Complete();
      }

      public TCall<CrusadeAutoTestResponse> getCrusadeAutoTestForDeck(int level, int power, Cards.Deck deck)
      {
        TCallImpl<CrusadeAutoTestResponse> call = new TCallImpl<CrusadeAutoTestResponse>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.getCrusadeAutoTestForDeck(level, power, deck); }
        catch (Exception e) { call.Exception = e; }
        // Uses the same pattern as getCrusadeAutoTest: the result or exception is stored first,
        // and completion waits one frame in the coroutine.
        monoBehaviour_.StartCoroutine(getCrusadeAutoTestForDeck_coroutine(call));
        return call;
      }

      private IEnumerator getCrusadeAutoTestForDeck_coroutine(TCallImpl<CrusadeAutoTestResponse> call)
      {
        yield return null;
        call.Complete();
      }

    }

    public partial class Client : IDisposable, ClientIface {
      /// <summary>
      /// iprot_ reads replies and oprot_ writes calls. seqid_ is placed in the header of each
      /// message sent by the two send_ methods.
      /// </summary>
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
      /// Uses one protocol for both directions, so the same object serves as iprot_ and oprot_.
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
      /// The protocols are disposed only when disposing is true and only on the first such call.
      /// _IsDisposed is set on every call, including those with disposing = false.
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
      /// Begin_ and End_ split a call into a send half and a flush-completion-plus-receive half, in
      /// the IAsyncResult style. callback and state go straight to BeginFlush.
      /// </summary>
      private IAsyncResult Begin_getCrusadeAutoTest(AsyncCallback callback, object state, int level)
      {
        return send_getCrusadeAutoTest(callback, state, level);
      }

      private CrusadeAutoTestResponse End_getCrusadeAutoTest(IAsyncResult asyncResult)
      {
        // EndFlush comes before reading the reply. Any exception from it or from
        // recv_getCrusadeAutoTest propagates to the coroutine's catch.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getCrusadeAutoTest();
      }

      /// <summary>
      /// Returns the TCall at once. If writing the message or starting the flush throws, the
      /// exception is stored and asyncResult stays null; the coroutine sees call.Exception and then
      /// never touches asyncResult.
      /// </summary>
      public TCall<CrusadeAutoTestResponse> getCrusadeAutoTest(int level)
      {
        TCallImpl<CrusadeAutoTestResponse> call = new TCallImpl<CrusadeAutoTestResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        // The coroutine is started even after a send failure, so the call still completes. The
        // cast throws InvalidCastException when oprot_'s transport does not implement
        // ICoroutineController.
        try { asyncResult = Begin_getCrusadeAutoTest(null, null, level); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getCrusadeAutoTest_coroutine(call, asyncResult));
        return call;
      }

      /// <summary>
      /// Polls once per resume until the flush finishes, then receives. Example: a flush that
      /// completes on the third check yields twice, sets yieldedOnce and completes right after
      /// reading. A send that already failed, or a flush complete on the first check, yields once
      /// at the bottom instead, so Complete never runs before the first yield.
      /// </summary>
      private IEnumerator getCrusadeAutoTest_coroutine(TCallImpl<CrusadeAutoTestResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getCrusadeAutoTest(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      private IAsyncResult send_getCrusadeAutoTest(AsyncCallback callback, object state, int level)
      {
        // Writes the message header (method name, Call type, current seqid_), then the argument
        // struct, then the message end. The flush starts only after the whole message has been
        // written to the protocol.
        oprot_.WriteMessageBegin(new TMessage("getCrusadeAutoTest", TMessageType.Call, seqid_));
        getCrusadeAutoTest_args args = new getCrusadeAutoTest_args();
        // Setting Level through the property raises its flag, and that flag is what makes
        // args.Write emit field 1.
        args.Level = level;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads one reply. An Exception-type message is decoded as a TApplicationException and
      /// thrown after its message end is consumed. Otherwise the result flags are checked in a
      /// fixed order: success is returned, then serverErr and then sessionErr is thrown. A reply
      /// with none of the three becomes a MissingResult TApplicationException.
      /// </summary>
      private CrusadeAutoTestResponse recv_getCrusadeAutoTest()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getCrusadeAutoTest_result result = new getCrusadeAutoTest_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getCrusadeAutoTest failed: unknown result");
      }

      private IAsyncResult Begin_getCrusadeAutoTestForDeck(AsyncCallback callback, object state, int level, int power, Cards.Deck deck)
      {
        return send_getCrusadeAutoTestForDeck(callback, state, level, power, deck);
      }

      private CrusadeAutoTestResponse End_getCrusadeAutoTestForDeck(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_getCrusadeAutoTestForDeck();
      }

      /// <summary>
      /// Same flow as getCrusadeAutoTest, with level, power and deck written into
      /// getCrusadeAutoTestForDeck_args.
      /// </summary>
      public TCall<CrusadeAutoTestResponse> getCrusadeAutoTestForDeck(int level, int power, Cards.Deck deck)
      {
        TCallImpl<CrusadeAutoTestResponse> call = new TCallImpl<CrusadeAutoTestResponse>();
        call.ServiceExceptionHandler = this.ExceptionHandler;
        IAsyncResult asyncResult = null;
        try { asyncResult = Begin_getCrusadeAutoTestForDeck(null, null, level, power, deck); }
        catch (Exception exception) { call.Exception = exception; }
        ((ICoroutineController)oprot_.Transport).StartCoroutine(getCrusadeAutoTestForDeck_coroutine(call, asyncResult));
        return call;
      }

      private IEnumerator getCrusadeAutoTestForDeck_coroutine(TCallImpl<CrusadeAutoTestResponse> call, IAsyncResult asyncResult)
      {
        bool yieldedOnce = false;
        if (call.Exception == null)
        {
          while (!asyncResult.IsCompleted) { yieldedOnce = true; yield return null; }
          try { call.Result = End_getCrusadeAutoTestForDeck(asyncResult); }
          catch (Exception exception) { call.Exception = exception; }
        }
        if (!yieldedOnce) { yield return null; }
        call.Complete();
      }

      private IAsyncResult send_getCrusadeAutoTestForDeck(AsyncCallback callback, object state, int level, int power, Cards.Deck deck)
      {
        oprot_.WriteMessageBegin(new TMessage("getCrusadeAutoTestForDeck", TMessageType.Call, seqid_));
        getCrusadeAutoTestForDeck_args args = new getCrusadeAutoTestForDeck_args();
        args.Level = level;
        args.Power = power;
        // Deck is assigned even when null. Its flag is then set, but args.Write skips a null deck,
        // so field 3 is absent from the message.
        args.Deck = deck;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same decoding order as recv_getCrusadeAutoTest, using this method's own result type.
      /// </summary>
      private CrusadeAutoTestResponse recv_getCrusadeAutoTestForDeck()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        getCrusadeAutoTestForDeck_result result = new getCrusadeAutoTestForDeck_result();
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
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getCrusadeAutoTestForDeck failed: unknown result");
      }
    }

    [Serializable]
    public partial class getCrusadeAutoTest_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Argument struct for getCrusadeAutoTest: level travels as i32 field 1 and is written only
      /// when set through Level.
      /// </summary>
      private int _level;
      public int Level { get { return _level; } set { __isset.level = true; _level = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool level;
      }

      /// <summary>
      /// Unknown ids and wrong wire types are skipped, leaving Level and its flag unchanged.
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
              if (field.Type == TType.I32) { Level = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("getCrusadeAutoTest_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.level) {
          field.Name = "level"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Level);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getCrusadeAutoTest_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Reply struct: field 0 is the success value and fields 1 and 2 are the two declared errors.
      /// recv_getCrusadeAutoTest reads it and checks the flags in that order.
      /// </summary>
      private CrusadeAutoTestResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public CrusadeAutoTestResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
            // Id 0 is the return value. Each field that arrives is assigned through its setter and
            // so raises its own flag.
            case 0:
              if (field.Type == TType.Struct) {
                Success = new CrusadeAutoTestResponse();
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
        TStruct struc = new TStruct("getCrusadeAutoTest_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The else-if chain writes at most one field, preferring success, then serverErr, then
        // sessionErr. A result with all three null or unflagged writes only the stop marker, which
        // recv_getCrusadeAutoTest reports as MissingResult.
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
    public partial class getCrusadeAutoTestForDeck_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Argument struct for getCrusadeAutoTestForDeck: level is i32 id 1, power is i32 id 2 and
      /// deck is struct id 3.
      /// </summary>
      private int _level;
      private int _power;
      private Cards.Deck _deck;
      public int Level { get { return _level; } set { __isset.level = true; _level = value; } }
      public int Power { get { return _power; } set { __isset.power = true; _power = value; } }
      public Cards.Deck Deck { get { return _deck; } set { __isset.deck = true; _deck = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool level;
        public bool power;
        public bool deck;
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
              if (field.Type == TType.I32) { Level = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.I32) { Power = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 3:
              // A new Cards.Deck decodes its own struct from the same protocol.
              if (field.Type == TType.Struct) {
                Deck = new Cards.Deck();
                Deck.Read(iprot);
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
        TStruct struc = new TStruct("getCrusadeAutoTestForDeck_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.level) {
          field.Name = "level"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Level);
          oprot.WriteFieldEnd();
        }
        if (__isset.power) {
          field.Name = "power"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Power);
          oprot.WriteFieldEnd();
        }
        // A flagged but null Deck is left out, as is each null reference field in this file's
        // Write methods.
        if (Deck != null && __isset.deck) {
          field.Name = "deck"; field.Type = TType.Struct; field.ID = 3;
          oprot.WriteFieldBegin(field);
          Deck.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class getCrusadeAutoTestForDeck_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Same shape as getCrusadeAutoTest_result; recv_getCrusadeAutoTestForDeck reads it.
      /// </summary>
      private CrusadeAutoTestResponse _success;
      private ServerError _serverErr;
      private SessionError _sessionErr;
      public CrusadeAutoTestResponse Success { get { return _success; } set { __isset.success = true; _success = value; } }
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
                Success = new CrusadeAutoTestResponse();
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
        TStruct struc = new TStruct("getCrusadeAutoTestForDeck_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Same precedence as in getCrusadeAutoTest_result: at most one of the three fields is
        // written, with success first.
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
