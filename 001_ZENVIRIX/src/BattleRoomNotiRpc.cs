using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Each Iface call goes out from Client as one Thrift oneway message, and Processor reads such
/// messages and hands them to an Iface handler. No message in this service has a reply, so a caller
/// never gets a result or a remote error back.
/// </summary>
public class BattleRoomNotiRpc {
  /// <summary>
  /// Client implements this to send, and a handler passed to Processor implements it to receive.
  /// Every method returns void because every message is oneway.
  /// </summary>
  public interface Iface {
    void OnAllReady();
    void OnPvPBattleEnd(bool isWin);
    void OnPvPBattleEndEx01(bool isWin, long tid);
    void OnPvEBattleEnd(bool isWin);
    void OnPvEBattleEndEx01(bool isWin, long tid);
    void OnPvPBattleResult(PvPBattleResult result);
    void OnBattleArenaResult(BattleArenaResult result);
    void OnPracticeBattleResult(BattleArenaResult result, LastBattleStatisticsInfo log);
    void OnPvEBattleResult(PvEBattleResult result);
    void OnNoContest();
  }

  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// With this overload one protocol object both reads and writes, so iprot_ and oprot_ refer to
    /// the same instance.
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
    /// <summary>
    /// Nothing in this class assigns seqid_, so every outgoing message carries its initial value of
    /// 0. Since all calls are oneway, no reply is ever matched against it.
    /// </summary>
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
    /// The _IsDisposed check makes a second Dispose call do nothing.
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
      // This is set even when disposing is false, so a later Dispose(true) will not release the
      // protocols.
      _IsDisposed = true;
    }
    #endregion

    public IAsyncResult Begin_OnAllReady(AsyncCallback callback, object state)
    {
      return send_OnAllReady(callback, state);
    }

    /// <summary>
    /// The IAsyncResult from Begin_OnAllReady is dropped. This call returns once the message is
    /// written and the flush has started, without waiting for the flush to finish.
    /// </summary>
    public void OnAllReady()
    {
      Begin_OnAllReady(null, null);
    }

    public IAsyncResult send_OnAllReady(AsyncCallback callback, object state)
    {
      // The name written here must equal the key in Processor's processMap_. If they differ, the
      // receiver takes the unknown-method path and never calls the handler.
      oprot_.WriteMessageBegin(new TMessage("OnAllReady", TMessageType.Oneway, seqid_));
      OnAllReady_args args = new OnAllReady_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Per the async pattern, callback runs with state when the flush completes. The returned
      // IAsyncResult is the only way to observe that completion.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPvPBattleEnd(AsyncCallback callback, object state, bool isWin)
    {
      return send_OnPvPBattleEnd(callback, state, isWin);
    }

    public void OnPvPBattleEnd(bool isWin)
    {
      Begin_OnPvPBattleEnd(null, null, isWin);
    }

    /// <summary>
    /// The order is fixed: message header, argument struct, message end, then flush. The Processor
    /// reads them back in the same order.
    /// </summary>
    public IAsyncResult send_OnPvPBattleEnd(AsyncCallback callback, object state, bool isWin)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPvPBattleEnd", TMessageType.Oneway, seqid_));
      OnPvPBattleEnd_args args = new OnPvPBattleEnd_args();
      // Assigning through the property also sets __isset.isWin, so the field is written even when
      // the value is false.
      args.IsWin = isWin;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPvPBattleEndEx01(AsyncCallback callback, object state, bool isWin, long tid)
    {
      return send_OnPvPBattleEndEx01(callback, state, isWin, tid);
    }

    public void OnPvPBattleEndEx01(bool isWin, long tid)
    {
      Begin_OnPvPBattleEndEx01(null, null, isWin, tid);
    }

    public IAsyncResult send_OnPvPBattleEndEx01(AsyncCallback callback, object state, bool isWin, long tid)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPvPBattleEndEx01", TMessageType.Oneway, seqid_));
      OnPvPBattleEndEx01_args args = new OnPvPBattleEndEx01_args();
      args.IsWin = isWin;
      // Tid is assigned on every call, so field 2 is always on the wire from this client,
      // including when tid is 0.
      args.Tid = tid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPvEBattleEnd(AsyncCallback callback, object state, bool isWin)
    {
      return send_OnPvEBattleEnd(callback, state, isWin);
    }

    public void OnPvEBattleEnd(bool isWin)
    {
      Begin_OnPvEBattleEnd(null, null, isWin);
    }

    public IAsyncResult send_OnPvEBattleEnd(AsyncCallback callback, object state, bool isWin)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPvEBattleEnd", TMessageType.Oneway, seqid_));
      OnPvEBattleEnd_args args = new OnPvEBattleEnd_args();
      args.IsWin = isWin;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPvEBattleEndEx01(AsyncCallback callback, object state, bool isWin, long tid)
    {
      return send_OnPvEBattleEndEx01(callback, state, isWin, tid);
    }

    public void OnPvEBattleEndEx01(bool isWin, long tid)
    {
      Begin_OnPvEBattleEndEx01(null, null, isWin, tid);
    }

    public IAsyncResult send_OnPvEBattleEndEx01(AsyncCallback callback, object state, bool isWin, long tid)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPvEBattleEndEx01", TMessageType.Oneway, seqid_));
      OnPvEBattleEndEx01_args args = new OnPvEBattleEndEx01_args();
      args.IsWin = isWin;
      args.Tid = tid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPvPBattleResult(AsyncCallback callback, object state, PvPBattleResult result)
    {
      return send_OnPvPBattleResult(callback, state, result);
    }

    public void OnPvPBattleResult(PvPBattleResult result)
    {
      Begin_OnPvPBattleResult(null, null, result);
    }

    public IAsyncResult send_OnPvPBattleResult(AsyncCallback callback, object state, PvPBattleResult result)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPvPBattleResult", TMessageType.Oneway, seqid_));
      OnPvPBattleResult_args args = new OnPvPBattleResult_args();
      // Assigning null still marks the field as set, but Write skips a null Result. The receiver
      // then reads no field 1 and gets a null Result.
      args.Result = result;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnBattleArenaResult(AsyncCallback callback, object state, BattleArenaResult result)
    {
      return send_OnBattleArenaResult(callback, state, result);
    }

    public void OnBattleArenaResult(BattleArenaResult result)
    {
      Begin_OnBattleArenaResult(null, null, result);
    }

    public IAsyncResult send_OnBattleArenaResult(AsyncCallback callback, object state, BattleArenaResult result)
    {
      oprot_.WriteMessageBegin(new TMessage("OnBattleArenaResult", TMessageType.Oneway, seqid_));
      OnBattleArenaResult_args args = new OnBattleArenaResult_args();
      args.Result = result;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPracticeBattleResult(AsyncCallback callback, object state, BattleArenaResult result, LastBattleStatisticsInfo log)
    {
      return send_OnPracticeBattleResult(callback, state, result, log);
    }

    public void OnPracticeBattleResult(BattleArenaResult result, LastBattleStatisticsInfo log)
    {
      Begin_OnPracticeBattleResult(null, null, result, log);
    }

    public IAsyncResult send_OnPracticeBattleResult(AsyncCallback callback, object state, BattleArenaResult result, LastBattleStatisticsInfo log)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPracticeBattleResult", TMessageType.Oneway, seqid_));
      OnPracticeBattleResult_args args = new OnPracticeBattleResult_args();
      args.Result = result;
      args.Log = log;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnPvEBattleResult(AsyncCallback callback, object state, PvEBattleResult result)
    {
      return send_OnPvEBattleResult(callback, state, result);
    }

    public void OnPvEBattleResult(PvEBattleResult result)
    {
      Begin_OnPvEBattleResult(null, null, result);
    }

    public IAsyncResult send_OnPvEBattleResult(AsyncCallback callback, object state, PvEBattleResult result)
    {
      oprot_.WriteMessageBegin(new TMessage("OnPvEBattleResult", TMessageType.Oneway, seqid_));
      OnPvEBattleResult_args args = new OnPvEBattleResult_args();
      args.Result = result;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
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

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // These keys must match the message names the Client writes exactly. A renamed entry turns
      // the message into an UnknownMethod exception reply.
      processMap_["OnAllReady"] = OnAllReady_Process;
      processMap_["OnPvPBattleEnd"] = OnPvPBattleEnd_Process;
      processMap_["OnPvPBattleEndEx01"] = OnPvPBattleEndEx01_Process;
      processMap_["OnPvEBattleEnd"] = OnPvEBattleEnd_Process;
      processMap_["OnPvEBattleEndEx01"] = OnPvEBattleEndEx01_Process;
      processMap_["OnPvPBattleResult"] = OnPvPBattleResult_Process;
      processMap_["OnBattleArenaResult"] = OnBattleArenaResult_Process;
      processMap_["OnPracticeBattleResult"] = OnPracticeBattleResult_Process;
      processMap_["OnPvEBattleResult"] = OnPvEBattleResult_Process;
      processMap_["OnNoContest"] = OnNoContest_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Reads and handles exactly one message. It returns false only when an IOException escapes.
    /// Any other exception, including one thrown by a handler, propagates to the caller.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread argument struct and message end are consumed first, so the next message
          // starts at the right place in the stream.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The exception reply reuses the incoming sequence id and message name so the sender can
          // pair it with its request.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          // Unlike the Client's BeginFlush, this flush is synchronous and blocks until the
          // exception reply is written.
          oprot.Transport.Flush();
          // Returning true keeps the connection usable after an unknown method name.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// seqid and oprot are unused because the message is oneway and nothing is written back. The
    /// arguments and message end are fully read before the hook and handler run, so the stream
    /// stays at the next message boundary even if the handler throws.
    /// </summary>
    public void OnAllReady_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnAllReady_args args = new OnAllReady_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        // The recorder receives the parsed args object before the handler runs.
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnAllReady();
    }

    /// <summary>
    /// Calls the handler with an args object that is already built. It reads nothing from a
    /// protocol and does not pass through ihook_.
    /// </summary>
    public void InvokeBack_OnAllReady_args(OnAllReady_args a_arg) {
      iface_.OnAllReady();
    }

    public void OnPvPBattleEnd_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPvPBattleEnd_args args = new OnPvPBattleEnd_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPvPBattleEnd(args.IsWin);
    }

    public void InvokeBack_OnPvPBattleEnd_args(OnPvPBattleEnd_args a_arg) {
      iface_.OnPvPBattleEnd(a_arg.IsWin);
    }

    /// <summary>
    /// If the sender left out field 2, Tid reaches the handler as 0, the same as an explicit 0.
    /// </summary>
    public void OnPvPBattleEndEx01_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPvPBattleEndEx01_args args = new OnPvPBattleEndEx01_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPvPBattleEndEx01(args.IsWin, args.Tid);
    }

    public void InvokeBack_OnPvPBattleEndEx01_args(OnPvPBattleEndEx01_args a_arg) {
      iface_.OnPvPBattleEndEx01(a_arg.IsWin, a_arg.Tid);
    }

    public void OnPvEBattleEnd_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPvEBattleEnd_args args = new OnPvEBattleEnd_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPvEBattleEnd(args.IsWin);
    }

    public void InvokeBack_OnPvEBattleEnd_args(OnPvEBattleEnd_args a_arg) {
      iface_.OnPvEBattleEnd(a_arg.IsWin);
    }

    public void OnPvEBattleEndEx01_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPvEBattleEndEx01_args args = new OnPvEBattleEndEx01_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPvEBattleEndEx01(args.IsWin, args.Tid);
    }

    public void InvokeBack_OnPvEBattleEndEx01_args(OnPvEBattleEndEx01_args a_arg) {
      iface_.OnPvEBattleEndEx01(a_arg.IsWin, a_arg.Tid);
    }

    public void OnPvPBattleResult_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPvPBattleResult_args args = new OnPvPBattleResult_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPvPBattleResult(args.Result);
    }

    public void InvokeBack_OnPvPBattleResult_args(OnPvPBattleResult_args a_arg) {
      iface_.OnPvPBattleResult(a_arg.Result);
    }

    public void OnBattleArenaResult_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnBattleArenaResult_args args = new OnBattleArenaResult_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnBattleArenaResult(args.Result);
    }

    public void InvokeBack_OnBattleArenaResult_args(OnBattleArenaResult_args a_arg) {
      iface_.OnBattleArenaResult(a_arg.Result);
    }

    /// <summary>
    /// Result and Log are read independently. Either can be null when the sender omitted it.
    /// </summary>
    public void OnPracticeBattleResult_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPracticeBattleResult_args args = new OnPracticeBattleResult_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPracticeBattleResult(args.Result, args.Log);
    }

    public void InvokeBack_OnPracticeBattleResult_args(OnPracticeBattleResult_args a_arg) {
      iface_.OnPracticeBattleResult(a_arg.Result, a_arg.Log);
    }

    public void OnPvEBattleResult_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnPvEBattleResult_args args = new OnPvEBattleResult_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPvEBattleResult(args.Result);
    }

    public void InvokeBack_OnPvEBattleResult_args(OnPvEBattleResult_args a_arg) {
      iface_.OnPvEBattleResult(a_arg.Result);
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

  }

  /// <summary>
  /// Carries no fields, so Write emits only the stop marker. Read skips whatever fields arrive, so
  /// a sender that adds fields can still be read.
  /// </summary>
  [Serializable]
  public class OnAllReady_args : TBase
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
      TStruct struc = new TStruct("OnAllReady_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnPvPBattleEnd_args : TBase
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
    /// Records which fields were assigned through a property or read from the wire. Write emits
    /// only the fields marked here.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool isWin;
    }

    /// <summary>
    /// Fields with unknown IDs, or a known ID with an unexpected type, are skipped rather than
    /// failing. A missing field leaves IsWin false and __isset.isWin false.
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
            // Checking the type keeps a field 1 of another type from being read as a bool and
            // desynchronizing the stream. Such a field is skipped instead.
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
      TStruct struc = new TStruct("OnPvPBattleEnd_args");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Name, Type and ID are all overwritten before
      // each WriteFieldBegin.
      TField field = new TField();
      // When the field is unset it is not written, and the reader ends up with the default false.
      if (__isset.isWin) {
        field.Name = "isWin";
        field.Type = TType.Bool;
        // The field ID and type here are what Read matches on. Changing either on only one side
        // makes the other side skip the field.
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
  public class OnPvPBattleEndEx01_args : TBase
  {
    private bool _isWin;
    /// <summary>
    /// Tid is wire field 2, type I64. IsWin keeps field 1, so a reader that only knows field 1
    /// skips Tid and still reads IsWin.
    /// </summary>
    private long _tid;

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

    public long Tid
    {
      get
      {
        return _tid;
      }
      set
      {
        __isset.tid = true;
        this._tid = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool isWin;
      public bool tid;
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
          case 2:
            // A tid sent with any type other than I64 is skipped, and Tid stays 0 with __isset.tid
            // false.
            if (field.Type == TType.I64) {
              Tid = iprot.ReadI64();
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
      TStruct struc = new TStruct("OnPvPBattleEndEx01_args");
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
      // Each field is guarded separately, so IsWin and Tid can each be present or absent on the
      // wire.
      if (__isset.tid) {
        field.Name = "tid";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Tid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnPvEBattleEnd_args : TBase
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
      TStruct struc = new TStruct("OnPvEBattleEnd_args");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnPvEBattleEndEx01_args : TBase
  {
    private bool _isWin;
    private long _tid;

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

    public long Tid
    {
      get
      {
        return _tid;
      }
      set
      {
        __isset.tid = true;
        this._tid = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool isWin;
      public bool tid;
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
          case 2:
            if (field.Type == TType.I64) {
              Tid = iprot.ReadI64();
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
      TStruct struc = new TStruct("OnPvEBattleEndEx01_args");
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
      if (__isset.tid) {
        field.Name = "tid";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Tid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnPvPBattleResult_args : TBase
  {
    private PvPBattleResult _result;

    public PvPBattleResult Result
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
              // A fresh instance is created for each field 1 read. If the ID appears twice, the
              // later struct replaces the earlier one.
              Result = new PvPBattleResult();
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
      TStruct struc = new TStruct("OnPvPBattleResult_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions are required: the property must have been assigned, and the value must not
      // be null.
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
  public class OnBattleArenaResult_args : TBase
  {
    private BattleArenaResult _result;

    public BattleArenaResult Result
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
              Result = new BattleArenaResult();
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
      TStruct struc = new TStruct("OnBattleArenaResult_args");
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
  public class OnPracticeBattleResult_args : TBase
  {
    private BattleArenaResult _result;
    private LastBattleStatisticsInfo _log;

    public BattleArenaResult Result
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

    public LastBattleStatisticsInfo Log
    {
      get
      {
        return _log;
      }
      set
      {
        __isset.log = true;
        this._log = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool result;
      public bool log;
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
              Result = new BattleArenaResult();
              Result.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Log = new LastBattleStatisticsInfo();
              Log.Read(iprot);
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
      TStruct struc = new TStruct("OnPracticeBattleResult_args");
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
      // Log is written independently of Result. A null Log just omits field 2.
      if (Log != null && __isset.log) {
        field.Name = "log";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Log.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnPvEBattleResult_args : TBase
  {
    private PvEBattleResult _result;

    public PvEBattleResult Result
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
              Result = new PvEBattleResult();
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
      TStruct struc = new TStruct("OnPvEBattleResult_args");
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
  public class OnNoContest_args : TBase
  {
    /// <summary>
    /// Like OnAllReady_args, every incoming field is skipped. Only the stop marker ends the loop.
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

}
