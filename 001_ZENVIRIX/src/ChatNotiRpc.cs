using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Oneway notification service. The Client writes each call as TMessageType.Oneway and never reads
/// a reply. The Processor decodes each notification and hands it to an Iface implementation.
/// </summary>
public class ChatNotiRpc {
  public interface Iface {
    void OnReceiveChatMessage(ChatMessage message);
    void OnReceiveBroadCastMessage(BroadCastMessage message);
    void OnReceiveGuildMessage(GuildMessage message);
    void OnInstantSystemMessage(InstantSystemMessage message);
    void OnReservedSystemMessage(ReservedSystemMessage message);
  }

  /// <summary>
  /// The one-protocol constructor uses the same protocol object for input and output.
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
    /// Protocols are disposed only when disposing is true. _IsDisposed then turns every later call
    /// into a no-op.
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

    /// <summary>
    /// Returns the flush's IAsyncResult. No End_ method exists here because a oneway call has no
    /// response to read.
    /// </summary>
    public IAsyncResult Begin_OnReceiveChatMessage(AsyncCallback callback, object state, ChatMessage message)
    {
      return send_OnReceiveChatMessage(callback, state, message);
    }

    /// <summary>
    /// Returns once the flush has been started. It does not wait for the flush to finish or for any
    /// acknowledgement.
    /// </summary>
    public void OnReceiveChatMessage(ChatMessage message)
    {
      Begin_OnReceiveChatMessage(null, null, message);
    }

    public IAsyncResult send_OnReceiveChatMessage(AsyncCallback callback, object state, ChatMessage message)
    {
      // The message name must match a processMap_ key on the receiving Processor. Otherwise that
      // side answers with an UnknownMethod exception instead of dispatching.
      oprot_.WriteMessageBegin(new TMessage("OnReceiveChatMessage", TMessageType.Oneway, seqid_));
      OnReceiveChatMessage_args args = new OnReceiveChatMessage_args();
      args.Message = message;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // The writes above only fill oprot_. BeginFlush sends the bytes, and callback and state pass
      // straight through to the transport.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same as the chat notification, carrying a BroadCastMessage.
    /// </summary>
    public IAsyncResult Begin_OnReceiveBroadCastMessage(AsyncCallback callback, object state, BroadCastMessage message)
    {
      return send_OnReceiveBroadCastMessage(callback, state, message);
    }

    public void OnReceiveBroadCastMessage(BroadCastMessage message)
    {
      Begin_OnReceiveBroadCastMessage(null, null, message);
    }

    public IAsyncResult send_OnReceiveBroadCastMessage(AsyncCallback callback, object state, BroadCastMessage message)
    {
      oprot_.WriteMessageBegin(new TMessage("OnReceiveBroadCastMessage", TMessageType.Oneway, seqid_));
      OnReceiveBroadCastMessage_args args = new OnReceiveBroadCastMessage_args();
      args.Message = message;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same as the chat notification, carrying a GuildMessage.
    /// </summary>
    public IAsyncResult Begin_OnReceiveGuildMessage(AsyncCallback callback, object state, GuildMessage message)
    {
      return send_OnReceiveGuildMessage(callback, state, message);
    }

    public void OnReceiveGuildMessage(GuildMessage message)
    {
      Begin_OnReceiveGuildMessage(null, null, message);
    }

    public IAsyncResult send_OnReceiveGuildMessage(AsyncCallback callback, object state, GuildMessage message)
    {
      oprot_.WriteMessageBegin(new TMessage("OnReceiveGuildMessage", TMessageType.Oneway, seqid_));
      OnReceiveGuildMessage_args args = new OnReceiveGuildMessage_args();
      args.Message = message;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same as the chat notification, carrying an InstantSystemMessage.
    /// </summary>
    public IAsyncResult Begin_OnInstantSystemMessage(AsyncCallback callback, object state, InstantSystemMessage message)
    {
      return send_OnInstantSystemMessage(callback, state, message);
    }

    public void OnInstantSystemMessage(InstantSystemMessage message)
    {
      Begin_OnInstantSystemMessage(null, null, message);
    }

    public IAsyncResult send_OnInstantSystemMessage(AsyncCallback callback, object state, InstantSystemMessage message)
    {
      oprot_.WriteMessageBegin(new TMessage("OnInstantSystemMessage", TMessageType.Oneway, seqid_));
      OnInstantSystemMessage_args args = new OnInstantSystemMessage_args();
      args.Message = message;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same as the chat notification, carrying a ReservedSystemMessage.
    /// </summary>
    public IAsyncResult Begin_OnReservedSystemMessage(AsyncCallback callback, object state, ReservedSystemMessage message)
    {
      return send_OnReservedSystemMessage(callback, state, message);
    }

    public void OnReservedSystemMessage(ReservedSystemMessage message)
    {
      Begin_OnReservedSystemMessage(null, null, message);
    }

    public IAsyncResult send_OnReservedSystemMessage(AsyncCallback callback, object state, ReservedSystemMessage message)
    {
      oprot_.WriteMessageBegin(new TMessage("OnReservedSystemMessage", TMessageType.Oneway, seqid_));
      OnReservedSystemMessage_args args = new OnReservedSystemMessage_args();
      args.Message = message;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  /// <summary>
  /// Dispatches incoming notifications by message name to iface_, with an optional recorder that
  /// sees each decoded argument.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// These keys must equal the names the Client writes in WriteMessageBegin.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["OnReceiveChatMessage"] = OnReceiveChatMessage_Process;
      processMap_["OnReceiveBroadCastMessage"] = OnReceiveBroadCastMessage_Process;
      processMap_["OnReceiveGuildMessage"] = OnReceiveGuildMessage_Process;
      processMap_["OnInstantSystemMessage"] = OnInstantSystemMessage_Process;
      processMap_["OnReservedSystemMessage"] = OnReservedSystemMessage_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException. Any other exception from decoding, the recorder or the
    /// handler propagates out of Process.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread argument struct and the message end must be consumed so the next message
          // starts at the right place. The error reply then reuses the incoming seqid, and true is
          // returned so processing continues.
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

    /// <summary>
    /// The whole message, end included, is read before the recorder or handler runs. No reply is
    /// written, so seqid and oprot go unused.
    /// </summary>
    public void OnReceiveChatMessage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnReceiveChatMessage_args args = new OnReceiveChatMessage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        // The recorder sees the decoded args before the handler runs.
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnReceiveChatMessage(args.Message);
    }

    /// <summary>
    /// Runs the handler on args decoded earlier. It reads nothing from a protocol and does not
    /// notify the recorder.
    /// </summary>
    public void InvokeBack_OnReceiveChatMessage_args(OnReceiveChatMessage_args a_arg) {
      iface_.OnReceiveChatMessage(a_arg.Message);
    }

    public void OnReceiveBroadCastMessage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnReceiveBroadCastMessage_args args = new OnReceiveBroadCastMessage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnReceiveBroadCastMessage(args.Message);
    }

    public void InvokeBack_OnReceiveBroadCastMessage_args(OnReceiveBroadCastMessage_args a_arg) {
      iface_.OnReceiveBroadCastMessage(a_arg.Message);
    }

    public void OnReceiveGuildMessage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnReceiveGuildMessage_args args = new OnReceiveGuildMessage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnReceiveGuildMessage(args.Message);
    }

    public void InvokeBack_OnReceiveGuildMessage_args(OnReceiveGuildMessage_args a_arg) {
      iface_.OnReceiveGuildMessage(a_arg.Message);
    }

    public void OnInstantSystemMessage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnInstantSystemMessage_args args = new OnInstantSystemMessage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnInstantSystemMessage(args.Message);
    }

    public void InvokeBack_OnInstantSystemMessage_args(OnInstantSystemMessage_args a_arg) {
      iface_.OnInstantSystemMessage(a_arg.Message);
    }

    public void OnReservedSystemMessage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnReservedSystemMessage_args args = new OnReservedSystemMessage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnReservedSystemMessage(args.Message);
    }

