using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

public class PvERoomRpc {
  /// <summary>
  /// Implemented by Client over the wire and by the server-side handler that Processor calls. A
  /// handler reports an expected error by throwing Hwal2Exception.
  /// </summary>
  public interface Iface {
    MatchRoomInfo PvEMatchCreate(MatchType matchType, int modeID, SummonerGroup summer, List<int> buffList, List<int> useList);
    MatchRoomInfo PvEMatchJoin(long matchRoomID, int modeID);
    List<PvERoomInfo> PvEMatchRoomList(int raidId);
    void PvEMatchQuit();
    void PvEMatchReady();
    void PvEMatchReadyCancel();
    void PvEMatchStart();
  }

  /// <summary>
  /// Sends calls over oprot_ and reads replies from iprot_. Each call writes a whole message and
  /// flushes it before any reply is read.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// With one protocol, both fields refer to the same object, and Dispose then disposes it twice.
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
    /// Dispose(false) disposes neither protocol but still marks the client disposed. A later
    /// Dispose(true) then does nothing.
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

    public IAsyncResult Begin_PvEMatchCreate(AsyncCallback callback, object state, MatchType matchType, int modeID, SummonerGroup summer, List<int> buffList, List<int> useList)
    {
      return send_PvEMatchCreate(callback, state, matchType, modeID, summer, buffList, useList);
    }

