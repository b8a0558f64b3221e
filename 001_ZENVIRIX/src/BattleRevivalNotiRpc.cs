using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Client stub, dispatcher and argument structs for three notifications. Every message is sent as
/// Oneway, so the client never reads a reply and the processor writes none for a known method.
/// </summary>
public class BattleRevivalNotiRpc {
  public interface Iface {
    void OnPlayerRevival(BattleRevivalResult result);
    void OnPlayerGiveUp(long sourceId);
    void OnPlayerAllDead(long skillInstanceId, int countDownSec);
  }

  /// <summary>
  /// Writes each notification to oprot_ and returns once the flush has begun. This client never
  /// reads from iprot_.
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
    /// With the one-protocol constructor, iprot_ and oprot_ hold the same object, so Dispose
    /// reaches it twice and it must tolerate a repeated call.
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

    public IAsyncResult Begin_OnPlayerRevival(AsyncCallback callback, object state, BattleRevivalResult result)
    {
      return send_OnPlayerRevival(callback, state, result);
    }

    /// <summary>
    /// Returns as soon as the flush starts. The IAsyncResult is dropped, so nothing waits for
    /// delivery.
    /// </summary>
    public void OnPlayerRevival(BattleRevivalResult result)
    {
      Begin_OnPlayerRevival(null, null, result);
    }

    public IAsyncResult send_OnPlayerRevival(AsyncCallback callback, object state, BattleRevivalResult result)
    {
      // The receiving side does not use the sequence id: OnPlayerRevival_Process ignores its
      // seqid.
      oprot_.WriteMessageBegin(new TMessage("OnPlayerRevival", TMessageType.Oneway, seqid_));
      OnPlayerRevival_args args = new OnPlayerRevival_args();
      args.Result = result;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPlayerGiveUp(AsyncCallback callback, object state, long sourceId)
    {
      return send_OnPlayerGiveUp(callback, state, sourceId);
    }

    public void OnPlayerGiveUp(long sourceId)
    {
      Begin_OnPlayerGiveUp(null, null, sourceId);
    }

    public IAsyncResult send_OnPlayerGiveUp(AsyncCallback callback, object state, long sourceId)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlayerGiveUp", TMessageType.Oneway, seqid_));
      OnPlayerGiveUp_args args = new OnPlayerGiveUp_args();
      args.SourceId = sourceId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPlayerAllDead(AsyncCallback callback, object state, long skillInstanceId, int countDownSec)
    {
      return send_OnPlayerAllDead(callback, state, skillInstanceId, countDownSec);
    }

    public void OnPlayerAllDead(long skillInstanceId, int countDownSec)
    {
      Begin_OnPlayerAllDead(null, null, skillInstanceId, countDownSec);
    }

    public IAsyncResult send_OnPlayerAllDead(AsyncCallback callback, object state, long skillInstanceId, int countDownSec)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPlayerAllDead", TMessageType.Oneway, seqid_));
      OnPlayerAllDead_args args = new OnPlayerAllDead_args();
      args.SkillInstanceId = skillInstanceId;
      args.CountDownSec = countDownSec;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  /// <summary>
  /// Maps method names to handlers. One Process call consumes exactly one message from iprot.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["OnPlayerRevival"] = OnPlayerRevival_Process;
      processMap_["OnPlayerGiveUp"] = OnPlayerGiveUp_Process;
      processMap_["OnPlayerAllDead"] = OnPlayerAllDead_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only when an IOException escapes, which the caller can treat as the end of the
    /// connection. Any other exception propagates.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The arguments of an unknown method are skipped so the input stays at a message
          // boundary. Without this, the next ReadMessageBegin would start inside this payload.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply reuses the incoming name and sequence id. It is written even though
          // the sender may have used Oneway and will not read it.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // True keeps the caller reading, since an unknown name is not a connection failure.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// The message is read to its end before the recorder and handler run, so an exception from
    /// either leaves the input at the next message.
    /// </summary>
    public void OnPlayerRevival_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPlayerRevival_args args = new OnPlayerRevival_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        // The recorder receives the decoded arguments before the handler runs, so they are
        // recorded even when the handler throws.
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlayerRevival(args.Result);
    }

    /// <summary>
    /// Feeds previously recorded arguments straight to the handler, bypassing both the protocol and
    /// the recorder, so a replay is not recorded again.
    /// </summary>
    public void InvokeBack_OnPlayerRevival_args(OnPlayerRevival_args a_arg) {
      iface_.OnPlayerRevival(a_arg.Result);
    }

    public void OnPlayerGiveUp_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPlayerGiveUp_args args = new OnPlayerGiveUp_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlayerGiveUp(args.SourceId);
    }

    public void InvokeBack_OnPlayerGiveUp_args(OnPlayerGiveUp_args a_arg) {
      iface_.OnPlayerGiveUp(a_arg.SourceId);
    }

    public void OnPlayerAllDead_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPlayerAllDead_args args = new OnPlayerAllDead_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPlayerAllDead(args.SkillInstanceId, args.CountDownSec);
    }

    public void InvokeBack_OnPlayerAllDead_args(OnPlayerAllDead_args a_arg) {
      iface_.OnPlayerAllDead(a_arg.SkillInstanceId, a_arg.CountDownSec);
    }

  }

  /// <summary>
  /// __isset.result is set by the property setter, including during Read. Write sends field 1 only
  /// when the flag is set and Result is non-null.
  /// </summary>
  [Serializable]
  public class OnPlayerRevival_args : TBase
  {
    private BattleRevivalResult _result;

    public BattleRevivalResult Result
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
            // A field 1 with the wrong wire type is skipped and Result stays null, which reaches
            // OnPlayerRevival as null.
            if (field.Type == TType.Struct) {
              Result = new BattleRevivalResult();
              Result.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field ids are skipped, so a sender with extra fields still decodes.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OnPlayerRevival_args");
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

  /// <summary>
  /// When field 1 is absent or mistyped on the wire, SourceId stays 0 and OnPlayerGiveUp receives
  /// 0.
  /// </summary>
  [Serializable]
  public class OnPlayerGiveUp_args : TBase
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
      TStruct struc = new TStruct("OnPlayerGiveUp_args");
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
  /// Each field is written only if assigned, and a missing one decodes to 0. A countdown of 0
  /// therefore cannot be told apart from an absent one.
  /// </summary>
  [Serializable]
  public class OnPlayerAllDead_args : TBase
  {
    private long _skillInstanceId;
    private int _countDownSec;

    public long SkillInstanceId
    {
      get
      {
        return _skillInstanceId;
      }
      set
      {
        __isset.skillInstanceId = true;
        this._skillInstanceId = value;
      }
    }

    public int CountDownSec
    {
      get
      {
        return _countDownSec;
      }
      set
      {
        __isset.countDownSec = true;
        this._countDownSec = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool skillInstanceId;
      public bool countDownSec;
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
              SkillInstanceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Any signed 32-bit value is accepted with no range check, so a negative countdown
              // passes to the handler.
              CountDownSec = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnPlayerAllDead_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.skillInstanceId) {
        field.Name = "skillInstanceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SkillInstanceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.countDownSec) {
        field.Name = "countDownSec";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CountDownSec);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
