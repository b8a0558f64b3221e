using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// One-way notification service for survival battles. Client sends the calls; Processor decodes
/// them and forwards them to an Iface implementation. Every message is Oneway, so the sender never
/// reads a reply or learns how the handler fared.
/// </summary>
public class BattleSurvivalNotiRPC {
  public interface Iface {
    void SurvivalMatchResult(BattleSurvivalResult result);
    void SurviveBattleStart(SurvivalUserData battleUser, ESurvivialMatchRequestType reqType, int battleNo, int mapId, int environmentId, int startPoint);
    void SurviveBattleToastMsg(BattleSurvivalMessage message);
    void OnChoiceFinish();
  }

  /// <summary>
  /// Writes each call to oprot_. It never reads from iprot_, which is kept only for InputProtocol
  /// and Dispose.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses one protocol for both directions, so iprot_ and oprot_ hold the same object.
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
    /// With the one-protocol constructor, the same object receives Dispose twice, so its Dispose
    /// must allow a repeat call. _IsDisposed is set even when disposing is false, so any later call
    /// does nothing.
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

    public IAsyncResult Begin_SurvivalMatchResult(AsyncCallback callback, object state, BattleSurvivalResult result)
    {
      return send_SurvivalMatchResult(callback, state, result);
    }

    /// <summary>
    /// The IAsyncResult from the flush is discarded, so this method does not wait for the flush to
    /// finish.
    /// </summary>
    public void SurvivalMatchResult(BattleSurvivalResult result)
    {
      Begin_SurvivalMatchResult(null, null, result);
    }

