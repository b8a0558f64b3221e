/*
 * Carries three one-way notifications over Thrift: Disconnect, OnPingEx and OnUINew. Client writes
 * each call as a Oneway message holding its args struct, then starts a flush without reading any
 * reply. Processor reads a message and finds its handler by name. The handler decodes the args,
 * passes them to an optional IPacketRecorder, then calls the Iface implementation. The InvokeBack
 * methods call the same Iface methods directly from args objects, outside the protocol. Each args
 * struct has one field, id 1, and tracks whether it is present in its Isset flags.
 */
using System;
using Thrift.Protocol;

public class AuthNotiRPC {
  /// <summary>
  /// Keeps the recorder and replay server given to the constructor next to the two protocols used
  /// for writing and reading.
  /// </summary>
  public class Client : System.IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;
    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    protected int seqid_;

    #region " IDisposable Support "
    private bool _IsDisposed;

    // IDisposable
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          if (iprot_ != null) {
        ((System.IDisposable)iprot_).Dispose();
      }
          if (oprot_ != null) {
        ((System.IDisposable)oprot_).Dispose();
      }
        }
      }
      _IsDisposed = true;
    }
    #endregion

    public Thrift.Protocol.TProtocol InputProtocol {
      get {
        return iprot_;
      }
    }

    public Thrift.Protocol.TProtocol OutputProtocol {
      get {
        return oprot_;
      }
    }
    
    
    /// <summary>
    /// The recorder and replay server default to null; one protocol serves both input and output.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker=null, IPacketReplayServer a_handler=null) : this(prot, prot, a_hooker, a_handler)
    {
    }
    
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }
    
    
    public void Dispose() {
      Dispose(true);
    }
    
    public System.IAsyncResult Begin_Disconnect(System.AsyncCallback callback, object state, ContentsErrorCode code)
    {
      return send_Disconnect(callback, state, code);
    }

    /// <summary>
    /// Returns as soon as the flush has started and discards the IAsyncResult; nothing waits for a
    /// reply because the message is Oneway.
    /// </summary>
    public void Disconnect(ContentsErrorCode code)
    {
      var asyncResult = Begin_Disconnect(null, null, code);
    }

    /// <summary>
    /// The Oneway type tells the receiving Processor not to answer; the enum code travels as its
    /// I32 value in field 1.
    /// </summary>
    public System.IAsyncResult send_Disconnect(System.AsyncCallback callback, object state, ContentsErrorCode code)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Disconnect", Thrift.Protocol.TMessageType.Oneway, seqid_));
      var args = new Disconnect_args();
      args.Code = code;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public System.IAsyncResult Begin_OnPingEx(System.AsyncCallback callback, object state, long binarytime)
    {
      return send_OnPingEx(callback, state, binarytime);
    }

    /// <summary>
    /// Starts the flush and returns at once, like Disconnect.
    /// </summary>
    public void OnPingEx(long binarytime)
    {
      var asyncResult = Begin_OnPingEx(null, null, binarytime);
    }

    /// <summary>
    /// The time is sent as a raw 64-bit integer with no conversion.
    /// </summary>
    public System.IAsyncResult send_OnPingEx(System.AsyncCallback callback, object state, long binarytime)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("OnPingEx", Thrift.Protocol.TMessageType.Oneway, seqid_));
      var args = new OnPingEx_args();
      args.Binarytime = binarytime;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public System.IAsyncResult Begin_OnUINew(System.AsyncCallback callback, object state, UINewEx a_uiData)
    {
      return send_OnUINew(callback, state, a_uiData);
    }

    public void OnUINew(UINewEx a_uiData)
    {
      var asyncResult = Begin_OnUINew(null, null, a_uiData);
    }

    /// <summary>
    /// A null a_uiData yields a message with no field, because OnUINew_args.Write skips null.
    /// </summary>
    public System.IAsyncResult send_OnUINew(System.AsyncCallback callback, object state, UINewEx a_uiData)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("OnUINew", Thrift.Protocol.TMessageType.Oneway, seqid_));
      var args = new OnUINew_args();
      args.A_uiData = a_uiData;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  /// <summary>
  /// When a recorder is given, each handler passes the decoded args to it before calling Iface, so
  /// the call is recorded even if the handler then throws.
  /// </summary>
  public class Processor : Thrift.TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook=null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["Disconnect"] = Disconnect_Process;
      processMap_["OnPingEx"] = OnPingEx_Process;
      processMap_["OnUINew"] = OnUINew_Process;
    }

    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    private Iface iface_;
    private IPacketRecorder ihook_;
    protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Known calls write nothing to oprot, but an unknown name is still answered with an
    /// UnknownMethod exception message. An IOException returns false; other exceptions propagate.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try
      {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      }
      catch (System.IO.IOException)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads the args and ends the message first, so the stream is at the next message before the
    /// recorder and handler run. seqid and oprot go unused because no reply is sent.
    /// </summary>
    public void Disconnect_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new Disconnect_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      // if this interface is recording
      if(ihook_ != null)
      {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.Disconnect(args.Code);
    }

    /// <summary>
    /// Calls the handler from an args object already held, without reading a protocol or notifying
    /// the recorder, so this call is not recorded again.
    /// </summary>
    public void InvokeBack_Disconnect_args(Disconnect_args a_arg)
    {
      iface_.Disconnect(a_arg.Code);
    }

    public void OnPingEx_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new OnPingEx_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      // if this interface is recording
      if(ihook_ != null)
      {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnPingEx(args.Binarytime);
    }

    /// <summary>
    /// Same as the Disconnect form: a direct handler call with no recording.
    /// </summary>
    public void InvokeBack_OnPingEx_args(OnPingEx_args a_arg)
    {
      iface_.OnPingEx(a_arg.Binarytime);
    }

    public void OnUINew_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new OnUINew_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      // if this interface is recording
      if(ihook_ != null)
      {
        ihook_.OnRecvOnewayHooked(args);
      }
      // A_uiData is null here if field 1 was missing or had the wrong type.
      iface_.OnUINew(args.A_uiData);
    }

    /// <summary>
    /// Same as the Disconnect form, for OnUINew.
    /// </summary>
    public void InvokeBack_OnUINew_args(OnUINew_args a_arg)
    {
      iface_.OnUINew(a_arg.A_uiData);
    }
  }

  [Serializable]
  public class Disconnect_args : Thrift.Protocol.TBase
  {
    ContentsErrorCode _code;

    public ContentsErrorCode Code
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

    public Disconnect_args() {
    }

    /// <summary>
    /// Field 1 must arrive as I32 and is cast to ContentsErrorCode with no check that the value
    /// names a defined member; other types and ids are skipped.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              Code = (ContentsErrorCode)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("Disconnect_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Code is a value type, so only the flag decides: if Code was never assigned, no field is
      // sent and the reader's Code keeps its default.
      if (__isset.code) {
        field.Name = "code";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Code);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public Isset __isset;
    public struct Isset {
      public bool code;
    }
  }


  [Serializable]
  public class OnPingEx_args : Thrift.Protocol.TBase
  {
    long _binarytime;

    public long Binarytime
    {
      get
      {
        return _binarytime;
      }
      set
      {
        __isset.binarytime = true;
        this._binarytime = value;
      }
    }

    public OnPingEx_args() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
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
            // Only an I64 in field 1 sets Binarytime; otherwise it stays 0 and its flag stays
            // false.
            if (field.Type == TType.I64) {
              Binarytime = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnPingEx_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.binarytime) {
        field.Name = "binarytime";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Binarytime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public Isset __isset;
    public struct Isset {
      public bool binarytime;
    }
  }
  
  

  [Serializable]
  public class OnUINew_args : Thrift.Protocol.TBase
  {
    UINewEx _a_uiData;

    public UINewEx A_uiData
    {
      get
      {
        return _a_uiData;
      }
      set
      {
        __isset.a_uiData = true;
        this._a_uiData = value;
      }
    }

    public OnUINew_args() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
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
            // Field 1 must be a struct; a new UINewEx is created and reads its own fields from the
            // stream.
            if (field.Type == TType.Struct) {
              A_uiData = new UINewEx();
              A_uiData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("OnUINew_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Needs both a non-null value and the flag, because assigning null through the property also
      // sets the flag.
      if (A_uiData != null && __isset.a_uiData) {
        field.Name = "a_uiData";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        A_uiData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public Isset __isset;
    public struct Isset {
      public bool a_uiData;
    }
  }
  
  
  
  /// <summary>
  /// Receiving-side contract; no method returns a value, to match the one-way messages.
  /// </summary>
  public interface Iface {
    void Disconnect(ContentsErrorCode code);
    void OnPingEx(long binarytime);
    void OnUINew(UINewEx a_uiData);
  }
}
