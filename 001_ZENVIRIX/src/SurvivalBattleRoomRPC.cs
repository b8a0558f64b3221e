using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift service binding. Iface lists the calls, Client sends them and reads replies, Processor
/// dispatches incoming calls to an Iface, and the nested _args and _result classes are the wire
/// structs for each call.
/// </summary>
public class SurvivalBattleRoomRPC {
  public interface Iface {
    SurvivalBattleStartRequestResult BattleStartRequset(long matchNum, long playerId);
    BattleJoinResult SurvivalBattleJoin(long userId, long roomnm);
    void SurvivalBattleReady(long userId);
    void SurvivalBattleRunaway();
    void SurvivalResultChoice(int selectButtonIndex, int selectItemId);
  }

  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// With a single protocol, input and output are the same object.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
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
    /// Disposes both protocols only on an explicit Dispose, and _IsDisposed turns later calls into
    /// no-ops.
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
      _IsDisposed = true;
    }
    #endregion

    public IAsyncResult Begin_BattleStartRequset(AsyncCallback callback, object state, long matchNum, long playerId)
    {
      return send_BattleStartRequset(callback, state, matchNum, playerId);
    }

    /// <summary>
    /// Completes the flush started by send, then reads the reply from iprot_.
    /// </summary>
    public BattleStartRequset_result End_BattleStartRequset(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattleStartRequset();
    }

    /// <summary>
    /// Blocking form: sends, waits for the flush and reads the reply. Returns Success, or throws
    /// whatever recv throws.
    /// </summary>
    public SurvivalBattleStartRequestResult BattleStartRequset(long matchNum, long playerId)
    {
      var asyncResult = Begin_BattleStartRequset(null, null, matchNum, playerId);
      return End_BattleStartRequset(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback receives either the result's Success or the exception, and the
    /// result is null whenever End threw.
    /// </summary>
    public void BattleStartRequset(long matchNum, long playerId, Action<SurvivalBattleStartRequestResult, Exception> resultCallback)
    {
      var callbacked = false;
      BattleStartRequset_result result = null;
      Exception resultException = null;
      try
      {
        
        // Registered before the request is sent, so a replay handler exists before any response is
        // handled.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattleStartRequset_result));
        }
        
        Begin_BattleStartRequset(
          (ar) => {
            // Marks that the completion path ran, so the check after the try block does not report
            // the same call a second time.
            callbacked = true;
            try
            {
              result = End_BattleStartRequset(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The hook sees the raw result and any exception before the caller's callback runs.
            // The third argument is false for calls that return a value and true for the void
            // ones.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattleStartRequset_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, matchNum, playerId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Covers failures thrown while registering or starting the send, before the completion
      // lambda ran. Without this the caller would never hear of them.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Writes the call header, the args struct and the message end, then starts an asynchronous
    /// flush. Nothing is read here.
    /// </summary>
    public IAsyncResult send_BattleStartRequset(AsyncCallback callback, object state, long matchNum, long playerId)
    {
      // This name must match a processMap_ key exactly, or the server answers with UnknownMethod.
      oprot_.WriteMessageBegin(new TMessage("BattleStartRequset", TMessageType.Call, seqid_));
      BattleStartRequset_args args = new BattleStartRequset_args();
      args.MatchNum = matchNum;
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Order of checks: an Exception-type message becomes a TApplicationException. Otherwise a set
    /// success wins, then a set Ex is thrown, and a reply with neither becomes MissingResult. The
    /// message name and sequence id are not checked, so replies must be read in the order the calls
    /// were sent.
    /// </summary>
    public BattleStartRequset_result recv_BattleStartRequset()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // Ending the message before throwing leaves iprot_ at the start of the next message.
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleStartRequset_result result = new BattleStartRequset_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // If the server's handler returned null, the result's Write sends no field 1. This check
      // then fails and the call ends in MissingResult rather than returning null.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattleStartRequset failed: unknown result");
    }

    public IAsyncResult Begin_SurvivalBattleJoin(AsyncCallback callback, object state, long userId, long roomnm)
    {
      return send_SurvivalBattleJoin(callback, state, userId, roomnm);
    }

    public SurvivalBattleJoin_result End_SurvivalBattleJoin(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SurvivalBattleJoin();
    }

    public BattleJoinResult SurvivalBattleJoin(long userId, long roomnm)
    {
      var asyncResult = Begin_SurvivalBattleJoin(null, null, userId, roomnm);
      return End_SurvivalBattleJoin(asyncResult).Success;
    }

    public void SurvivalBattleJoin(long userId, long roomnm, Action<BattleJoinResult, Exception> resultCallback)
    {
      var callbacked = false;
      SurvivalBattleJoin_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SurvivalBattleJoin_result));
        }
        
        Begin_SurvivalBattleJoin(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SurvivalBattleJoin(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SurvivalBattleJoin_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, userId, roomnm);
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
    
    public IAsyncResult send_SurvivalBattleJoin(AsyncCallback callback, object state, long userId, long roomnm)
    {
      oprot_.WriteMessageBegin(new TMessage("SurvivalBattleJoin", TMessageType.Call, seqid_));
      SurvivalBattleJoin_args args = new SurvivalBattleJoin_args();
      args.UserId = userId;
      args.Roomnm = roomnm;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SurvivalBattleJoin_result recv_SurvivalBattleJoin()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SurvivalBattleJoin_result result = new SurvivalBattleJoin_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SurvivalBattleJoin failed: unknown result");
    }

    public IAsyncResult Begin_SurvivalBattleReady(AsyncCallback callback, object state, long userId)
    {
      return send_SurvivalBattleReady(callback, state, userId);
    }

    public SurvivalBattleReady_result End_SurvivalBattleReady(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SurvivalBattleReady();
    }

    /// <summary>
    /// The void blocking form still waits for the reply, so a server-side Hwal2Exception surfaces
    /// here as a throw.
    /// </summary>
    public void SurvivalBattleReady(long userId)
    {
      var asyncResult = Begin_SurvivalBattleReady(null, null, userId);
      End_SurvivalBattleReady(asyncResult);
    }

    /// <summary>
    /// Callback form for a void call: the callback receives only the exception, or null on success.
    /// </summary>
    public void SurvivalBattleReady(long userId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SurvivalBattleReady_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SurvivalBattleReady_result));
        }
        
        Begin_SurvivalBattleReady(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SurvivalBattleReady(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SurvivalBattleReady_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, userId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SurvivalBattleReady(AsyncCallback callback, object state, long userId)
    {
      oprot_.WriteMessageBegin(new TMessage("SurvivalBattleReady", TMessageType.Call, seqid_));
      SurvivalBattleReady_args args = new SurvivalBattleReady_args();
      args.UserId = userId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A void call has no success field, so a reply without Ex counts as success and the result
    /// object itself is returned.
    /// </summary>
    public SurvivalBattleReady_result recv_SurvivalBattleReady()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SurvivalBattleReady_result result = new SurvivalBattleReady_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_SurvivalBattleRunaway(AsyncCallback callback, object state)
    {
      return send_SurvivalBattleRunaway(callback, state);
    }

    public SurvivalBattleRunaway_result End_SurvivalBattleRunaway(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SurvivalBattleRunaway();
    }

    public void SurvivalBattleRunaway()
    {
      var asyncResult = Begin_SurvivalBattleRunaway(null, null);
      End_SurvivalBattleRunaway(asyncResult);
    }

    public void SurvivalBattleRunaway(Action<Exception> resultCallback)
    {
      var callbacked = false;
      SurvivalBattleRunaway_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SurvivalBattleRunaway_result));
        }
        
        Begin_SurvivalBattleRunaway(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SurvivalBattleRunaway(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SurvivalBattleRunaway_result), result, true, resultException);
            }
          
            resultCallback(resultException);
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
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SurvivalBattleRunaway(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SurvivalBattleRunaway", TMessageType.Call, seqid_));
      SurvivalBattleRunaway_args args = new SurvivalBattleRunaway_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SurvivalBattleRunaway_result recv_SurvivalBattleRunaway()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SurvivalBattleRunaway_result result = new SurvivalBattleRunaway_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_SurvivalResultChoice(AsyncCallback callback, object state, int selectButtonIndex, int selectItemId)
    {
      return send_SurvivalResultChoice(callback, state, selectButtonIndex, selectItemId);
    }

    public SurvivalResultChoice_result End_SurvivalResultChoice(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SurvivalResultChoice();
    }

    public void SurvivalResultChoice(int selectButtonIndex, int selectItemId)
    {
      var asyncResult = Begin_SurvivalResultChoice(null, null, selectButtonIndex, selectItemId);
      End_SurvivalResultChoice(asyncResult);
    }

    public void SurvivalResultChoice(int selectButtonIndex, int selectItemId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SurvivalResultChoice_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SurvivalResultChoice_result));
        }
        
        Begin_SurvivalResultChoice(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SurvivalResultChoice(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SurvivalResultChoice_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, selectButtonIndex, selectItemId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SurvivalResultChoice(AsyncCallback callback, object state, int selectButtonIndex, int selectItemId)
    {
      oprot_.WriteMessageBegin(new TMessage("SurvivalResultChoice", TMessageType.Call, seqid_));
      SurvivalResultChoice_args args = new SurvivalResultChoice_args();
      args.SelectButtonIndex = selectButtonIndex;
      args.SelectItemId = selectItemId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SurvivalResultChoice_result recv_SurvivalResultChoice()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SurvivalResultChoice_result result = new SurvivalResultChoice_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Maps method names to handlers. Each handler reads its whole args message before replying, so
  /// the input stays aligned for the next call.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["BattleStartRequset"] = BattleStartRequset_Process;
      processMap_["SurvivalBattleJoin"] = SurvivalBattleJoin_Process;
      processMap_["SurvivalBattleReady"] = SurvivalBattleReady_Process;
      processMap_["SurvivalBattleRunaway"] = SurvivalBattleRunaway_Process;
      processMap_["SurvivalResultChoice"] = SurvivalResultChoice_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException, and true otherwise, including after an unknown method
    /// name. Any other exception from a handler is not caught here.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unknown call's argument struct is skipped so the next message can still be read.
          // The error reply reuses the incoming name and sequence id.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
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
    /// Args are read and the message is ended before the handler runs, so a handler failure never
    /// leaves unread input. Only Hwal2Exception becomes an Ex reply. Any other exception escapes
    /// before a reply is written, and the client gets nothing back for this seqid.
    /// </summary>
    public void BattleStartRequset_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattleStartRequset_args args = new BattleStartRequset_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattleStartRequset_result result = new BattleStartRequset_result();
      try {
        if (this.ihook_ != null)
        {
          // The hook sees the decoded args before the Iface method is called, even when that call
          // then throws.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BattleStartRequset(args.MatchNum, args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes the incoming seqid.
      oprot.WriteMessageBegin(new TMessage("BattleStartRequset", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SurvivalBattleJoin_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SurvivalBattleJoin_args args = new SurvivalBattleJoin_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SurvivalBattleJoin_result result = new SurvivalBattleJoin_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SurvivalBattleJoin(args.UserId, args.Roomnm);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SurvivalBattleJoin", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SurvivalBattleReady_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SurvivalBattleReady_args args = new SurvivalBattleReady_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SurvivalBattleReady_result result = new SurvivalBattleReady_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SurvivalBattleReady(args.UserId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SurvivalBattleReady", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SurvivalBattleRunaway_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SurvivalBattleRunaway_args args = new SurvivalBattleRunaway_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SurvivalBattleRunaway_result result = new SurvivalBattleRunaway_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SurvivalBattleRunaway();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SurvivalBattleRunaway", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SurvivalResultChoice_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SurvivalResultChoice_args args = new SurvivalResultChoice_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SurvivalResultChoice_result result = new SurvivalResultChoice_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SurvivalResultChoice(args.SelectButtonIndex, args.SelectItemId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SurvivalResultChoice", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Both IDs carry I64 values, and the Client always sets both, so both always go out.
  /// </summary>
  [Serializable]
  public class BattleStartRequset_args : TBase
  {
    private long _matchNum;
    private long _playerId;

    public long MatchNum
    {
      get
      {
        return _matchNum;
      }
      set
      {
        __isset.matchNum = true;
        this._matchNum = value;
      }
    }

    public long PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool matchNum;
      public bool playerId;
    }

    /// <summary>
    /// Unknown IDs and wrong types are skipped. An argument that never arrives stays 0 and reaches
    /// the Iface call as 0, since the Processor does not look at __isset.
    /// </summary>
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
              MatchNum = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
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
      TStruct struc = new TStruct("BattleStartRequset_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.matchNum) {
        field.Name = "matchNum";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MatchNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Result struct with success under ID 1 and Ex under ID 2. Write emits at most one of them and
  /// emits neither when the chosen one is null.
  /// </summary>
  [Serializable]
  public class BattleStartRequset_result : TBase, IPacketResponseGetter
  {
    private SurvivalBattleStartRequestResult _success;
    private Hwal2Exception _ex;

    public SurvivalBattleStartRequestResult Success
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
              // Field 1 is tagged Struct, but its body is a binary blob made by
              // ThriftSerialization.Serializer and read back with ReadBinary. Write uses the
              // matching WriteBinary, so the two must change together. The join result, by
              // contrast, nests BattleJoinResult as an ordinary struct.
              Success = ThriftSerialization.Serializer.Deserialize<SurvivalBattleStartRequestResult>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh exception object is created on each read, so nothing carries over from a
              // reused result instance.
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
      TStruct struc = new TStruct("BattleStartRequset_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // With else-if, when both flags are set only Success goes out and Ex is dropped.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Success));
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

  [Serializable]
  public class SurvivalBattleJoin_args : TBase
  {
    private long _userId;
    private long _roomnm;

    public long UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public long Roomnm
    {
      get
      {
        return _roomnm;
      }
      set
      {
        __isset.roomnm = true;
        this._roomnm = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool userId;
      public bool roomnm;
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
              UserId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Roomnm = iprot.ReadI64();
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
      TStruct struc = new TStruct("SurvivalBattleJoin_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.roomnm) {
        field.Name = "roomnm";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Roomnm);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same layout as the start result, except that BattleJoinResult is written and read as a nested
  /// struct.
  /// </summary>
  [Serializable]
  public class SurvivalBattleJoin_result : TBase, IPacketResponseGetter
  {
    private BattleJoinResult _success;
    private Hwal2Exception _ex;

    public BattleJoinResult Success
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
              Success = new BattleJoinResult();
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
      TStruct struc = new TStruct("SurvivalBattleJoin_result");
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

  [Serializable]
  public class SurvivalBattleReady_args : TBase
  {
    private long _userId;

    public long UserId
    {
      get
      {
        return _userId;
      }
      set
      {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool userId;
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
              UserId = iprot.ReadI64();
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
      TStruct struc = new TStruct("SurvivalBattleReady_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UserId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Result for a void call: only Ex, under ID 1, not ID 2 as in the value-returning results.
  /// GetSuccess always returns null.
  /// </summary>
  [Serializable]
  public class SurvivalBattleReady_result : TBase, IPacketResponseGetter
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

    /// <summary>
    /// Returns 0 where the value-returning results return null.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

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
      TStruct struc = new TStruct("SurvivalBattleReady_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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
  /// No fields: Write sends only the Stop marker, and Read skips any fields a peer includes.
  /// </summary>
  [Serializable]
  public class SurvivalBattleRunaway_args : TBase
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
      TStruct struc = new TStruct("SurvivalBattleRunaway_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class SurvivalBattleRunaway_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("SurvivalBattleRunaway_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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
  /// Both arguments are I32 and are passed on without any range check here.
  /// </summary>
  [Serializable]
  public class SurvivalResultChoice_args : TBase
  {
    private int _selectButtonIndex;
    private int _selectItemId;

    public int SelectButtonIndex
    {
      get
      {
        return _selectButtonIndex;
      }
      set
      {
        __isset.selectButtonIndex = true;
        this._selectButtonIndex = value;
      }
    }

    public int SelectItemId
    {
      get
      {
        return _selectItemId;
      }
      set
      {
        __isset.selectItemId = true;
        this._selectItemId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool selectButtonIndex;
      public bool selectItemId;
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
              SelectButtonIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              SelectItemId = iprot.ReadI32();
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
      TStruct struc = new TStruct("SurvivalResultChoice_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.selectButtonIndex) {
        field.Name = "selectButtonIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SelectButtonIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.selectItemId) {
        field.Name = "selectItemId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SelectItemId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class SurvivalResultChoice_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("SurvivalResultChoice_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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