    public IAsyncResult send_SurvivalMatchResult(AsyncCallback callback, object state, BattleSurvivalResult result)
    {
      // The message name must equal a key in Processor's processMap_. If it does not, the
      // receiving side answers with an unknown-method exception.
      oprot_.WriteMessageBegin(new TMessage("SurvivalMatchResult", TMessageType.Oneway, seqid_));
      SurvivalMatchResult_args args = new SurvivalMatchResult_args();
      args.Result = result;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // The bytes reach the peer only through this flush. callback and state are passed straight
      // to BeginFlush.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_SurviveBattleStart(AsyncCallback callback, object state, SurvivalUserData battleUser, ESurvivialMatchRequestType reqType, int battleNo, int mapId, int environmentId, int startPoint)
    {
      return send_SurviveBattleStart(callback, state, battleUser, reqType, battleNo, mapId, environmentId, startPoint);
    }

    public void SurviveBattleStart(SurvivalUserData battleUser, ESurvivialMatchRequestType reqType, int battleNo, int mapId, int environmentId, int startPoint)
    {
      Begin_SurviveBattleStart(null, null, battleUser, reqType, battleNo, mapId, environmentId, startPoint);
    }

    /// <summary>
    /// Every scalar argument is assigned, so each is flagged and written, zeros included. Only a
    /// null battleUser is dropped.
    /// </summary>
    public IAsyncResult send_SurviveBattleStart(AsyncCallback callback, object state, SurvivalUserData battleUser, ESurvivialMatchRequestType reqType, int battleNo, int mapId, int environmentId, int startPoint)
    {
      oprot_.WriteMessageBegin(new TMessage("SurviveBattleStart", TMessageType.Oneway, seqid_));
      SurviveBattleStart_args args = new SurviveBattleStart_args();
      args.BattleUser = battleUser;
      args.ReqType = reqType;
      args.BattleNo = battleNo;
      args.MapId = mapId;
      args.EnvironmentId = environmentId;
      args.StartPoint = startPoint;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_SurviveBattleToastMsg(AsyncCallback callback, object state, BattleSurvivalMessage message)
    {
      return send_SurviveBattleToastMsg(callback, state, message);
    }

    public void SurviveBattleToastMsg(BattleSurvivalMessage message)
    {
      Begin_SurviveBattleToastMsg(null, null, message);
    }

    public IAsyncResult send_SurviveBattleToastMsg(AsyncCallback callback, object state, BattleSurvivalMessage message)
    {
      oprot_.WriteMessageBegin(new TMessage("SurviveBattleToastMsg", TMessageType.Oneway, seqid_));
      SurviveBattleToastMsg_args args = new SurviveBattleToastMsg_args();
      args.Message = message;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnChoiceFinish(AsyncCallback callback, object state)
    {
      return send_OnChoiceFinish(callback, state);
    }

    public void OnChoiceFinish()
    {
      Begin_OnChoiceFinish(null, null);
    }

    /// <summary>
    /// Sends an empty args struct; the message name alone carries the call.
    /// </summary>
    public IAsyncResult send_OnChoiceFinish(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("OnChoiceFinish", TMessageType.Oneway, seqid_));
      OnChoiceFinish_args args = new OnChoiceFinish_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  /// <summary>
  /// Dispatches incoming messages by name to iface_. If a recorder is given, it sees each decoded
  /// args object before the handler does.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Keys must equal the names the Client writes in TMessage. Renaming one side turns those
      // calls into unknown-method replies.
      processMap_["SurvivalMatchResult"] = SurvivalMatchResult_Process;
      processMap_["SurviveBattleStart"] = SurviveBattleStart_Process;
      processMap_["SurviveBattleToastMsg"] = SurviveBattleToastMsg_Process;
      processMap_["OnChoiceFinish"] = OnChoiceFinish_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles exactly one message per call. It returns false only on IOException; any other
    /// exception from decoding or from the handler propagates to the caller.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The payload is skipped and the message closed before replying, so the input stays
          // aligned on the start of the next message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The reply echoes the incoming name and sequence id and is flushed at once. It is the
          // only thing this Processor writes to oprot.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // Returning true lets the caller keep reading after an unknown method.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    public void SurvivalMatchResult_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SurvivalMatchResult_args args = new SurvivalMatchResult_args();
      args.Read(iprot);
      // The message is fully consumed before the hook and the handler run. An exception from
      // either one therefore leaves the input at the next message boundary.
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.SurvivalMatchResult(args.Result);
    }

    /// <summary>
    /// Passes args that are already decoded to the handler. It reads no protocol and does not call
    /// the recorder hook.
    /// </summary>
    public void InvokeBack_SurvivalMatchResult_args(SurvivalMatchResult_args a_arg) {
      iface_.SurvivalMatchResult(a_arg.Result);
    }

    public void SurviveBattleStart_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SurviveBattleStart_args args = new SurviveBattleStart_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.SurviveBattleStart(args.BattleUser, args.ReqType, args.BattleNo, args.MapId, args.EnvironmentId, args.StartPoint);
    }

    public void InvokeBack_SurviveBattleStart_args(SurviveBattleStart_args a_arg) {
      iface_.SurviveBattleStart(a_arg.BattleUser, a_arg.ReqType, a_arg.BattleNo, a_arg.MapId, a_arg.EnvironmentId, a_arg.StartPoint);
    }

    public void SurviveBattleToastMsg_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SurviveBattleToastMsg_args args = new SurviveBattleToastMsg_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.SurviveBattleToastMsg(args.Message);
    }

    public void InvokeBack_SurviveBattleToastMsg_args(SurviveBattleToastMsg_args a_arg) {
      iface_.SurviveBattleToastMsg(a_arg.Message);
    }

