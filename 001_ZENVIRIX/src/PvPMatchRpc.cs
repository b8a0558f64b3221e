using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Request/response stubs for matchmaking. Unlike the notification stubs, each call writes a Call
/// message and then waits for a Reply on the input protocol.
/// </summary>
public class PvPMatchRpc {
  public interface Iface {
    void PvPMatchRequest(List<int> buffList);
    bool PvPMatchRequestCancel();
    void PvPMatchPracticeRequest(long a_txid, int a_version, MatchUserInfo enemy);
  }

  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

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

    public IAsyncResult Begin_PvPMatchRequest(AsyncCallback callback, object state, List<int> buffList)
    {
      return send_PvPMatchRequest(callback, state, buffList);
    }

    /// <summary>
    /// EndFlush must finish before reading, since the request has to be sent before a reply can
    /// arrive. The call then blocks on iprot_ until the whole reply is read.
    /// </summary>
    public PvPMatchRequest_result End_PvPMatchRequest(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvPMatchRequest();
    }

    /// <summary>
    /// Synchronous form: a Hwal2Exception from the server, or a TApplicationException, surfaces as
    /// a thrown exception.
    /// </summary>
    public void PvPMatchRequest(List<int> buffList)
    {
      var asyncResult = Begin_PvPMatchRequest(null, null, buffList);
      End_PvPMatchRequest(asyncResult);
    }

    /// <summary>
    /// Callback form. This method invokes resultCallback at most once, and a null argument means
    /// success. If the flush callback never fires, resultCallback is never called.
    /// </summary>
    public void PvPMatchRequest(List<int> buffList, Action<Exception> resultCallback)
    {
      var callbacked = false;
      PvPMatchRequest_result result = null;
      Exception resultException = null;
      try
      {
        
        // Registered before sending so a replay server can answer with a recorded result of this
        // type.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvPMatchRequest_result));
        }
        
        Begin_PvPMatchRequest(
          (ar) => {
            // Set first so that, if the callback runs synchronously inside Begin, the outer check
            // does not report the same failure a second time.
            callbacked = true;
            try
            {
              result = End_PvPMatchRequest(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The hook receives the decoded result or the exception before the caller's callback
            // does.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvPMatchRequest_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, buffList);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Covers failures thrown by Begin before the callback ran, such as an error while writing
      // the request. Those never reach the lambda.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_PvPMatchRequest(AsyncCallback callback, object state, List<int> buffList)
    {
      oprot_.WriteMessageBegin(new TMessage("PvPMatchRequest", TMessageType.Call, seqid_));
      PvPMatchRequest_args args = new PvPMatchRequest_args();
      args.BuffList = buffList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvPMatchRequest_result recv_PvPMatchRequest()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // Protocol-level errors such as an unknown method come back as an Exception message. It is
      // read to the end before throwing so the stream stays aligned for the next reply.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvPMatchRequest_result result = new PvPMatchRequest_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A Hwal2Exception raised by the handler comes back inside the result and is rethrown here.
      // Without one, the void call returns the result as is.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_PvPMatchRequestCancel(AsyncCallback callback, object state)
    {
      return send_PvPMatchRequestCancel(callback, state);
    }

    public PvPMatchRequestCancel_result End_PvPMatchRequestCancel(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvPMatchRequestCancel();
    }

    public bool PvPMatchRequestCancel()
    {
      var asyncResult = Begin_PvPMatchRequestCancel(null, null);
      return End_PvPMatchRequestCancel(asyncResult).Success;
    }

    public void PvPMatchRequestCancel(Action<bool, Exception> resultCallback)
    {
      var callbacked = false;
      PvPMatchRequestCancel_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvPMatchRequestCancel_result));
        }
        
        Begin_PvPMatchRequestCancel(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvPMatchRequestCancel(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvPMatchRequestCancel_result), result, false, resultException);
            }
          
            // When End failed, result is null, so the callback gets false together with the
            // exception.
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
        // Synchronous failure before the callback ran; result is still null here, so false is
        // passed.
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_PvPMatchRequestCancel(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("PvPMatchRequestCancel", TMessageType.Call, seqid_));
      PvPMatchRequestCancel_args args = new PvPMatchRequestCancel_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvPMatchRequestCancel_result recv_PvPMatchRequestCancel()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvPMatchRequestCancel_result result = new PvPMatchRequestCancel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before Ex. A reply carrying neither field is reported as MissingResult.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "PvPMatchRequestCancel failed: unknown result");
    }

    public IAsyncResult Begin_PvPMatchPracticeRequest(AsyncCallback callback, object state, long a_txid, int a_version, MatchUserInfo enemy)
    {
      return send_PvPMatchPracticeRequest(callback, state, a_txid, a_version, enemy);
    }

    public PvPMatchPracticeRequest_result End_PvPMatchPracticeRequest(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_PvPMatchPracticeRequest();
    }

    public void PvPMatchPracticeRequest(long a_txid, int a_version, MatchUserInfo enemy)
    {
      var asyncResult = Begin_PvPMatchPracticeRequest(null, null, a_txid, a_version, enemy);
      End_PvPMatchPracticeRequest(asyncResult);
    }

    public void PvPMatchPracticeRequest(long a_txid, int a_version, MatchUserInfo enemy, Action<Exception> resultCallback)
    {
      var callbacked = false;
      PvPMatchPracticeRequest_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(PvPMatchPracticeRequest_result));
        }
        