    /// <summary>
    /// Completes the flush, then reads the reply on the calling thread. A null handle returns null
    /// without reading a reply.
    /// </summary>
    public PvEMatchCreate_result End_PvEMatchCreate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvEMatchCreate();
    }

    /// <summary>
    /// Blocking form: Begin without a callback, then End waits for the flush and reads the reply. A
    /// server error is thrown as Hwal2Exception, and a protocol-level error as
    /// TApplicationException.
    /// </summary>
    public MatchRoomInfo PvEMatchCreate(MatchType matchType, int modeID, SummonerGroup summer, List<int> buffList, List<int> useList)
    {
      var asyncResult = Begin_PvEMatchCreate(null, null, matchType, modeID, summer, buffList, useList);
      return End_PvEMatchCreate(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: resultCallback gets either the room info with a null exception, or null with
    /// the exception.
    /// </summary>
    public void PvEMatchCreate(MatchType matchType, int modeID, SummonerGroup summer, List<int> buffList, List<int> useList, Action<MatchRoomInfo, Exception> resultCallback)
    {
      var callbacked = false;
      PvEMatchCreate_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          // Registered before the request is written, and left in place even when sending throws.
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvEMatchCreate_result));
        }
        
        // The lambda can run inside BeginFlush or later on another thread. It sets callbacked
        // before anything else so the check below sees it.
        Begin_PvEMatchCreate(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvEMatchCreate(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // The third argument is false for the three calls that return a value and true for
              // the four void calls. result is null here when End threw.
              this.returnHooker_.OnRecvResponseHooked(typeof(PvEMatchCreate_result), result, false, resultException);
            }
          
            // On failure result stays null, so the callback gets null together with the exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, matchType, modeID, summer, buffList, useList);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // callbacked stops an error from reaching resultCallback twice. Once the completion lambda
      // has started, it owns the reporting, so only errors thrown before that point are passed on
      // here. An exception thrown by resultCallback itself, when the lambda runs inside
      // BeginFlush, lands in the catch above and is not passed on.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_PvEMatchCreate(AsyncCallback callback, object state, MatchType matchType, int modeID, SummonerGroup summer, List<int> buffList, List<int> useList)
    {
      // seqid_ is sent as it stands. Nothing in this class changes it, and recv does not check it
      // on the reply.
      oprot_.WriteMessageBegin(new TMessage("PvEMatchCreate", TMessageType.Call, seqid_));
      PvEMatchCreate_args args = new PvEMatchCreate_args();
      args.MatchType = matchType;
      args.ModeID = modeID;
      args.Summer = summer;
      args.BuffList = buffList;
      args.UseList = useList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply. An Exception message throws TApplicationException, a set ex throws
    /// Hwal2Exception, and a reply with neither field throws MissingResult.
    /// </summary>
    public PvEMatchCreate_result recv_PvEMatchCreate()
    {
      // The reply is simply the next message on the input protocol. Its name and sequence id are
      // not compared with the request, so replies pair with calls only by order. Only one call at
      // a time may be waiting on this client.
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // The message end is consumed before throwing so the next read starts on a message
        // boundary.
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvEMatchCreate_result result = new PvEMatchCreate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A null return from the handler never arrives as a value. The result writer leaves out a
      // null Success, so neither flag is set here and the call ends in MissingResult.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "PvEMatchCreate failed: unknown result");
    }

    public IAsyncResult Begin_PvEMatchJoin(AsyncCallback callback, object state, long matchRoomID, int modeID)
    {
      return send_PvEMatchJoin(callback, state, matchRoomID, modeID);
    }

    public PvEMatchJoin_result End_PvEMatchJoin(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvEMatchJoin();
    }

    /// <summary>
    /// Same flow as the blocking PvEMatchCreate, with the room id and mode as the only arguments.
    /// </summary>
    public MatchRoomInfo PvEMatchJoin(long matchRoomID, int modeID)
    {
      var asyncResult = Begin_PvEMatchJoin(null, null, matchRoomID, modeID);
      return End_PvEMatchJoin(asyncResult).Success;
    }

    /// <summary>
    /// Same callback rules as PvEMatchCreate: either the room info or null with the exception.
    /// </summary>
    public void PvEMatchJoin(long matchRoomID, int modeID, Action<MatchRoomInfo, Exception> resultCallback)
    {
      var callbacked = false;
      PvEMatchJoin_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvEMatchJoin_result));
        }
        
        Begin_PvEMatchJoin(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvEMatchJoin(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvEMatchJoin_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, matchRoomID, modeID);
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
    
    public IAsyncResult send_PvEMatchJoin(AsyncCallback callback, object state, long matchRoomID, int modeID)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchJoin", TMessageType.Call, seqid_));
      PvEMatchJoin_args args = new PvEMatchJoin_args();
      args.MatchRoomID = matchRoomID;
      args.ModeID = modeID;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvEMatchJoin_result recv_PvEMatchJoin()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvEMatchJoin_result result = new PvEMatchJoin_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "PvEMatchJoin failed: unknown result");
    }

    public IAsyncResult Begin_PvEMatchRoomList(AsyncCallback callback, object state, int raidId)
    {
      return send_PvEMatchRoomList(callback, state, raidId);
    }

    public PvEMatchRoomList_result End_PvEMatchRoomList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvEMatchRoomList();
    }

    /// <summary>
    /// Blocking form; the list comes back as sent, and a null list ends in MissingResult.
    /// </summary>
    public List<PvERoomInfo> PvEMatchRoomList(int raidId)
    {
      var asyncResult = Begin_PvEMatchRoomList(null, null, raidId);
      return End_PvEMatchRoomList(asyncResult).Success;
    }

    /// <summary>
    /// The callback gets the list with a null exception, or null with the exception.
    /// </summary>
    public void PvEMatchRoomList(int raidId, Action<List<PvERoomInfo>, Exception> resultCallback)
    {
      var callbacked = false;
      PvEMatchRoomList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvEMatchRoomList_result));
        }
        
        Begin_PvEMatchRoomList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvEMatchRoomList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvEMatchRoomList_result), result, false, resultException);
            }
          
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
    
    public IAsyncResult send_PvEMatchRoomList(AsyncCallback callback, object state, int raidId)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchRoomList", TMessageType.Call, seqid_));
      PvEMatchRoomList_args args = new PvEMatchRoomList_args();
      args.RaidId = raidId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvEMatchRoomList_result recv_PvEMatchRoomList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvEMatchRoomList_result result = new PvEMatchRoomList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A null list from the handler reaches the client as MissingResult. An empty list is written
      // with count 0 and arrives here as an empty list.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "PvEMatchRoomList failed: unknown result");
    }

    public IAsyncResult Begin_PvEMatchQuit(AsyncCallback callback, object state)
    {
      return send_PvEMatchQuit(callback, state);
    }

    public PvEMatchQuit_result End_PvEMatchQuit(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvEMatchQuit();
    }

    /// <summary>
    /// Blocking void call. It returns once the reply is read and throws if the reply carries ex.
    /// </summary>
    public void PvEMatchQuit()
    {
      var asyncResult = Begin_PvEMatchQuit(null, null);
      End_PvEMatchQuit(asyncResult);
    }

    /// <summary>
    /// The callback gets null on success and the exception otherwise, never a value.
    /// </summary>
    public void PvEMatchQuit(Action<Exception> resultCallback)
    {
      var callbacked = false;
      PvEMatchQuit_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvEMatchQuit_result));
        }
        
        Begin_PvEMatchQuit(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvEMatchQuit(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvEMatchQuit_result), result, true, resultException);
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
    
    public IAsyncResult send_PvEMatchQuit(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchQuit", TMessageType.Call, seqid_));
      PvEMatchQuit_args args = new PvEMatchQuit_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvEMatchQuit_result recv_PvEMatchQuit()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvEMatchQuit_result result = new PvEMatchQuit_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // There is no success field, so a reply with no fields means the call succeeded. Only ex
      // turns it into a throw.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_PvEMatchReady(AsyncCallback callback, object state)
    {
      return send_PvEMatchReady(callback, state);
    }

    public PvEMatchReady_result End_PvEMatchReady(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvEMatchReady();
    }

    /// <summary>
    /// Same void flow as PvEMatchQuit.
    /// </summary>
    public void PvEMatchReady()
    {
      var asyncResult = Begin_PvEMatchReady(null, null);
      End_PvEMatchReady(asyncResult);
    }

    public void PvEMatchReady(Action<Exception> resultCallback)
    {
      var callbacked = false;
      PvEMatchReady_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvEMatchReady_result));
        }
        
        Begin_PvEMatchReady(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvEMatchReady(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvEMatchReady_result), result, true, resultException);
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
    
    public IAsyncResult send_PvEMatchReady(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchReady", TMessageType.Call, seqid_));
      PvEMatchReady_args args = new PvEMatchReady_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvEMatchReady_result recv_PvEMatchReady()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvEMatchReady_result result = new PvEMatchReady_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_PvEMatchReadyCancel(AsyncCallback callback, object state)
    {
      return send_PvEMatchReadyCancel(callback, state);
    }

    public PvEMatchReadyCancel_result End_PvEMatchReadyCancel(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvEMatchReadyCancel();
    }

    /// <summary>
    /// Same void flow as PvEMatchQuit.
    /// </summary>
    public void PvEMatchReadyCancel()
    {
      var asyncResult = Begin_PvEMatchReadyCancel(null, null);
      End_PvEMatchReadyCancel(asyncResult);
    }

    public void PvEMatchReadyCancel(Action<Exception> resultCallback)
    {
      var callbacked = false;
      PvEMatchReadyCancel_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvEMatchReadyCancel_result));
        }
        
        Begin_PvEMatchReadyCancel(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvEMatchReadyCancel(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvEMatchReadyCancel_result), result, true, resultException);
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
    
    public IAsyncResult send_PvEMatchReadyCancel(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchReadyCancel", TMessageType.Call, seqid_));
      PvEMatchReadyCancel_args args = new PvEMatchReadyCancel_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvEMatchReadyCancel_result recv_PvEMatchReadyCancel()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvEMatchReadyCancel_result result = new PvEMatchReadyCancel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_PvEMatchStart(AsyncCallback callback, object state)
    {
      return send_PvEMatchStart(callback, state);
    }

    public PvEMatchStart_result End_PvEMatchStart(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvEMatchStart();
    }

    /// <summary>
    /// Same void flow as PvEMatchQuit.
    /// </summary>
    public void PvEMatchStart()
    {
      var asyncResult = Begin_PvEMatchStart(null, null);
      End_PvEMatchStart(asyncResult);
    }

    public void PvEMatchStart(Action<Exception> resultCallback)
    {
      var callbacked = false;
      PvEMatchStart_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvEMatchStart_result));
        }
        
        Begin_PvEMatchStart(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvEMatchStart(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvEMatchStart_result), result, true, resultException);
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
    
    public IAsyncResult send_PvEMatchStart(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchStart", TMessageType.Call, seqid_));
      PvEMatchStart_args args = new PvEMatchStart_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvEMatchStart_result recv_PvEMatchStart()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvEMatchStart_result result = new PvEMatchStart_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Dispatches each incoming message by name to a *_Process method. That method reads the args,
  /// calls the handler and writes one reply on oprot.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Keys must match the names the client writes into TMessage. A name with no key takes the
      // unknown-method path in Process.
      processMap_["PvEMatchCreate"] = PvEMatchCreate_Process;
      processMap_["PvEMatchJoin"] = PvEMatchJoin_Process;
      processMap_["PvEMatchRoomList"] = PvEMatchRoomList_Process;
      processMap_["PvEMatchQuit"] = PvEMatchQuit_Process;
      processMap_["PvEMatchReady"] = PvEMatchReady_Process;
      processMap_["PvEMatchReadyCancel"] = PvEMatchReadyCancel_Process;
      processMap_["PvEMatchStart"] = PvEMatchStart_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles exactly one message per call and returns false only on IOException.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread arguments are skipped so the input stays aligned for the next message. The
          // error reply reuses the request's sequence id.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // An unknown name still counts as handled, so the caller keeps serving this connection.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    public void PvEMatchCreate_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvEMatchCreate_args args = new PvEMatchCreate_args();
      args.Read(iprot);
      // Args and message end are consumed before the handler runs, so the input sits at the next
      // message boundary whatever the handler does.
      iprot.ReadMessageEnd();
      PvEMatchCreate_result result = new PvEMatchCreate_result();
      try {
        if (this.ihook_ != null)
        {
          // The hook sees the decoded args before the handler runs, so a request is passed to it
          // even when the handler then throws.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.PvEMatchCreate(args.MatchType, args.ModeID, args.Summer, args.BuffList, args.UseList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // A Reply message is sent whether the handler returned or threw Hwal2Exception. The error
      // travels inside the result struct, not as an Exception message.
      oprot.WriteMessageBegin(new TMessage("PvEMatchCreate", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      // Flushed per reply, so each answer leaves before the next message is read.
      oprot.Transport.Flush();
    }

    public void PvEMatchJoin_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvEMatchJoin_args args = new PvEMatchJoin_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvEMatchJoin_result result = new PvEMatchJoin_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.PvEMatchJoin(args.MatchRoomID, args.ModeID);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchJoin", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void PvEMatchRoomList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvEMatchRoomList_args args = new PvEMatchRoomList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvEMatchRoomList_result result = new PvEMatchRoomList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.PvEMatchRoomList(args.RaidId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchRoomList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void PvEMatchQuit_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvEMatchQuit_args args = new PvEMatchQuit_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvEMatchQuit_result result = new PvEMatchQuit_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.PvEMatchQuit();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchQuit", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void PvEMatchReady_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvEMatchReady_args args = new PvEMatchReady_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvEMatchReady_result result = new PvEMatchReady_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.PvEMatchReady();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchReady", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void PvEMatchReadyCancel_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvEMatchReadyCancel_args args = new PvEMatchReadyCancel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvEMatchReadyCancel_result result = new PvEMatchReadyCancel_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.PvEMatchReadyCancel();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchReadyCancel", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void PvEMatchStart_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvEMatchStart_args args = new PvEMatchStart_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvEMatchStart_result result = new PvEMatchStart_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.PvEMatchStart();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchStart", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Field ids 1 to 5 and their wire types must stay the same in Read and Write and on the other
  /// end.
  /// </summary>
  [Serializable]
  public class PvEMatchCreate_args : TBase
  {
    private MatchType _matchType;
    private int _modeID;
    private SummonerGroup _summer;
    private List<int> _buffList;
    private List<int> _useList;

    public MatchType MatchType
    {
      get
      {
        return _matchType;
      }
      set
      {
        __isset.matchType = true;
        this._matchType = value;
      }
    }

    public int ModeID
    {
      get
      {
        return _modeID;
      }
      set
      {
        __isset.modeID = true;
        this._modeID = value;
      }
    }

    public SummonerGroup Summer
    {
      get
      {
        return _summer;
      }
      set
      {
        __isset.summer = true;
        this._summer = value;
      }
    }

    public List<int> BuffList
    {
      get
      {
        return _buffList;
      }
      set
      {
        __isset.buffList = true;
        this._buffList = value;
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
    /// Each flag turns true when its property is assigned, even with null, and nothing here clears
    /// it. Write checks both the flag and null.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool matchType;
      public bool modeID;
      public bool summer;
      public bool buffList;
      public bool useList;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The struct ends at the Stop marker, so fields may arrive in any order.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Unknown field ids are skipped, and so are known ids that arrive with an unexpected type.
        // Either way the property and its flag stay untouched.
        switch (field.ID)
        {
          case 1:
            // MatchType is tagged as a struct on the wire but carried as a binary blob from
            // ThriftSerialization. Reader and writer must keep this pairing, because a plain
            // struct reader would not parse the field.
            if (field.Type == TType.Struct) {
              MatchType = ThriftSerialization.Serializer.Deserialize<MatchType>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ModeID = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // Summer uses the same binary-inside-struct pairing as MatchType and must stay
              // matched with Write.
              Summer = ThriftSerialization.Serializer.Deserialize<SummonerGroup>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // Each Read replaces any earlier list with a new one. A list of count 0 gives an
                // empty list, not null.
                BuffList = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  int _elem1;
                  _elem1 = iprot.ReadI32();
                  BuffList.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                UseList = new List<int>();
                TList _list2 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
                {
                  int _elem2;
                  _elem2 = iprot.ReadI32();
                  UseList.Add(_elem2);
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
      TStruct struc = new TStruct("PvEMatchCreate_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (MatchType != null && __isset.matchType) {
        field.Name = "matchType";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Paired with the Deserialize call in Read. Changing one side alone breaks field 1 for the
        // other end.
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(MatchType));
        oprot.WriteFieldEnd();
      }
      // Left out unless ModeID was assigned. A reader then keeps it at 0 with its flag false.
      // Client assigns every argument, so its calls always carry all fields.
      if (__isset.modeID) {
        field.Name = "modeID";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ModeID);
        oprot.WriteFieldEnd();
      }
      if (Summer != null && __isset.summer) {
        field.Name = "summer";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Summer));
        oprot.WriteFieldEnd();
      }
      if (BuffList != null && __isset.buffList) {
        field.Name = "buffList";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The count is written before the elements, so BuffList must not change while it is
          // being written.
          oprot.WriteListBegin(new TList(TType.I32, BuffList.Count));
          foreach (int _iter3 in BuffList)
          {
            oprot.WriteI32(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UseList != null && __isset.useList) {
        field.Name = "useList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, UseList.Count));
          foreach (int _iter4 in UseList)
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
  /// Holds either the returned room info as field 1 or a Hwal2Exception as field 2.
  /// </summary>
  [Serializable]
  public class PvEMatchCreate_result : TBase, IPacketResponseGetter
  {
    private MatchRoomInfo _success;
    private Hwal2Exception _ex;

    public MatchRoomInfo Success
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
    /// The success value is a reference type, so null is offered here. The void results offer 0.
    /// </summary>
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
              // Reads into a new MatchRoomInfo, replacing any earlier value.
              Success = new MatchRoomInfo();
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
      TStruct struc = new TStruct("PvEMatchCreate_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // success wins over ex. If success is flagged but null, neither field is written and the
      // client raises MissingResult.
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
  /// matchRoomID travels as i64 on field 1 and modeID as i32 on field 2.
  /// </summary>
  [Serializable]
  public class PvEMatchJoin_args : TBase
  {
    private long _matchRoomID;
    private int _modeID;

    public long MatchRoomID
    {
      get
      {
        return _matchRoomID;
      }
      set
      {
        __isset.matchRoomID = true;
        this._matchRoomID = value;
      }
    }

    public int ModeID
    {
      get
      {
        return _modeID;
      }
      set
      {
        __isset.modeID = true;
        this._modeID = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool matchRoomID;
      public bool modeID;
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
            // A non-i64 value for field 1 is skipped, leaving MatchRoomID at 0 with its flag
            // false.
            if (field.Type == TType.I64) {
              MatchRoomID = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ModeID = iprot.ReadI32();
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
      TStruct struc = new TStruct("PvEMatchJoin_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.matchRoomID) {
        field.Name = "matchRoomID";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MatchRoomID);
        oprot.WriteFieldEnd();
      }
      if (__isset.modeID) {
        field.Name = "modeID";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ModeID);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class PvEMatchJoin_result : TBase, IPacketResponseGetter
  {
    private MatchRoomInfo _success;
    private Hwal2Exception _ex;

    public MatchRoomInfo Success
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
              Success = new MatchRoomInfo();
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
      TStruct struc = new TStruct("PvEMatchJoin_result");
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
  public class PvEMatchRoomList_args : TBase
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
      TStruct struc = new TStruct("PvEMatchRoomList_args");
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
  /// Holds either the room list as field 1 or a Hwal2Exception as field 2.
  /// </summary>
  [Serializable]
  public class PvEMatchRoomList_result : TBase, IPacketResponseGetter
  {
    private List<PvERoomInfo> _success;
    private Hwal2Exception _ex;

    public List<PvERoomInfo> Success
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
            if (field.Type == TType.List) {
              {
                // Each element is read as its own struct into a fresh list that replaces any
                // earlier one.
                Success = new List<PvERoomInfo>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  PvERoomInfo _elem5;
                  _elem5 = new PvERoomInfo();
                  _elem5.Read(iprot);
                  Success.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("PvEMatchRoomList_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // Elements go out as nested structs after the count, so Success must not hold null
            // entries.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (PvERoomInfo _iter6 in Success)
            {
              _iter6.Write(oprot);
            }
            oprot.WriteListEnd();
          }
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
  /// No arguments. Read still skips any field it meets, so a sender that adds fields is tolerated,
  /// and Write emits only the stop marker.
  /// </summary>
  [Serializable]
  public class PvEMatchQuit_args : TBase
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
      TStruct struc = new TStruct("PvEMatchQuit_args");
      oprot.WriteStructBegin(struc);
      // An empty argument struct is just the stop marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// A void call has no success field, so ex takes field id 1 here, while value-returning results
  /// use 2.
  /// </summary>
  [Serializable]
  public class PvEMatchQuit_result : TBase, IPacketResponseGetter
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
    /// Void results report 0 here and null from GetSuccess.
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
      TStruct struc = new TStruct("PvEMatchQuit_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Only ex can be written. A result without it goes out as an empty struct, which the client
      // reads as success.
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
  public class PvEMatchReady_args : TBase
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
      TStruct struc = new TStruct("PvEMatchReady_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class PvEMatchReady_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("PvEMatchReady_result");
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

  [Serializable]
  public class PvEMatchReadyCancel_args : TBase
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
      TStruct struc = new TStruct("PvEMatchReadyCancel_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class PvEMatchReadyCancel_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("PvEMatchReadyCancel_result");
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

  [Serializable]
  public class PvEMatchStart_args : TBase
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
      TStruct struc = new TStruct("PvEMatchStart_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class PvEMatchStart_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("PvEMatchStart_result");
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
