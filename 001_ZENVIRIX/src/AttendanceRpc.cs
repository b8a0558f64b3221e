using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// This is the client, server dispatcher and argument/result wrappers for the attendance calls.
/// None of the calls take arguments, and each may fail with Hwal2Exception.
/// </summary>
public class AttendanceRpc {
  public interface Iface {
    DateTime CheckTime();
    List<vt_Attendance> GetAttendanceList();
    vt_PlayerItem GetAttendanceReward();
    List<AttendanceReward> ClaimAttendanceReward();
  }

  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// With one protocol, both reading and writing share the same object.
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

    public IAsyncResult Begin_CheckTime(AsyncCallback callback, object state)
    {
      return send_CheckTime(callback, state);
    }

    /// <summary>
    /// This finishes the flush of the request and then reads the reply on the input protocol,
    /// blocking until it arrives. It returns null when there is no async result.
    /// </summary>
    public CheckTime_result End_CheckTime(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_CheckTime();
    }

    /// <summary>
    /// This is the synchronous form: it sends the request, then blocks in End_CheckTime while the
    /// reply is read. A server-side Hwal2Exception or TApplicationException surfaces here as a
    /// thrown exception.
    /// </summary>
    public DateTime CheckTime()
    {
      var asyncResult = Begin_CheckTime(null, null);
      return End_CheckTime(asyncResult).Success;
    }

    /// <summary>
    /// This is the callback form. resultCallback is invoked once, from the flush callback or after
    /// a synchronous failure, with either a value or an exception.
    /// </summary>
    public void CheckTime(Action<DateTime, Exception> resultCallback)
    {
      var callbacked = false;
      CheckTime_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replay handler is registered before anything is sent, so it is in place before any
        // reply can arrive.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(CheckTime_result));
        }
        
