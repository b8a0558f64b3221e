using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Client stub, dispatcher and structs for three request calls. Each reply carries no value, only
/// an optional Hwal2Exception, so a reply with no fields means success.
/// </summary>
public class BattleRevivalRpc {
  public interface Iface {
    void RequestRevival(long sourceId, RevivalType revivalType);
    void RequestGiveUp(long sourceId);
    void RequestObserver(long sourceId);
  }

  /// <summary>
  /// Sends on oprot_ and reads replies from iprot_. Replies are not matched by sequence id, so on
  /// one connection they must arrive in the order the calls were sent.
  /// </summary>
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

    /// <summary>
    /// With the one-protocol constructor, both fields hold the same object, so it is disposed twice
    /// and must tolerate that.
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

    public IAsyncResult Begin_RequestRevival(AsyncCallback callback, object state, long sourceId, RevivalType revivalType)
    {
      return send_RequestRevival(callback, state, sourceId, revivalType);
    }

    /// <summary>
    /// Waits for the flush, then blocks reading the reply. When asyncResult is null, no reply is
    /// read and null is returned.
    /// </summary>
    public RequestRevival_result End_RequestRevival(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_RequestRevival();
    }

    /// <summary>
    /// Blocks until the reply is read. A server-side Hwal2Exception or a TApplicationException is
    /// thrown from here.
    /// </summary>
    public void RequestRevival(long sourceId, RevivalType revivalType)
    {
      var asyncResult = Begin_RequestRevival(null, null, sourceId, revivalType);
      End_RequestRevival(asyncResult);
    }

