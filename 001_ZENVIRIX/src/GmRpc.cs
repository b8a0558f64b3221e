/*
 * Carries four account-administration calls between a caller and a handler over Thrift, with both
 * ends defined together. On the calling side, Client writes each call's arguments as an _args
 * struct to the output protocol and flushes it. It then reads the matching _result struct from the
 * input protocol and turns a server-reported error into a thrown exception. On the serving side,
 * Processor reads a message name and looks it up in a table filled in its constructor. It decodes
 * the _args struct, invokes an Iface implementation and writes back a _result struct holding
 * either the return value or a caught Hwal2Exception. Every _args and _result class records which
 * fields were assigned through Isset flags, and Write consults those flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
/// <summary>
/// Groups the service contract, its client proxy, its dispatcher and the per-call wire structs, so
/// each is reached as a nested type such as GmRpc.Client or GmRpc.GmClearPresence_args.
/// </summary>
public class GmRpc {
  /// <summary>
  /// Contract implemented twice: Client implements it by sending requests, and the object handed to
  /// Processor implements it by doing the work. A Hwal2Exception thrown by the serving
  /// implementation travels back in the result struct and is rethrown by Client.
  /// </summary>
  public interface Iface {
    /// <summary>
    /// The only call here with a return value; the other three report just completion or a
    /// Hwal2Exception.
    /// </summary>
    long GmGetAccountId(string nick);
    void GmSetBotMatchingData(long accountid, bool on, long target, string aicontrol, string aiaccuracy);
    void GmClearPresence(long accountid);
    void GmFinishedTutorial(long accountid, bool on);
  }

  /// <summary>
  /// Each call follows the same order: send_X writes the message and begins a flush, then End_X
  /// finishes the flush and reads the reply in recv_X. Request and reply go through the two
  /// protocol fields with no coordination between calls, so calls on one instance should not
  /// overlap.
  /// </summary>
  public class Client : IDisposable, GmRpc.Iface {
    /// <summary>
    /// Optional recorder; when set, each callback overload reports the received result or failure
    /// to it, with a flag that is false only for GmGetAccountId, the one call with a return value.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// Optional replay server; when set, each callback overload registers its callback with it,
    /// keyed by the result type, before the request is written.
    /// </summary>
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses one protocol object for both reading replies and writing requests; omitting the
    /// recorder and replay server leaves them null, which turns both hooks off.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler)
    {
    }
    /// <summary>
    /// Stores both hooks and both protocols as given; null protocols are not rejected here and fail
    /// only when a call is made.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// Protocol that replies are read from in every recv_ method.
    /// </summary>
    protected TProtocol iprot_;
    /// <summary>
    /// Protocol that every send_ method writes the call header and args struct to.
    /// </summary>
    protected TProtocol oprot_;
    /// <summary>
    /// Sequence id written into every outgoing message header; the methods in this class only read
    /// it, and its default is 0.
    /// </summary>
    protected int seqid_;

    public TProtocol InputProtocol {
      get { return iprot_; }
    }
    public TProtocol OutputProtocol {
      get { return oprot_; }
    }


    #region " IDisposable Support "
    /// <summary>
    /// Makes Dispose(bool) run its release step at most once; it is set after that step, whether or
    /// not disposing was true.
    /// </summary>
    private bool _IsDisposed;

    // IDisposable
    public void Dispose() {
      // Calls the virtual overload with true, so the protocols are released.
      Dispose(true);
    }


    /// <summary>
    /// Releases the input and output protocols only when disposing is true and this instance has
    /// not been disposed before; a later call does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!this._IsDisposed) {
        if (disposing) {
          if (iprot_ != null) {
            (iprot_ as IDisposable).Dispose();
          }
          if (oprot_ != null) {
            (oprot_ as IDisposable).Dispose();
          }
        }
      }
      this._IsDisposed = true;
    }
    #endregion



    /// <summary>
    /// Starts the call by writing and flushing the request; the reply is read later, in
    /// End_GmGetAccountId.
    /// </summary>
    public IAsyncResult Begin_GmGetAccountId(AsyncCallback callback, object state, String nick) {
      return send_GmGetAccountId(callback, state, nick);
    }
    /// <summary>
    /// Finishes the flush started by Begin_GmGetAccountId, then reads the reply synchronously
    /// through recv_GmGetAccountId. A null asyncResult gives a null result in place of a read.
    /// </summary>
    public GmRpc.GmGetAccountId_result End_GmGetAccountId(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GmGetAccountId();
    }

    /// <summary>
    /// Blocking form that satisfies Iface: it begins without a callback and ends at once, so the
    /// caller waits for the reply. Any TApplicationException or Hwal2Exception thrown by
    /// recv_GmGetAccountId propagates out of here.
    /// </summary>
    public long GmGetAccountId(String nick) {
      IAsyncResult asyncResult = Begin_GmGetAccountId(null, null, nick);
      return End_GmGetAccountId(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback gets the account id and null on success, or 0 and the
    /// exception on failure. A failure inside the flush callback is caught there. A failure thrown
    /// synchronously while registering or sending is caught by the outer try and reported once at
    /// the end.
    /// </summary>
    public void GmGetAccountId(String nick, Action<Int64, System.Exception> resultCallback) {
      // Set by the flush callback, so the fallback at the end does not invoke resultCallback a
      // second time.
      var callbacked = false;
      GmRpc.GmGetAccountId_result result = null;
      System.Exception resultException = null;

      try {
        // Registration is keyed by the result type and happens before the request is written.
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GmRpc.GmGetAccountId_result));
        }

        Begin_GmGetAccountId(
        (ar) => {
          // Set first. For example, if BeginFlush runs this callback synchronously and
          // End_GmGetAccountId throws, this lambda fills resultException. Then callbacked being
          // true keeps the check at the bottom from calling resultCallback again.
          callbacked = true;
          try {
            result = End_GmGetAccountId(ar);
          }
          catch (System.Exception ex) {
            resultException = ex;
          }

          if (returnHooker_ != null) {
            // The recorder sees the decoded result, or null, and any exception before the caller's
            // callback runs.
            returnHooker_.OnRecvResponseHooked(typeof(GmRpc.GmGetAccountId_result), result, false, resultException);
          }

          // A failed End leaves result null, so the caller receives 0 alongside the exception,
          // never a partial value.
          resultCallback((result == null) ? 0 : result.Success, resultException);
        }
        , null
        , nick);
      }
      catch (System.Exception ex) {
        resultException = ex;
      }

      // Reached only for a synchronous throw from registration, send_GmGetAccountId or BeginFlush.
      // result is still null there, so the callback receives 0.
      if (resultException != null && !callbacked) {
        resultCallback((result == null) ? 0 : result.Success, resultException);
      }
    }

    /// <summary>
    /// Writes the call header with the method name and seqid_, then the args struct, then ends the
    /// message. The returned IAsyncResult is the transport's flush, which End_ later completes.
    /// </summary>
    public IAsyncResult send_GmGetAccountId(AsyncCallback callback, object state, String nick) {
      oprot_.WriteMessageBegin(new TMessage("GmGetAccountId", TMessageType.Call, seqid_));
      GmGetAccountId_args args = new GmGetAccountId_args();
      // Assigning through the property sets __isset.nick, which the args Write needs before it
      // will emit the field.
      args.Nick = nick;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply and settles its outcome in a fixed order. A message of type Exception
    /// becomes a thrown TApplicationException. Otherwise the result struct is decoded, and a set
    /// success value wins over a set Hwal2Exception. If neither is set, MissingResult is thrown.
    /// The reply header's name and sequence id are not compared with the request.
    /// </summary>
    public GmRpc.GmGetAccountId_result recv_GmGetAccountId() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // The message is ended before throwing, so the protocol is past this reply when the
        // exception reaches the caller.
        iprot_.ReadMessageEnd();
        throw x;
      }
      GmGetAccountId_result result = new GmGetAccountId_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Checked before ex, matching the result Write, which emits Success in preference to Ex.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) { throw result.Ex; }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GmGetAccountId failed: unknown result");
    }

    /// <summary>
    /// Starts the call by writing all five arguments and beginning the flush; the reply is read in
    /// End_GmSetBotMatchingData.
    /// </summary>
    public IAsyncResult Begin_GmSetBotMatchingData(AsyncCallback callback, object state, long accountid, bool on, long target, string aicontrol, string aiaccuracy) {
      return send_GmSetBotMatchingData(callback, state, accountid, on, target, aicontrol, aiaccuracy);
    }
    /// <summary>
    /// Finishes the flush, then reads the reply synchronously; a null asyncResult gives null.
    /// </summary>
    public GmRpc.GmSetBotMatchingData_result End_GmSetBotMatchingData(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GmSetBotMatchingData();
    }

    /// <summary>
    /// Blocking form: it returns normally on success and lets a TApplicationException or
    /// Hwal2Exception from the reply propagate.
    /// </summary>
    public void GmSetBotMatchingData(long accountid, bool on, long target, string aicontrol, string aiaccuracy) {
      IAsyncResult asyncResult = Begin_GmSetBotMatchingData(null, null, accountid, on, target, aicontrol, aiaccuracy);
      End_GmSetBotMatchingData(asyncResult);
    }

    /// <summary>
    /// Same flow as the GmGetAccountId callback overload, but resultCallback receives only the
    /// exception, which is null when the reply carried no Hwal2Exception. The fallback at the end
    /// fires only for a synchronous throw before the flush callback ran.
    /// </summary>
    public void GmSetBotMatchingData(long accountid, bool on, long target, string aicontrol, string aiaccuracy, Action<System.Exception> resultCallback) {
      var callbacked = false;
      GmRpc.GmSetBotMatchingData_result result = null;
      System.Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GmRpc.GmSetBotMatchingData_result));
        }

        Begin_GmSetBotMatchingData(
        (ar) => {
          // Set before End runs, so an exception from End is reported here and not again by the
          // fallback.
          callbacked = true;
          try {
            result = End_GmSetBotMatchingData(ar);
          }
          catch (System.Exception ex) {
            resultException = ex;
          }

          if (returnHooker_ != null) {
            // true tells the recorder this call has no return value.
            returnHooker_.OnRecvResponseHooked(typeof(GmRpc.GmSetBotMatchingData_result), result, true, resultException);
          }

          resultCallback(resultException);
        }
        , null
        , accountid, on, target, aicontrol, aiaccuracy);
      }
      catch (System.Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Each argument is assigned through its property, so all five Isset flags are set. aicontrol
    /// and aiaccuracy are still left out of the message when null, because the args Write also
    /// checks for null.
    /// </summary>
    public IAsyncResult send_GmSetBotMatchingData(AsyncCallback callback, object state, long accountid, bool on, long target, string aicontrol, string aiaccuracy) {
      oprot_.WriteMessageBegin(new TMessage("GmSetBotMatchingData", TMessageType.Call, seqid_));
      GmSetBotMatchingData_args args = new GmSetBotMatchingData_args();
      args.Accountid = accountid;
      args.On = on;
      args.Target = target;
      args.Aicontrol = aicontrol;
      args.Aiaccuracy = aiaccuracy;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// With no return value, a decoded result without a Hwal2Exception means success and is
    /// returned as is, so there is no MissingResult case. A reply of type Exception is still
    /// rethrown as TApplicationException.
    /// </summary>
    public GmRpc.GmSetBotMatchingData_result recv_GmSetBotMatchingData() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GmSetBotMatchingData_result result = new GmSetBotMatchingData_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

    /// <summary>
    /// Starts the call by writing accountid and beginning the flush; the reply is read in
    /// End_GmClearPresence.
    /// </summary>
    public IAsyncResult Begin_GmClearPresence(AsyncCallback callback, object state, long accountid) {
      return send_GmClearPresence(callback, state, accountid);
    }
    /// <summary>
    /// Finishes the flush, then reads the reply synchronously; a null asyncResult gives null.
    /// </summary>
    public GmRpc.GmClearPresence_result End_GmClearPresence(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GmClearPresence();
    }

    /// <summary>
    /// Blocking form: it returns on success and lets exceptions from the reply propagate.
    /// </summary>
    public void GmClearPresence(long accountid) {
      IAsyncResult asyncResult = Begin_GmClearPresence(null, null, accountid);
      End_GmClearPresence(asyncResult);
    }

    /// <summary>
    /// Callback form with the same once-only reporting as the other overloads; resultCallback
    /// receives null on success or the exception raised while sending or reading.
    /// </summary>
    public void GmClearPresence(long accountid, Action<System.Exception> resultCallback) {
      var callbacked = false;
      GmRpc.GmClearPresence_result result = null;
      System.Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GmRpc.GmClearPresence_result));
        }

        Begin_GmClearPresence(
        (ar) => {
          // Marks that the flush callback ran, which disables the fallback report at the end.
          callbacked = true;
          try {
            result = End_GmClearPresence(ar);
          }
          catch (System.Exception ex) {
            resultException = ex;
          }

          if (returnHooker_ != null) {
            // true tells the recorder this call has no return value.
            returnHooker_.OnRecvResponseHooked(typeof(GmRpc.GmClearPresence_result), result, true, resultException);
          }

          resultCallback(resultException);
        }
        , null
        , accountid);
      }
      catch (System.Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the header, an args struct with accountid as field 1, and the message end, then
    /// begins the flush.
    /// </summary>
    public IAsyncResult send_GmClearPresence(AsyncCallback callback, object state, long accountid) {
      oprot_.WriteMessageBegin(new TMessage("GmClearPresence", TMessageType.Call, seqid_));
      GmClearPresence_args args = new GmClearPresence_args();
      args.Accountid = accountid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Rethrows a TApplicationException reply or a decoded Hwal2Exception; any other decoded result
    /// counts as success.
    /// </summary>
    public GmRpc.GmClearPresence_result recv_GmClearPresence() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GmClearPresence_result result = new GmClearPresence_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

    /// <summary>
    /// Starts the call by writing accountid and on and beginning the flush; the reply is read in
    /// End_GmFinishedTutorial.
    /// </summary>
    public IAsyncResult Begin_GmFinishedTutorial(AsyncCallback callback, object state, long accountid, bool on) {
      return send_GmFinishedTutorial(callback, state, accountid, on);
    }
    /// <summary>
    /// Finishes the flush, then reads the reply synchronously; a null asyncResult gives null.
    /// </summary>
    public GmRpc.GmFinishedTutorial_result End_GmFinishedTutorial(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GmFinishedTutorial();
    }

    /// <summary>
    /// Blocking form: it returns on success and lets exceptions from the reply propagate.
    /// </summary>
    public void GmFinishedTutorial(long accountid, bool on) {
      IAsyncResult asyncResult = Begin_GmFinishedTutorial(null, null, accountid, on);
      End_GmFinishedTutorial(asyncResult);
    }

    /// <summary>
    /// Callback form with the same once-only reporting: null on success, otherwise the exception
    /// from sending or reading.
    /// </summary>
    public void GmFinishedTutorial(long accountid, bool on, Action<System.Exception> resultCallback) {
      var callbacked = false;
      GmRpc.GmFinishedTutorial_result result = null;
      System.Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GmRpc.GmFinishedTutorial_result));
        }

        Begin_GmFinishedTutorial(
        (ar) => {
          // Marks that the flush callback ran, which disables the fallback report at the end.
          callbacked = true;
          try {
            result = End_GmFinishedTutorial(ar);
          }
          catch (System.Exception ex) {
            resultException = ex;
          }

          if (returnHooker_ != null) {
            // true tells the recorder this call has no return value.
            returnHooker_.OnRecvResponseHooked(typeof(GmRpc.GmFinishedTutorial_result), result, true, resultException);
          }

          resultCallback(resultException);
        }
        , null
        , accountid, on);
      }
      catch (System.Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Both arguments go through their properties, so fields 1 and 2 are always written, including
    /// when on is false.
    /// </summary>
    public IAsyncResult send_GmFinishedTutorial(AsyncCallback callback, object state, long accountid, bool on) {
      oprot_.WriteMessageBegin(new TMessage("GmFinishedTutorial", TMessageType.Call, seqid_));
      GmFinishedTutorial_args args = new GmFinishedTutorial_args();
      args.Accountid = accountid;
      args.On = on;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Rethrows a TApplicationException reply or a decoded Hwal2Exception; any other decoded result
    /// counts as success.
    /// </summary>
    public GmRpc.GmFinishedTutorial_result recv_GmFinishedTutorial() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GmFinishedTutorial_result result = new GmFinishedTutorial_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

  }
  /// <summary>
  /// Server-side dispatcher. Each Process call handles exactly one incoming message: it picks a
  /// handler by message name from processMap_ and replies on oprot with the request's sequence id.
  /// </summary>
  public class Processor : Thrift.TProcessor {
    /// <summary>
    /// The implementation that does the work for each call; it is set once in the constructor.
    /// </summary>
    private GmRpc.Iface iface_;
    /// <summary>
    /// Optional recorder that receives every decoded args struct before the handler is called.
    /// </summary>
    private IPacketRecorder ihook_;
    public Processor( GmRpc.Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Keys must match the method names Client writes into its message headers exactly, since
      // lookup is by exact name.
      processMap_["GmGetAccountId"] = GmGetAccountId_Process;
      processMap_["GmSetBotMatchingData"] = GmSetBotMatchingData_Process;
      processMap_["GmClearPresence"] = GmClearPresence_Process;
      processMap_["GmFinishedTutorial"] = GmFinishedTutorial_Process;
    }

    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    /// <summary>
    /// Filled only by the constructor; names not present here are answered with UnknownMethod by
    /// Process.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only when an IOException escapes reading or handling. An unknown method name
    /// is answered with an UnknownMethod exception message and still returns true. Other
    /// exceptions, including any non-Hwal2Exception thrown by a handler, propagate to the caller of
    /// Process.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null on a miss, which selects the unknown-method branch.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread argument struct is skipped and the message ended, so the input stream is
          // positioned at the next message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The exception reply reuses the requested name and sequence id.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        // The handler reads the rest of the request from iprot and writes its own reply to oprot.
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Finishes reading the request before calling the handler. A Hwal2Exception is caught and sent
    /// back in the Ex field. Any other exception leaves before a reply is written.
    /// </summary>
    public void GmGetAccountId_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GmGetAccountId_args args = new GmGetAccountId_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GmGetAccountId_result result = new GmGetAccountId_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Success is assigned only when the handler returns, so __isset.success stays false if it
        // throws, and Write then sends Ex.
        result.Success = iface_.GmGetAccountId(args.Nick);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes the request's sequence id and is flushed at once.
      oprot.WriteMessageBegin(new TMessage("GmGetAccountId", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow as GmGetAccountId_Process. The reply carries only Ex, left unset when the handler
    /// returns normally, so an empty result struct means success to the client.
    /// </summary>
    public void GmSetBotMatchingData_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GmSetBotMatchingData_args args = new GmSetBotMatchingData_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GmSetBotMatchingData_result result = new GmSetBotMatchingData_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.GmSetBotMatchingData(args.Accountid, args.On, args.Target, args.Aicontrol, args.Aiaccuracy);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GmSetBotMatchingData", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow: decode accountid, call the handler, and reply with Ex set only if a
    /// Hwal2Exception was caught.
    /// </summary>
    public void GmClearPresence_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GmClearPresence_args args = new GmClearPresence_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GmClearPresence_result result = new GmClearPresence_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.GmClearPresence(args.Accountid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GmClearPresence", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow: decode accountid and on, call the handler, and reply with Ex set only if a
    /// Hwal2Exception was caught.
    /// </summary>
    public void GmFinishedTutorial_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GmFinishedTutorial_args args = new GmFinishedTutorial_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GmFinishedTutorial_result result = new GmFinishedTutorial_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.GmFinishedTutorial(args.Accountid, args.On);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GmFinishedTutorial", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  /// <summary>
  /// Request struct for GmGetAccountId, holding nick as field 1 of type string.
  /// </summary>
  public class GmGetAccountId_args : TBase, TAbstractBase {
    private string _nick;

    /// <summary>
    /// Records which fields were assigned through their properties; the setters raise these flags
    /// and Write consults them.
    /// </summary>
    public struct Isset {
      public bool nick;
    }

    public Isset __isset = new Isset();

    public string Nick {
      get {
        return _nick;
      }
      set {
        __isset.nick = true;
        this._nick = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker. An unknown id, or id 1 with a type other than string, is
    /// skipped rather than rejected, which leaves Nick null and its flag unset.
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
            if (field.Type == TType.String) {
              Nick = iprot.ReadString();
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
      TStruct struc = new TStruct("GmGetAccountId_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Nick is written only when it is both assigned and non-null. A null nick therefore produces
      // an empty struct, which the server decodes with Nick null.
      if (Nick != null && __isset.nick) {
        field.Name = "nick";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Nick);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct for GmGetAccountId: field 1 is the account id as i64, and field 2 is a
  /// Hwal2Exception. It also implements IPacketResponseGetter, exposing the success value as
  /// object.
  /// </summary>
  public class GmGetAccountId_result : TBase, TAbstractBase, IPacketResponseGetter {
    private long _success;
    private Hwal2Exception _ex;

    public struct Isset {
      public bool success;
      public bool ex;
    }

    public Isset __isset = new Isset();

    /// <summary>
    /// Boxed default of long, 0.
    /// </summary>
    public object GetSuccessTypeDefault() {
        return default(Int64);
    }

    /// <summary>
    /// Returns Success boxed, whether or not its flag is set.
    /// </summary>
    public object GetSuccess() {
        return Success;
    }

    public long Success {
      get {
        return _success;
      }
      set {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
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
            if (field.Type == TType.I64) {
              // Assigning through the property sets __isset.success, which recv_GmGetAccountId
              // relies on to tell a real 0 from an absent value.
              Success = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh exception object is created and filled from the nested struct; this also
              // sets __isset.ex.
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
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
      TStruct struc = new TStruct("GmGetAccountId_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // At most one field goes out: Success when set, otherwise Ex when set and non-null. For
      // example, a handler that returned 42 produces field 1 = 42 and no field 2, while a handler
      // that threw produces only field 2. A result with neither produces an empty struct, which
      // the client turns into MissingResult.
      if (__isset.success) {
        field.Name = "Success";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Success);
        oprot.WriteFieldEnd();
      } else if (this.__isset.ex) {
      if (Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Request struct for GmSetBotMatchingData with five fields, ids 1 to 5, in the order of the
  /// Iface parameters.
  /// </summary>
  public class GmSetBotMatchingData_args : TBase, TAbstractBase {
    private long _accountid;
    private bool _on;
    private long _target;
    private string _aicontrol;
    private string _aiaccuracy;

    /// <summary>
    /// One flag per field, raised by each setter; Read raises a flag only for fields that arrive
    /// with the expected type.
    /// </summary>
    public struct Isset {
      public bool accountid;
      public bool on;
      public bool target;
      public bool aicontrol;
      public bool aiaccuracy;
    }

    public Isset __isset = new Isset();

    public long Accountid {
      get {
        return _accountid;
      }
      set {
        __isset.accountid = true;
        this._accountid = value;
      }
    }

    public bool On {
      get {
        return _on;
      }
      set {
        __isset.on = true;
        this._on = value;
      }
    }

    public long Target {
      get {
        return _target;
      }
      set {
        __isset.target = true;
        this._target = value;
      }
    }

    public string Aicontrol {
      get {
        return _aicontrol;
      }
      set {
        __isset.aicontrol = true;
        this._aicontrol = value;
      }
    }

    public string Aiaccuracy {
      get {
        return _aiaccuracy;
      }
      set {
        __isset.aiaccuracy = true;
        this._aiaccuracy = value;
      }
    }

    /// <summary>
    /// Each id is accepted only with its expected type: i64, bool, i64, string, string. Anything
    /// else is skipped and leaves that field unset, so a number keeps 0, a bool false and a string
    /// null.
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
            if (field.Type == TType.I64) {
              Accountid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              On = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              Target = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Aicontrol = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Aiaccuracy = iprot.ReadString();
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
      TStruct struc = new TStruct("GmSetBotMatchingData_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Value-typed fields are written whenever their flag is set, even when the value is 0 or
      // false. The two string fields additionally need to be non-null.
      if (__isset.accountid) {
        field.Name = "accountid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Accountid);
        oprot.WriteFieldEnd();
      }
      if (__isset.on) {
        field.Name = "on";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(On);
        oprot.WriteFieldEnd();
      }
      if (__isset.target) {
        field.Name = "target";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Target);
        oprot.WriteFieldEnd();
      }
      if (Aicontrol != null && __isset.aicontrol) {
        field.Name = "aicontrol";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Aicontrol);
        oprot.WriteFieldEnd();
      }
      if (Aiaccuracy != null && __isset.aiaccuracy) {
        field.Name = "aiaccuracy";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Aiaccuracy);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct for a call with no return value; its only field, id 1, is the Hwal2Exception.
  /// </summary>
  public class GmSetBotMatchingData_result : TBase, TAbstractBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public struct Isset {
      public bool ex;
    }

    public Isset __isset = new Isset();

    /// <summary>
    /// Boxed int 0, while GetSuccess returns null, since this call has no success value.
    /// </summary>
    public object GetSuccessTypeDefault() {
        return 0;
    }

    public object GetSuccess() {
        return null;
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Only id 1 with struct type is decoded into Ex; everything else is skipped, leaving the
    /// result looking like success.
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
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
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
      TStruct struc = new TStruct("GmSetBotMatchingData_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // An unset or null Ex produces an empty struct, which recv_GmSetBotMatchingData treats as
      // success.
      if (this.__isset.ex) {
      if (Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Request struct for GmClearPresence, holding accountid as field 1 of type i64.
  /// </summary>
  public class GmClearPresence_args : TBase, TAbstractBase {
    private long _accountid;

    public struct Isset {
      public bool accountid;
    }

    public Isset __isset = new Isset();

    public long Accountid {
      get {
        return _accountid;
      }
      set {
        __isset.accountid = true;
        this._accountid = value;
      }
    }

    /// <summary>
    /// Reads until Stop; accountid is taken only when id 1 arrives as i64, and otherwise stays 0
    /// and unset.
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
            if (field.Type == TType.I64) {
              Accountid = iprot.ReadI64();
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
      TStruct struc = new TStruct("GmClearPresence_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Written whenever assigned, including when the id is 0.
      if (__isset.accountid) {
        field.Name = "accountid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Accountid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct for GmClearPresence; its only field, id 1, is the Hwal2Exception.
  /// </summary>
  public class GmClearPresence_result : TBase, TAbstractBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public struct Isset {
      public bool ex;
    }

    public Isset __isset = new Isset();

    /// <summary>
    /// Boxed int 0, while GetSuccess returns null, since this call has no success value.
    /// </summary>
    public object GetSuccessTypeDefault() {
        return 0;
    }

    public object GetSuccess() {
        return null;
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Only id 1 with struct type is decoded into Ex; every other field is skipped.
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
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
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
      TStruct struc = new TStruct("GmClearPresence_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // An unset or null Ex produces an empty struct, which recv_GmClearPresence treats as
      // success.
      if (this.__isset.ex) {
      if (Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Request struct for GmFinishedTutorial: accountid as i64 field 1 and on as bool field 2.
  /// </summary>
  public class GmFinishedTutorial_args : TBase, TAbstractBase {
    private long _accountid;
    private bool _on;

    public struct Isset {
      public bool accountid;
      public bool on;
    }

    public Isset __isset = new Isset();

    public long Accountid {
      get {
        return _accountid;
      }
      set {
        __isset.accountid = true;
        this._accountid = value;
      }
    }

    public bool On {
      get {
        return _on;
      }
      set {
        __isset.on = true;
        this._on = value;
      }
    }

    /// <summary>
    /// Reads until Stop; a field with the wrong type for its id is skipped and stays at its
    /// default, 0 or false, with its flag unset.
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
            if (field.Type == TType.I64) {
              Accountid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              On = iprot.ReadBool();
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
      TStruct struc = new TStruct("GmFinishedTutorial_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both fields are written whenever assigned, so a false on is still sent explicitly.
      if (__isset.accountid) {
        field.Name = "accountid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Accountid);
        oprot.WriteFieldEnd();
      }
      if (__isset.on) {
        field.Name = "on";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(On);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct for GmFinishedTutorial; its only field, id 1, is the Hwal2Exception.
  /// </summary>
  public class GmFinishedTutorial_result : TBase, TAbstractBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public struct Isset {
      public bool ex;
    }

    public Isset __isset = new Isset();

    /// <summary>
    /// Boxed int 0, while GetSuccess returns null, since this call has no success value.
    /// </summary>
    public object GetSuccessTypeDefault() {
        return 0;
    }

    public object GetSuccess() {
        return null;
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Only id 1 with struct type is decoded into Ex; every other field is skipped.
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
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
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
      TStruct struc = new TStruct("GmFinishedTutorial_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // An unset or null Ex produces an empty struct, which recv_GmFinishedTutorial treats as
      // success.
      if (this.__isset.ex) {
      if (Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
