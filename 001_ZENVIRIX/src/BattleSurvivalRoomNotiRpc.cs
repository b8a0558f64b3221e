using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

public class BattleSurvivalRoomNotiRpc {
  public interface Iface {
    void OnAllReady();
    void OnNoContest();
    void OnSurvivalBattleEnd(bool isWin);
    void OnSurvivalBattleEndEx01(bool isWin, long roomNo);
    void OnSurvivalBattleResult(BattleSurvivalResult result);
    void OnSurvivalBattleRunawaySuccess(long playeId);
    void OnSurvivalRunawayCastingStart(DateTime castCompleteData);
    void OnSurvivalBattleRunawayStart(long playeId, DateTime successDate);
  }

  /// <summary>
  /// Every call is sent one-way. Nothing is ever read from iprot_, and no call waits for the peer.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Using one protocol object for both directions means iprot_ and oprot_ refer to the same
    /// instance.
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
    /// After the first call the flag blocks any further disposal. The flag is set even when
    /// disposing is false, and in that case neither protocol is disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          // Both protocols are cast to IDisposable, so each must implement it when non-null.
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

    public IAsyncResult Begin_OnAllReady(AsyncCallback callback, object state)
    {
      return send_OnAllReady(callback, state);
    }

    public void OnAllReady()
    {
      // The IAsyncResult is discarded, so the call returns without waiting for the flush to
      // finish.
      Begin_OnAllReady(null, null);
    }