        Begin_PvPMatchPracticeRequest(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_PvPMatchPracticeRequest(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(PvPMatchPracticeRequest_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, a_txid, a_version, enemy);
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
    
    public IAsyncResult send_PvPMatchPracticeRequest(AsyncCallback callback, object state, long a_txid, int a_version, MatchUserInfo enemy)
    {
      oprot_.WriteMessageBegin(new TMessage("PvPMatchPracticeRequest", TMessageType.Call, seqid_));
      PvPMatchPracticeRequest_args args = new PvPMatchPracticeRequest_args();
      args.A_txid = a_txid;
      args.A_version = a_version;
      args.Enemy = enemy;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public PvPMatchPracticeRequest_result recv_PvPMatchPracticeRequest()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      PvPMatchPracticeRequest_result result = new PvPMatchPracticeRequest_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["PvPMatchRequest"] = PvPMatchRequest_Process;
      processMap_["PvPMatchRequestCancel"] = PvPMatchRequestCancel_Process;
      processMap_["PvPMatchPracticeRequest"] = PvPMatchPracticeRequest_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Same dispatch as the notification processor, except that every known method writes a Reply.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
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

    public void PvPMatchRequest_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvPMatchRequest_args args = new PvPMatchRequest_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvPMatchRequest_result result = new PvPMatchRequest_result();
      // The hook runs inside the try, so a Hwal2Exception it throws goes back to the caller like
      // one from the handler. Any other exception escapes before a reply is written, and the
      // client gets no reply for this seqid.
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.PvPMatchRequest(args.BuffList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply carries the request's seqid. With no exception, the result struct has no fields
      // and the client treats the call as succeeded.
      oprot.WriteMessageBegin(new TMessage("PvPMatchRequest", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void PvPMatchRequestCancel_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvPMatchRequestCancel_args args = new PvPMatchRequestCancel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvPMatchRequestCancel_result result = new PvPMatchRequestCancel_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Assigning Success marks it present even when false, so a false answer is not taken for a
        // missing result.
        result.Success = iface_.PvPMatchRequestCancel();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvPMatchRequestCancel", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void PvPMatchPracticeRequest_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvPMatchPracticeRequest_args args = new PvPMatchPracticeRequest_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      PvPMatchPracticeRequest_result result = new PvPMatchPracticeRequest_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.PvPMatchPracticeRequest(args.A_txid, args.A_version, args.Enemy);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvPMatchPracticeRequest", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Argument struct for PvPMatchRequest. The buff IDs are plain 32-bit integers written inline,
  /// with no blob wrapping.
  /// </summary>
  [Serializable]
  public class PvPMatchRequest_args : TBase
  {
    private List<int> _buffList;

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

    public Isset __isset;
    public struct Isset {
      public bool buffList;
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PvPMatchRequest_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null list is not written and reads back as null. An empty list reads back as an empty
      // list.
      if (BuffList != null && __isset.buffList) {
        field.Name = "buffList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BuffList.Count));
          foreach (int _iter2 in BuffList)
          {
            oprot.WriteI32(_iter2);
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
  /// Result for a call with no return value: only Ex can be present. For IPacketResponseGetter,
  /// GetSuccess returns null and GetSuccessTypeDefault returns a boxed int 0.
  /// </summary>
  [Serializable]
  public class PvPMatchRequest_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("PvPMatchRequest_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Ex set to null is flagged but not written. The client then sees no exception and treats
      // the call as succeeded.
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
  /// There are no arguments, but Read still walks and skips any fields, so a sender that adds some
  /// still decodes.
  /// </summary>
  [Serializable]
  public class PvPMatchRequestCancel_args : TBase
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
      TStruct struc = new TStruct("PvPMatchRequestCancel_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Result for PvPMatchRequestCancel: either a bool Success or a Hwal2Exception.
  /// </summary>
  [Serializable]
  public class PvPMatchRequestCancel_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("PvPMatchRequestCancel_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // At most one field is written, and Success wins when both flags are set. The processor sets
      // Success only when the handler returns, so it never sets both.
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
  /// Argument struct for PvPMatchPracticeRequest. Enemy travels as a byte blob under a Struct field
  /// type.
  /// </summary>
  [Serializable]
  public class PvPMatchPracticeRequest_args : TBase
  {
    private long _a_txid;
    private int _a_version;
    private MatchUserInfo _enemy;

    public long A_txid
    {
      get
      {
        return _a_txid;
      }
      set
      {
        __isset.a_txid = true;
        this._a_txid = value;
      }
    }

    public int A_version
    {
      get
      {
        return _a_version;
      }
      set
      {
        __isset.a_version = true;
        this._a_version = value;
      }
    }

    public MatchUserInfo Enemy
    {
      get
      {
        return _enemy;
      }
      set
      {
        __isset.enemy = true;
        this._enemy = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool a_txid;
      public bool a_version;
      public bool enemy;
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
              A_txid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              A_version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // The field is typed Struct, but its payload is read as a binary blob. It decodes only
            // what Write below produces.
            if (field.Type == TType.Struct) {
              Enemy = ThriftSerialization.Serializer.Deserialize<MatchUserInfo>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("PvPMatchPracticeRequest_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.a_txid) {
        field.Name = "a_txid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(A_txid);
        oprot.WriteFieldEnd();
      }
      if (__isset.a_version) {
        field.Name = "a_version";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(A_version);
        oprot.WriteFieldEnd();
      }
      // A null Enemy is not written, and the handler then receives null.
      if (Enemy != null && __isset.enemy) {
        field.Name = "enemy";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Enemy));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same shape as PvPMatchRequest_result: a void call whose reply holds at most an exception.
  /// </summary>
  [Serializable]
  public class PvPMatchPracticeRequest_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("PvPMatchPracticeRequest_result");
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