        Begin_CheckTime(
          (ar) => {
            // This is set first so that the outer check knows this callback has reported, even if
            // End_CheckTime throws below.
            callbacked = true;
            try
            {
              result = End_CheckTime(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The recorder sees the result and any exception before the caller's callback runs.
            // result may be null here when End threw.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(CheckTime_result), result, false, resultException);
            }
          
            // On failure the caller receives default(DateTime) together with the exception, so the
            // exception argument is what tells failure apart.
            resultCallback(result == null ? default(DateTime) : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // This reports only failures thrown before the send completed, for example while writing the
      // request. Once the callback has run it has already reported, so callbacked prevents a
      // second call.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(DateTime) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_CheckTime(AsyncCallback callback, object state)
    {
      // seqid_ is sent unchanged, and nothing in this class assigns it, so every call carries the
      // same sequence id unless a subclass sets it.
      oprot_.WriteMessageBegin(new TMessage("CheckTime", TMessageType.Call, seqid_));
      CheckTime_args args = new CheckTime_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Nothing is on the wire until this flush. The reply is read later, in End_CheckTime.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public CheckTime_result recv_CheckTime()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // The server may answer with an application exception instead of a reply. It is read and its
      // message ended before throwing, which keeps the input stream aligned for the next call.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheckTime_result result = new CheckTime_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A success value is accepted before the Ex flag is checked. When neither is set,
      // MissingResult is thrown rather than returning an empty result.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "CheckTime failed: unknown result");
    }

    public IAsyncResult Begin_GetAttendanceList(AsyncCallback callback, object state)
    {
      return send_GetAttendanceList(callback, state);
    }

    public GetAttendanceList_result End_GetAttendanceList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetAttendanceList();
    }

    /// <summary>
    /// This blocks until the reply is read. A null Success comes back only if the server sent an
    /// empty list field, because a null list is never written.
    /// </summary>
    public List<vt_Attendance> GetAttendanceList()
    {
      var asyncResult = Begin_GetAttendanceList(null, null);
      return End_GetAttendanceList(asyncResult).Success;
    }

    public void GetAttendanceList(Action<List<vt_Attendance>, Exception> resultCallback)
    {
      var callbacked = false;
      GetAttendanceList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetAttendanceList_result));
        }
        
        Begin_GetAttendanceList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetAttendanceList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetAttendanceList_result), result, false, resultException);
            }
          
            // A failed call passes null together with the exception, and a successful call may
            // also pass an empty list, so callers must check the exception.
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
    
    public IAsyncResult send_GetAttendanceList(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetAttendanceList", TMessageType.Call, seqid_));
      GetAttendanceList_args args = new GetAttendanceList_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetAttendanceList_result recv_GetAttendanceList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetAttendanceList_result result = new GetAttendanceList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetAttendanceList failed: unknown result");
    }

    public IAsyncResult Begin_GetAttendanceReward(AsyncCallback callback, object state)
    {
      return send_GetAttendanceReward(callback, state);
    }

    public GetAttendanceReward_result End_GetAttendanceReward(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetAttendanceReward();
    }

    public vt_PlayerItem GetAttendanceReward()
    {
      var asyncResult = Begin_GetAttendanceReward(null, null);
      return End_GetAttendanceReward(asyncResult).Success;
    }

    public void GetAttendanceReward(Action<vt_PlayerItem, Exception> resultCallback)
    {
      var callbacked = false;
      GetAttendanceReward_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetAttendanceReward_result));
        }
        
        Begin_GetAttendanceReward(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetAttendanceReward(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetAttendanceReward_result), result, false, resultException);
            }
          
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
    
    public IAsyncResult send_GetAttendanceReward(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetAttendanceReward", TMessageType.Call, seqid_));
      GetAttendanceReward_args args = new GetAttendanceReward_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetAttendanceReward_result recv_GetAttendanceReward()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetAttendanceReward_result result = new GetAttendanceReward_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetAttendanceReward failed: unknown result");
    }

    public IAsyncResult Begin_ClaimAttendanceReward(AsyncCallback callback, object state)
    {
      return send_ClaimAttendanceReward(callback, state);
    }

    public ClaimAttendanceReward_result End_ClaimAttendanceReward(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_ClaimAttendanceReward();
    }

    /// <summary>
    /// This blocks until the reply is read. Each element was decoded with AttendanceReward.Read, so
    /// its presence flags show which fields the server sent.
    /// </summary>
    public List<AttendanceReward> ClaimAttendanceReward()
    {
      var asyncResult = Begin_ClaimAttendanceReward(null, null);
      return End_ClaimAttendanceReward(asyncResult).Success;
    }

    public void ClaimAttendanceReward(Action<List<AttendanceReward>, Exception> resultCallback)
    {
      var callbacked = false;
      ClaimAttendanceReward_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(ClaimAttendanceReward_result));
        }
        
        Begin_ClaimAttendanceReward(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_ClaimAttendanceReward(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(ClaimAttendanceReward_result), result, false, resultException);
            }
          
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
    
    public IAsyncResult send_ClaimAttendanceReward(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("ClaimAttendanceReward", TMessageType.Call, seqid_));
      ClaimAttendanceReward_args args = new ClaimAttendanceReward_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public ClaimAttendanceReward_result recv_ClaimAttendanceReward()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ClaimAttendanceReward_result result = new ClaimAttendanceReward_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ClaimAttendanceReward failed: unknown result");
    }

  }
  /// <summary>
  /// This is the server side. It reads one request per Process call, dispatches on the method name
  /// and writes the reply on oprot.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // These keys must equal the names clients put in WriteMessageBegin. Any other name gets an
      // UnknownMethod exception reply.
      processMap_["CheckTime"] = CheckTime_Process;
      processMap_["GetAttendanceList"] = GetAttendanceList_Process;
      processMap_["GetAttendanceReward"] = GetAttendanceReward_Process;
      processMap_["ClaimAttendanceReward"] = ClaimAttendanceReward_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // An unknown method's argument struct is still skipped and its message ended, so the
          // next message starts cleanly on the input stream.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply echoes the request's SeqID so the client can match it to its call.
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

    public void CheckTime_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheckTime_args args = new CheckTime_args();
      args.Read(iprot);
      // The whole request is consumed before the handler runs, so a handler failure cannot leave
      // unread argument bytes on the input stream.
      iprot.ReadMessageEnd();
      CheckTime_result result = new CheckTime_result();
      try {
        // The recorder sees the decoded arguments before the handler runs, and it sees them
        // whether or not the handler then succeeds.
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.CheckTime();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply reuses the request's seqid, and is flushed right away so the client is not left
      // waiting on buffered bytes.
      oprot.WriteMessageBegin(new TMessage("CheckTime", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetAttendanceList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetAttendanceList_args args = new GetAttendanceList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetAttendanceList_result result = new GetAttendanceList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetAttendanceList();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetAttendanceList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetAttendanceReward_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetAttendanceReward_args args = new GetAttendanceReward_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetAttendanceReward_result result = new GetAttendanceReward_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetAttendanceReward();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetAttendanceReward", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void ClaimAttendanceReward_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      ClaimAttendanceReward_args args = new ClaimAttendanceReward_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ClaimAttendanceReward_result result = new ClaimAttendanceReward_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.ClaimAttendanceReward();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("ClaimAttendanceReward", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// This call has no arguments, so Read skips every field it finds and Write sends only the stop
  /// marker.
  /// </summary>
  [Serializable]
  public class CheckTime_args : TBase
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
      TStruct struc = new TStruct("CheckTime_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// This is the reply wrapper. Field 1 holds the success value and field 2 holds Hwal2Exception,
  /// and at most one of them is written.
  /// </summary>
  [Serializable]
  public class CheckTime_result : TBase, IPacketResponseGetter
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

    /// <summary>
    /// This returns the value a caller gets when no success was received: default(DateTime) here,
    /// and null in the list and struct results.
    /// </summary>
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
              // Success is tagged Struct but holds a DateTime blob from the shared serializer, and
              // Write sends it back the same way.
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
      TStruct struc = new TStruct("CheckTime_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success wins over Ex, so a result never carries both fields. Because DateTime is a value
      // type, a success that was set is always written, even default(DateTime).
      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Success));
        oprot.WriteFieldEnd();
      } else if (this.__isset.ex) {
        // An Ex that was flagged but is null is not written, so the reply then holds no field at
        // all.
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
  public class GetAttendanceList_args : TBase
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
      TStruct struc = new TStruct("GetAttendanceList_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Field 1 is a list of vt_Attendance blobs and field 2 is Hwal2Exception. A null list reads back
  /// on the client as MissingResult.
  /// </summary>
  [Serializable]
  public class GetAttendanceList_result : TBase, IPacketResponseGetter
  {
    private List<vt_Attendance> _success;
    private Hwal2Exception _ex;

    public List<vt_Attendance> Success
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
            // A field with the right id but the wrong wire type is skipped rather than rejected,
            // so schema drift yields a missing result instead of a parse error.
            if (field.Type == TType.List) {
              {
                // A fresh list is created for each occurrence of field 1, so a repeated field
                // replaces the earlier list instead of appending to it.
                Success = new List<vt_Attendance>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  vt_Attendance _elem1;
                  // Each element is a length-prefixed blob from the shared serializer, although
                  // the list header written by Write says Struct. Read and Write must change
                  // together.
                  _elem1 = ThriftSerialization.Serializer.Deserialize<vt_Attendance>(iprot.ReadBinary());
                  Success.Add(_elem1);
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
      TStruct struc = new TStruct("GetAttendanceList_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        // If the handler returned null, neither field is written, and the client's recv sees
        // neither flag set and throws MissingResult.
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The declared count must equal the number of elements written below, or the reader
            // will misparse everything that follows.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vt_Attendance _iter2 in Success)
            {
              oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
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

  [Serializable]
  public class GetAttendanceReward_args : TBase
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
      TStruct struc = new TStruct("GetAttendanceReward_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Field 1 is a vt_PlayerItem carried as a blob and field 2 is Hwal2Exception.
  /// </summary>
  [Serializable]
  public class GetAttendanceReward_result : TBase, IPacketResponseGetter
  {
    private vt_PlayerItem _success;
    private Hwal2Exception _ex;

    public vt_PlayerItem Success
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
              Success = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("GetAttendanceReward_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        // If the handler returned null, neither field is written, and the client's recv sees
        // neither flag set and throws MissingResult.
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
  public class ClaimAttendanceReward_args : TBase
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
      TStruct struc = new TStruct("ClaimAttendanceReward_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Field 1 is a list of AttendanceReward structs written inline and field 2 is Hwal2Exception.
  /// </summary>
  [Serializable]
  public class ClaimAttendanceReward_result : TBase, IPacketResponseGetter
  {
    private List<AttendanceReward> _success;
    private Hwal2Exception _ex;

    public List<AttendanceReward> Success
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
                Success = new List<AttendanceReward>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
                {
                  AttendanceReward _elem3;
                  _elem3 = new AttendanceReward();
                  // These elements are read inline as structs, unlike the blob elements of
                  // GetAttendanceList_result, and this must mirror the inline Write below.
                  _elem3.Read(iprot);
                  Success.Add(_elem3);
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
      TStruct struc = new TStruct("ClaimAttendanceReward_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // If the handler returned null, neither field is written, and the client's recv sees neither
      // flag set and throws MissingResult.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (AttendanceReward _iter4 in Success)
            {
              // These elements are written inline, matching AttendanceReward.Read on the client.
              // Switching to WriteBinary here would break that reader.
              _iter4.Write(oprot);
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

}