    public IAsyncResult send_OnAllReady(AsyncCallback callback, object state)
    {
      // Nothing in this class changes seqid_, so every message goes out with the same sequence id.
      // One-way calls get no reply that would need matching against it.
      oprot_.WriteMessageBegin(new TMessage("OnAllReady", TMessageType.Oneway, seqid_));
      OnAllReady_args args = new OnAllReady_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // This only starts the flush. The returned IAsyncResult is the caller's only handle on its
      // completion.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnNoContest(AsyncCallback callback, object state)
    {
      return send_OnNoContest(callback, state);
    }

    public void OnNoContest()
    {
      Begin_OnNoContest(null, null);
    }

    public IAsyncResult send_OnNoContest(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("OnNoContest", TMessageType.Oneway, seqid_));
      OnNoContest_args args = new OnNoContest_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnSurvivalBattleEnd(AsyncCallback callback, object state, bool isWin)
    {
      return send_OnSurvivalBattleEnd(callback, state, isWin);
    }

    public void OnSurvivalBattleEnd(bool isWin)
    {
      Begin_OnSurvivalBattleEnd(null, null, isWin);
    }

    public IAsyncResult send_OnSurvivalBattleEnd(AsyncCallback callback, object state, bool isWin)
    {
      oprot_.WriteMessageBegin(new TMessage("OnSurvivalBattleEnd", TMessageType.Oneway, seqid_));
      OnSurvivalBattleEnd_args args = new OnSurvivalBattleEnd_args();
      args.IsWin = isWin;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnSurvivalBattleEndEx01(AsyncCallback callback, object state, bool isWin, long roomNo)
    {
      return send_OnSurvivalBattleEndEx01(callback, state, isWin, roomNo);
    }

    public void OnSurvivalBattleEndEx01(bool isWin, long roomNo)
    {
      Begin_OnSurvivalBattleEndEx01(null, null, isWin, roomNo);
    }

    public IAsyncResult send_OnSurvivalBattleEndEx01(AsyncCallback callback, object state, bool isWin, long roomNo)
    {
      oprot_.WriteMessageBegin(new TMessage("OnSurvivalBattleEndEx01", TMessageType.Oneway, seqid_));
      OnSurvivalBattleEndEx01_args args = new OnSurvivalBattleEndEx01_args();
      args.IsWin = isWin;
      args.RoomNo = roomNo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnSurvivalBattleResult(AsyncCallback callback, object state, BattleSurvivalResult result)
    {
      return send_OnSurvivalBattleResult(callback, state, result);
    }

    public void OnSurvivalBattleResult(BattleSurvivalResult result)
    {
      Begin_OnSurvivalBattleResult(null, null, result);
    }

    public IAsyncResult send_OnSurvivalBattleResult(AsyncCallback callback, object state, BattleSurvivalResult result)
    {
      oprot_.WriteMessageBegin(new TMessage("OnSurvivalBattleResult", TMessageType.Oneway, seqid_));
      OnSurvivalBattleResult_args args = new OnSurvivalBattleResult_args();
      args.Result = result;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnSurvivalBattleRunawaySuccess(AsyncCallback callback, object state, long playeId)
    {
      return send_OnSurvivalBattleRunawaySuccess(callback, state, playeId);
    }

    public void OnSurvivalBattleRunawaySuccess(long playeId)
    {
      Begin_OnSurvivalBattleRunawaySuccess(null, null, playeId);
    }

    public IAsyncResult send_OnSurvivalBattleRunawaySuccess(AsyncCallback callback, object state, long playeId)
    {
      oprot_.WriteMessageBegin(new TMessage("OnSurvivalBattleRunawaySuccess", TMessageType.Oneway, seqid_));
      OnSurvivalBattleRunawaySuccess_args args = new OnSurvivalBattleRunawaySuccess_args();
      args.PlayeId = playeId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnSurvivalRunawayCastingStart(AsyncCallback callback, object state, DateTime castCompleteData)
    {
      return send_OnSurvivalRunawayCastingStart(callback, state, castCompleteData);
    }

    public void OnSurvivalRunawayCastingStart(DateTime castCompleteData)
    {
      Begin_OnSurvivalRunawayCastingStart(null, null, castCompleteData);
    }

    public IAsyncResult send_OnSurvivalRunawayCastingStart(AsyncCallback callback, object state, DateTime castCompleteData)
    {
      oprot_.WriteMessageBegin(new TMessage("OnSurvivalRunawayCastingStart", TMessageType.Oneway, seqid_));
      OnSurvivalRunawayCastingStart_args args = new OnSurvivalRunawayCastingStart_args();
      args.CastCompleteData = castCompleteData;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnSurvivalBattleRunawayStart(AsyncCallback callback, object state, long playeId, DateTime successDate)
    {
      return send_OnSurvivalBattleRunawayStart(callback, state, playeId, successDate);
    }

    public void OnSurvivalBattleRunawayStart(long playeId, DateTime successDate)
    {
      Begin_OnSurvivalBattleRunawayStart(null, null, playeId, successDate);
    }

    public IAsyncResult send_OnSurvivalBattleRunawayStart(AsyncCallback callback, object state, long playeId, DateTime successDate)
    {
      oprot_.WriteMessageBegin(new TMessage("OnSurvivalBattleRunawayStart", TMessageType.Oneway, seqid_));
      OnSurvivalBattleRunawayStart_args args = new OnSurvivalBattleRunawayStart_args();
      args.PlayeId = playeId;
      args.SuccessDate = successDate;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  /// <summary>
  /// Decodes incoming one-way calls and forwards them to iface_. Nothing is written back except the
  /// UnknownMethod error.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Each key is the wire method name that Process looks up. Renaming a method on one side only
      // makes the other side answer with UnknownMethod.
      processMap_["OnAllReady"] = OnAllReady_Process;
      processMap_["OnNoContest"] = OnNoContest_Process;
      processMap_["OnSurvivalBattleEnd"] = OnSurvivalBattleEnd_Process;
      processMap_["OnSurvivalBattleEndEx01"] = OnSurvivalBattleEndEx01_Process;
      processMap_["OnSurvivalBattleResult"] = OnSurvivalBattleResult_Process;
      processMap_["OnSurvivalBattleRunawaySuccess"] = OnSurvivalBattleRunawaySuccess_Process;
      processMap_["OnSurvivalRunawayCastingStart"] = OnSurvivalRunawayCastingStart_Process;
      processMap_["OnSurvivalBattleRunawayStart"] = OnSurvivalBattleRunawayStart_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Reads one message header and dispatches it by name. It returns false only when an
    /// IOException escapes, which tells the caller to stop reading from this connection. Other
    /// exceptions, including any thrown by an Iface handler, propagate to the caller.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // Names must match exactly the strings the Client puts in each TMessage. A name with no
        // entry falls into the unknown-method branch below.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread argument struct and the message end are consumed first, so the input is
          // positioned at the next message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The reply echoes the incoming name and SeqID so the sender can correlate it. It is
          // flushed right away, and true is returned, so the connection keeps being served.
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
    /// One-way handler. The seqid and oprot are unused because no reply is written.
    /// </summary>
    public void OnAllReady_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnAllReady_args args = new OnAllReady_args();
      args.Read(iprot);
      // The message is fully consumed before the hook or handler runs. An exception from either
      // therefore leaves the input at a message boundary.
      iprot.ReadMessageEnd();
      // The recorder receives the decoded args before the Iface handler runs, so a recorded
      // message is captured even if the handler then throws.
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnAllReady();
    }

    /// <summary>
    /// Dispatches an already-decoded args object without touching the wire and without calling
    /// ihook_, so replaying a message does not record it again.
    /// </summary>
    public void InvokeBack_OnAllReady_args(OnAllReady_args a_arg) {
      iface_.OnAllReady();
    }

    public void OnNoContest_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnNoContest_args args = new OnNoContest_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnNoContest();
    }

    public void InvokeBack_OnNoContest_args(OnNoContest_args a_arg) {
      iface_.OnNoContest();
    }

    public void OnSurvivalBattleEnd_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnSurvivalBattleEnd_args args = new OnSurvivalBattleEnd_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnSurvivalBattleEnd(args.IsWin);
    }

    public void InvokeBack_OnSurvivalBattleEnd_args(OnSurvivalBattleEnd_args a_arg) {
      iface_.OnSurvivalBattleEnd(a_arg.IsWin);
    }

    public void OnSurvivalBattleEndEx01_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnSurvivalBattleEndEx01_args args = new OnSurvivalBattleEndEx01_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnSurvivalBattleEndEx01(args.IsWin, args.RoomNo);
    }

    public void InvokeBack_OnSurvivalBattleEndEx01_args(OnSurvivalBattleEndEx01_args a_arg) {
      iface_.OnSurvivalBattleEndEx01(a_arg.IsWin, a_arg.RoomNo);
    }

    public void OnSurvivalBattleResult_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnSurvivalBattleResult_args args = new OnSurvivalBattleResult_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnSurvivalBattleResult(args.Result);
    }

    public void InvokeBack_OnSurvivalBattleResult_args(OnSurvivalBattleResult_args a_arg) {
      iface_.OnSurvivalBattleResult(a_arg.Result);
    }

    public void OnSurvivalBattleRunawaySuccess_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnSurvivalBattleRunawaySuccess_args args = new OnSurvivalBattleRunawaySuccess_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnSurvivalBattleRunawaySuccess(args.PlayeId);
    }

    public void InvokeBack_OnSurvivalBattleRunawaySuccess_args(OnSurvivalBattleRunawaySuccess_args a_arg) {
      iface_.OnSurvivalBattleRunawaySuccess(a_arg.PlayeId);
    }

    public void OnSurvivalRunawayCastingStart_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnSurvivalRunawayCastingStart_args args = new OnSurvivalRunawayCastingStart_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnSurvivalRunawayCastingStart(args.CastCompleteData);
    }

