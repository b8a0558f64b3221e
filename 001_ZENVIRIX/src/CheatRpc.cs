/*
 * A Thrift RPC client for the CheatRpc service: each operation writes a named Call message with
 * its arguments to the output protocol, flushes the transport asynchronously, then reads the
 * matching reply from the input protocol. Every operation comes in four layers that call down in
 * order: a callback overload and a blocking overload sit on a Begin_/End_ pair, and that pair sits
 * on send_/recv_. recv_ turns a server-side failure into a thrown exception, either a
 * TApplicationException or the result's declared Ex. The callback overloads can also pass the
 * callback to an optional replay handler before sending, and report each reply to an optional
 * recorder.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;


    public partial class CheatRpc {
  public partial class Client : IDisposable, Iface {
    /// <summary>
    /// Optional recorder, may be null. Only the callback overloads use it: after each reply, or
    /// failed call, they pass it the result type, the result (null on failure), true and any
    /// exception.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// Optional replay handler, may be null. Each callback overload hands it the caller's callback,
    /// keyed by the result type, before anything is sent.
    /// </summary>
    protected IPacketReplayServer replayer_;
    /// <summary>
    /// Uses one protocol object for both reading and writing, so iprot_ and oprot_ hold the same
    /// instance. The recorder and replay handler default to null, which turns off both kinds of
    /// hook.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
    /// <summary>
    /// Keeps the protocols as given; nothing is opened or checked here. Requests go out through
    /// oprot and replies are read back through iprot.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }
    protected TProtocol iprot_;
    protected TProtocol oprot_;
    /// <summary>
    /// Sequence id stamped on every outgoing call header. It is only read in this class, never
    /// assigned.
    /// </summary>
    protected int seqid_;
    
    public TProtocol InputProtocol {
       get {
         return iprot_;
       }
    }
    public TProtocol OutputProtocol {
       get {
         return oprot_;
       }
    }
    

    #region " IDisposable Support "
    /// <summary>
    /// Set by the first Dispose call so that later calls do nothing.
    /// </summary>
    private bool _IsDisposed;
    
    // IDisposable
    public void Dispose()
    {
      Dispose(true);
    }
    
    
    /// <summary>
    /// The protocols are released only when disposing is true, and each is cast to IDisposable
    /// before Dispose is called on it. The flag is set in both cases, so a finalizer-style call
    /// with false also marks the client disposed without touching the protocols.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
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
      // Set outside the disposing check, so after any call, even Dispose(false), a later
      // Dispose(true) will not release the protocols.
      _IsDisposed = true;
    }
    #endregion
    

    /// <summary>
    /// The request is fully serialized before this returns; only the flush runs asynchronously, and
    /// callback fires when the flush completes.
    /// </summary>
    public IAsyncResult Begin_SendCheatItem(AsyncCallback callback, object state, List<CheatItem> itemList)
    {
      return send_SendCheatItem(callback, state, itemList);
    }

    /// <summary>
    /// Waits for the flush, then reads the reply synchronously from iprot_. The reply has to be
    /// read before the next call's reply can be read, so calls on one client must finish in order.
    /// </summary>
    public CheatRpc.SendCheatItem_result End_SendCheatItem(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      // A null asyncResult returns null and no reply is read.
      if (asyncResult == null)
      {
        return null;
      }
      // Throws if the server sent an exception message or set the result's Ex field, so a caller
      // of End_ sees failures as exceptions.
      return recv_SendCheatItem();
    }

    
    /// <summary>
    /// Blocking form. It sends, waits for the flush and reads the reply, and lets any exception
    /// propagate; the result object is discarded.
    /// </summary>
    public void SendCheatItem(List<CheatItem> itemList)
    {
      var asyncResult = Begin_SendCheatItem(null, null, itemList);
      End_SendCheatItem(asyncResult);
    }

    /// <summary>
    /// Callback form. resultCallback receives null on success, or the exception from sending,
    /// flushing or reading. The flag is meant to keep the callback from being reported twice for
    /// one call.
    /// </summary>
    public void SendCheatItem(List<CheatItem> itemList, System.Action<Exception> resultCallback)
    {
      // Set inside the flush callback. When an exception was caught but the callback already ran,
      // the final check skips a second report.
      var callbacked = false;
      CheatRpc.SendCheatItem_result result = null;
      Exception resultException = null;
      try
      {
        // Registered before the send, so the replay handler already holds the callback when any
        // reply for this result type is handled.
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatItem_result));
        }
        // The lambda runs when BeginFlush completes and does the whole receive step: End_, then
        // the recorder, then the caller's callback.
        Begin_SendCheatItem(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatItem(ar);
          }
          catch (Exception exception)
          {
            // Caught here rather than rethrown, so both the recorder and the caller still run and
            // see the failure.
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            // result stays null when End_ threw, so the recorder gets a null result together with
            // the exception.
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatItem_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, itemList);
      }
      catch (Exception ex)
      {
        // Reached when serialization or BeginFlush throws before the flush callback has run. An
        // exception from resultCallback inside a callback that ran synchronously lands here as
        // well.
        resultException = ex;
      }
      // The caller is told about the failure here only if the flush callback never ran; otherwise
      // that callback has already reported.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the message header with name "SendCheatItem", type Call and seqid_, then the args
    /// struct and the message end. Only after that does the flush start, so the whole request is
    /// buffered first.
    /// </summary>
    public IAsyncResult send_SendCheatItem(AsyncCallback callback, object state, List<CheatItem> itemList)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatItem", TMessageType.Call, seqid_));
      SendCheatItem_args args = new SendCheatItem_args();
      args.ItemList = itemList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // The returned IAsyncResult is what End_ passes to EndFlush.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Must be called after the request has been flushed, and reads exactly one reply message.
    /// </summary>
    public CheatRpc.SendCheatItem_result recv_SendCheatItem()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // An Exception-type reply carries a TApplicationException instead of a result struct. Its
      // message end is read before the throw so the protocol is left at a message boundary.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatItem_result result = new CheatRpc.SendCheatItem_result();
      // Fills the result struct from the reply body. Its __isset flags record which fields were
      // present.
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A declared service exception comes back as the result's ex field, and is thrown only after
      // the message end has been consumed.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Same pattern as SendCheatItem, with one CheatGoods argument written as the Goods field.
    /// </summary>
    public IAsyncResult Begin_SendCheatGoods(AsyncCallback callback, object state, CheatGoods goods)
    {
      return send_SendCheatGoods(callback, state, goods);
    }

    /// <summary>
    /// Waits for the flush; a null handle returns null, otherwise the SendCheatGoods reply is read
    /// and any error is thrown.
    /// </summary>
    public CheatRpc.SendCheatGoods_result End_SendCheatGoods(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatGoods();
    }

    
    /// <summary>
    /// Blocking form: the reply is read and then dropped, and errors surface as exceptions.
    /// </summary>
    public void SendCheatGoods(CheatGoods goods)
    {
      var asyncResult = Begin_SendCheatGoods(null, null, goods);
      End_SendCheatGoods(asyncResult);
    }

    /// <summary>
    /// Callback form: null on success, or the first exception from sending or receiving. The replay
    /// handler and recorder are keyed on SendCheatGoods_result.
    /// </summary>
    public void SendCheatGoods(CheatGoods goods, System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatGoods_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatGoods_result));
        }
        Begin_SendCheatGoods(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatGoods(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatGoods_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, goods);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Reports a synchronous failure only when the flush callback never ran.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Serializes a "SendCheatGoods" Call whose args struct holds goods, and only then starts the
    /// flush.
    /// </summary>
    public IAsyncResult send_SendCheatGoods(AsyncCallback callback, object state, CheatGoods goods)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatGoods", TMessageType.Call, seqid_));
      SendCheatGoods_args args = new SendCheatGoods_args();
      args.Goods = goods;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply and throws a TApplicationException or the declared Ex before returning the
    /// result.
    /// </summary>
    public CheatRpc.SendCheatGoods_result recv_SendCheatGoods()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatGoods_result result = new CheatRpc.SendCheatGoods_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// The int arenaPoint is carried in the args struct as ArenaPoint; the reply is read later by
    /// End_SendCheatArenaPoint.
    /// </summary>
    public IAsyncResult Begin_SendCheatArenaPoint(AsyncCallback callback, object state, int arenaPoint)
    {
      return send_SendCheatArenaPoint(callback, state, arenaPoint);
    }

    /// <summary>
    /// A null handle yields null; otherwise the reply is read and errors are raised as exceptions.
    /// </summary>
    public CheatRpc.SendCheatArenaPoint_result End_SendCheatArenaPoint(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatArenaPoint();
    }

    
    public void SendCheatArenaPoint(int arenaPoint)
    {
      var asyncResult = Begin_SendCheatArenaPoint(null, null, arenaPoint);
      End_SendCheatArenaPoint(asyncResult);
    }

    /// <summary>
    /// Callback form. For example, SendCheatArenaPoint(100, cb) sends ArenaPoint = 100 and later
    /// calls cb(null) if the reply carries no exception.
    /// </summary>
    public void SendCheatArenaPoint(int arenaPoint, System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatArenaPoint_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatArenaPoint_result));
        }
        Begin_SendCheatArenaPoint(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatArenaPoint(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatArenaPoint_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, arenaPoint);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Reports here only when the exception came before the flush callback ran.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the "SendCheatArenaPoint" header, an args struct with ArenaPoint set, and the message
    /// end, then starts the flush.
    /// </summary>
    public IAsyncResult send_SendCheatArenaPoint(AsyncCallback callback, object state, int arenaPoint)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatArenaPoint", TMessageType.Call, seqid_));
      SendCheatArenaPoint_args args = new SendCheatArenaPoint_args();
      args.ArenaPoint = arenaPoint;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Consumes one reply message in full before it returns or throws.
    /// </summary>
    public CheatRpc.SendCheatArenaPoint_result recv_SendCheatArenaPoint()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatArenaPoint_result result = new CheatRpc.SendCheatArenaPoint_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// level is carried as the Level field of the args struct.
    /// </summary>
    public IAsyncResult Begin_SendCheatChangeLevel(AsyncCallback callback, object state, int level)
    {
      return send_SendCheatChangeLevel(callback, state, level);
    }

    /// <summary>
    /// Reads the SendCheatChangeLevel reply once the flush completes; a null handle skips the read.
    /// </summary>
    public CheatRpc.SendCheatChangeLevel_result End_SendCheatChangeLevel(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatChangeLevel();
    }

    
    public void SendCheatChangeLevel(int level)
    {
      var asyncResult = Begin_SendCheatChangeLevel(null, null, level);
      End_SendCheatChangeLevel(asyncResult);
    }

    /// <summary>
    /// Callback form. The handler and recorder see SendCheatChangeLevel_result as the type, and the
    /// callback gets null or the exception.
    /// </summary>
    public void SendCheatChangeLevel(int level, System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatChangeLevel_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatChangeLevel_result));
        }
        Begin_SendCheatChangeLevel(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatChangeLevel(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatChangeLevel_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, level);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Guards against a second report when the flush callback already ran.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Serializes a "SendCheatChangeLevel" Call with Level set from the argument.
    /// </summary>
    public IAsyncResult send_SendCheatChangeLevel(AsyncCallback callback, object state, int level)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatChangeLevel", TMessageType.Call, seqid_));
      SendCheatChangeLevel_args args = new SendCheatChangeLevel_args();
      args.Level = level;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Throws on an exception message or a set ex field, and otherwise returns the read result.
    /// </summary>
    public CheatRpc.SendCheatChangeLevel_result recv_SendCheatChangeLevel()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatChangeLevel_result result = new CheatRpc.SendCheatChangeLevel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// No arguments, so only the state and callback pass through to send_.
    /// </summary>
    public IAsyncResult Begin_SendCheatOpenStage(AsyncCallback callback, object state)
    {
      return send_SendCheatOpenStage(callback, state);
    }

    /// <summary>
    /// The reply is still read and checked, even though the call sends no arguments.
    /// </summary>
    public CheatRpc.SendCheatOpenStage_result End_SendCheatOpenStage(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatOpenStage();
    }

    
    public void SendCheatOpenStage()
    {
      var asyncResult = Begin_SendCheatOpenStage(null, null);
      End_SendCheatOpenStage(asyncResult);
    }

    /// <summary>
    /// Callback form of the argument-free call. Failures still reach resultCallback through either
    /// the flush callback or the final check.
    /// </summary>
    public void SendCheatOpenStage(System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatOpenStage_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatOpenStage_result));
        }
        Begin_SendCheatOpenStage(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatOpenStage(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatOpenStage_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Only used when sending failed before the flush callback was invoked.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// The args struct is written even though it has no fields, so every message keeps the same
    /// shape.
    /// </summary>
    public IAsyncResult send_SendCheatOpenStage(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatOpenStage", TMessageType.Call, seqid_));
      SendCheatOpenStage_args args = new SendCheatOpenStage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads and validates the SendCheatOpenStage reply.
    /// </summary>
    public CheatRpc.SendCheatOpenStage_result recv_SendCheatOpenStage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatOpenStage_result result = new CheatRpc.SendCheatOpenStage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Argument-free call, mirroring SendCheatOpenStage but with message name
    /// "SendCheatCloseStage".
    /// </summary>
    public IAsyncResult Begin_SendCheatCloseStage(AsyncCallback callback, object state)
    {
      return send_SendCheatCloseStage(callback, state);
    }

    /// <summary>
    /// Waits for the flush, then reads the reply unless the handle is null.
    /// </summary>
    public CheatRpc.SendCheatCloseStage_result End_SendCheatCloseStage(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatCloseStage();
    }

    
    public void SendCheatCloseStage()
    {
      var asyncResult = Begin_SendCheatCloseStage(null, null);
      End_SendCheatCloseStage(asyncResult);
    }

    /// <summary>
    /// Callback form. The callback receives the exception from End_SendCheatCloseStage, or null.
    /// </summary>
    public void SendCheatCloseStage(System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatCloseStage_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatCloseStage_result));
        }
        Begin_SendCheatCloseStage(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatCloseStage(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatCloseStage_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Reports synchronous send failures when no flush callback has run.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes an empty args struct under the name "SendCheatCloseStage".
    /// </summary>
    public IAsyncResult send_SendCheatCloseStage(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatCloseStage", TMessageType.Call, seqid_));
      SendCheatCloseStage_args args = new SendCheatCloseStage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Exception replies are turned into thrown exceptions after the message end is read.
    /// </summary>
    public CheatRpc.SendCheatCloseStage_result recv_SendCheatCloseStage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatCloseStage_result result = new CheatRpc.SendCheatCloseStage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Argument-free call; the reply type is SendCheatResetAccount_result.
    /// </summary>
    public IAsyncResult Begin_SendCheatResetAccount(AsyncCallback callback, object state)
    {
      return send_SendCheatResetAccount(callback, state);
    }

    /// <summary>
    /// Waits for the flush, then reads the reply unless the handle is null.
    /// </summary>
    public CheatRpc.SendCheatResetAccount_result End_SendCheatResetAccount(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatResetAccount();
    }

    
    public void SendCheatResetAccount()
    {
      var asyncResult = Begin_SendCheatResetAccount(null, null);
      End_SendCheatResetAccount(asyncResult);
    }

    /// <summary>
    /// Callback form. As with the other operations, the replay handler is registered before the
    /// request is written.
    /// </summary>
    public void SendCheatResetAccount(System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatResetAccount_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatResetAccount_result));
        }
        Begin_SendCheatResetAccount(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatResetAccount(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatResetAccount_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Reports synchronous send failures when no flush callback has run.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes an empty args struct under the name "SendCheatResetAccount".
    /// </summary>
    public IAsyncResult send_SendCheatResetAccount(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatResetAccount", TMessageType.Call, seqid_));
      SendCheatResetAccount_args args = new SendCheatResetAccount_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply; a set ex field is thrown instead of the result being returned.
    /// </summary>
    public CheatRpc.SendCheatResetAccount_result recv_SendCheatResetAccount()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatResetAccount_result result = new CheatRpc.SendCheatResetAccount_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// The bool on is written as the On field.
    /// </summary>
    public IAsyncResult Begin_SendCheatTestMatching(AsyncCallback callback, object state, bool on)
    {
      return send_SendCheatTestMatching(callback, state, on);
    }

    /// <summary>
    /// Waits for the flush, then reads the reply unless the handle is null.
    /// </summary>
    public CheatRpc.SendCheatTestMatching_result End_SendCheatTestMatching(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatTestMatching();
    }

    
    public void SendCheatTestMatching(bool on)
    {
      var asyncResult = Begin_SendCheatTestMatching(null, null, on);
      End_SendCheatTestMatching(asyncResult);
    }

    /// <summary>
    /// Callback form. For example, SendCheatTestMatching(true, cb) sends On = true and reports the
    /// outcome to cb.
    /// </summary>
    public void SendCheatTestMatching(bool on, System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatTestMatching_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatTestMatching_result));
        }
        Begin_SendCheatTestMatching(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatTestMatching(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatTestMatching_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, on);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Reports synchronous send failures when no flush callback has run.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Serializes a "SendCheatTestMatching" Call with On set from the argument.
    /// </summary>
    public IAsyncResult send_SendCheatTestMatching(AsyncCallback callback, object state, bool on)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatTestMatching", TMessageType.Call, seqid_));
      SendCheatTestMatching_args args = new SendCheatTestMatching_args();
      args.On = on;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply, throwing on an exception message or a set ex field.
    /// </summary>
    public CheatRpc.SendCheatTestMatching_result recv_SendCheatTestMatching()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatTestMatching_result result = new CheatRpc.SendCheatTestMatching_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Three ints pass through unchanged to send_, which writes them as Chapter, Stage and
    /// ClearRank.
    /// </summary>
    public IAsyncResult Begin_SendCheatClearStage(AsyncCallback callback, object state, int chapter, int stage, int clearRank)
    {
      return send_SendCheatClearStage(callback, state, chapter, stage, clearRank);
    }

    /// <summary>
    /// Waits for the flush, then reads the reply unless the handle is null.
    /// </summary>
    public CheatRpc.SendCheatClearStage_result End_SendCheatClearStage(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatClearStage();
    }

    
    public void SendCheatClearStage(int chapter, int stage, int clearRank)
    {
      var asyncResult = Begin_SendCheatClearStage(null, null, chapter, stage, clearRank);
      End_SendCheatClearStage(asyncResult);
    }

    /// <summary>
    /// Callback form. The three ints are forwarded in the same order to Begin_SendCheatClearStage.
    /// </summary>
    public void SendCheatClearStage(int chapter, int stage, int clearRank, System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatClearStage_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatClearStage_result));
        }
        Begin_SendCheatClearStage(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatClearStage(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatClearStage_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, chapter, stage, clearRank);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Reports synchronous send failures when no flush callback has run.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// For example, chapter 3, stage 5 and clearRank 2 produce a "SendCheatClearStage" Call whose
    /// args hold Chapter = 3, Stage = 5 and ClearRank = 2.
    /// </summary>
    public IAsyncResult send_SendCheatClearStage(AsyncCallback callback, object state, int chapter, int stage, int clearRank)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatClearStage", TMessageType.Call, seqid_));
      SendCheatClearStage_args args = new SendCheatClearStage_args();
      args.Chapter = chapter;
      args.Stage = stage;
      args.ClearRank = clearRank;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply, throwing a TApplicationException or the declared Ex.
    /// </summary>
    public CheatRpc.SendCheatClearStage_result recv_SendCheatClearStage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatClearStage_result result = new CheatRpc.SendCheatClearStage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// level and exp travel as the Level and Exp fields.
    /// </summary>
    public IAsyncResult Begin_SendCheatGuildExp(AsyncCallback callback, object state, int level, int exp)
    {
      return send_SendCheatGuildExp(callback, state, level, exp);
    }

    /// <summary>
    /// Waits for the flush, then reads the reply unless the handle is null.
    /// </summary>
    public CheatRpc.SendCheatGuildExp_result End_SendCheatGuildExp(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatGuildExp();
    }

    
    public void SendCheatGuildExp(int level, int exp)
    {
      var asyncResult = Begin_SendCheatGuildExp(null, null, level, exp);
      End_SendCheatGuildExp(asyncResult);
    }

    /// <summary>
    /// Callback form with two int arguments. The recorder and replay handler are keyed on
    /// SendCheatGuildExp_result.
    /// </summary>
    public void SendCheatGuildExp(int level, int exp, System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatGuildExp_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatGuildExp_result));
        }
        Begin_SendCheatGuildExp(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatGuildExp(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatGuildExp_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, level, exp);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Reports synchronous send failures when no flush callback has run.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Serializes a "SendCheatGuildExp" Call with Level and Exp set from the arguments.
    /// </summary>
    public IAsyncResult send_SendCheatGuildExp(AsyncCallback callback, object state, int level, int exp)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatGuildExp", TMessageType.Call, seqid_));
      SendCheatGuildExp_args args = new SendCheatGuildExp_args();
      args.Level = level;
      args.Exp = exp;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply and throws on an exception message or a set ex field.
    /// </summary>
    public CheatRpc.SendCheatGuildExp_result recv_SendCheatGuildExp()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatGuildExp_result result = new CheatRpc.SendCheatGuildExp_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// moneyCount is passed through unchanged to send_SendCheatGuildMoney.
    /// </summary>
    public IAsyncResult Begin_SendCheatGuildMoney(AsyncCallback callback, object state, int moneyCount)
    {
      return send_SendCheatGuildMoney(callback, state, moneyCount);
    }

    /// <summary>
    /// Waits for the flush, then reads the SendCheatGuildMoney reply unless the handle is null.
    /// </summary>
    public CheatRpc.SendCheatGuildMoney_result End_SendCheatGuildMoney(IAsyncResult asyncResult)
    {
      
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_SendCheatGuildMoney();
    }

    
    /// <summary>
    /// Blocking form: errors surface as exceptions and the result is discarded.
    /// </summary>
    public void SendCheatGuildMoney(int moneyCount)
    {
      var asyncResult = Begin_SendCheatGuildMoney(null, null, moneyCount);
      End_SendCheatGuildMoney(asyncResult);
    }

    /// <summary>
    /// Callback form. resultCallback gets null on success or the exception from the send or the
    /// reply.
    /// </summary>
    public void SendCheatGuildMoney(int moneyCount, System.Action<Exception> resultCallback)
    {
      var callbacked = false;
      CheatRpc.SendCheatGuildMoney_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatGuildMoney_result));
        }
        Begin_SendCheatGuildMoney(ar =>
        {
          callbacked = true;
          try
          {
            result = End_SendCheatGuildMoney(ar);
          }
          catch (Exception exception)
          {
            resultException = exception;
          }
          
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatGuildMoney_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, moneyCount);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }
      // Reports the failure only when the flush callback did not run, so the caller hears about
      // each call once.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }

  }
}
