/*
 * Client and server plumbing for a Thrift service with four calls that return nothing:
 * FriendlyMatchRequest, FriendlyMatchCancel, FriendlyMatchAccept and FriendlyMatchReject. On the
 * client, each call fills an _args struct and writes it as a Call message on the output protocol.
 * The call then flushes asynchronously and reads the matching Reply or Exception message from the
 * input protocol, rethrowing a Hwal2Exception the server put in the _result struct. On the server,
 * Processor reads one message, looks up a handler by method name, decodes the _args and invokes
 * the Iface implementation. The handler stores any Hwal2Exception in the _result and writes a
 * Reply with the caller's sequence id. Each struct keeps Isset flags, set by its property setters,
 * so Write emits only assigned fields, while the optional recorder and replay objects are notified
 * of arguments, responses and pending callbacks.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class FriendlyMatchRpc {
  /// <summary>
  /// Client implements Iface through its synchronous overloads. Every recv_ method reads the next
  /// message from iprot_ without checking its name or sequence id, so calls must be issued one at a
  /// time and each reply read before the next call is sent.
  /// </summary>
  public class Client : IDisposable, Iface {
    /// <summary>
    /// When non-null, the callback-style overloads pass it the decoded result or exception after
    /// every completed call.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// When non-null, the callback-style overloads register the caller's callback and the expected
    /// result type with it before anything is sent.
    /// </summary>
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses one protocol object for both reading and writing; leaving both hooks null turns off
    /// recording and replay.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {}

    /// <summary>
    /// Only stores its arguments; neither protocol is opened, read or written here.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;

      iprot_ = iprot;
      oprot_ = oprot;
    }

    public TProtocol InputProtocol {
      get { return iprot_; }
    }

    public TProtocol OutputProtocol {
      get { return oprot_; }
    }

    /// <summary>
    /// Every reply is decoded from this protocol.
    /// </summary>
    protected TProtocol iprot_;
    /// <summary>
    /// Every Call message is written to this protocol, and its transport supplies BeginFlush and
    /// EndFlush.
    /// </summary>
    protected TProtocol oprot_;
    /// <summary>
    /// Written into the header of every outgoing Call. Within this class it is only read, so it
    /// keeps its initial value of 0 unless a subclass changes it.
    /// </summary>
    protected int seqid_;

    #region " IDisposable Support "
    /// <summary>
    /// Makes Dispose run its body once; later calls see true and skip the disposal of the
    /// protocols.
    /// </summary>
    private bool _IsDisposed = false;

    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// The protocols are disposed only when disposing is true, that is, when called from Dispose().
    /// With disposing false the method releases nothing and only sets the flag.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        // Managed
        if (disposing)
        {
          if (iprot_ != null)
            ((IDisposable)iprot_).Dispose();
          if (oprot_ != null)
            ((IDisposable)oprot_).Dispose();
          
        }
      }
      _IsDisposed = true;
    }
    #endregion


    /// <summary>
    /// Serializes and sends the call and returns the flush handle. The callback runs when the flush
    /// completes, which is before any reply has been read.
    /// </summary>
    public IAsyncResult Begin_FriendlyMatchRequest(AsyncCallback callback, object state, List<long> playerIdList, List<int> consumableItems, bool dontThrowBotException) {
      return send_FriendlyMatchRequest(callback, state, playerIdList, consumableItems, dontThrowBotException);
    }

    /// <summary>
    /// Finishes the flush, then reads and decodes the reply synchronously through
    /// recv_FriendlyMatchRequest, so a Hwal2Exception or TApplicationException from the server is
    /// thrown from here.
    /// </summary>
    public FriendlyMatchRpc.FriendlyMatchRequest_result End_FriendlyMatchRequest(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
  if ( asyncResult == null ) {
    return null;
  }
      return recv_FriendlyMatchRequest();
    }

    /// <summary>
    /// Blocking form: sends with no callback, then waits in End_ for the reply. Every failure
    /// reaches the caller as an exception.
    /// </summary>
    public void FriendlyMatchRequest(List<long> playerIdList, List<int> consumableItems, bool dontThrowBotException) {
      IAsyncResult asyncResult = Begin_FriendlyMatchRequest(null, null, playerIdList, consumableItems, dontThrowBotException);
      End_FriendlyMatchRequest(asyncResult);
    }
    /// <summary>
    /// Callback form: resultCallback receives null on success or the exception that stopped the
    /// call. callbacked tells apart failures raised before the flush callback ran, which the check
    /// at the end reports, from failures raised inside the callback, which the callback reports
    /// itself.
    /// </summary>
    public void FriendlyMatchRequest(List<long> playerIdList, List<int> consumableItems, bool dontThrowBotException, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      FriendlyMatchRpc.FriendlyMatchRequest_result result = null;
      Exception resultException = null;
      
      try
      {
        // Registration happens before the send so that the handler is already in place when a
        // response arrives.
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(FriendlyMatchRpc.FriendlyMatchRequest_result));
        }
        Begin_FriendlyMatchRequest((asyncResult) =>
        {
          // Set first, so that no exception raised later, whether inside End_ or the hooks, makes
          // the outer check report a second time.
          callbacked = true;
          try {
            // End_ both finishes the send and reads the reply, so a server-declared Hwal2Exception
            // or a TApplicationException lands in resultException here. callbacked is already set,
            // so the outer check does not report it again.
            result = End_FriendlyMatchRequest(asyncResult);
          } catch (Exception ex) {
            resultException = ex;
          }

          // The hook gets the decoded result, which stays null if End_ threw, together with the
          // exception, which stays null on success.
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(FriendlyMatchRpc.FriendlyMatchRequest_result), result, true, resultException);
          }

          // On this path the callback is called exactly once, with the exception caught above or
          // with null.
          resultCallback(resultException);

          return;
        }, null, playerIdList, consumableItems, dontThrowBotException);
      }
      catch (Exception ex)
      {
        // Catches failures raised before the flush callback ran, such as those from
        // RegisterReplayHandler, from serializing in send_ or from starting BeginFlush.
        resultException = ex;
      }

      // Reports only when the callback never ran. If nothing failed and the flush has not finished
      // yet, the method returns and resultCallback fires later from the flush callback.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the message header, the args struct and the message end in that order. Nothing
    /// reaches the peer until BeginFlush sends the buffered bytes.
    /// </summary>
    public IAsyncResult send_FriendlyMatchRequest(AsyncCallback callback, object state, List<long> playerIdList, List<int> consumableItems, bool dontThrowBotException)
    {
      // The name must match a key in the server's Processor map, or the server answers with an
      // UnknownMethod exception.
      oprot_.WriteMessageBegin(new TMessage("FriendlyMatchRequest", TMessageType.Call, seqid_));
      FriendlyMatchRpc.FriendlyMatchRequest_args args = new FriendlyMatchRpc.FriendlyMatchRequest_args();
      args.PlayerIdList = playerIdList;
      args.ConsumableItems = consumableItems;
      args.DontThrowBotException = dontThrowBotException;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes one reply from iprot_. An Exception-type message is read as TApplicationException
    /// and thrown only after ReadMessageEnd, so the stream stays positioned at the next message.
    /// </summary>
    public FriendlyMatchRpc.FriendlyMatchRequest_result recv_FriendlyMatchRequest() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
      throw x;
      }
      FriendlyMatchRpc.FriendlyMatchRequest_result result = new FriendlyMatchRpc.FriendlyMatchRequest_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A reply whose Ex field was decoded makes the call fail with that exception. Otherwise the
      // returned result holds no value, because the call returns nothing.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Same send-only step as Begin_FriendlyMatchRequest, but with no arguments.
    /// </summary>
    public IAsyncResult Begin_FriendlyMatchCancel(AsyncCallback callback, object state) {
      return send_FriendlyMatchCancel(callback, state);
    }

    /// <summary>
    /// Completes the flush and then reads the Cancel reply synchronously.
    /// </summary>
    public FriendlyMatchRpc.FriendlyMatchCancel_result End_FriendlyMatchCancel(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
  if ( asyncResult == null ) {
    return null;
  }
      return recv_FriendlyMatchCancel();
    }

    /// <summary>
    /// Blocking form of the cancel call; failures propagate as exceptions.
    /// </summary>
    public void FriendlyMatchCancel() {
      IAsyncResult asyncResult = Begin_FriendlyMatchCancel(null, null);
      End_FriendlyMatchCancel(asyncResult);
    }
    /// <summary>
    /// Callback form with the same single-report rules as the FriendlyMatchRequest overload:
    /// exactly one resultCallback call for each failure, and success reported from the flush
    /// callback.
    /// </summary>
    public void FriendlyMatchCancel(Action<Exception> resultCallback)
    {
      bool callbacked = false;
      FriendlyMatchRpc.FriendlyMatchCancel_result result = null;
      Exception resultException = null;
      
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(FriendlyMatchRpc.FriendlyMatchCancel_result));
        }
        Begin_FriendlyMatchCancel((asyncResult) =>
        {
          // Set before End_ runs, so that an exception caught inside the callback is not reported
          // a second time by the outer check.
          callbacked = true;
          try {
            result = End_FriendlyMatchCancel(asyncResult);
          } catch (Exception ex) {
            resultException = ex;
          }

          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(FriendlyMatchRpc.FriendlyMatchCancel_result), result, true, resultException);
          }

          resultCallback(resultException);

          return;
        }, null);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Reached with an exception only if the send failed before the flush callback could run.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// The cancel args struct has no fields, so the body on the wire is just a struct with its stop
    /// marker.
    /// </summary>
    public IAsyncResult send_FriendlyMatchCancel(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("FriendlyMatchCancel", TMessageType.Call, seqid_));
      FriendlyMatchRpc.FriendlyMatchCancel_args args = new FriendlyMatchRpc.FriendlyMatchCancel_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same decode steps as recv_FriendlyMatchRequest: a transport exception is thrown after the
    /// message end, and a set Ex field is rethrown.
    /// </summary>
    public FriendlyMatchRpc.FriendlyMatchCancel_result recv_FriendlyMatchCancel() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
      throw x;
      }
      FriendlyMatchRpc.FriendlyMatchCancel_result result = new FriendlyMatchRpc.FriendlyMatchCancel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Sends the accept call with the requester's id and the item list; the reply is read later in
    /// End_.
    /// </summary>
    public IAsyncResult Begin_FriendlyMatchAccept(AsyncCallback callback, object state, long playerIdRequester, List<int> consumableItems) {
      return send_FriendlyMatchAccept(callback, state, playerIdRequester, consumableItems);
    }

    /// <summary>
    /// Completes the flush, then blocks while reading the Accept reply.
    /// </summary>
    public FriendlyMatchRpc.FriendlyMatchAccept_result End_FriendlyMatchAccept(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
  if ( asyncResult == null ) {
    return null;
  }
      return recv_FriendlyMatchAccept();
    }

    /// <summary>
    /// Blocking form of the accept call; failures propagate as exceptions.
    /// </summary>
    public void FriendlyMatchAccept(long playerIdRequester, List<int> consumableItems) {
      IAsyncResult asyncResult = Begin_FriendlyMatchAccept(null, null, playerIdRequester, consumableItems);
      End_FriendlyMatchAccept(asyncResult);
    }
    /// <summary>
    /// Callback form; each outcome calls resultCallback once, with null on success or with the
    /// caught exception.
    /// </summary>
    public void FriendlyMatchAccept(long playerIdRequester, List<int> consumableItems, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      FriendlyMatchRpc.FriendlyMatchAccept_result result = null;
      Exception resultException = null;
      
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(FriendlyMatchRpc.FriendlyMatchAccept_result));
        }
        Begin_FriendlyMatchAccept((asyncResult) =>
        {
          // Marks the callback as started, so the outer check skips any exception caught after
          // this point.
          callbacked = true;
          try {
            result = End_FriendlyMatchAccept(asyncResult);
          } catch (Exception ex) {
            resultException = ex;
          }

          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(FriendlyMatchRpc.FriendlyMatchAccept_result), result, true, resultException);
          }

          resultCallback(resultException);

          return;
        }, null, playerIdRequester, consumableItems);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Reached with an exception only when sending failed before the flush callback ran.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// The id is always written, because its setter marks it as set. The item list is omitted from
    /// the wire when it is null.
    /// </summary>
    public IAsyncResult send_FriendlyMatchAccept(AsyncCallback callback, object state, long playerIdRequester, List<int> consumableItems)
    {
      oprot_.WriteMessageBegin(new TMessage("FriendlyMatchAccept", TMessageType.Call, seqid_));
      FriendlyMatchRpc.FriendlyMatchAccept_args args = new FriendlyMatchRpc.FriendlyMatchAccept_args();
      args.PlayerIdRequester = playerIdRequester;
      args.ConsumableItems = consumableItems;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes the Accept reply; a set Ex field is rethrown as the call's failure.
    /// </summary>
    public FriendlyMatchRpc.FriendlyMatchAccept_result recv_FriendlyMatchAccept() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
      throw x;
      }
      FriendlyMatchRpc.FriendlyMatchAccept_result result = new FriendlyMatchRpc.FriendlyMatchAccept_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Sends the reject call carrying only the requester's id.
    /// </summary>
    public IAsyncResult Begin_FriendlyMatchReject(AsyncCallback callback, object state, long playerIdRequester) {
      return send_FriendlyMatchReject(callback, state, playerIdRequester);
    }

    /// <summary>
    /// Completes the flush, then blocks while reading the Reject reply.
    /// </summary>
    public FriendlyMatchRpc.FriendlyMatchReject_result End_FriendlyMatchReject(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
  if ( asyncResult == null ) {
    return null;
  }
      return recv_FriendlyMatchReject();
    }

    /// <summary>
    /// Blocking form of the reject call; failures propagate as exceptions.
    /// </summary>
    public void FriendlyMatchReject(long playerIdRequester) {
      IAsyncResult asyncResult = Begin_FriendlyMatchReject(null, null, playerIdRequester);
      End_FriendlyMatchReject(asyncResult);
    }
    /// <summary>
    /// Callback form following the same pattern: registration with the replay server, send, and one
    /// resultCallback call for each outcome.
    /// </summary>
    public void FriendlyMatchReject(long playerIdRequester, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      FriendlyMatchRpc.FriendlyMatchReject_result result = null;
      Exception resultException = null;
      
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(FriendlyMatchRpc.FriendlyMatchReject_result));
        }
        Begin_FriendlyMatchReject((asyncResult) =>
        {
          // Marks the callback as started, so the outer check does not report exceptions caught
          // inside it.
          callbacked = true;
          try {
            result = End_FriendlyMatchReject(asyncResult);
          } catch (Exception ex) {
            resultException = ex;
          }

          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(FriendlyMatchRpc.FriendlyMatchReject_result), result, true, resultException);
          }

          resultCallback(resultException);

          return;
        }, null, playerIdRequester);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Reached with an exception only when sending failed before the flush callback ran.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes a Reject call whose only field is the requester's id.
    /// </summary>
    public IAsyncResult send_FriendlyMatchReject(AsyncCallback callback, object state, long playerIdRequester)
    {
      oprot_.WriteMessageBegin(new TMessage("FriendlyMatchReject", TMessageType.Call, seqid_));
      FriendlyMatchRpc.FriendlyMatchReject_args args = new FriendlyMatchRpc.FriendlyMatchReject_args();
      args.PlayerIdRequester = playerIdRequester;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes the Reject reply; a set Ex field is rethrown as the call's failure.
    /// </summary>
    public FriendlyMatchRpc.FriendlyMatchReject_result recv_FriendlyMatchReject() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
      throw x;
      }
      FriendlyMatchRpc.FriendlyMatchReject_result result = new FriendlyMatchRpc.FriendlyMatchReject_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Server-side dispatcher: each call to Process handles exactly one incoming message and writes
  /// exactly one reply for it.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// Registers one handler for each of the four method names. The keys must equal the names the
    /// Client writes in its message headers.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["FriendlyMatchRequest"] = FriendlyMatchRequest_Process;
      processMap_["FriendlyMatchCancel"] = FriendlyMatchCancel_Process;
      processMap_["FriendlyMatchAccept"] = FriendlyMatchAccept_Process;
      processMap_["FriendlyMatchReject"] = FriendlyMatchReject_Process;
    }

    private Iface iface_;
    /// <summary>
    /// Optional hook that is given each decoded args struct before the implementation runs.
    /// </summary>
    private IPacketRecorder ihook_;
    /// <summary>
    /// The incoming sequence id is passed to each handler so that its Reply carries the same id.
    /// </summary>
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only when an IOException escapes, which signals that the connection can no
    /// longer be used. It returns true after a normal reply and after an unknown-method reply. Any
    /// other exception propagates to the caller.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null when the name is not registered.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread args struct is skipped first, so the stream is positioned after this
          // message before the error reply is written. For a name Foo, the reply is an Exception
          // message with the text Invalid method name: 'Foo'.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads the args and the message end before running any logic. Only a Hwal2Exception is turned
    /// into a reply; any other exception leaves the client without a reply and escapes from
    /// Process.
    /// </summary>
    public void FriendlyMatchRequest_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FriendlyMatchRpc.FriendlyMatchRequest_args args = new FriendlyMatchRpc.FriendlyMatchRequest_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      FriendlyMatchRpc.FriendlyMatchRequest_result result = new FriendlyMatchRpc.FriendlyMatchRequest_result();
      try {
        if (ihook_ != null)
        {
          // This call sits inside the try, so a Hwal2Exception thrown by the hook is also sent
          // back as the result, and the Iface method is then not called.
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.FriendlyMatchRequest(args.PlayerIdList, args.ConsumableItems, args.DontThrowBotException);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // Reply messages carry the method name and the caller's seqid; on success the result body
      // holds only the stop marker.
      oprot.WriteMessageBegin(new TMessage("FriendlyMatchRequest", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same sequence for the cancel call: read the empty args, run the hook, call Iface, reply with
    /// the result.
    /// </summary>
    public void FriendlyMatchCancel_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FriendlyMatchRpc.FriendlyMatchCancel_args args = new FriendlyMatchRpc.FriendlyMatchCancel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      FriendlyMatchRpc.FriendlyMatchCancel_result result = new FriendlyMatchRpc.FriendlyMatchCancel_result();
      try {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // A Hwal2Exception thrown here is caught below and sent back in result.Ex.
        iface_.FriendlyMatchCancel();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // Reply with the incoming seqid, so the client's recv_FriendlyMatchCancel decodes it.
      oprot.WriteMessageBegin(new TMessage("FriendlyMatchCancel", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same sequence for the accept call, passing the decoded requester id and item list to Iface.
    /// </summary>
    public void FriendlyMatchAccept_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FriendlyMatchRpc.FriendlyMatchAccept_args args = new FriendlyMatchRpc.FriendlyMatchAccept_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      FriendlyMatchRpc.FriendlyMatchAccept_result result = new FriendlyMatchRpc.FriendlyMatchAccept_result();
      try {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Passes the fields as decoded. An id absent from the message arrives as 0, and an absent
        // list arrives as null.
        iface_.FriendlyMatchAccept(args.PlayerIdRequester, args.ConsumableItems);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // Reply with the incoming seqid; Ex is included only if the implementation threw.
      oprot.WriteMessageBegin(new TMessage("FriendlyMatchAccept", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same sequence for the reject call, with a single id argument.
    /// </summary>
    public void FriendlyMatchReject_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FriendlyMatchRpc.FriendlyMatchReject_args args = new FriendlyMatchRpc.FriendlyMatchReject_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      FriendlyMatchRpc.FriendlyMatchReject_result result = new FriendlyMatchRpc.FriendlyMatchReject_result();
      try {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        // An id absent from the incoming message arrives here as 0.
        iface_.FriendlyMatchReject(args.PlayerIdRequester);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("FriendlyMatchReject", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  /// <summary>
  /// Wire form of the request arguments: field 1 is a list of i64 player ids, field 2 is a list of
  /// i32 items and field 3 is a bool.
  /// </summary>
  public class FriendlyMatchRequest_args : TBase {
    private List<long> _playerIdList;
    private List<int> _consumableItems;
    private bool _dontThrowBotException;

    /// <summary>
    /// Each flag is set by the matching property setter, including assignments made while reading,
    /// and Write emits only the fields whose flag is set.
    /// </summary>
    public struct Isset {
      public bool playerIdList;
      public bool consumableItems;
      public bool dontThrowBotException;
    }

    public FriendlyMatchRequest_args() {
    }

    public List<long> PlayerIdList {
      get {
        return _playerIdList;
      }
      set {
        // Assigning null still sets the flag; Write then omits the field because the list is null.
        __isset.playerIdList = true;
        this._playerIdList = value;
      }
    }

    public List<int> ConsumableItems {
      get {
        return _consumableItems;
      }
      set {
        __isset.consumableItems = true;
        this._consumableItems = value;
      }
    }

    public bool DontThrowBotException {
      get {
        return _dontThrowBotException;
      }
      set {
        __isset.dontThrowBotException = true;
        this._dontThrowBotException = value;
      }
    }

    public Isset __isset;

    /// <summary>
    /// Reads fields in whatever order they arrive until the Stop marker. A known id with an
    /// unexpected wire type is skipped, and so is an unknown id. A field that repeats replaces the
    /// earlier value.
    /// </summary>
    public void Read (TProtocol iprot) {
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
            if (field.Type == TType.List) {
              {
                // The new list is assigned through the property before it is filled, so a list
                // with count 0 still reads back as set and empty rather than null.
                PlayerIdList = new List<long>();
                TList _list14 = iprot.ReadListBegin();
                // Reads exactly the count given in the list header; for example, a header with
                // count 3 produces three ReadI64 calls and a list of three ids.
                for( int _i15 = 0; _i15 < _list14.Count; ++_i15)
                {
                  long _elem16;
                  _elem16 = iprot.ReadI64();
                  PlayerIdList.Add(_elem16);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                ConsumableItems = new List<int>();
                TList _list17 = iprot.ReadListBegin();
                for( int _i18 = 0; _i18 < _list17.Count; ++_i18)
                {
                  int _elem19;
                  _elem19 = iprot.ReadI32();
                  ConsumableItems.Add(_elem19);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              // Stored through the setter, so the flag is set even when the value read is false.
              DontThrowBotException = iprot.ReadBool();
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
    /// A single TField instance is reused, and its name, type and id are overwritten before each
    /// field is written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendlyMatchRequest_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An empty but non-null list is still written, with a list header whose count is 0.
      if (PlayerIdList != null && __isset.playerIdList) {
        field.Name = "playerIdList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header records the element type and count before the elements follow, and
          // Read depends on that count to know how many values to consume.
          oprot.WriteListBegin(new TList(TType.I64, PlayerIdList.Count));
          foreach (long _iter20 in PlayerIdList)
          {
            oprot.WriteI64(_iter20);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ConsumableItems != null && __isset.consumableItems) {
        field.Name = "consumableItems";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, ConsumableItems.Count));
          foreach (int _iter21 in ConsumableItems)
          {
            oprot.WriteI32(_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The bool is written only when it has been assigned. A reader sees an absent field as
      // false, with its flag unset.
      if (__isset.dontThrowBotException) {
        field.Name = "dontThrowBotException";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DontThrowBotException);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Reply struct for a call that returns nothing: it carries only the optional exception in field
  /// 1.
  /// </summary>
  public class FriendlyMatchRequest_result : TBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public struct Isset {
      public bool ex;
    }

    public FriendlyMatchRequest_result() {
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

    public Isset __isset;

    /// <summary>
    /// Always returns a boxed int 0, no matter what was decoded.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return (object)0;
    }

    /// <summary>
    /// Always returns null, because this call has no success value.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    /// <summary>
    /// Reads field 1 as a struct into a new Hwal2Exception; assigning it through Ex sets the flag
    /// that recv_FriendlyMatchRequest checks.
    /// </summary>
    public void Read (TProtocol iprot) {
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
      TStruct struc = new TStruct("FriendlyMatchRequest_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The exception is written only when it was assigned and is non-null, so a successful reply
      // body holds only the stop marker.
      if (this.__isset.ex && this.Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// The cancel call takes no arguments; its struct holds no fields.
  /// </summary>
  public class FriendlyMatchCancel_args : TBase {

    public FriendlyMatchCancel_args() {
    }

    /// <summary>
    /// Every field that arrives is skipped, so extra fields in an incoming message are consumed and
    /// ignored.
    /// </summary>
    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes an empty struct made of nothing but the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendlyMatchCancel_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Same shape as FriendlyMatchRequest_result: an optional exception in field 1 and no success
  /// value.
  /// </summary>
  public class FriendlyMatchCancel_result : TBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public struct Isset {
      public bool ex;
    }

    public FriendlyMatchCancel_result() {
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

    public Isset __isset;

    /// <summary>
    /// Always returns a boxed int 0.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return (object)0;
    }

    /// <summary>
    /// Always returns null, because the cancel call has no success value.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    /// <summary>
    /// A struct in field 1 becomes Ex and sets the flag that recv_FriendlyMatchCancel checks; every
    /// other field is skipped.
    /// </summary>
    public void Read (TProtocol iprot) {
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

    /// <summary>
    /// Writes Ex only when it is set and non-null; otherwise the body is just the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendlyMatchCancel_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Wire form of the accept arguments: field 1 is an i64 requester id and field 2 is a list of i32
  /// items.
  /// </summary>
  public class FriendlyMatchAccept_args : TBase {
    private long _playerIdRequester;
    private List<int> _consumableItems;

    public struct Isset {
      public bool playerIdRequester;
      public bool consumableItems;
    }

    public FriendlyMatchAccept_args() {
    }

    public long PlayerIdRequester {
      get {
        return _playerIdRequester;
      }
      set {
        __isset.playerIdRequester = true;
        this._playerIdRequester = value;
      }
    }

    public List<int> ConsumableItems {
      get {
        return _consumableItems;
      }
      set {
        __isset.consumableItems = true;
        this._consumableItems = value;
      }
    }

    public Isset __isset;

    /// <summary>
    /// Reads the fields until the Stop marker, skipping any field whose id or wire type does not
    /// match.
    /// </summary>
    public void Read (TProtocol iprot) {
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
              PlayerIdRequester = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // The list is created before it is filled, so a count of 0 yields an empty,
                // non-null list with its flag set.
                ConsumableItems = new List<int>();
                TList _list22 = iprot.ReadListBegin();
                for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  int _elem24;
                  _elem24 = iprot.ReadI32();
                  ConsumableItems.Add(_elem24);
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
      TStruct struc = new TStruct("FriendlyMatchAccept_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Written whenever it has been assigned, including when the value is 0.
      if ( __isset.playerIdRequester) {
        field.Name = "playerIdRequester";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerIdRequester);
        oprot.WriteFieldEnd();
      }
      // The item list is omitted when it is null or unassigned; an empty list is written with
      // count 0.
      if (ConsumableItems != null && __isset.consumableItems) {
        field.Name = "consumableItems";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, ConsumableItems.Count));
          foreach (int _iter25 in ConsumableItems)
          {
            oprot.WriteI32(_iter25);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Reply struct for the accept call, carrying only the optional exception in field 1.
  /// </summary>
  public class FriendlyMatchAccept_result : TBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public struct Isset {
      public bool ex;
    }

    public FriendlyMatchAccept_result() {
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

    public Isset __isset;

    /// <summary>
    /// Always returns a boxed int 0.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return (object)0;
    }

    /// <summary>
    /// Always returns null, because the accept call has no success value.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    /// <summary>
    /// Field 1 as a struct becomes Ex and sets the flag that recv_FriendlyMatchAccept checks.
    /// </summary>
    public void Read (TProtocol iprot) {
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

    /// <summary>
    /// Writes Ex only when it is set and non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendlyMatchAccept_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Wire form of the reject arguments: a single i64 requester id in field 1.
  /// </summary>
  public class FriendlyMatchReject_args : TBase {
    private long _playerIdRequester;

    public struct Isset {
      public bool playerIdRequester;
    }

    public FriendlyMatchReject_args() {
    }

    public long PlayerIdRequester {
      get {
        return _playerIdRequester;
      }
      set {
        __isset.playerIdRequester = true;
        this._playerIdRequester = value;
      }
    }

    public Isset __isset;

    /// <summary>
    /// Reads field 1 when it carries an i64 and skips everything else. If the field is absent, the
    /// id stays 0 and its flag stays unset.
    /// </summary>
    public void Read (TProtocol iprot) {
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
              PlayerIdRequester = iprot.ReadI64();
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
    /// The id is written only when its flag is set; an unassigned id is left out of the wire form.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendlyMatchReject_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if ( __isset.playerIdRequester) {
        field.Name = "playerIdRequester";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerIdRequester);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Reply struct for the reject call, carrying only the optional exception in field 1.
  /// </summary>
  public class FriendlyMatchReject_result : TBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public struct Isset {
      public bool ex;
    }

    public FriendlyMatchReject_result() {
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

    public Isset __isset;

    /// <summary>
    /// Always returns a boxed int 0.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return (object)0;
    }

    /// <summary>
    /// Always returns null, because the reject call has no success value.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    /// <summary>
    /// Field 1 as a struct becomes Ex and sets the flag that recv_FriendlyMatchReject checks.
    /// </summary>
    public void Read (TProtocol iprot) {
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

    /// <summary>
    /// Writes Ex only when it is set and non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendlyMatchReject_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Implemented by the server-side handler that Processor invokes and also by Client through its
  /// blocking overloads. A Hwal2Exception thrown by an implementation reaches the client as the
  /// call's exception; other exceptions produce no reply.
  /// </summary>
  public interface Iface {
    void FriendlyMatchRequest(List<long> playerIdList, List<int> consumableItems, bool dontThrowBotException);
    void FriendlyMatchCancel();
    void FriendlyMatchAccept(long playerIdRequester, List<int> consumableItems);
    void FriendlyMatchReject(long playerIdRequester);
  }



}