    public void InvokeBack_OnSurvivalRunawayCastingStart_args(OnSurvivalRunawayCastingStart_args a_arg) {
      iface_.OnSurvivalRunawayCastingStart(a_arg.CastCompleteData);
    }

    public void OnSurvivalBattleRunawayStart_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnSurvivalBattleRunawayStart_args args = new OnSurvivalBattleRunawayStart_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnSurvivalBattleRunawayStart(args.PlayeId, args.SuccessDate);
    }

    public void InvokeBack_OnSurvivalBattleRunawayStart_args(OnSurvivalBattleRunawayStart_args a_arg) {
      iface_.OnSurvivalBattleRunawayStart(a_arg.PlayeId, a_arg.SuccessDate);
    }

  }

  [Serializable]
  public class OnAllReady_args : TBase
  {
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reading stops at the Stop marker. This struct has no known fields, so every field present
      // is skipped, which lets a sender that adds fields still be read.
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
      TStruct struc = new TStruct("OnAllReady_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnNoContest_args : TBase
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
      TStruct struc = new TStruct("OnNoContest_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnSurvivalBattleEnd_args : TBase
  {
    private bool _isWin;

    public bool IsWin
    {
      get
      {
        return _isWin;
      }
      set
      {
        __isset.isWin = true;
        this._isWin = value;
      }
    }

    /// <summary>
    /// Write emits a field only when its flag is set, and only the property setter and Read set the
    /// flags. A freshly constructed args object therefore serializes as an empty struct.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool isWin;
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
        // Field 1 is accepted only as Bool. Any other type, or an unknown id, is skipped instead
        // of failing the read. A message without field 1 leaves IsWin false and __isset.isWin
        // false.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              IsWin = iprot.ReadBool();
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
      TStruct struc = new TStruct("OnSurvivalBattleEnd_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An unset IsWin is omitted rather than sent as false. The receiver still sees false, but
      // with __isset.isWin false.
      if (__isset.isWin) {
        field.Name = "isWin";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsWin);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnSurvivalBattleEndEx01_args : TBase
  {
    private bool _isWin;
    private long _roomNo;

    public bool IsWin
    {
      get
      {
        return _isWin;
      }
      set
      {
        __isset.isWin = true;
        this._isWin = value;
      }
    }

    public long RoomNo
    {
      get
      {
        return _roomNo;
      }
      set
      {
        __isset.roomNo = true;
        this._roomNo = value;
      }
    }

    /// <summary>
    /// Each flag is tracked separately. For example, setting only IsWin = true writes just field 1,
    /// and the receiver gets IsWin true, RoomNo 0, __isset.roomNo false.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool isWin;
      public bool roomNo;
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
              IsWin = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 2 is accepted only as I64. Field ids 1 and 2 are the wire contract, so they must
          // not be renumbered.
          case 2:
            if (field.Type == TType.I64) {
              RoomNo = iprot.ReadI64();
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
      TStruct struc = new TStruct("OnSurvivalBattleEndEx01_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.isWin) {
        field.Name = "isWin";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsWin);
        oprot.WriteFieldEnd();
      }
      if (__isset.roomNo) {
        field.Name = "roomNo";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RoomNo);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnSurvivalBattleResult_args : TBase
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
              // Every read allocates a new BattleSurvivalResult, so a reused args object never
              // keeps data from an earlier message.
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
      TStruct struc = new TStruct("OnSurvivalBattleResult_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null Result is omitted even when its flag is set, for example after Result = null. The
      // receiver then gets Result null.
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
  public class OnSurvivalBattleRunawaySuccess_args : TBase
  {
    private long _playeId;

    public long PlayeId
    {
      get
      {
        return _playeId;
      }
      set
      {
        __isset.playeId = true;
        this._playeId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool playeId;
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
            // Field 1 is accepted only as I64. Otherwise PlayeId stays 0 with its isset flag
            // false.
            if (field.Type == TType.I64) {
              PlayeId = iprot.ReadI64();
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
      TStruct struc = new TStruct("OnSurvivalBattleRunawaySuccess_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playeId) {
        field.Name = "playeId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayeId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnSurvivalRunawayCastingStart_args : TBase
  {
    private DateTime _castCompleteData;

    public DateTime CastCompleteData
    {
      get
      {
        return _castCompleteData;
      }
      set
      {
        __isset.castCompleteData = true;
        this._castCompleteData = value;
      }
    }

    /// <summary>
    /// Write skips CastCompleteData unless the setter or Read has set this flag. A receiver then
    /// sees default(DateTime).
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool castCompleteData;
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
              // The field header is tagged Struct, but the body is a binary blob from
              // ThriftSerialization.Serializer rather than a Thrift struct. The writer and this
              // reader must change together, or the value will not decode.
              CastCompleteData = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnSurvivalRunawayCastingStart_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.castCompleteData) {
        field.Name = "castCompleteData";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // This must mirror the reader. It writes a Struct field header followed by WriteBinary of
        // the serialized DateTime, and the reader accepts only that pairing.
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(CastCompleteData));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnSurvivalBattleRunawayStart_args : TBase
  {
    private long _playeId;
    private DateTime _successDate;

    public long PlayeId
    {
      get
      {
        return _playeId;
      }
      set
      {
        __isset.playeId = true;
        this._playeId = value;
      }
    }

    public DateTime SuccessDate
    {
      get
      {
        return _successDate;
      }
      set
      {
        __isset.successDate = true;
        this._successDate = value;
      }
    }

    /// <summary>
    /// The two fields are independent. Sending only PlayeId leaves SuccessDate at default(DateTime)
    /// on the receiver.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool playeId;
      public bool successDate;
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
            // Field 1 is accepted only as I64. A mismatched type is skipped, so PlayeId stays 0.
            if (field.Type == TType.I64) {
              PlayeId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Same encoding as CastCompleteData: a Struct-typed field whose body is read with
              // ReadBinary and decoded by ThriftSerialization.Serializer. Any other field type is
              // skipped, which leaves SuccessDate at default(DateTime) with its isset flag false.
              SuccessDate = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnSurvivalBattleRunawayStart_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playeId) {
        field.Name = "playeId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayeId);
        oprot.WriteFieldEnd();
      }
      if (__isset.successDate) {
        field.Name = "successDate";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Must stay paired with the reader's Struct check and ReadBinary call for field 2.
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(SuccessDate));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