    public void InvokeBack_OnReservedSystemMessage_args(OnReservedSystemMessage_args a_arg) {
      iface_.OnReservedSystemMessage(a_arg.Message);
    }

  }

  /// <summary>
  /// Argument wrapper. The message is field 1 with the wire name "message". If the message was
  /// never set, or was set to null, only the stop marker is written and the receiver sees a null
  /// Message.
  /// </summary>
  [Serializable]
  public class OnReceiveChatMessage_args : TBase
  {
    private ChatMessage _message;

    public ChatMessage Message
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
            // A field 1 of any type other than Struct is skipped, leaving Message null and
            // unflagged.
            if (field.Type == TType.Struct) {
              Message = new ChatMessage();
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
      TStruct struc = new TStruct("OnReceiveChatMessage_args");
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
  /// Same layout as OnReceiveChatMessage_args, holding a BroadCastMessage.
  /// </summary>
  [Serializable]
  public class OnReceiveBroadCastMessage_args : TBase
  {
    private BroadCastMessage _message;

    public BroadCastMessage Message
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
              Message = new BroadCastMessage();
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
      TStruct struc = new TStruct("OnReceiveBroadCastMessage_args");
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
  /// Same layout as OnReceiveChatMessage_args, holding a GuildMessage.
  /// </summary>
  [Serializable]
  public class OnReceiveGuildMessage_args : TBase
  {
    private GuildMessage _message;

    public GuildMessage Message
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
              Message = new GuildMessage();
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
      TStruct struc = new TStruct("OnReceiveGuildMessage_args");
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
  /// Same layout as OnReceiveChatMessage_args, holding an InstantSystemMessage.
  /// </summary>
  [Serializable]
  public class OnInstantSystemMessage_args : TBase
  {
    private InstantSystemMessage _message;

    public InstantSystemMessage Message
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
              Message = new InstantSystemMessage();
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
      TStruct struc = new TStruct("OnInstantSystemMessage_args");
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
  /// Same layout as OnReceiveChatMessage_args, holding a ReservedSystemMessage.
  /// </summary>
  [Serializable]
  public class OnReservedSystemMessage_args : TBase
  {
    private ReservedSystemMessage _message;

    public ReservedSystemMessage Message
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
              Message = new ReservedSystemMessage();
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
      TStruct struc = new TStruct("OnReservedSystemMessage_args");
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

}
