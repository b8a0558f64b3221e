using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

public class BattleRoomRpc {
  /// <summary>
  /// Calls of the battle room service. Client sends them, and Processor dispatches incoming ones to
  /// an implementation.
  /// </summary>
  public interface Iface {
    BattleJoinResult Join(long userId, long roomnm);
    void Ready(long userId);
    DateTime Ping(DateTime time);
    void PvEBattleEnd(PvEBattleEndRequest endRequest);
    void LoadingKeepAlive();
  }

  /// <summary>
  /// Each call has a synchronous form, a callback form, and Begin/End plus send/recv parts that
  /// write the request and read the reply.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// The same protocol object serves for both reading and writing.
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
    /// With the one-protocol constructor both fields hold the same object, so its Dispose runs
    /// twice and must tolerate that. After the first call, _IsDisposed makes later calls do
    /// nothing.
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

    public IAsyncResult Begin_Join(AsyncCallback callback, object state, long userId, long roomnm)
    {
      return send_Join(callback, state, userId, roomnm);
    }

    public Join_result End_Join(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      // A null asyncResult returns null without reading any reply.
      if (asyncResult == null) {
        return null;
      }

      return recv_Join();
    }

    public BattleJoinResult Join(long userId, long roomnm)
    {
      // Synchronous form: the callback is null, so End_Join waits on the flush and reads the reply
      // on this thread. A Hwal2Exception sent by the server is rethrown here.
      var asyncResult = Begin_Join(null, null, userId, roomnm);
      return End_Join(asyncResult).Success;
    }

