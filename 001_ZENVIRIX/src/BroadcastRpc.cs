using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// TransferBegin is a two-way call that can return a Hwal2Exception; TransferData is one-way.
/// </summary>
public class BroadcastRpc {
  public interface Iface {
    void TransferBegin(long txid, long when, int total);
    void TransferData(long txid, byte[] data);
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

    public IAsyncResult Begin_TransferBegin(AsyncCallback callback, object state, long txid, long when, int total)
    {
      return send_TransferBegin(callback, state, txid, when, total);
    }

    /// <summary>
    /// Finishes the send, then blocks reading the reply from the input protocol.
    /// </summary>
    public TransferBegin_result End_TransferBegin(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      // Throws instead of returning when the server replied with an exception.
      return recv_TransferBegin();
    }

    /// <summary>
    /// Blocks until the reply arrives; server exceptions are rethrown here.
    /// </summary>
    public void TransferBegin(long txid, long when, int total)
    {
      var asyncResult = Begin_TransferBegin(null, null, txid, when, total);
      End_TransferBegin(asyncResult);
    }

    /// <summary>
    /// resultCallback receives null on success or the exception. A failure while starting the send
    /// reaches it only if the flush callback has not already run, so one failure is not reported
    /// twice.
    /// </summary>
    public void TransferBegin(long txid, long when, int total, Action<Exception> resultCallback)
    {
      var callbacked = false;
      TransferBegin_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replayer gets the handler and the expected result type before the request is sent.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(TransferBegin_result));
        }
        
        Begin_TransferBegin(
          (ar) => {
            // Set first so the outer check does not invoke resultCallback a second time.
            callbacked = true;
            try
            {
              // End_TransferBegin blocks this flush-completion callback until the reply is read.
              result = End_TransferBegin(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // The hook always runs; result is null when resultException is set.
              this.returnHooker_.OnRecvResponseHooked(typeof(TransferBegin_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, txid, when, total);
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
    
    public IAsyncResult send_TransferBegin(AsyncCallback callback, object state, long txid, long when, int total)
    {
      // Call, unlike TransferData, makes the processor write a reply.
      oprot_.WriteMessageBegin(new TMessage("TransferBegin", TMessageType.Call, seqid_));
      TransferBegin_args args = new TransferBegin_args();
      args.Txid = txid;
      args.When = when;
      args.Total = total;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public TransferBegin_result recv_TransferBegin()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // An Exception message is a protocol-level failure such as an unknown method, not the
      // declared Hwal2Exception.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      TransferBegin_result result = new TransferBegin_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A reply without Ex means success, since the method returns nothing.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_TransferData(AsyncCallback callback, object state, long txid, byte[] data)
    {
      return send_TransferData(callback, state, txid, data);
    }

    /// <summary>
    /// No reply comes back; returns as soon as the flush starts.
    /// </summary>
    public void TransferData(long txid, byte[] data)
    {
      Begin_TransferData(null, null, txid, data);
    }

    public IAsyncResult send_TransferData(AsyncCallback callback, object state, long txid, byte[] data)
    {
      oprot_.WriteMessageBegin(new TMessage("TransferData", TMessageType.Oneway, seqid_));
      TransferData_args args = new TransferData_args();
      args.Txid = txid;
      args.Data = data;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["TransferBegin"] = TransferBegin_Process;
      processMap_["TransferData"] = TransferData_Process;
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
        // Skipping the body keeps the stream aligned; the error reply reuses the caller's seqid.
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

    public void TransferBegin_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      TransferBegin_args args = new TransferBegin_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      TransferBegin_result result = new TransferBegin_result();
      // Only Hwal2Exception becomes a reply; any other exception escapes Process and no reply is
      // written.
      try {
        if (this.ihook_ != null)
        {
          // The hook receives these args through its one-way callback even though this call is
          // two-way.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.TransferBegin(args.Txid, args.When, args.Total);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes the request's seqid so the client can match it.
      oprot.WriteMessageBegin(new TMessage("TransferBegin", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void TransferData_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      TransferData_args args = new TransferData_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.TransferData(args.Txid, args.Data);
    }

    /// <summary>
    /// Replays TransferData from decoded args, bypassing the wire and the hook.
    /// </summary>
    public void InvokeBack_TransferData_args(TransferData_args a_arg) {
      iface_.TransferData(a_arg.Txid, a_arg.Data);
    }

  }

  [Serializable]
  public class TransferBegin_args : TBase
  {
    private long _txid;
    private long _when;
    private int _total;

    public long Txid
    {
      get
      {
        return _txid;
      }
      set
      {
        __isset.txid = true;
        this._txid = value;
      }
    }

    public long When
    {
      get
      {
        return _when;
      }
      set
      {
        __isset.when = true;
        this._when = value;
      }
    }

    public int Total
    {
      get
      {
        return _total;
      }
      set
      {
        __isset.total = true;
        this._total = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool txid;
      public bool when;
      public bool total;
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
              Txid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              When = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Total = iprot.ReadI32();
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
      TStruct struc = new TStruct("TransferBegin_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.txid) {
        field.Name = "txid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Txid);
        oprot.WriteFieldEnd();
      }
      if (__isset.when) {
        field.Name = "when";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(When);
        oprot.WriteFieldEnd();
      }
      if (__isset.total) {
        field.Name = "total";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Total);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Holds only the optional exception; an empty result means success.
  /// </summary>
  [Serializable]
  public class TransferBegin_result : TBase, IPacketResponseGetter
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
    /// The method returns nothing, so the success value is null and its default a boxed 0.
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
      TStruct struc = new TStruct("TransferBegin_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Ex is written only when flagged and non-null; otherwise the struct is empty and reads as
      // success.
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
  public class TransferData_args : TBase
  {
    private long _txid;
    private byte[] _data;

    public long Txid
    {
      get
      {
        return _txid;
      }
      set
      {
        __isset.txid = true;
        this._txid = value;
      }
    }

    public byte[] Data
    {
      get
      {
        return _data;
      }
      set
      {
        __isset.data = true;
        this._data = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool txid;
      public bool data;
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
              Txid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Binary travels under the String wire type, so that type is what is checked here.
            if (field.Type == TType.String) {
              Data = iprot.ReadBinary();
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
      TStruct struc = new TStruct("TransferData_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.txid) {
        field.Name = "txid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Txid);
        oprot.WriteFieldEnd();
      }
      // A null Data is omitted, and the receiver then sees Data null with its flag false.
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Data);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
