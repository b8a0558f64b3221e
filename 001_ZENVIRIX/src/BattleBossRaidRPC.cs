using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Everything for one service lives here: the Iface contract, a Client that sends calls over Thrift
/// protocols, a Processor that dispatches them, and the args and result structs each call
/// serialises.
/// </summary>
public class BattleBossRaidRPC {
  public interface Iface {
    void BattleBossRaidMatchRequest(int raidId, List<int> useList);
    bool BattleBossRaidMatchRequestCancel();
    vEnterBossRaidEx BattleBossRaidEnterEx();
    vPrivateBossRaid BattleBossRaidQueryPrivateCode(bool owner, string code);
    vPrivateBossRaid BattleBossRaidCreatePrivateKey(int raidId);
    vPrivateRaidRoom BattleBossRaidEnterPrivateRequest(string code, List<int> consumableItems);
    long BattleBossRaidPrivateStart(string code, long roomKey);
    bool BattleBossRaidCancelPrivateRequest(string code, long roomKey);
    bool BattleBossRaidWaitExpire(long roomKey);
  }

  /// <summary>
  /// Each call is offered three ways: a Begin_/End_ pair, a blocking method built on that pair, and
  /// a callback overload that reports value and exception together.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// The single-protocol form uses the same protocol object for reading and writing.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
    /// <summary>
    /// a_hooker and a_handler are optional. Each is null-checked before use, so null turns
    /// recording or replay off.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      this.returnHooker_ = a_hooker;
      this.replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    protected TProtocol iprot_;
    protected TProtocol oprot_;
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
    private bool _IsDisposed;

    // IDisposable
    public void Dispose() {
      Dispose(true);
    }

