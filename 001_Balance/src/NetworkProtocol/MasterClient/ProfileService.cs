/*
 * Defines a remote profile service over Thrift. Iface lists its five calls, Processor answers them
 * on the serving side, and Client makes them on the calling side. One args struct and one result
 * struct per call carry the values. A call goes from Client.send_X, which writes a Call message
 * holding X_args and flushes, to Processor, which finds the handler by message name. The handler
 * runs the Iface implementation and writes X_result as a Reply. Client.recv_X reads that reply and
 * returns the success value or throws the declared BalanceSwitchError. Any other server-side
 * exception comes back as a TApplicationException, which recv_X rethrows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace NetworkProtocol.MasterClient
{
  public partial class ProfileService {

    /// <summary>
    /// The contract Processor calls into and Client implements by remote calls. Ping and
    /// RefreshBalanceFiles declare no BalanceSwitchError, so their results have no error field.
    /// </summary>
    public interface Iface {
      Server.ProfileState CreateProfileFromBalance(string balanceVersion);
      CreateBotResult createBot(string balanceVersion, int rank);
      string Ping();
      void RefreshBalanceFiles();
      TransactionsApplyResult ApplyTransactionsToProfile(Server.ServerProfile serverProfile, Server.Transactions.TransactionsBatch transactionsBatch);
    }

    /// <summary>
    /// Dispatches each incoming call by method name to one of the X_Process handlers below. The map
    /// is filled once in the constructor.
    /// </summary>
    public class Processor : TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        // Keys must equal the names Client writes in its Call headers, including the lower-case
        // createBot. Any other name is answered as an unknown method.
        processMap_["CreateProfileFromBalance"] = CreateProfileFromBalance_Process;
        processMap_["createBot"] = createBot_Process;
        processMap_["Ping"] = Ping_Process;
        processMap_["RefreshBalanceFiles"] = RefreshBalanceFiles_Process;
        processMap_["ApplyTransactionsToProfile"] = ApplyTransactionsToProfile_Process;
      }

      /// <summary>
      /// A handler reads the rest of the call from iprot, whose message Process has already begun,
      /// and writes the whole reply to oprot.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Protected, so a subclass can add or replace entries.
      /// </summary>
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Runs one call read from iprot and writes its reply to oprot. A call of a method this
      /// service does not have is answered with an exception and gives false.
      /// </summary>
      public bool Process(TProtocol iprot, TProtocol oprot)
      {
        try
        {
          // The header names the method and carries the sequence id that every reply, error or
          // not, echoes back.
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          processMap_.TryGetValue(msg.Name, out fn);
          // The unread argument struct is skipped and the message closed before replying. This
          // keeps the input aligned for the next message on the same connection.
          if (fn == null) {
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The error reply reuses the caller's method name and sequence id, so the client reads
            // it as the answer to its own call.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return false;
          }
          // Only an IOException is turned into false below; anything else a handler throws leaves
          // Process as an exception.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // A stream IOException while reading or writing gives false instead of throwing.
          return false;
        }
        return true;
      }

      /// <summary>
      /// The arguments are read and the incoming message closed before the service runs, so a
      /// failed read never reaches the implementation. A BalanceSwitchError becomes a normal Reply,
      /// while any other exception becomes an InternalError message.
      /// </summary>
      public void CreateProfileFromBalance_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        CreateProfileFromBalance_args args = new CreateProfileFromBalance_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        CreateProfileFromBalance_result result = new CreateProfileFromBalance_result();
        try {
          try {
            result.Success = iface_.CreateProfileFromBalance(args.BalanceVersion);
          } catch (BalanceSwitchError balanceSwitchErr) {
            result.BalanceSwitchErr = balanceSwitchErr;
          }
          // If the implementation returns null, Success is marked but its Write skips a null
          // value. The reply then holds no field, and Client reports MissingResult.
          oprot.WriteMessageBegin(new TMessage("CreateProfileFromBalance", TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (TTransportException) {
          throw;
        } catch (Exception ex) {
          // Only the message text crosses the wire; the client sees InternalError without the
          // original exception type.
          TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.InternalError, ex.Message);
          oprot.WriteMessageBegin(new TMessage("CreateProfileFromBalance", TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        // Closes whichever message was begun, Reply or Exception, and then sends it.
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same shape as the handler above, with Rank also passed. A call without a rank field
      /// reaches the implementation with 0, the int default, because args.Read leaves it unset.
      /// </summary>
      public void createBot_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        createBot_args args = new createBot_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        createBot_result result = new createBot_result();
        try {
          try {
            result.Success = iface_.createBot(args.BalanceVersion, args.Rank);
          } catch (BalanceSwitchError balanceSwitchErr) {
            result.BalanceSwitchErr = balanceSwitchErr;
          }
          oprot.WriteMessageBegin(new TMessage("createBot", TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (TTransportException) {
          throw;
        } catch (Exception ex) {
          TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.InternalError, ex.Message);
          oprot.WriteMessageBegin(new TMessage("createBot", TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Ping has no declared error, so every exception from the implementation, other than a
      /// transport one, becomes an InternalError reply.
      /// </summary>
      public void Ping_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        Ping_args args = new Ping_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        Ping_result result = new Ping_result();
        try {
          result.Success = iface_.Ping();
          oprot.WriteMessageBegin(new TMessage("Ping", TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (TTransportException) {
          throw;
        } catch (Exception ex) {
          TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.InternalError, ex.Message);
          oprot.WriteMessageBegin(new TMessage("Ping", TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A void call: the Reply carries an empty result struct, which tells the client the refresh
      /// ended without an exception.
      /// </summary>
      public void RefreshBalanceFiles_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        RefreshBalanceFiles_args args = new RefreshBalanceFiles_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        RefreshBalanceFiles_result result = new RefreshBalanceFiles_result();
        try {
          iface_.RefreshBalanceFiles();
          oprot.WriteMessageBegin(new TMessage("RefreshBalanceFiles", TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (TTransportException) {
          throw;
        } catch (Exception ex) {
          TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.InternalError, ex.Message);
          oprot.WriteMessageBegin(new TMessage("RefreshBalanceFiles", TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A profile or batch left out of the call reaches the implementation as null, since
      /// args.Read only assigns fields it finds.
      /// </summary>
      public void ApplyTransactionsToProfile_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ApplyTransactionsToProfile_args args = new ApplyTransactionsToProfile_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ApplyTransactionsToProfile_result result = new ApplyTransactionsToProfile_result();
        try {
          try {
            result.Success = iface_.ApplyTransactionsToProfile(args.ServerProfile, args.TransactionsBatch);
          } catch (BalanceSwitchError balanceSwitchErr) {
            result.BalanceSwitchErr = balanceSwitchErr;
          }
          oprot.WriteMessageBegin(new TMessage("ApplyTransactionsToProfile", TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (TTransportException) {
          throw;
        } catch (Exception ex) {
          TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.InternalError, ex.Message);
          oprot.WriteMessageBegin(new TMessage("ApplyTransactionsToProfile", TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    /// <summary>
    /// Implements Iface by remote calls. Each method is send_X followed by recv_X, and both halves
    /// are public, so a caller may send a call and collect its reply separately.
    /// </summary>
    public class Client : IDisposable, Iface {
      /// <summary>
      /// Reads and writes through the same protocol object.
      /// </summary>
      public Client(TProtocol prot) : this(prot, prot)
      {
      }

      public Client(TProtocol iprot, TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected TProtocol iprot_;
      protected TProtocol oprot_;
      /// <summary>
      /// Sent in each Call header. recv_X never compares it with the reply's id, so replies are
      /// matched to calls only by their order on the connection.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Disposes both fields, which are one object when the client was built from a single
      /// protocol.
      /// </summary>
      public void Dispose()
      {
        iprot_.Dispose();
        oprot_.Dispose();
      }

      public Server.ProfileState CreateProfileFromBalance(string balanceVersion)
      {
        send_CreateProfileFromBalance(balanceVersion);
        return recv_CreateProfileFromBalance();
      }

      /// <summary>
      /// Flushes at the end, so the whole request has left before recv_CreateProfileFromBalance
      /// blocks on the reply.
      /// </summary>
      public void send_CreateProfileFromBalance(string balanceVersion)
      {
        oprot_.WriteMessageBegin(new TMessage("CreateProfileFromBalance", TMessageType.Call, seqid_));
        CreateProfileFromBalance_args args = new CreateProfileFromBalance_args();
        args.BalanceVersion = balanceVersion;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Server.ProfileState recv_CreateProfileFromBalance()
      {
        // An Exception message, such as UnknownMethod or InternalError from Processor, is read,
        // closed, and thrown as TApplicationException.
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CreateProfileFromBalance_result result = new CreateProfileFromBalance_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked first. A reply with neither field, as when the server returned null,
        // falls through to MissingResult.
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.balanceSwitchErr) {
          // The declared error is thrown as the object that was read, so callers can catch
          // BalanceSwitchError by type.
          throw result.BalanceSwitchErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "CreateProfileFromBalance failed: unknown result");
      }

      public CreateBotResult createBot(string balanceVersion, int rank)
      {
        send_createBot(balanceVersion, rank);
        return recv_createBot();
      }

      /// <summary>
      /// Rank is always sent, including 0, because its setter marks it set; only BalanceVersion can
      /// be left out, when null.
      /// </summary>
      public void send_createBot(string balanceVersion, int rank)
      {
        oprot_.WriteMessageBegin(new TMessage("createBot", TMessageType.Call, seqid_));
        createBot_args args = new createBot_args();
        args.BalanceVersion = balanceVersion;
        args.Rank = rank;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public CreateBotResult recv_createBot()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        createBot_result result = new createBot_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.balanceSwitchErr) {
          throw result.BalanceSwitchErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "createBot failed: unknown result");
      }

      public string Ping()
      {
        send_Ping();
        return recv_Ping();
      }

      public void send_Ping()
      {
        oprot_.WriteMessageBegin(new TMessage("Ping", TMessageType.Call, seqid_));
        Ping_args args = new Ping_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// With no declared error, a reply without a success string, for example a null Ping result
      /// on the server, ends in MissingResult.
      /// </summary>
      public string recv_Ping()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        Ping_result result = new Ping_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Ping failed: unknown result");
      }

      public void RefreshBalanceFiles()
      {
        send_RefreshBalanceFiles();
        recv_RefreshBalanceFiles();
      }

      public void send_RefreshBalanceFiles()
      {
        oprot_.WriteMessageBegin(new TMessage("RefreshBalanceFiles", TMessageType.Call, seqid_));
        RefreshBalanceFiles_args args = new RefreshBalanceFiles_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// There is no value to check: any Reply counts as success, and only an Exception message
      /// throws.
      /// </summary>
      public void recv_RefreshBalanceFiles()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        RefreshBalanceFiles_result result = new RefreshBalanceFiles_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      /// <summary>
      /// Only serializes the passed profile and batch into the call; this method does not assign to
      /// either object.
      /// </summary>
      public TransactionsApplyResult ApplyTransactionsToProfile(Server.ServerProfile serverProfile, Server.Transactions.TransactionsBatch transactionsBatch)
      {
        send_ApplyTransactionsToProfile(serverProfile, transactionsBatch);
        return recv_ApplyTransactionsToProfile();
      }

      public void send_ApplyTransactionsToProfile(Server.ServerProfile serverProfile, Server.Transactions.TransactionsBatch transactionsBatch)
      {
        oprot_.WriteMessageBegin(new TMessage("ApplyTransactionsToProfile", TMessageType.Call, seqid_));
        ApplyTransactionsToProfile_args args = new ApplyTransactionsToProfile_args();
        args.ServerProfile = serverProfile;
        args.TransactionsBatch = transactionsBatch;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public TransactionsApplyResult recv_ApplyTransactionsToProfile()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ApplyTransactionsToProfile_result result = new ApplyTransactionsToProfile_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.balanceSwitchErr) {
          throw result.BalanceSwitchErr;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ApplyTransactionsToProfile failed: unknown result");
      }
    }

    [Serializable]
    public partial class CreateProfileFromBalance_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Also used by the server to read the argument; a call without field 1 leaves BalanceVersion
      /// null.
      /// </summary>
      private string _balanceVersion;
      /// <summary>
      /// Assigning through the setter marks the field even for null; Write still omits a null
      /// value.
      /// </summary>
      public string BalanceVersion { get { return _balanceVersion; } set { __isset.balanceVersion = true; _balanceVersion = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool balanceVersion;
      }

      /// <summary>
      /// Unknown ids and fields of an unexpected type are skipped, so a call carrying extra fields
      /// still parses.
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
              if (field.Type == TType.String) { BalanceVersion = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("CreateProfileFromBalance_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (BalanceVersion != null && __isset.balanceVersion) {
          field.Name = "balanceVersion"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(BalanceVersion);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class CreateProfileFromBalance_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Holds either the returned profile at id 0 or the declared error at id 1, the ids Read
      /// expects below.
      /// </summary>
      private Server.ProfileState _success;
      private BalanceSwitchError _balanceSwitchErr;
      public Server.ProfileState Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public BalanceSwitchError BalanceSwitchErr { get { return _balanceSwitchErr; } set { __isset.balanceSwitchErr = true; _balanceSwitchErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool balanceSwitchErr;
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
                // A fresh object is made before reading, so a repeated field replaces the earlier
                // one.
                Success = new Server.ProfileState();
                Success.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) {
                BalanceSwitchErr = new BalanceSwitchError();
                BalanceSwitchErr.Read(iprot);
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
        TStruct struc = new TStruct("CreateProfileFromBalance_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Success is tested first, and the error is only an else branch: if both are set, only
        // Success is written.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.Struct; field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        else if (BalanceSwitchErr != null && __isset.balanceSwitchErr) {
          field.Name = "balanceSwitchErr"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          BalanceSwitchErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class createBot_args : TAbstractBase, TBase
    {
      private string _balanceVersion;
      private int _rank;
      public string BalanceVersion { get { return _balanceVersion; } set { __isset.balanceVersion = true; _balanceVersion = value; } }
      /// <summary>
      /// An int cannot be null, so whether Rank is present depends on its flag alone.
      /// </summary>
      public int Rank { get { return _rank; } set { __isset.rank = true; _rank = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool balanceVersion;
        public bool rank;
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
              if (field.Type == TType.String) { BalanceVersion = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              // A rank sent with another type is skipped, leaving Rank at 0 and unmarked.
              if (field.Type == TType.I32) { Rank = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("createBot_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (BalanceVersion != null && __isset.balanceVersion) {
          field.Name = "balanceVersion"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(BalanceVersion);
          oprot.WriteFieldEnd();
        }
        // A Rank never assigned is not written, and the server then reads it as 0.
        if (__isset.rank) {
          field.Name = "rank"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Rank);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class createBot_result : TAbstractBase, TBase
    {
      private CreateBotResult _success;
      private BalanceSwitchError _balanceSwitchErr;
      public CreateBotResult Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public BalanceSwitchError BalanceSwitchErr { get { return _balanceSwitchErr; } set { __isset.balanceSwitchErr = true; _balanceSwitchErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool balanceSwitchErr;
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
                Success = new CreateBotResult();
                Success.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) {
                BalanceSwitchErr = new BalanceSwitchError();
                BalanceSwitchErr.Read(iprot);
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
        TStruct struc = new TStruct("createBot_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.Struct; field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        else if (BalanceSwitchErr != null && __isset.balanceSwitchErr) {
          field.Name = "balanceSwitchErr"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          BalanceSwitchErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class Ping_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Ping takes no arguments, so the whole struct is skipped, and any field a caller sent is
      /// discarded.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        // The struct is just a stop marker.
        oprot.WriteStructBegin(new TStruct("Ping_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class Ping_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Ping's reply is a single string at id 0.
      /// </summary>
      private string _success;
      public string Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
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
              if (field.Type == TType.String) { Success = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("Ping_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.String; field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Success);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class RefreshBalanceFiles_args : TAbstractBase, TBase
    {
      /// <summary>
      /// As with Ping, the struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RefreshBalanceFiles_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class RefreshBalanceFiles_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Skipping the struct means the client accepts any reply body without looking at it.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// The empty struct is the whole Reply for this void call.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RefreshBalanceFiles_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ApplyTransactionsToProfile_args : TAbstractBase, TBase
    {
      /// <summary>
      /// The server receives these as Read left them, null for a field the caller omitted.
      /// </summary>
      private Server.ServerProfile _serverProfile;
      private Server.Transactions.TransactionsBatch _transactionsBatch;
      public Server.ServerProfile ServerProfile { get { return _serverProfile; } set { __isset.serverProfile = true; _serverProfile = value; } }
      public Server.Transactions.TransactionsBatch TransactionsBatch { get { return _transactionsBatch; } set { __isset.transactionsBatch = true; _transactionsBatch = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool serverProfile;
        public bool transactionsBatch;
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
                ServerProfile = new Server.ServerProfile();
                ServerProfile.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Struct) {
                TransactionsBatch = new Server.Transactions.TransactionsBatch();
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

      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ApplyTransactionsToProfile_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each field is written on its own; a null profile or batch is just absent, not an error.
        if (ServerProfile != null && __isset.serverProfile) {
          field.Name = "serverProfile"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          ServerProfile.Write(oprot);
          oprot.WriteFieldEnd();
        }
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
    public partial class ApplyTransactionsToProfile_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Same either-or layout as the other result structs, with a TransactionsApplyResult as the
      /// value.
      /// </summary>
      private TransactionsApplyResult _success;
      private BalanceSwitchError _balanceSwitchErr;
      public TransactionsApplyResult Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public BalanceSwitchError BalanceSwitchErr { get { return _balanceSwitchErr; } set { __isset.balanceSwitchErr = true; _balanceSwitchErr = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool balanceSwitchErr;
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
                Success = new TransactionsApplyResult();
                Success.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == TType.Struct) {
                BalanceSwitchErr = new BalanceSwitchError();
                BalanceSwitchErr.Read(iprot);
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
        TStruct struc = new TStruct("ApplyTransactionsToProfile_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // As in the other results, Success takes precedence over BalanceSwitchErr.
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.Struct; field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        else if (BalanceSwitchErr != null && __isset.balanceSwitchErr) {
          field.Name = "balanceSwitchErr"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          BalanceSwitchErr.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // The stop marker is written even when no field was. That gives an empty struct, which
        // Client reports as MissingResult.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }
  }
}