    public void OnChoiceFinish_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnChoiceFinish_args args = new OnChoiceFinish_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnChoiceFinish();
    }

    public void InvokeBack_OnChoiceFinish_args(OnChoiceFinish_args a_arg) {
      iface_.OnChoiceFinish();
    }

  }

  /// <summary>
  /// Argument wrapper for SurvivalMatchResult; field 1 holds the result struct.
  /// </summary>
  [Serializable]
  public class SurvivalMatchResult_args : TBase
  {
    private BattleSurvivalResult _result;

    public BattleSurvivalResult Result
    {
      get
      {
        return _result;
      }
      set
      {
        __isset.result = true;
        this._result = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool result;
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
              // Result is decoded inline as a nested struct. BattleUser in
              // SurviveBattleStart_args, by contrast, travels as a serialized byte blob. Each
              // field must be read the way the other side writes it.
              Result = new BattleSurvivalResult();
              Result.Read(iprot);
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
      TStruct struc = new TStruct("SurvivalMatchResult_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Result != null && __isset.result) {
        field.Name = "result";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Result.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class SurviveBattleStart_args : TBase
  {
    private SurvivalUserData _battleUser;
    private ESurvivialMatchRequestType _reqType;
    private int _battleNo;
    private int _mapId;
    private int _environmentId;
    private int _startPoint;

    public SurvivalUserData BattleUser
    {
      get
      {
        return _battleUser;
      }
      set
      {
        __isset.battleUser = true;
        this._battleUser = value;
      }
    }

    public ESurvivialMatchRequestType ReqType
    {
      get
      {
        return _reqType;
      }
      set
      {
        __isset.reqType = true;
        this._reqType = value;
      }
    }

    public int BattleNo
    {
      get
      {
        return _battleNo;
      }
      set
      {
        __isset.battleNo = true;
        this._battleNo = value;
      }
    }

    public int MapId
    {
      get
      {
        return _mapId;
      }
      set
      {
        __isset.mapId = true;
        this._mapId = value;
      }
    }

    public int EnvironmentId
    {
      get
      {
        return _environmentId;
      }
      set
      {
        __isset.environmentId = true;
        this._environmentId = value;
      }
    }

    public int StartPoint
    {
      get
      {
        return _startPoint;
      }
      set
      {
        __isset.startPoint = true;
        this._startPoint = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool battleUser;
      public bool reqType;
      public bool battleNo;
      public bool mapId;
      public bool environmentId;
      public bool startPoint;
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
              // Same blob encoding as BattleStatisticsInfo.WeaponType: the wire type is Struct,
              // but the content comes from ThriftSerialization.Serializer.
              BattleUser = ThriftSerialization.Serializer.Deserialize<SurvivalUserData>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // No range check on the cast; an unknown int still yields an enum value.
              ReqType = (ESurvivialMatchRequestType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BattleNo = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              MapId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              EnvironmentId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              StartPoint = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so extra arguments from a peer do not break decoding.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SurviveBattleStart_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (BattleUser != null && __isset.battleUser) {
        field.Name = "battleUser";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(BattleUser));
        oprot.WriteFieldEnd();
      }
      if (__isset.reqType) {
        field.Name = "reqType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ReqType);
        oprot.WriteFieldEnd();
      }
      if (__isset.battleNo) {
        field.Name = "battleNo";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BattleNo);
        oprot.WriteFieldEnd();
      }
      if (__isset.mapId) {
        field.Name = "mapId";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MapId);
        oprot.WriteFieldEnd();
      }
      if (__isset.environmentId) {
        field.Name = "environmentId";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EnvironmentId);
        oprot.WriteFieldEnd();
      }
      if (__isset.startPoint) {
        field.Name = "startPoint";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartPoint);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class SurviveBattleToastMsg_args : TBase
  {
    private BattleSurvivalMessage _message;

    public BattleSurvivalMessage Message
    {
      get
      {
        return _message;
      }
      set
      {
        __isset.message = true;
        this._message = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool message;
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
              Message = new BattleSurvivalMessage();
              Message.Read(iprot);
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
      TStruct struc = new TStruct("SurviveBattleToastMsg_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Message != null && __isset.message) {
        field.Name = "message";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Message.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Takes no arguments. Read skips whatever fields arrive until Stop, and Write emits only the
  /// stop marker.
  /// </summary>
  [Serializable]
  public class OnChoiceFinish_args : TBase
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
      TStruct struc = new TStruct("OnChoiceFinish_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
