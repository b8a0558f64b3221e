using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Groups the client, the server dispatcher and the argument and result structs of the three quest
/// calls. All of them must agree on method names and field ids.
/// </summary>
public class QuestRpc {
  public interface Iface {
    void QuestAction(int code, int count);
    List<vv_Quest> GetQuests();
    vt_Account QuestCompensate(int questId);
  }

  /// <summary>
  /// Each call writes its request to oprot_ and reads the reply from iprot_. The callback overloads
  /// report success or failure through exactly one callback invocation.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses one protocol object for both reading and writing.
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
    /// Only the first call disposes the protocols. Later calls just keep the flag set.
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

    public IAsyncResult Begin_QuestAction(AsyncCallback callback, object state, int code, int count)
    {
      return send_QuestAction(callback, state, code, count);
    }

    public QuestAction_result End_QuestAction(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_QuestAction();
    }

    /// <summary>
    /// This is the blocking form. It waits for the flush and reads the reply on the calling thread,
    /// and a server-side Hwal2Exception or TApplicationException is thrown from here.
    /// </summary>
    public void QuestAction(int code, int count)
    {
      var asyncResult = Begin_QuestAction(null, null, code, count);
      End_QuestAction(asyncResult);
    }

    public void QuestAction(int code, int count, Action<Exception> resultCallback)
    {
      var callbacked = false;
      QuestAction_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          // Registered before the request is sent, with the same callback the live reply will use.
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(QuestAction_result));
        }
        
        Begin_QuestAction(
          (ar) => {
            // Set first, so the outer guard never calls resultCallback again once this lambda has
            // started, even if End_QuestAction throws.
            callbacked = true;
            try
            {
              result = End_QuestAction(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // QuestAction, which returns no value, passes true here. The two calls that return a
              // value pass false.
              this.returnHooker_.OnRecvResponseHooked(typeof(QuestAction_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, code, count);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Runs only when the request failed before its completion lambda started. The callbacked
      // flag keeps resultCallback from firing twice, once here and once inside the lambda.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_QuestAction(AsyncCallback callback, object state, int code, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("QuestAction", TMessageType.Call, seqid_));
      QuestAction_args args = new QuestAction_args();
      args.Code = code;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public QuestAction_result recv_QuestAction()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      QuestAction_result result = new QuestAction_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // QuestAction_result has no success field. A reply with no fields set therefore returns
      // normally, where GetQuests and QuestCompensate raise MissingResult.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_GetQuests(AsyncCallback callback, object state)
    {
      return send_GetQuests(callback, state);
    }

    public GetQuests_result End_GetQuests(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetQuests();
    }

    /// <summary>
    /// A reply with neither field set raises MissingResult instead of returning null.
    /// </summary>
    public List<vv_Quest> GetQuests()
    {
      var asyncResult = Begin_GetQuests(null, null);
      return End_GetQuests(asyncResult).Success;
    }

    public void GetQuests(Action<List<vv_Quest>, Exception> resultCallback)
    {
      var callbacked = false;
      GetQuests_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetQuests_result));
        }
        
        Begin_GetQuests(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetQuests(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetQuests_result), result, false, resultException);
            }
          
            // result stays null when End_GetQuests threw, so the callback then gets a null list
            // together with the exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // This is the same single-callback guard. result is still null at this point, so the
      // callback receives a null list along with the exception.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_GetQuests(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetQuests", TMessageType.Call, seqid_));
      GetQuests_args args = new GetQuests_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetQuests_result recv_GetQuests()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetQuests_result result = new GetQuests_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before Ex, so a reply carrying both fields returns normally and its
      // exception is not thrown.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetQuests failed: unknown result");
    }

    public IAsyncResult Begin_QuestCompensate(AsyncCallback callback, object state, int questId)
    {
      return send_QuestCompensate(callback, state, questId);
    }

    public QuestCompensate_result End_QuestCompensate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_QuestCompensate();
    }

    public vt_Account QuestCompensate(int questId)
    {
      var asyncResult = Begin_QuestCompensate(null, null, questId);
      return End_QuestCompensate(asyncResult).Success;
    }

    public void QuestCompensate(int questId, Action<vt_Account, Exception> resultCallback)
    {
      var callbacked = false;
      QuestCompensate_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(QuestCompensate_result));
        }
        
        Begin_QuestCompensate(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_QuestCompensate(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(QuestCompensate_result), result, false, resultException);
            }
          
            // result stays null when End_QuestCompensate threw, so the callback gets a null
            // account together with the exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, questId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // This is the same single-callback guard. result is still null here, so the account passed
      // is null.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_QuestCompensate(AsyncCallback callback, object state, int questId)
    {
      oprot_.WriteMessageBegin(new TMessage("QuestCompensate", TMessageType.Call, seqid_));
      QuestCompensate_args args = new QuestCompensate_args();
      args.QuestId = questId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public QuestCompensate_result recv_QuestCompensate()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      QuestCompensate_result result = new QuestCompensate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "QuestCompensate failed: unknown result");
    }

  }
  /// <summary>
  /// Reads one request per Process call and dispatches it by method name through processMap_.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Keys must equal the names the Client writes into TMessage. A mismatch is answered with
      // UnknownMethod.
      processMap_["QuestAction"] = QuestAction_Process;
      processMap_["GetQuests"] = GetQuests_Process;
      processMap_["QuestCompensate"] = QuestCompensate_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException. Any other exception propagates to the caller.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unknown call's argument struct is skipped first, so the input stays aligned on the
          // next message before the error reply goes out.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // An unknown method still counts as handled. The peer receives an UnknownMethod
          // exception with the request's sequence id.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Only Hwal2Exception becomes part of the reply. Any other exception leaves before a reply is
    /// written and propagates out of Process, which catches only IOException.
    /// </summary>
    public void QuestAction_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      QuestAction_args args = new QuestAction_args();
      args.Read(iprot);
      // The request is fully consumed before the handler runs, so the input is positioned at the
      // next message whatever the handler does.
      iprot.ReadMessageEnd();
      QuestAction_result result = new QuestAction_result();
      try {
        if (this.ihook_ != null)
        {
          // The hook sees the decoded arguments before the handler runs. A Hwal2Exception thrown
          // by the hook skips the handler and is sent back as the reply's Ex.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.QuestAction(args.Code, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes the request's seqid so the caller can pair it with its request.
      oprot.WriteMessageBegin(new TMessage("QuestAction", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetQuests_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetQuests_args args = new GetQuests_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetQuests_result result = new GetQuests_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetQuests();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetQuests", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void QuestCompensate_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      QuestCompensate_args args = new QuestCompensate_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      QuestCompensate_result result = new QuestCompensate_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.QuestCompensate(args.QuestId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("QuestCompensate", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  [Serializable]
  public class QuestAction_args : TBase
  {
    private int _code;
    private int _count;

    public int Code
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

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    /// <summary>
    /// Each flag is set by the matching property setter, including when Read assigns a value. Write
    /// consults these flags, not the values.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool code;
      public bool count;
    }

    /// <summary>
    /// Unknown field ids and fields of an unexpected type are skipped. A field that is absent or
    /// mistyped leaves its __isset flag false and its value 0.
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
            if (field.Type == TType.I32) {
              Code = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Count = iprot.ReadI32();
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
      TStruct struc = new TStruct("QuestAction_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only flagged fields are written. If Code was never assigned, no field 1 is sent, and the
      // server's Code stays 0.
      if (__isset.code) {
        field.Name = "code";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Code);
        oprot.WriteFieldEnd();
      }
      if (__isset.count) {
        field.Name = "count";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class QuestAction_result : TBase, IPacketResponseGetter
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
    /// QuestAction returns no value. This yields 0, while the other result types yield null.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Always null, because QuestAction replies carry no success value.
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
      TStruct struc = new TStruct("QuestAction_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Ex is written only when it is both flagged and non-null.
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
  public class GetQuests_args : TBase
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
          // GetQuests takes no arguments, so every incoming field is skipped.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetQuests_args");
      oprot.WriteStructBegin(struc);
      // Writes an empty struct containing only the stop marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class GetQuests_result : TBase, IPacketResponseGetter
  {
    private List<vv_Quest> _success;
    private Hwal2Exception _ex;

    public List<vv_Quest> Success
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
                // A fresh list replaces any earlier one, so a repeated field 1 keeps only the last
                // list read.
                Success = new List<vv_Quest>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  vv_Quest _elem1;
                  // Each element travels as a binary blob from ThriftSerialization.Serializer, not
                  // as a nested struct. Write below must encode elements the same way for the two
                  // sides to agree.
                  _elem1 = ThriftSerialization.Serializer.Deserialize<vv_Quest>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("GetQuests_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vv_Quest _iter2 in Success)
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
  public class QuestCompensate_args : TBase
  {
    private int _questId;

    public int QuestId
    {
      get
      {
        return _questId;
      }
      set
      {
        __isset.questId = true;
        this._questId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool questId;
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
              QuestId = iprot.ReadI32();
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
      TStruct struc = new TStruct("QuestCompensate_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.questId) {
        field.Name = "questId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(QuestId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class QuestCompensate_result : TBase, IPacketResponseGetter
  {
    private vt_Account _success;
    private Hwal2Exception _ex;

    public vt_Account Success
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
              // The account is carried as a serialized binary blob. Write must use the same
              // Serializer.
              Success = ThriftSerialization.Serializer.Deserialize<vt_Account>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("QuestCompensate_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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

}