    public void Join(long userId, long roomnm, Action<BattleJoinResult, Exception> resultCallback)
    {
      // callbacked limits resultCallback to one call. The flush callback reports its own outcome.
      // The path after the try reports only an exception thrown before that callback ran.
      var callbacked = false;
      Join_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          // The replay handler is registered before the request is written, so it is already in
          // place when the send starts.
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Join_result));
        }
        
        Begin_Join(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_Join(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // result is null here when End_Join threw, and the hook receives the exception
              // alongside it. Join and Ping pass false as the third argument; the calls without a
              // return value pass true.
              this.returnHooker_.OnRecvResponseHooked(typeof(Join_result), result, false, resultException);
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

      // Reached when Begin_Join threw, for example while writing the request, and the flush
      // callback never ran. result is still null here, so the callback gets a null value with the
      // exception.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_Join(AsyncCallback callback, object state, long userId, long roomnm)
    {
      oprot_.WriteMessageBegin(new TMessage("Join", TMessageType.Call, seqid_));
      Join_args args = new Join_args();
      args.UserId = userId;
      args.Roomnm = roomnm;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Returns once the flush has started. The callback, when given, runs after it completes, and
      // End_Join then reads the reply.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public Join_result recv_Join()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // A server-side failure arrives as an Exception message. Its remainder is consumed before
      // throwing, so the input stream stays aligned on the next message.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Join_result result = new Join_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // success is checked first, so a reply that carries both fields returns normally and its Ex
      // is ignored.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when neither field was read, for example when the server wrote a flagged but null
      // Success.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Join failed: unknown result");
    }

    public IAsyncResult Begin_Ready(AsyncCallback callback, object state, long userId)
    {
      return send_Ready(callback, state, userId);
    }

    public Ready_result End_Ready(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Ready();
    }

    public void Ready(long userId)
    {
      var asyncResult = Begin_Ready(null, null, userId);
      End_Ready(asyncResult);
    }

    public void Ready(long userId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      Ready_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Ready_result));
        }
        
        Begin_Ready(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_Ready(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Ready_result), result, true, resultException);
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
    
    public IAsyncResult send_Ready(AsyncCallback callback, object state, long userId)
    {
      oprot_.WriteMessageBegin(new TMessage("Ready", TMessageType.Call, seqid_));
      Ready_args args = new Ready_args();
      args.UserId = userId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public Ready_result recv_Ready()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Ready_result result = new Ready_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Ready has no success field, so any reply without Ex, including an empty one, counts as
      // normal completion.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_Ping(AsyncCallback callback, object state, DateTime time)
    {
      return send_Ping(callback, state, time);
    }

    public Ping_result End_Ping(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Ping();
    }

    public DateTime Ping(DateTime time)
    {
      var asyncResult = Begin_Ping(null, null, time);
      return End_Ping(asyncResult).Success;
    }

    public void Ping(DateTime time, Action<DateTime, Exception> resultCallback)
    {
      var callbacked = false;
      Ping_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Ping_result));
        }
        
        Begin_Ping(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_Ping(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Ping_result), result, false, resultException);
            }
          
            // On failure the callback receives default(DateTime), because DateTime is a value type
            // and cannot be null.
            resultCallback(result == null ? default(DateTime) : result.Success, resultException);
            return;
          }, 
          null, time);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(DateTime) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_Ping(AsyncCallback callback, object state, DateTime time)
    {
      oprot_.WriteMessageBegin(new TMessage("Ping", TMessageType.Call, seqid_));
      Ping_args args = new Ping_args();
      args.Time = time;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public Ping_result recv_Ping()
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
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Ping failed: unknown result");
    }

    public IAsyncResult Begin_PvEBattleEnd(AsyncCallback callback, object state, PvEBattleEndRequest endRequest)
    {
      return send_PvEBattleEnd(callback, state, endRequest);
    }

    public PvEBattleEnd_result End_PvEBattleEnd(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvEBattleEnd();
    }

    public void PvEBattleEnd(PvEBattleEndRequest endRequest)
    {
      var asyncResult = Begin_PvEBattleEnd(null, null, endRequest);
      End_PvEBattleEnd(asyncResult);
    }

    public void PvEBattleEnd(PvEBattleEndRequest endRequest, Action<Exception> resultCallback)
    {
      var callbacked = false;
      PvEBattleEnd_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvEBattleEnd_result));
        }
        
        Begin_PvEBattleEnd(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvEBattleEnd(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvEBattleEnd_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, endRequest);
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
    
    public IAsyncResult send_PvEBattleEnd(AsyncCallback callback, object state, PvEBattleEndRequest endRequest)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEBattleEnd", TMessageType.Call, seqid_));
      PvEBattleEnd_args args = new PvEBattleEnd_args();
      args.EndRequest = endRequest;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvEBattleEnd_result recv_PvEBattleEnd()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvEBattleEnd_result result = new PvEBattleEnd_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_LoadingKeepAlive(AsyncCallback callback, object state)
    {
      return send_LoadingKeepAlive(callback, state);
    }

    public LoadingKeepAlive_result End_LoadingKeepAlive(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_LoadingKeepAlive();
    }

    public void LoadingKeepAlive()
    {
      var asyncResult = Begin_LoadingKeepAlive(null, null);
      End_LoadingKeepAlive(asyncResult);
    }

    public void LoadingKeepAlive(Action<Exception> resultCallback)
    {
      var callbacked = false;
      LoadingKeepAlive_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(LoadingKeepAlive_result));
        }
        
        Begin_LoadingKeepAlive(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_LoadingKeepAlive(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(LoadingKeepAlive_result), result, true, resultException);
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
    
    public IAsyncResult send_LoadingKeepAlive(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("LoadingKeepAlive", TMessageType.Call, seqid_));
      LoadingKeepAlive_args args = new LoadingKeepAlive_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public LoadingKeepAlive_result recv_LoadingKeepAlive()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      LoadingKeepAlive_result result = new LoadingKeepAlive_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Dispatches incoming calls by method name to Iface and writes one reply per call.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["Join"] = Join_Process;
      processMap_["Ready"] = Ready_Process;
      processMap_["Ping"] = Ping_Process;
      processMap_["PvEBattleEnd"] = PvEBattleEnd_Process;
      processMap_["LoadingKeepAlive"] = LoadingKeepAlive_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null for an unknown name, which takes the error branch.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unknown call's arguments are skipped and its message closed, so the next message
          // starts cleanly. The error reply reuses the caller's SeqID, and Process still returns
          // true to keep serving.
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

    public void Join_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Join_args args = new Join_args();
      // Arguments are fully read and the message closed before the handler runs, so the input
      // stays aligned even if the handler throws.
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Join_result result = new Join_result();
      try {
        // The hook runs inside the try. A Hwal2Exception thrown by the hook is therefore reported
        // like one from the handler, and the handler is then not called.
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.Join(args.UserId, args.Roomnm);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes the request's seqid, so the caller can pair it with its call.
      oprot.WriteMessageBegin(new TMessage("Join", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void Ready_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Ready_args args = new Ready_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Ready_result result = new Ready_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.Ready(args.UserId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Ready", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void Ping_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Ping_args args = new Ping_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Ping_result result = new Ping_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.Ping(args.Time);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Ping", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void PvEBattleEnd_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvEBattleEnd_args args = new PvEBattleEnd_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvEBattleEnd_result result = new PvEBattleEnd_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.PvEBattleEnd(args.EndRequest);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEBattleEnd", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void LoadingKeepAlive_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      LoadingKeepAlive_args args = new LoadingKeepAlive_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      LoadingKeepAlive_result result = new LoadingKeepAlive_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.LoadingKeepAlive();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("LoadingKeepAlive", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  [Serializable]
  public class Join_args : TBase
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
        // Setting a property flags it for Write. Fields never set are left out of the message, and
        // the reader keeps its default of 0 for them.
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

    /// <summary>
    /// The flags start all false, since the struct defaults every bool to false.
    /// </summary>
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
        // Unknown field IDs, and known IDs with an unexpected type, are skipped rather than
        // failing the read.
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
      TStruct struc = new TStruct("Join_args");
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

  [Serializable]
  public class Join_result : TBase, IPacketResponseGetter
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

    /// <summary>
    /// Join_result returns null here. The results without a success field return 0, and Ping_result
    /// returns default(DateTime).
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
      TStruct struc = new TStruct("Join_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success and Ex are exclusive on the wire: once success is flagged, Ex is never written. A
      // flagged but null Success writes no field at all, so the client sees neither field and
      // recv_Join throws MissingResult.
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
  public class Ready_args : TBase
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
      TStruct struc = new TStruct("Ready_args");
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

  [Serializable]
  public class Ready_result : TBase, IPacketResponseGetter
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
    /// Ready has no success field, so this is always null.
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
      TStruct struc = new TStruct("Ready_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // When Ex is flagged and non-null it is the only field. A flagged null Ex writes an empty
      // result, which the client reads as success.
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
  public class Ping_args : TBase
  {
    private DateTime _time;

    public DateTime Time
    {
      get
      {
        return _time;
      }
      set
      {
        __isset.time = true;
        this._time = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool time;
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
              // Field 1 is tagged Struct on the wire, but it carries the serializer's bytes, which
              // are read with ReadBinary. Write below must keep the same pairing. If a peer
              // changes either side, the field is skipped and Time keeps its default.
              Time = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("Ping_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.time) {
        field.Name = "time";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Time));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class Ping_result : TBase, IPacketResponseGetter
  {
    private DateTime _success;
    private Hwal2Exception _ex;

    public DateTime Success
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
      return default(DateTime);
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
              // Same pairing as in Ping_args: a Struct tag around serializer bytes. If the tag
              // differs, the field is skipped, __isset.success stays false, and recv_Ping throws
              // MissingResult.
              Success = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("Ping_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // DateTime cannot be null, so a flagged success is always written. Ex is written only when
      // success was never set.
      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Success));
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
  public class PvEBattleEnd_args : TBase
  {
    private PvEBattleEndRequest _endRequest;

    public PvEBattleEndRequest EndRequest
    {
      get
      {
        return _endRequest;
      }
      set
      {
        __isset.endRequest = true;
        this._endRequest = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool endRequest;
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
              EndRequest = new PvEBattleEndRequest();
              EndRequest.Read(iprot);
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
      TStruct struc = new TStruct("PvEBattleEnd_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null EndRequest is left out even when flagged. The server's args.EndRequest then stays
      // null, and PvEBattleEnd receives null.
      if (EndRequest != null && __isset.endRequest) {
        field.Name = "endRequest";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        EndRequest.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class PvEBattleEnd_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("PvEBattleEnd_result");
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
  public class LoadingKeepAlive_args : TBase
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
          // No fields are defined, so every incoming field is skipped.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LoadingKeepAlive_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class LoadingKeepAlive_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("LoadingKeepAlive_result");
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