    /// <summary>
    /// Only the managed path disposes the protocols, and a second call finds _IsDisposed set and
    /// does nothing. With the single-protocol constructor, both fields point at one object, which
    /// is disposed through each field in turn.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          if (iprot_ != null) {
            ((IDisposable)iprot_).Dispose();
          }
          if (oprot_ != null) {
            ((IDisposable)oprot_).Dispose();
          }
        }
      }
      // This is set on every call, including Dispose(false), so later calls skip the protocol
      // cleanup.
      _IsDisposed = true;
    }
    #endregion

    /// <summary>
    /// Starts the call. The returned IAsyncResult is what End_BattleBossRaidMatchRequest expects.
    /// </summary>
    public IAsyncResult Begin_BattleBossRaidMatchRequest(AsyncCallback callback, object state, int raidId, List<int> useList)
    {
      return send_BattleBossRaidMatchRequest(callback, state, raidId, useList);
    }

    /// <summary>
    /// EndFlush completes the send begun in send_. Only after it returns is the reply read from the
    /// input protocol.
    /// </summary>
    public BattleBossRaidMatchRequest_result End_BattleBossRaidMatchRequest(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidMatchRequest();
    }

    /// <summary>
    /// Blocking form: it sends, then waits for the reply. A Hwal2Exception carried in the reply is
    /// thrown from here.
    /// </summary>
    public void BattleBossRaidMatchRequest(int raidId, List<int> useList)
    {
      var asyncResult = Begin_BattleBossRaidMatchRequest(null, null, raidId, useList);
      End_BattleBossRaidMatchRequest(asyncResult);
    }

    /// <summary>
    /// Callback form. resultCallback receives null on success, or else the exception from sending
    /// or receiving, and runs once per call.
    /// </summary>
    public void BattleBossRaidMatchRequest(int raidId, List<int> useList, Action<Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidMatchRequest_result result = null;
      Exception resultException = null;
      try
      {
        
        // The handler is registered, keyed by the result type, before the request is sent. This
        // way it is in place before any response for this call can arrive.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidMatchRequest_result));
        }
        
        Begin_BattleBossRaidMatchRequest(
          (ar) => {
            // This marks that the completion path now owns reporting. The outer check below then
            // leaves resultCallback alone.
            callbacked = true;
            try
            {
              result = End_BattleBossRaidMatchRequest(ar);
            }
            catch (Exception e)
            {
              // Receive failures are captured rather than thrown, so they reach the recorder and
              // resultCallback as the exception argument.
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // The recorder sees every response, including a null result paired with an
              // exception. This is the only call in the class that passes true here.
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidMatchRequest_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, raidId, useList);
      }
      catch(Exception e)
      {
        // Reached when sending fails before the completion callback has run, for example when
        // writing the message throws.
        resultException = e;
      }

      // This prevents a second report. If the completion callback already ran, it has called
      // resultCallback itself, even when it also failed.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    /// <summary>
    /// Writes the call header, the arguments struct and the message end, then flushes
    /// asynchronously. callback fires when the flush completes.
    /// </summary>
    public IAsyncResult send_BattleBossRaidMatchRequest(AsyncCallback callback, object state, int raidId, List<int> useList)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidMatchRequest", TMessageType.Call, seqid_));
      BattleBossRaidMatchRequest_args args = new BattleBossRaidMatchRequest_args();
      args.RaidId = raidId;
      args.UseList = useList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// No success field exists for this call. A reply without Ex simply returns the empty result
    /// object.
    /// </summary>
    public BattleBossRaidMatchRequest_result recv_BattleBossRaidMatchRequest()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // A protocol-level error arrives as an Exception message. Its body is read and the message
      // closed before throwing, so the input stream stays aligned for the next reply.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidMatchRequest_result result = new BattleBossRaidMatchRequest_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A Hwal2Exception sent by the server is rethrown on the calling side.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_BattleBossRaidMatchRequestCancel(AsyncCallback callback, object state)
    {
      return send_BattleBossRaidMatchRequestCancel(callback, state);
    }

    public BattleBossRaidMatchRequestCancel_result End_BattleBossRaidMatchRequestCancel(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidMatchRequestCancel();
    }

    public bool BattleBossRaidMatchRequestCancel()
    {
      var asyncResult = Begin_BattleBossRaidMatchRequestCancel(null, null);
      // Returns the server's bool. Errors arrive as exceptions, not as false.
      return End_BattleBossRaidMatchRequestCancel(asyncResult).Success;
    }

    public void BattleBossRaidMatchRequestCancel(Action<bool, Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidMatchRequestCancel_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidMatchRequestCancel_result));
        }
        
        Begin_BattleBossRaidMatchRequestCancel(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattleBossRaidMatchRequestCancel(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidMatchRequestCancel_result), result, false, resultException);
            }
          
            // When receiving failed, result is null and false is passed along with the exception.
            // Callers must check the exception before trusting the value.
            resultCallback(result == null ? default(bool) : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        // This path runs only before the completion callback, so result is still null here. The
        // value passed is therefore always false.
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BattleBossRaidMatchRequestCancel(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidMatchRequestCancel", TMessageType.Call, seqid_));
      BattleBossRaidMatchRequestCancel_args args = new BattleBossRaidMatchRequestCancel_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattleBossRaidMatchRequestCancel_result recv_BattleBossRaidMatchRequestCancel()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidMatchRequestCancel_result result = new BattleBossRaidMatchRequestCancel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before Ex. A reply carrying both yields the value, and the exception is
      // not thrown.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // A reply with neither field set, such as an empty result struct, is reported as
      // MissingResult rather than as a default value.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleBossRaidMatchRequestCancel failed: unknown result");
    }

    public IAsyncResult Begin_BattleBossRaidEnterEx(AsyncCallback callback, object state)
    {
      return send_BattleBossRaidEnterEx(callback, state);
    }

    public BattleBossRaidEnterEx_result End_BattleBossRaidEnterEx(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidEnterEx();
    }

    public vEnterBossRaidEx BattleBossRaidEnterEx()
    {
      var asyncResult = Begin_BattleBossRaidEnterEx(null, null);
      // Returns the vEnterBossRaidEx from the reply. Exceptions from recv propagate unchanged.
      return End_BattleBossRaidEnterEx(asyncResult).Success;
    }

    public void BattleBossRaidEnterEx(Action<vEnterBossRaidEx, Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidEnterEx_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidEnterEx_result));
        }
        
        Begin_BattleBossRaidEnterEx(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattleBossRaidEnterEx(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidEnterEx_result), result, false, resultException);
            }
          
            // On failure the value is null, so the exception argument is the one to check.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BattleBossRaidEnterEx(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidEnterEx", TMessageType.Call, seqid_));
      BattleBossRaidEnterEx_args args = new BattleBossRaidEnterEx_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattleBossRaidEnterEx_result recv_BattleBossRaidEnterEx()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidEnterEx_result result = new BattleBossRaidEnterEx_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // As in the cancel call, a set Success wins over a set Ex.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleBossRaidEnterEx failed: unknown result");
    }

    public IAsyncResult Begin_BattleBossRaidQueryPrivateCode(AsyncCallback callback, object state, bool owner, string code)
    {
      return send_BattleBossRaidQueryPrivateCode(callback, state, owner, code);
    }

    public BattleBossRaidQueryPrivateCode_result End_BattleBossRaidQueryPrivateCode(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidQueryPrivateCode();
    }

    /// <summary>
    /// owner and code are sent as fields 1 and 2. A null code is left out of the request.
    /// </summary>
    public vPrivateBossRaid BattleBossRaidQueryPrivateCode(bool owner, string code)
    {
      var asyncResult = Begin_BattleBossRaidQueryPrivateCode(null, null, owner, code);
      return End_BattleBossRaidQueryPrivateCode(asyncResult).Success;
    }

    public void BattleBossRaidQueryPrivateCode(bool owner, string code, Action<vPrivateBossRaid, Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidQueryPrivateCode_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidQueryPrivateCode_result));
        }
        
        Begin_BattleBossRaidQueryPrivateCode(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattleBossRaidQueryPrivateCode(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidQueryPrivateCode_result), result, false, resultException);
            }
          
            // A null value here comes with a non-null exception, since recv never returns a result
            // without a value.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, owner, code);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BattleBossRaidQueryPrivateCode(AsyncCallback callback, object state, bool owner, string code)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidQueryPrivateCode", TMessageType.Call, seqid_));
      BattleBossRaidQueryPrivateCode_args args = new BattleBossRaidQueryPrivateCode_args();
      args.Owner = owner;
      args.Code = code;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattleBossRaidQueryPrivateCode_result recv_BattleBossRaidQueryPrivateCode()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidQueryPrivateCode_result result = new BattleBossRaidQueryPrivateCode_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleBossRaidQueryPrivateCode failed: unknown result");
    }

    public IAsyncResult Begin_BattleBossRaidCreatePrivateKey(AsyncCallback callback, object state, int raidId)
    {
      return send_BattleBossRaidCreatePrivateKey(callback, state, raidId);
    }

    public BattleBossRaidCreatePrivateKey_result End_BattleBossRaidCreatePrivateKey(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidCreatePrivateKey();
    }

    /// <summary>
    /// raidId is always sent, because the args setter marks it present.
    /// </summary>
    public vPrivateBossRaid BattleBossRaidCreatePrivateKey(int raidId)
    {
      var asyncResult = Begin_BattleBossRaidCreatePrivateKey(null, null, raidId);
      return End_BattleBossRaidCreatePrivateKey(asyncResult).Success;
    }

    public void BattleBossRaidCreatePrivateKey(int raidId, Action<vPrivateBossRaid, Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidCreatePrivateKey_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidCreatePrivateKey_result));
        }
        
        Begin_BattleBossRaidCreatePrivateKey(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattleBossRaidCreatePrivateKey(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidCreatePrivateKey_result), result, false, resultException);
            }
          
            // On failure null is passed together with the exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, raidId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BattleBossRaidCreatePrivateKey(AsyncCallback callback, object state, int raidId)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidCreatePrivateKey", TMessageType.Call, seqid_));
      BattleBossRaidCreatePrivateKey_args args = new BattleBossRaidCreatePrivateKey_args();
      args.RaidId = raidId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattleBossRaidCreatePrivateKey_result recv_BattleBossRaidCreatePrivateKey()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidCreatePrivateKey_result result = new BattleBossRaidCreatePrivateKey_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleBossRaidCreatePrivateKey failed: unknown result");
    }

    public IAsyncResult Begin_BattleBossRaidEnterPrivateRequest(AsyncCallback callback, object state, string code, List<int> consumableItems)
    {
      return send_BattleBossRaidEnterPrivateRequest(callback, state, code, consumableItems);
    }

    public BattleBossRaidEnterPrivateRequest_result End_BattleBossRaidEnterPrivateRequest(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidEnterPrivateRequest();
    }

    /// <summary>
    /// A null code or consumableItems list is left out of the request rather than sent as an empty
    /// value.
    /// </summary>
    public vPrivateRaidRoom BattleBossRaidEnterPrivateRequest(string code, List<int> consumableItems)
    {
      var asyncResult = Begin_BattleBossRaidEnterPrivateRequest(null, null, code, consumableItems);
      return End_BattleBossRaidEnterPrivateRequest(asyncResult).Success;
    }

    public void BattleBossRaidEnterPrivateRequest(string code, List<int> consumableItems, Action<vPrivateRaidRoom, Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidEnterPrivateRequest_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidEnterPrivateRequest_result));
        }
        
        Begin_BattleBossRaidEnterPrivateRequest(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattleBossRaidEnterPrivateRequest(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidEnterPrivateRequest_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, code, consumableItems);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BattleBossRaidEnterPrivateRequest(AsyncCallback callback, object state, string code, List<int> consumableItems)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidEnterPrivateRequest", TMessageType.Call, seqid_));
      BattleBossRaidEnterPrivateRequest_args args = new BattleBossRaidEnterPrivateRequest_args();
      args.Code = code;
      args.ConsumableItems = consumableItems;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattleBossRaidEnterPrivateRequest_result recv_BattleBossRaidEnterPrivateRequest()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidEnterPrivateRequest_result result = new BattleBossRaidEnterPrivateRequest_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleBossRaidEnterPrivateRequest failed: unknown result");
    }

    public IAsyncResult Begin_BattleBossRaidPrivateStart(AsyncCallback callback, object state, string code, long roomKey)
    {
      return send_BattleBossRaidPrivateStart(callback, state, code, roomKey);
    }

    public BattleBossRaidPrivateStart_result End_BattleBossRaidPrivateStart(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidPrivateStart();
    }

    /// <summary>
    /// Returns the long from the reply. The callback form passes 0 instead when the call fails.
    /// </summary>
    public long BattleBossRaidPrivateStart(string code, long roomKey)
    {
      var asyncResult = Begin_BattleBossRaidPrivateStart(null, null, code, roomKey);
      return End_BattleBossRaidPrivateStart(asyncResult).Success;
    }

    public void BattleBossRaidPrivateStart(string code, long roomKey, Action<long, Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidPrivateStart_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidPrivateStart_result));
        }
        
        Begin_BattleBossRaidPrivateStart(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattleBossRaidPrivateStart(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidPrivateStart_result), result, false, resultException);
            }
          
            // 0 is passed when the call failed, so a zero value alone does not mark failure.
            resultCallback(result == null ? default(long) : result.Success, resultException);
            return;
          }, 
          null, code, roomKey);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(long) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BattleBossRaidPrivateStart(AsyncCallback callback, object state, string code, long roomKey)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidPrivateStart", TMessageType.Call, seqid_));
      BattleBossRaidPrivateStart_args args = new BattleBossRaidPrivateStart_args();
      args.Code = code;
      args.RoomKey = roomKey;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattleBossRaidPrivateStart_result recv_BattleBossRaidPrivateStart()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidPrivateStart_result result = new BattleBossRaidPrivateStart_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleBossRaidPrivateStart failed: unknown result");
    }

    public IAsyncResult Begin_BattleBossRaidCancelPrivateRequest(AsyncCallback callback, object state, string code, long roomKey)
    {
      return send_BattleBossRaidCancelPrivateRequest(callback, state, code, roomKey);
    }

    public BattleBossRaidCancelPrivateRequest_result End_BattleBossRaidCancelPrivateRequest(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidCancelPrivateRequest();
    }

    /// <summary>
    /// Returns the server's bool. A failure throws instead of returning false.
    /// </summary>
    public bool BattleBossRaidCancelPrivateRequest(string code, long roomKey)
    {
      var asyncResult = Begin_BattleBossRaidCancelPrivateRequest(null, null, code, roomKey);
      return End_BattleBossRaidCancelPrivateRequest(asyncResult).Success;
    }

    public void BattleBossRaidCancelPrivateRequest(string code, long roomKey, Action<bool, Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidCancelPrivateRequest_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidCancelPrivateRequest_result));
        }
        
        Begin_BattleBossRaidCancelPrivateRequest(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattleBossRaidCancelPrivateRequest(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidCancelPrivateRequest_result), result, false, resultException);
            }
          
            // false accompanies any exception, so check the exception first.
            resultCallback(result == null ? default(bool) : result.Success, resultException);
            return;
          }, 
          null, code, roomKey);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BattleBossRaidCancelPrivateRequest(AsyncCallback callback, object state, string code, long roomKey)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidCancelPrivateRequest", TMessageType.Call, seqid_));
      BattleBossRaidCancelPrivateRequest_args args = new BattleBossRaidCancelPrivateRequest_args();
      args.Code = code;
      args.RoomKey = roomKey;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattleBossRaidCancelPrivateRequest_result recv_BattleBossRaidCancelPrivateRequest()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidCancelPrivateRequest_result result = new BattleBossRaidCancelPrivateRequest_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleBossRaidCancelPrivateRequest failed: unknown result");
    }

    public IAsyncResult Begin_BattleBossRaidWaitExpire(AsyncCallback callback, object state, long roomKey)
    {
      return send_BattleBossRaidWaitExpire(callback, state, roomKey);
    }

    public BattleBossRaidWaitExpire_result End_BattleBossRaidWaitExpire(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleBossRaidWaitExpire();
    }

    /// <summary>
    /// The blocking call waits for the reply and returns the bool it carries.
    /// </summary>
    public bool BattleBossRaidWaitExpire(long roomKey)
    {
      var asyncResult = Begin_BattleBossRaidWaitExpire(null, null, roomKey);
      return End_BattleBossRaidWaitExpire(asyncResult).Success;
    }

    public void BattleBossRaidWaitExpire(long roomKey, Action<bool, Exception> resultCallback)
    {
      var callbacked = false;
      BattleBossRaidWaitExpire_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleBossRaidWaitExpire_result));
        }
        
        Begin_BattleBossRaidWaitExpire(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattleBossRaidWaitExpire(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleBossRaidWaitExpire_result), result, false, resultException);
            }
          
            // As in the other bool calls, a failed call reports false with the exception.
            resultCallback(result == null ? default(bool) : result.Success, resultException);
            return;
          }, 
          null, roomKey);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BattleBossRaidWaitExpire(AsyncCallback callback, object state, long roomKey)
    {
      oprot_.WriteMessageBegin(new TMessage("BattleBossRaidWaitExpire", TMessageType.Call, seqid_));
      BattleBossRaidWaitExpire_args args = new BattleBossRaidWaitExpire_args();
      args.RoomKey = roomKey;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattleBossRaidWaitExpire_result recv_BattleBossRaidWaitExpire()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleBossRaidWaitExpire_result result = new BattleBossRaidWaitExpire_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleBossRaidWaitExpire failed: unknown result");
    }

  }
  public class Processor : TProcessor {
    /// <summary>
    /// Wraps a server-side Iface and dispatches incoming calls by method name. a_hook may be null,
    /// in which case no arguments are reported.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Keys must match exactly the method names the client writes into TMessage. Any other name
      // lands in the UnknownMethod branch of Process.
      processMap_["BattleBossRaidMatchRequest"] = BattleBossRaidMatchRequest_Process;
      processMap_["BattleBossRaidMatchRequestCancel"] = BattleBossRaidMatchRequestCancel_Process;
      processMap_["BattleBossRaidEnterEx"] = BattleBossRaidEnterEx_Process;
      processMap_["BattleBossRaidQueryPrivateCode"] = BattleBossRaidQueryPrivateCode_Process;
      processMap_["BattleBossRaidCreatePrivateKey"] = BattleBossRaidCreatePrivateKey_Process;
      processMap_["BattleBossRaidEnterPrivateRequest"] = BattleBossRaidEnterPrivateRequest_Process;
      processMap_["BattleBossRaidPrivateStart"] = BattleBossRaidPrivateStart_Process;
      processMap_["BattleBossRaidCancelPrivateRequest"] = BattleBossRaidCancelPrivateRequest_Process;
      processMap_["BattleBossRaidWaitExpire"] = BattleBossRaidWaitExpire_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles exactly one incoming message per call.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null for an unregistered name, which selects the UnknownMethod
        // reply below.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The arguments of an unknown call are still consumed. Without that, the next message
          // would be read from the middle of this one.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply reuses the incoming name and SeqID so the caller can pair it with its
          // request. Process returns true, so serving continues after an unknown method.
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

    public void BattleBossRaidMatchRequest_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidMatchRequest_args args = new BattleBossRaidMatchRequest_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidMatchRequest_result result = new BattleBossRaidMatchRequest_result();
      try {
        if (this.ihook_ != null)
        {
          // The hook runs inside the try, before the handler. A Hwal2Exception it throws becomes
          // the reply's Ex, and iface_ is not called for this request.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.BattleBossRaidMatchRequest(args.RaidId, args.UseList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes the request's seqid. It is written even when the handler threw, carrying
      // Ex instead of a value.
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidMatchRequest", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattleBossRaidMatchRequestCancel_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidMatchRequestCancel_args args = new BattleBossRaidMatchRequestCancel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidMatchRequestCancel_result result = new BattleBossRaidMatchRequestCancel_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BattleBossRaidMatchRequestCancel();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidMatchRequestCancel", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattleBossRaidEnterEx_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidEnterEx_args args = new BattleBossRaidEnterEx_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidEnterEx_result result = new BattleBossRaidEnterEx_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null return from the handler still marks Success as set. Write then sends an empty
        // result, and the client reports "unknown result" instead of a value.
        result.Success = iface_.BattleBossRaidEnterEx();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidEnterEx", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattleBossRaidQueryPrivateCode_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidQueryPrivateCode_args args = new BattleBossRaidQueryPrivateCode_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidQueryPrivateCode_result result = new BattleBossRaidQueryPrivateCode_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // As with EnterEx, a null vPrivateBossRaid here reaches the client as MissingResult, not
        // as null.
        result.Success = iface_.BattleBossRaidQueryPrivateCode(args.Owner, args.Code);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidQueryPrivateCode", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattleBossRaidCreatePrivateKey_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidCreatePrivateKey_args args = new BattleBossRaidCreatePrivateKey_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidCreatePrivateKey_result result = new BattleBossRaidCreatePrivateKey_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null return still marks Success. The reply goes out empty, and the client throws
        // MissingResult.
        result.Success = iface_.BattleBossRaidCreatePrivateKey(args.RaidId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidCreatePrivateKey", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattleBossRaidEnterPrivateRequest_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidEnterPrivateRequest_args args = new BattleBossRaidEnterPrivateRequest_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidEnterPrivateRequest_result result = new BattleBossRaidEnterPrivateRequest_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null vPrivateRaidRoom here reaches the client as a MissingResult exception.
        result.Success = iface_.BattleBossRaidEnterPrivateRequest(args.Code, args.ConsumableItems);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidEnterPrivateRequest", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattleBossRaidPrivateStart_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidPrivateStart_args args = new BattleBossRaidPrivateStart_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidPrivateStart_result result = new BattleBossRaidPrivateStart_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BattleBossRaidPrivateStart(args.Code, args.RoomKey);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidPrivateStart", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattleBossRaidCancelPrivateRequest_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidCancelPrivateRequest_args args = new BattleBossRaidCancelPrivateRequest_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidCancelPrivateRequest_result result = new BattleBossRaidCancelPrivateRequest_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BattleBossRaidCancelPrivateRequest(args.Code, args.RoomKey);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidCancelPrivateRequest", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattleBossRaidWaitExpire_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleBossRaidWaitExpire_args args = new BattleBossRaidWaitExpire_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleBossRaidWaitExpire_result result = new BattleBossRaidWaitExpire_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BattleBossRaidWaitExpire(args.RoomKey);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattleBossRaidWaitExpire", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Arguments of BattleBossRaidMatchRequest on the wire: raidId is field 1 (i32), and useList is
  /// field 2 (list of i32).
  /// </summary>
  [Serializable]
  public class BattleBossRaidMatchRequest_args : TBase
  {
    private int _raidId;
    private List<int> _useList;

    public int RaidId
    {
      get
      {
        return _raidId;
      }
      set
      {
        // Assigning marks the field present. Write sends only marked fields, so an unassigned
        // raidId is omitted, and the reader keeps 0 with __isset.raidId false.
        __isset.raidId = true;
        this._raidId = value;
      }
    }

    public List<int> UseList
    {
      get
      {
        return _useList;
      }
      set
      {
        __isset.useList = true;
        this._useList = value;
      }
    }

    /// <summary>
    /// There is one flag per field, set by the property setters and by Read. Nothing here clears
    /// them.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool raidId;
      public bool useList;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Fields are matched by id, not by name. Renaming a property keeps the wire format, but
        // changing an id breaks it.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              RaidId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list is built for each occurrence, so a repeated field 2 replaces the
                // earlier list instead of adding to it. A zero-length wire list yields an empty
                // list, not null.
                UseList = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  int _elem1;
                  _elem1 = iprot.ReadI32();
                  UseList.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so a sender with extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BattleBossRaidMatchRequest_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.raidId) {
        field.Name = "raidId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaidId);
        oprot.WriteFieldEnd();
      }
      // A null list is omitted even when marked set, so the receiver keeps UseList null. An empty
      // list goes out as a zero-length list and arrives as an empty one.
      if (UseList != null && __isset.useList) {
        field.Name = "useList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The element count is written from UseList.Count before the items, so the list must not
          // change while it is being written.
          oprot.WriteListBegin(new TList(TType.I32, UseList.Count));
          foreach (int _iter2 in UseList)
          {
            oprot.WriteI32(_iter2);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct; Read loops until it sees this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of BattleBossRaidMatchRequest. It has no success value, and only field 1, Ex, can be
  /// present.
  /// </summary>
  [Serializable]
  public class BattleBossRaidMatchRequest_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// This call has no success field, so nothing is returned.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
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
      TStruct struc = new TStruct("BattleBossRaidMatchRequest_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Ex is written only when it is both marked and non-null. An empty struct means the call
      // completed without a Hwal2Exception.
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

  [Serializable]
  public class BattleBossRaidMatchRequestCancel_args : TBase
  {
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BattleBossRaidMatchRequestCancel_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct: Success is field 1 (bool), and Ex is field 2.
  /// </summary>
  [Serializable]
  public class BattleBossRaidMatchRequestCancel_result : TBase, IPacketResponseGetter
  {
    private bool _success;
    private Hwal2Exception _ex;

    public bool Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Reached through IPacketResponseGetter to supply the success type's default, here false.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(bool);
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 of another type is skipped, leaving Success unset. recv then throws
            // MissingResult for this reply.
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("BattleBossRaidMatchRequestCancel_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success takes priority: when it is marked, Ex is not written even if it is also set. A
      // false Success is still written, because the flag decides, not the value.
      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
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

  [Serializable]
  public class BattleBossRaidEnterEx_args : TBase
  {
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BattleBossRaidEnterEx_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct: Success is field 1, a nested vEnterBossRaidEx struct, and Ex is field 2.
  /// </summary>
  [Serializable]
  public class BattleBossRaidEnterEx_result : TBase, IPacketResponseGetter
  {
    private vEnterBossRaidEx _success;
    private Hwal2Exception _ex;

    public vEnterBossRaidEx Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // The struct is created first, and its own Read fills it. Success counts as set even
              // if the nested struct carries no fields.
              Success = new vEnterBossRaidEx();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("BattleBossRaidEnterEx_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // When Success was assigned null, __isset.success is still true, so neither branch writes
      // anything. The reader then finds no field and recv_BattleBossRaidEnterEx throws
      // MissingResult.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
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
  /// Arguments: owner is field 1 (bool), and code is field 2 (string).
  /// </summary>
  [Serializable]
  public class BattleBossRaidQueryPrivateCode_args : TBase
  {
    private bool _owner;
    private string _code;

    public bool Owner
    {
      get
      {
        return _owner;
      }
      set
      {
        __isset.owner = true;
        this._owner = value;
      }
    }

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        __isset.code = true;
        this._code = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool owner;
      public bool code;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              Owner = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Code = iprot.ReadString();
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
      TStruct struc = new TStruct("BattleBossRaidQueryPrivateCode_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Owner is sent whenever it is marked, even when false, because only the flag is checked.
      if (__isset.owner) {
        field.Name = "owner";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Owner);
        oprot.WriteFieldEnd();
      }
      // A null Code is omitted even when marked. The server then sees Code null with __isset.code
      // false.
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct: Success is field 1 (vPrivateBossRaid), and Ex is field 2. Write follows the same
  /// null rule as the EnterEx result.
  /// </summary>
  [Serializable]
  public class BattleBossRaidQueryPrivateCode_result : TBase, IPacketResponseGetter
  {
    private vPrivateBossRaid _success;
    private Hwal2Exception _ex;

    public vPrivateBossRaid Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new vPrivateBossRaid();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("BattleBossRaidQueryPrivateCode_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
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
  /// Arguments: raidId is field 1 (i32). An unassigned raidId is omitted and read back as 0.
  /// </summary>
  [Serializable]
  public class BattleBossRaidCreatePrivateKey_args : TBase
  {
    private int _raidId;

    public int RaidId
    {
      get
      {
        return _raidId;
      }
      set
      {
        __isset.raidId = true;
        this._raidId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool raidId;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              RaidId = iprot.ReadI32();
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
      TStruct struc = new TStruct("BattleBossRaidCreatePrivateKey_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.raidId) {
        field.Name = "raidId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaidId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct: Success is field 1 (vPrivateBossRaid), and Ex is field 2.
  /// </summary>
  [Serializable]
  public class BattleBossRaidCreatePrivateKey_result : TBase, IPacketResponseGetter
  {
    private vPrivateBossRaid _success;
    private Hwal2Exception _ex;

    public vPrivateBossRaid Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new vPrivateBossRaid();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("BattleBossRaidCreatePrivateKey_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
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
  /// Arguments: code is field 1 (string), and consumableItems is field 2 (list of i32).
  /// </summary>
  [Serializable]
  public class BattleBossRaidEnterPrivateRequest_args : TBase
  {
    private string _code;
    private List<int> _consumableItems;

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        __isset.code = true;
        this._code = value;
      }
    }

    public List<int> ConsumableItems
    {
      get
      {
        return _consumableItems;
      }
      set
      {
        __isset.consumableItems = true;
        this._consumableItems = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool code;
      public bool consumableItems;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Code = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Each occurrence of field 2 starts a new list. An empty wire list gives an empty
                // list, not null.
                ConsumableItems = new List<int>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  ConsumableItems.Add(_elem3);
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
      TStruct struc = new TStruct("BattleBossRaidEnterPrivateRequest_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      // A null list is omitted. An empty one is sent with count 0 and arrives empty.
      if (ConsumableItems != null && __isset.consumableItems) {
        field.Name = "consumableItems";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, ConsumableItems.Count));
          foreach (int _iter4 in ConsumableItems)
          {
            oprot.WriteI32(_iter4);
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
  /// Reply struct: Success is field 1 (vPrivateRaidRoom), and Ex is field 2.
  /// </summary>
  [Serializable]
  public class BattleBossRaidEnterPrivateRequest_result : TBase, IPacketResponseGetter
  {
    private vPrivateRaidRoom _success;
    private Hwal2Exception _ex;

    public vPrivateRaidRoom Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new vPrivateRaidRoom();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("BattleBossRaidEnterPrivateRequest_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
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
  /// Arguments: code is field 1 (string), and roomKey is field 2 (i64).
  /// </summary>
  [Serializable]
  public class BattleBossRaidPrivateStart_args : TBase
  {
    private string _code;
    private long _roomKey;

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        __isset.code = true;
        this._code = value;
      }
    }

    public long RoomKey
    {
      get
      {
        return _roomKey;
      }
      set
      {
        __isset.roomKey = true;
        this._roomKey = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool code;
      public bool roomKey;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Code = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              RoomKey = iprot.ReadI64();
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
      TStruct struc = new TStruct("BattleBossRaidPrivateStart_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      // roomKey is written whenever it is marked, including 0. Only an unassigned roomKey is left
      // out.
      if (__isset.roomKey) {
        field.Name = "roomKey";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RoomKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct: Success is field 1 (i64), and Ex is field 2.
  /// </summary>
  [Serializable]
  public class BattleBossRaidPrivateStart_result : TBase, IPacketResponseGetter
  {
    private long _success;
    private Hwal2Exception _ex;

    public long Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// default(long) is 0, the same value a failed callback call reports.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(long);
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              Success = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("BattleBossRaidPrivateStart_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // A zero Success is still sent when it is marked. Only an unmarked Success falls through to
      // Ex.
      if (this.__isset.success) {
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
  /// Arguments: code is field 1 (string), and roomKey is field 2 (i64), the same layout as the
  /// start args.
  /// </summary>
  [Serializable]
  public class BattleBossRaidCancelPrivateRequest_args : TBase
  {
    private string _code;
    private long _roomKey;

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        __isset.code = true;
        this._code = value;
      }
    }

    public long RoomKey
    {
      get
      {
        return _roomKey;
      }
      set
      {
        __isset.roomKey = true;
        this._roomKey = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool code;
      public bool roomKey;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Code = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              RoomKey = iprot.ReadI64();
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
      TStruct struc = new TStruct("BattleBossRaidCancelPrivateRequest_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Code != null && __isset.code) {
        field.Name = "code";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      if (__isset.roomKey) {
        field.Name = "roomKey";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RoomKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct: Success is field 1 (bool), and Ex is field 2.
  /// </summary>
  [Serializable]
  public class BattleBossRaidCancelPrivateRequest_result : TBase, IPacketResponseGetter
  {
    private bool _success;
    private Hwal2Exception _ex;

    public bool Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return default(bool);
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("BattleBossRaidCancelPrivateRequest_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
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
  /// Arguments of BattleBossRaidWaitExpire. roomKey is field 1 (i64) here, unlike the start and
  /// cancel args, where it is field 2.
  /// </summary>
  [Serializable]
  public class BattleBossRaidWaitExpire_args : TBase
  {
    private long _roomKey;

    public long RoomKey
    {
      get
      {
        return _roomKey;
      }
      set
      {
        __isset.roomKey = true;
        this._roomKey = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool roomKey;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              RoomKey = iprot.ReadI64();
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
      TStruct struc = new TStruct("BattleBossRaidWaitExpire_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.roomKey) {
        field.Name = "roomKey";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RoomKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct: Success is field 1 (bool), and Ex is field 2.
  /// </summary>
  [Serializable]
  public class BattleBossRaidWaitExpire_result : TBase, IPacketResponseGetter
  {
    private bool _success;
    private Hwal2Exception _ex;

    public bool Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex
    {
      get
      {
        return _ex;
      }
      set
      {
        __isset.ex = true;
        this._ex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return default(bool);
    }

    public object GetSuccess()
    {
      return _success;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("BattleBossRaidWaitExpire_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // A false Success is written whenever it is marked. Ex goes out only when Success was never
      // set.
      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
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

}
