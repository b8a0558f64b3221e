using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Four oneway notifications for a friendly match: request, accept, reject and cancel. The Client
/// sends them, and the Processor decodes them and calls an Iface implementation. No call in this
/// class produces or waits for a reply.
/// </summary>
public class FriendlyMatchNotiRpc {
  public interface Iface {
    void FriendlyMatchRequestNoti(MatchUserInfo accountIdRequester);
    void FriendlyMatchAcceptNoti(MatchUserInfo accountIdRequestee);
    void FriendlyMatchRejectNoti(long excption);
    void FriendlyMatchCancelNoti();
  }

  /// <summary>
  /// Sends each notification as a oneway message. Each call returns once the flush has been
  /// started, and nothing is ever read from the input protocol.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Passes the same protocol for input and output, so iprot_ and oprot_ refer to one object.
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
    /// The protocols are disposed only when disposing is true. With the one-protocol constructor
    /// the shared object is disposed twice. _IsDisposed is set on every call, so later calls do
    /// nothing.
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

    public IAsyncResult Begin_FriendlyMatchRequestNoti(AsyncCallback callback, object state, MatchUserInfo accountIdRequester)
    {
      return send_FriendlyMatchRequestNoti(callback, state, accountIdRequester);
    }

    public void FriendlyMatchRequestNoti(MatchUserInfo accountIdRequester)
    {
      // No callback is passed and the returned IAsyncResult is dropped, so this does not wait for
      // the flush to finish.
      Begin_FriendlyMatchRequestNoti(null, null, accountIdRequester);
    }

    public IAsyncResult send_FriendlyMatchRequestNoti(AsyncCallback callback, object state, MatchUserInfo accountIdRequester)
    {
      // This is a oneway message, so no response is read and seqid_ is never matched against one
      // here.
      oprot_.WriteMessageBegin(new TMessage("FriendlyMatchRequestNoti", TMessageType.Oneway, seqid_));
      FriendlyMatchRequestNoti_args args = new FriendlyMatchRequestNoti_args();
      args.AccountIdRequester = accountIdRequester;
      // The args struct must be fully written before WriteMessageEnd. The flush then sends
      // whatever the transport buffered for this message.
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_FriendlyMatchAcceptNoti(AsyncCallback callback, object state, MatchUserInfo accountIdRequestee)
    {
      return send_FriendlyMatchAcceptNoti(callback, state, accountIdRequestee);
    }

    public void FriendlyMatchAcceptNoti(MatchUserInfo accountIdRequestee)
    {
      Begin_FriendlyMatchAcceptNoti(null, null, accountIdRequestee);
    }

    public IAsyncResult send_FriendlyMatchAcceptNoti(AsyncCallback callback, object state, MatchUserInfo accountIdRequestee)
    {
      oprot_.WriteMessageBegin(new TMessage("FriendlyMatchAcceptNoti", TMessageType.Oneway, seqid_));
      FriendlyMatchAcceptNoti_args args = new FriendlyMatchAcceptNoti_args();
      args.AccountIdRequestee = accountIdRequestee;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_FriendlyMatchRejectNoti(AsyncCallback callback, object state, long excption)
    {
      return send_FriendlyMatchRejectNoti(callback, state, excption);
    }

    public void FriendlyMatchRejectNoti(long excption)
    {
      Begin_FriendlyMatchRejectNoti(null, null, excption);
    }

    public IAsyncResult send_FriendlyMatchRejectNoti(AsyncCallback callback, object state, long excption)
    {
      oprot_.WriteMessageBegin(new TMessage("FriendlyMatchRejectNoti", TMessageType.Oneway, seqid_));
      FriendlyMatchRejectNoti_args args = new FriendlyMatchRejectNoti_args();
      // Assigning through the property marks the field as set, so even a value of 0 is sent.
      args.Excption = excption;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_FriendlyMatchCancelNoti(AsyncCallback callback, object state)
    {
      return send_FriendlyMatchCancelNoti(callback, state);
    }

    public void FriendlyMatchCancelNoti()
    {
      Begin_FriendlyMatchCancelNoti(null, null);
    }

    public IAsyncResult send_FriendlyMatchCancelNoti(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("FriendlyMatchCancelNoti", TMessageType.Oneway, seqid_));
      // There are no fields, so the body is an empty struct holding only the stop marker.
      FriendlyMatchCancelNoti_args args = new FriendlyMatchCancelNoti_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  /// <summary>
  /// Dispatches each incoming message by method name to the matching _Process handler.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Keys must match the names the Client writes into TMessage. Any other name takes the
      // unknown-method path in Process.
      processMap_["FriendlyMatchRequestNoti"] = FriendlyMatchRequestNoti_Process;
      processMap_["FriendlyMatchAcceptNoti"] = FriendlyMatchAcceptNoti_Process;
      processMap_["FriendlyMatchRejectNoti"] = FriendlyMatchRejectNoti_Process;
      processMap_["FriendlyMatchCancelNoti"] = FriendlyMatchCancelNoti_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // For an unknown name TryGetValue leaves fn null, and the check below relies on that.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread args struct is skipped so the input stays aligned for the next message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          // Replies with an exception message that echoes the incoming name and sequence id. It
          // then returns true so the caller keeps processing.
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

    public void FriendlyMatchRequestNoti_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FriendlyMatchRequestNoti_args args = new FriendlyMatchRequestNoti_args();
      // Read and ReadMessageEnd run before the hook and the handler, so the message is fully
      // consumed even if either of them throws.
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        // The hook receives the decoded args before iface_ does. With no hook set, only the
        // handler runs.
        this.ihook_.OnRecvOnewayHooked(args);
      }
      // Nothing is written to oprot and seqid goes unused, because the call is oneway.
      iface_.FriendlyMatchRequestNoti(args.AccountIdRequester);
    }

    /// <summary>
    /// Calls the handler with args decoded earlier. It reads no protocol and does not call the
    /// hook.
    /// </summary>
    public void InvokeBack_FriendlyMatchRequestNoti_args(FriendlyMatchRequestNoti_args a_arg) {
      iface_.FriendlyMatchRequestNoti(a_arg.AccountIdRequester);
    }

    public void FriendlyMatchAcceptNoti_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FriendlyMatchAcceptNoti_args args = new FriendlyMatchAcceptNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.FriendlyMatchAcceptNoti(args.AccountIdRequestee);
    }