    /// <summary>
    /// resultCallback receives null on success, or the exception on failure. It runs once, either
    /// from the completion callback or below if sending threw before that callback ran. A
    /// registered replayer is given resultCallback before the request is sent.
    /// </summary>
    public void RequestRevival(long sourceId, RevivalType revivalType, Action<Exception> resultCallback)
    {
      var callbacked = false;
      RequestRevival_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(RequestRevival_result));
        }
        
        Begin_RequestRevival(
          (ar) => {
            // This is set first for the case where the completion runs synchronously and something
            // then throws back through Begin_RequestRevival. The check below then does not call
            // resultCallback a second time.
            callbacked = true;
            try
            {
              // The reply is read inside the flush completion, so this callback's thread blocks
              // until the server answers.
              result = End_RequestRevival(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // On failure, result is null and resultException holds the error; the recorder sees
              // both.
              this.returnHooker_.OnRecvResponseHooked(typeof(RequestRevival_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, sourceId, revivalType);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Reached only for failures that happened before the completion callback ran; otherwise that
      // callback has already reported.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_RequestRevival(AsyncCallback callback, object state, long sourceId, RevivalType revivalType)
    {
      oprot_.WriteMessageBegin(new TMessage("RequestRevival", TMessageType.Call, seqid_));
      RequestRevival_args args = new RequestRevival_args();
      args.SourceId = sourceId;
      args.RevivalType = revivalType;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A protocol-level error message is read to its end before throwing, so the stream stays
    /// aligned for the next reply.
    /// </summary>
    public RequestRevival_result recv_RequestRevival()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      RequestRevival_result result = new RequestRevival_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A set Ex means the handler threw Hwal2Exception on the server. Rethrowing it here hands
      // the remote failure to the caller or to resultCallback.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_RequestGiveUp(AsyncCallback callback, object state, long sourceId)
    {
      return send_RequestGiveUp(callback, state, sourceId);
    }

    public RequestGiveUp_result End_RequestGiveUp(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_RequestGiveUp();
    }

    public void RequestGiveUp(long sourceId)
    {
      var asyncResult = Begin_RequestGiveUp(null, null, sourceId);
      End_RequestGiveUp(asyncResult);
    }

    /// <summary>
    /// Same contract as the callback form of RequestRevival.
    /// </summary>
    public void RequestGiveUp(long sourceId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      RequestGiveUp_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(RequestGiveUp_result));
        }
        
        Begin_RequestGiveUp(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_RequestGiveUp(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(RequestGiveUp_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, sourceId);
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
    
    public IAsyncResult send_RequestGiveUp(AsyncCallback callback, object state, long sourceId)
    {
      oprot_.WriteMessageBegin(new TMessage("RequestGiveUp", TMessageType.Call, seqid_));
      RequestGiveUp_args args = new RequestGiveUp_args();
      args.SourceId = sourceId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public RequestGiveUp_result recv_RequestGiveUp()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      RequestGiveUp_result result = new RequestGiveUp_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_RequestObserver(AsyncCallback callback, object state, long sourceId)
    {
      return send_RequestObserver(callback, state, sourceId);
    }

    public RequestObserver_result End_RequestObserver(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_RequestObserver();
    }

    public void RequestObserver(long sourceId)
    {
      var asyncResult = Begin_RequestObserver(null, null, sourceId);
      End_RequestObserver(asyncResult);
    }

    /// <summary>
    /// Same contract as the callback form of RequestRevival.
    /// </summary>
    public void RequestObserver(long sourceId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      RequestObserver_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(RequestObserver_result));
        }
        
        Begin_RequestObserver(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_RequestObserver(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(RequestObserver_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, sourceId);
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
    
    public IAsyncResult send_RequestObserver(AsyncCallback callback, object state, long sourceId)
    {
      oprot_.WriteMessageBegin(new TMessage("RequestObserver", TMessageType.Call, seqid_));
      RequestObserver_args args = new RequestObserver_args();
      args.SourceId = sourceId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public RequestObserver_result recv_RequestObserver()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      RequestObserver_result result = new RequestObserver_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Maps method names to handlers. Each handler reads its arguments, calls the interface and
  /// writes a Reply unless a non-Hwal2Exception escapes.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["RequestRevival"] = RequestRevival_Process;
      processMap_["RequestGiveUp"] = RequestGiveUp_Process;
      processMap_["RequestObserver"] = RequestObserver_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException. An unknown name has its arguments skipped to keep the
    /// stream aligned, gets an UnknownMethod error reply with the incoming sequence id, and returns
    /// true.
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

    /// <summary>
    /// Only Hwal2Exception is turned into a reply. Any other exception escapes before a reply is
    /// written, and no reply is sent for that call.
    /// </summary>
    public void RequestRevival_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      RequestRevival_args args = new RequestRevival_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      RequestRevival_result result = new RequestRevival_result();
      try {
        if (this.ihook_ != null)
        {
          // The recorder call sits inside the try, so a Hwal2Exception from it is returned to the
          // client and the handler does not run.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.RequestRevival(args.SourceId, args.RevivalType);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply carries the request's seqid. Ex is written only if the handler threw.
      oprot.WriteMessageBegin(new TMessage("RequestRevival", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void RequestGiveUp_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      RequestGiveUp_args args = new RequestGiveUp_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      RequestGiveUp_result result = new RequestGiveUp_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.RequestGiveUp(args.SourceId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("RequestGiveUp", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void RequestObserver_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      RequestObserver_args args = new RequestObserver_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      RequestObserver_result result = new RequestObserver_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.RequestObserver(args.SourceId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("RequestObserver", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Each field is sent only if assigned. A missing one decodes to 0 for SourceId and to the enum's
  /// zero value for RevivalType.
  /// </summary>
  [Serializable]
  public class RequestRevival_args : TBase
  {
    private long _sourceId;
    private RevivalType _revivalType;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public RevivalType RevivalType
    {
      get
      {
        return _revivalType;
      }
      set
      {
        __isset.revivalType = true;
        this._revivalType = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool revivalType;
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
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The int is cast to RevivalType without a check, so a number with no named member
              // reaches the handler unchanged.
              RevivalType = (RevivalType)iprot.ReadI32();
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
      TStruct struc = new TStruct("RequestRevival_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.revivalType) {
        field.Name = "revivalType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RevivalType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Holds only the optional exception. A reply with no fields means the call succeeded.
  /// </summary>
  [Serializable]
  public class RequestRevival_result : TBase, IPacketResponseGetter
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
    /// The call has no success value, yet IPacketResponseGetter still gets a boxed int 0 here and
    /// null from GetSuccess.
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
      TStruct struc = new TStruct("RequestRevival_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Ex is sent only when set and non-null. Assigning null marks it set but writes nothing.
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
  /// When field 1 is absent, SourceId decodes to 0.
  /// </summary>
  [Serializable]
  public class RequestGiveUp_args : TBase
  {
    private long _sourceId;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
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
              SourceId = iprot.ReadI64();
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
      TStruct struc = new TStruct("RequestGiveUp_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same layout and rules as RequestRevival_result.
  /// </summary>
  [Serializable]
  public class RequestGiveUp_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("RequestGiveUp_result");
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
  public class RequestObserver_args : TBase
  {
    private long _sourceId;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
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
              SourceId = iprot.ReadI64();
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
      TStruct struc = new TStruct("RequestObserver_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same layout and rules as RequestRevival_result.
  /// </summary>
  [Serializable]
  public class RequestObserver_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("RequestObserver_result");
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
