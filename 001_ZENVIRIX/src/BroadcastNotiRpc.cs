using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Both methods of this service are one-way: the client sends and never reads a reply.
/// </summary>
public class BroadcastNotiRpc {
  public interface Iface {
    void CollectReplayData(long a_txid);
    void CollectReplayWho(long a_enemy);
  }

  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// This overload uses the same protocol for both input and output.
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
    /// Nothing here changes seqid_, so every message goes out with sequence id 0.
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
    /// _IsDisposed makes repeated calls do nothing after the first.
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

    public IAsyncResult Begin_CollectReplayData(AsyncCallback callback, object state, long a_txid)
    {
      return send_CollectReplayData(callback, state, a_txid);
    }

    /// <summary>
    /// Returns once the flush has started; the flush is never ended here and no reply is awaited.
    /// </summary>
    public void CollectReplayData(long a_txid)
    {
      Begin_CollectReplayData(null, null, a_txid);
    }

    public IAsyncResult send_CollectReplayData(AsyncCallback callback, object state, long a_txid)
    {
      // Oneway tells the processor not to write a reply.
      oprot_.WriteMessageBegin(new TMessage("CollectReplayData", TMessageType.Oneway, seqid_));
      CollectReplayData_args args = new CollectReplayData_args();
      args.A_txid = a_txid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // The returned handle completes when the flush does, and callback runs then.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_CollectReplayWho(AsyncCallback callback, object state, long a_enemy)
    {
      return send_CollectReplayWho(callback, state, a_enemy);
    }

    public void CollectReplayWho(long a_enemy)
    {
      Begin_CollectReplayWho(null, null, a_enemy);
    }

    public IAsyncResult send_CollectReplayWho(AsyncCallback callback, object state, long a_enemy)
    {
      oprot_.WriteMessageBegin(new TMessage("CollectReplayWho", TMessageType.Oneway, seqid_));
      CollectReplayWho_args args = new CollectReplayWho_args();
      args.A_enemy = a_enemy;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  /// <summary>
  /// Dispatches each incoming message to its handler by method name.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["CollectReplayData"] = CollectReplayData_Process;
      processMap_["CollectReplayWho"] = CollectReplayWho_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException, which ends the connection; any other exception propagates
    /// to the caller.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        // The unknown call's body is skipped so the stream stays aligned for the next message,
        // then an UnknownMethod exception goes back under the caller's seqid.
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

    public void CollectReplayData_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CollectReplayData_args args = new CollectReplayData_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      // The hook sees the decoded args before the handler runs, so a call is recorded even if the
      // handler throws.
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.CollectReplayData(args.A_txid);
    }

    /// <summary>
    /// Replays a call from decoded args, without touching the wire or the hook.
    /// </summary>
    public void InvokeBack_CollectReplayData_args(CollectReplayData_args a_arg) {
      iface_.CollectReplayData(a_arg.A_txid);
    }

    public void CollectReplayWho_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CollectReplayWho_args args = new CollectReplayWho_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.CollectReplayWho(args.A_enemy);
    }

    public void InvokeBack_CollectReplayWho_args(CollectReplayWho_args a_arg) {
      iface_.CollectReplayWho(a_arg.A_enemy);
    }

  }

  [Serializable]
  public class CollectReplayData_args : TBase
  {
    private long _a_txid;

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

    public Isset __isset;
    public struct Isset {
      public bool a_txid;
    }

    /// <summary>
    /// Field 1 is taken only when its wire type is I64; otherwise A_txid stays unset.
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
            if (field.Type == TType.I64) {
              A_txid = iprot.ReadI64();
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
      TStruct struc = new TStruct("CollectReplayData_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An unset txid is left off the wire, and the reader then sees A_txid 0 with its flag false.
      if (__isset.a_txid) {
        field.Name = "a_txid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(A_txid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class CollectReplayWho_args : TBase
  {
    private long _a_enemy;

    public long A_enemy
    {
      get
      {
        return _a_enemy;
      }
      set
      {
        __isset.a_enemy = true;
        this._a_enemy = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool a_enemy;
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
              A_enemy = iprot.ReadI64();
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
      TStruct struc = new TStruct("CollectReplayWho_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.a_enemy) {
        field.Name = "a_enemy";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(A_enemy);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
