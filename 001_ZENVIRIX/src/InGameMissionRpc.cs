using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Request/reply service. Every call gets back a result struct that holds either Success or a
/// Hwal2Exception.
/// </summary>
public class InGameMissionRpc {
  public interface Iface {
    List<c_InGameMission> GetMissions(long accountId);
    c_InGameMission Action(long playerId, int missionId, BattleMissionCode code, int count);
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

    public IAsyncResult Begin_GetMissions(AsyncCallback callback, object state, long accountId)
    {
      return send_GetMissions(callback, state, accountId);
    }

    public GetMissions_result End_GetMissions(IAsyncResult asyncResult)
    {
      // Completes the request flush before the reply is read from iprot_. When asyncResult is
      // null, null is returned after EndFlush without reading anything.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetMissions();
    }

    /// <summary>
    /// Blocking form: it waits for the flush and the reply. A Hwal2Exception, a
    /// TApplicationException or a MissingResult error from recv_GetMissions is thrown here rather
    /// than returned.
    /// </summary>
    public List<c_InGameMission> GetMissions(long accountId)
    {
      var asyncResult = Begin_GetMissions(null, null, accountId);
      return End_GetMissions(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: resultCallback receives either the Success list or the exception that
    /// occurred. The flag and the final check keep it from being called twice along the paths
    /// below.
    /// </summary>
    public void GetMissions(long accountId, Action<List<c_InGameMission>, Exception> resultCallback)
    {
      var callbacked = false;
      GetMissions_result result = null;
      Exception resultException = null;
      try
      {
        
        // Registered before the request is written.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetMissions_result));
        }
        
        Begin_GetMissions(
          (ar) => {
            // Set first, so that if an exception from this lambda (including one thrown by
            // resultCallback) reaches the outer catch, the check below does not call back a second
            // time.
            callbacked = true;
            try
            {
              result = End_GetMissions(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetMissions_result), result, false, resultException);
            }
          
            // Failures while reading the reply are handed to resultCallback with a null list
            // instead of being thrown.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, accountId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Reached with an error only when sending failed before the flush callback ran. The callback
      // then reports that error itself.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_GetMissions(AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new TMessage("GetMissions", TMessageType.Call, seqid_));
      GetMissions_args args = new GetMissions_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Checks run in this order: a protocol-level exception message first, then Success, then Ex. A
    /// reply carrying neither field raises MissingResult.
    /// </summary>
    public GetMissions_result recv_GetMissions()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetMissions_result result = new GetMissions_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success takes precedence if both fields were flagged.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // The server writes no field when its handler returns null (see GetMissions_result.Write). A
      // null list from the handler therefore surfaces here as MissingResult, not as a null return.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetMissions failed: unknown result");
    }

    public IAsyncResult Begin_Action(AsyncCallback callback, object state, long playerId, int missionId, BattleMissionCode code, int count)
    {
      return send_Action(callback, state, playerId, missionId, code, count);
    }

    public Action_result End_Action(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Action();
    }

    /// <summary>
    /// Same blocking pattern as GetMissions, with a single mission as the result.
    /// </summary>
    public c_InGameMission Action(long playerId, int missionId, BattleMissionCode code, int count)
    {
      var asyncResult = Begin_Action(null, null, playerId, missionId, code, count);
      return End_Action(asyncResult).Success;
    }

    /// <summary>
    /// Same callback contract as the GetMissions overload: one call to resultCallback, carrying
    /// either the mission or the exception.
    /// </summary>
    public void Action(long playerId, int missionId, BattleMissionCode code, int count, Action<c_InGameMission, Exception> resultCallback)
    {
      var callbacked = false;
      Action_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Action_result));
        }
        
        Begin_Action(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_Action(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Action_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, playerId, missionId, code, count);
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
    
    public IAsyncResult send_Action(AsyncCallback callback, object state, long playerId, int missionId, BattleMissionCode code, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("Action", TMessageType.Call, seqid_));
      Action_args args = new Action_args();
      // All four arguments are always assigned, so every field is flagged and written.
      args.PlayerId = playerId;
      args.MissionId = missionId;
      args.Code = code;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public Action_result recv_Action()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Action_result result = new Action_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // As with GetMissions, a null mission returned by the handler reaches the client as this
      // MissingResult error.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Action failed: unknown result");
    }

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["GetMissions"] = GetMissions_Process;
      processMap_["Action"] = Action_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Dispatch rules match the notification processor: unknown names get an UnknownMethod reply
    /// and true, IOException returns false, and other exceptions propagate.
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

    public void GetMissions_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetMissions_args args = new GetMissions_args();
      args.Read(iprot);
      // The arguments are fully read before the handler runs, so the reply is the next message
      // written on oprot.
      iprot.ReadMessageEnd();
      GetMissions_result result = new GetMissions_result();
      // The hook runs inside the try, so a Hwal2Exception from either the hook or the handler
      // becomes result.Ex. Any other exception escapes without a reply being written for this
      // seqid.
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetMissions(args.AccountId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes the caller's seqid.
      oprot.WriteMessageBegin(new TMessage("GetMissions", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void Action_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Action_args args = new Action_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Action_result result = new Action_result();
      // Same error rule as GetMissions_Process: only Hwal2Exception is turned into a reply.
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.Action(args.PlayerId, args.MissionId, args.Code, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Action", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  [Serializable]
  public class GetMissions_args : TBase
  {
    private long _accountId;

    /// <summary>
    /// Setting AccountId, even to zero, flags it for writing.
    /// </summary>
    public long AccountId
    {
      get
      {
        return _accountId;
      }
      set
      {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool accountId;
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
              AccountId = iprot.ReadI64();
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
      TStruct struc = new TStruct("GetMissions_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct for GetMissions. Only one of its fields is ever written.
  /// </summary>
  [Serializable]
  public class GetMissions_result : TBase, IPacketResponseGetter
  {
    private List<c_InGameMission> _success;
    private Hwal2Exception _ex;

    public List<c_InGameMission> Success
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
    /// The default is null because Success is a reference type.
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
            if (field.Type == TType.List) {
              {
                // Replaces any earlier list. A count of zero yields an empty, non-null list, which
                // the client returns as a successful empty result.
                Success = new List<c_InGameMission>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  c_InGameMission _elem1;
                  // Elements are binary blobs under a list header that declares Struct elements.
                  // Write produces the same pairing.
                  _elem1 = ThriftSerialization.Serializer.Deserialize<c_InGameMission>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("GetMissions_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success is written if flagged, otherwise Ex. A flagged null value writes neither field,
      // and the client then reports MissingResult.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (c_InGameMission _iter2 in Success)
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
  public class Action_args : TBase
  {
    private long _playerId;
    private int _missionId;
    private BattleMissionCode _code;
    private int _count;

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

    public int MissionId
    {
      get
      {
        return _missionId;
      }
      set
      {
        __isset.missionId = true;
        this._missionId = value;
      }
    }

    public BattleMissionCode Code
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

    public Isset __isset;
    public struct Isset {
      public bool playerId;
      public bool missionId;
      public bool code;
      public bool count;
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
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MissionId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Any i32 is cast to BattleMissionCode, even a value that names no defined member of
              // the enum.
              Code = (BattleMissionCode)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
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
      TStruct struc = new TStruct("Action_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.missionId) {
        field.Name = "missionId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MissionId);
        oprot.WriteFieldEnd();
      }
      if (__isset.code) {
        field.Name = "code";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Code);
        oprot.WriteFieldEnd();
      }
      if (__isset.count) {
        field.Name = "count";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply struct for Action. Only one of its fields is ever written.
  /// </summary>
  [Serializable]
  public class Action_result : TBase, IPacketResponseGetter
  {
    private c_InGameMission _success;
    private Hwal2Exception _ex;

    public c_InGameMission Success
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
              // Field 1 is tagged Struct on the wire but holds a binary blob. Write produces the
              // same pairing, so changing one side alone breaks decoding.
              Success = ThriftSerialization.Serializer.Deserialize<c_InGameMission>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("Action_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Same precedence as GetMissions_result. A handler that returns a null mission produces a
      // reply with no fields, which the client rejects with MissingResult.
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