    public void InvokeBack_FriendlyMatchAcceptNoti_args(FriendlyMatchAcceptNoti_args a_arg) {
      iface_.FriendlyMatchAcceptNoti(a_arg.AccountIdRequestee);
    }

    public void FriendlyMatchRejectNoti_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FriendlyMatchRejectNoti_args args = new FriendlyMatchRejectNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.FriendlyMatchRejectNoti(args.Excption);
    }

    public void InvokeBack_FriendlyMatchRejectNoti_args(FriendlyMatchRejectNoti_args a_arg) {
      iface_.FriendlyMatchRejectNoti(a_arg.Excption);
    }

    public void FriendlyMatchCancelNoti_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FriendlyMatchCancelNoti_args args = new FriendlyMatchCancelNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.FriendlyMatchCancelNoti();
    }

    public void InvokeBack_FriendlyMatchCancelNoti_args(FriendlyMatchCancelNoti_args a_arg) {
      iface_.FriendlyMatchCancelNoti();
    }

  }

  /// <summary>
  /// Wire form of the FriendlyMatchRequestNoti arguments: field 1 holds a MatchUserInfo.
  /// </summary>
  [Serializable]
  public class FriendlyMatchRequestNoti_args : TBase
  {
    private MatchUserInfo _accountIdRequester;

    public MatchUserInfo AccountIdRequester
    {
      get
      {
        return _accountIdRequester;
      }
      set
      {
        __isset.accountIdRequester = true;
        this._accountIdRequester = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool accountIdRequester;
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
            // Field 1 is tagged as a struct, but its payload is a binary blob from
            // ThriftSerialization.Serializer, so sender and receiver must both encode it this way.
            // A field 1 of any other type is skipped and the property stays null and unset.
            if (field.Type == TType.Struct) {
              AccountIdRequester = ThriftSerialization.Serializer.Deserialize<MatchUserInfo>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field ids are skipped, so a message carrying extra fields still decodes.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendlyMatchRequestNoti_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Assigning null still marks the field as set, but the null check keeps it off the wire. The
      // receiver then leaves AccountIdRequester null.
      if (AccountIdRequester != null && __isset.accountIdRequester) {
        field.Name = "accountIdRequester";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(AccountIdRequester));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same layout as the request args: field 1 is a MatchUserInfo sent as a serialized binary blob.
  /// </summary>
  [Serializable]
  public class FriendlyMatchAcceptNoti_args : TBase
  {
    private MatchUserInfo _accountIdRequestee;

    public MatchUserInfo AccountIdRequestee
    {
      get
      {
        return _accountIdRequestee;
      }
      set
      {
        __isset.accountIdRequestee = true;
        this._accountIdRequestee = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool accountIdRequestee;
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
              AccountIdRequestee = ThriftSerialization.Serializer.Deserialize<MatchUserInfo>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("FriendlyMatchAcceptNoti_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AccountIdRequestee != null && __isset.accountIdRequestee) {
        field.Name = "accountIdRequestee";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(AccountIdRequestee));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class FriendlyMatchRejectNoti_args : TBase
  {
    private long _excption;

    public long Excption
    {
      get
      {
        return _excption;
      }
      set
      {
        __isset.excption = true;
        this._excption = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool excption;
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
            // If the type is wrong, the field is skipped and Excption stays 0 and unset.
            if (field.Type == TType.I64) {
              Excption = iprot.ReadI64();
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
      TStruct struc = new TStruct("FriendlyMatchRejectNoti_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Excption is a value type, so only the set flag decides. An explicitly assigned 0 is still
      // written.
      if (__isset.excption) {
        field.Name = "excption";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Excption);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class FriendlyMatchCancelNoti_args : TBase
  {
    /// <summary>
    /// No fields are declared, so every incoming field is skipped until the stop marker.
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
      TStruct struc = new TStruct("FriendlyMatchCancelNoti_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
