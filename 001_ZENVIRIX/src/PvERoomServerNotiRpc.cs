/// <summary>
/// Carries five oneway notifications about PvE match users and match start between a sender and a
/// receiver over Thrift. Client writes each call as a Oneway message with a one-field args struct,
/// then flushes the transport. Processor reads the message name, finds a handler in processMap_,
/// reads the matching args struct, hands it to an optional IPacketRecorder, and then calls the
/// Iface implementation. Both sides must use the same message names and field ID 1. Neither side
/// ever reads or writes a reply, except the error reply for an unknown method name.
/// </summary>
public class PvERoomServerNotiRpc {
  public PvERoomServerNotiRpc() {
  }

  /// <summary>
  /// Sending side of the service. Each notification has three methods: the blocking-style wrapper
  /// calls Begin_, Begin_ calls send_, and send_ writes the message and starts the flush.
  /// </summary>
  public class Client : System.IDisposable, PvERoomServerNotiRpc.Iface {
    
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;
    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    /// <summary>
    /// Written into every message header. Nothing in this class assigns it, so every message
    /// carries the default 0. Oneway calls get no reply that would need to match it.
    /// </summary>
    protected int seqid_;
    private bool _IsDisposed;
    
    /// <summary>
    /// Passes the same protocol object as both input and output. The recorder and the replay
    /// handler default to null.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
    
    /// <summary>
    /// Only stores its arguments. The send methods write to oprot_ alone. iprot_ is read only by
    /// InputProtocol and Dispose.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }
    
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
    public void Dispose() {
      Dispose(true);
    }
    /// <summary>
    /// The dispose flag is set even when disposing is false, so a later Dispose(true) releases
    /// nothing. Each protocol is cast to IDisposable, so the protocol type must implement it or the
    /// cast throws.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if ((!_IsDisposed) && (disposing)) {
        if (iprot_ != null) {
          ((System.IDisposable)(iprot_)).Dispose();
        }
        if (oprot_ != null) {
          ((System.IDisposable)(oprot_)).Dispose();
        }
      }
      _IsDisposed = true;
    }
    public System.IAsyncResult Begin_PvEMatchUserJoinNoti(System.AsyncCallback callback, object state, MatchUserInfo userInfo) {
      return send_PvEMatchUserJoinNoti(callback, state, userInfo);
    }
    
    /// <summary>
    /// Calls Begin_ with no callback or state and drops the result. It never calls EndFlush, so it
    /// returns once the flush has been started, and any flush error is not observed here.
    /// </summary>
    public void PvEMatchUserJoinNoti(MatchUserInfo userInfo) {
      System.IAsyncResult asyncResult = Begin_PvEMatchUserJoinNoti(null, null, userInfo);
    }

    /// <summary>
    /// The order is fixed: message header, args struct, message end, then flush. The name string
    /// must match the key in Processor.processMap_, or the receiver answers with an UnknownMethod
    /// exception. The returned IAsyncResult comes from the transport's BeginFlush.
    /// </summary>
    public System.IAsyncResult send_PvEMatchUserJoinNoti(System.AsyncCallback callback, object state, MatchUserInfo userInfo) {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchUserJoinNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchUserJoinNoti_args args = new PvEMatchUserJoinNoti_args();
      // Setting the property also sets __isset.userInfo. Write still skips the field when userInfo
      // is null, so the receiver then gets UserInfo null.
      args.UserInfo = userInfo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public System.IAsyncResult Begin_PvEMatchUserQuitNoti(System.AsyncCallback callback, object state, long playerId) {
      return send_PvEMatchUserQuitNoti(callback, state, playerId);
    }
    
    public void PvEMatchUserQuitNoti(long playerId) {
      System.IAsyncResult asyncResult = Begin_PvEMatchUserQuitNoti(null, null, playerId);
    }

    /// <summary>
    /// Same pattern as the join notification, with a long written as an I64 field. The property
    /// setter marks it set, so even a playerId of 0 is sent.
    /// </summary>
    public System.IAsyncResult send_PvEMatchUserQuitNoti(System.AsyncCallback callback, object state, long playerId) {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchUserQuitNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchUserQuitNoti_args args = new PvEMatchUserQuitNoti_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public System.IAsyncResult Begin_PvEMatchUserReadyNoti(System.AsyncCallback callback, object state, long accountId) {
      return send_PvEMatchUserReadyNoti(callback, state, accountId);
    }
    
    public void PvEMatchUserReadyNoti(long accountId) {
      System.IAsyncResult asyncResult = Begin_PvEMatchUserReadyNoti(null, null, accountId);
    }

    /// <summary>
    /// Same write sequence as the quit notification. The long here is named accountId, and the
    /// message name must equal "PvEMatchUserReadyNoti".
    /// </summary>
    public System.IAsyncResult send_PvEMatchUserReadyNoti(System.AsyncCallback callback, object state, long accountId) {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchUserReadyNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchUserReadyNoti_args args = new PvEMatchUserReadyNoti_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public System.IAsyncResult Begin_PvEMatchUserUnReadyNoti(System.AsyncCallback callback, object state, long accountId) {
      return send_PvEMatchUserUnReadyNoti(callback, state, accountId);
    }
    
    public void PvEMatchUserUnReadyNoti(long accountId) {
      System.IAsyncResult asyncResult = Begin_PvEMatchUserUnReadyNoti(null, null, accountId);
    }

    /// <summary>
    /// Mirrors the ready notification, differing only in message name and args type, so a receiver
    /// tells the two apart by name alone.
    /// </summary>
    public System.IAsyncResult send_PvEMatchUserUnReadyNoti(System.AsyncCallback callback, object state, long accountId) {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchUserUnReadyNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchUserUnReadyNoti_args args = new PvEMatchUserUnReadyNoti_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public System.IAsyncResult Begin_PvEMatchStartNoti(System.AsyncCallback callback, object state, GameRoomConnectionInfo connectionInfo) {
      return send_PvEMatchStartNoti(callback, state, connectionInfo);
    }
    
    public void PvEMatchStartNoti(GameRoomConnectionInfo connectionInfo) {
      System.IAsyncResult asyncResult = Begin_PvEMatchStartNoti(null, null, connectionInfo);
    }

    /// <summary>
    /// ConnectionInfo goes through GameRoomConnectionInfo.Write on the same protocol. This differs
    /// from MatchUserInfo, which is packed into a binary blob first.
    /// </summary>
    public System.IAsyncResult send_PvEMatchStartNoti(System.AsyncCallback callback, object state, GameRoomConnectionInfo connectionInfo) {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchStartNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchStartNoti_args args = new PvEMatchStartNoti_args();
      args.ConnectionInfo = connectionInfo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
  }

  /// <summary>
  /// Receiving side. It turns one incoming message into one Iface call and writes nothing back for
  /// known methods.
  /// </summary>
  public class Processor : Thrift.TProcessor {
    private PvERoomServerNotiRpc.Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    /// <summary>
    /// Maps a message name to its handler. The keys must equal the names Client writes. A name
    /// missing from the map gets the UnknownMethod path in Process.
    /// </summary>
    protected System.Collections.Generic.Dictionary<string, PvERoomServerNotiRpc.Processor.ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, PvERoomServerNotiRpc.Processor.ProcessFunction>();
    
    /// <summary>
    /// Registers all five handlers up front. Lookups are by exact, case-sensitive name, since the
    /// default Dictionary comparer is used.
    /// </summary>
    public Processor(PvERoomServerNotiRpc.Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["PvEMatchUserJoinNoti"] = PvEMatchUserJoinNoti_Process;
      processMap_["PvEMatchUserQuitNoti"] = PvEMatchUserQuitNoti_Process;
      processMap_["PvEMatchUserReadyNoti"] = PvEMatchUserReadyNoti_Process;
      processMap_["PvEMatchUserUnReadyNoti"] = PvEMatchUserUnReadyNoti_Process;
      processMap_["PvEMatchStartNoti"] = PvEMatchStartNoti_Process;
    }
    
    /// <summary>
    /// Handles exactly one message per call. It returns true to keep serving and false when an
    /// IOException ends the stream. Any other exception, for example one thrown by the Iface
    /// implementation, leaves this method.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      try {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        PvERoomServerNotiRpc.Processor.ProcessFunction fn;
        // TryGetValue leaves fn null when the name is absent, which the next check relies on.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // Consumes the unknown message's argument struct so the input stream stays aligned for
          // the next message.
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // Answers with an Exception-type message that reuses the incoming name and SeqID, so the
          // sender can match it to its call.
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // Returning true keeps the connection alive after a bad method name.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (System.IO.IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads the args, finishes the message, and then calls the hook and the interface in that
    /// order. The hook sees the decoded args before the handler runs. The seqid and oprot arguments
    /// are unused because oneway calls get no reply.
    /// </summary>
    public void PvEMatchUserJoinNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      PvEMatchUserJoinNoti_args args = new PvEMatchUserJoinNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      // The recorder is optional. When set, it receives the whole args object, not the unpacked
      // value.
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.PvEMatchUserJoinNoti(args.UserInfo);
    }

    /// <summary>
    /// Calls the interface directly from an args object that was already built. It reads no stream
    /// and does not call the hook, so passing a recorded args object will not be recorded again.
    /// </summary>
    public void InvokeBack_PvEMatchUserJoinNoti_args(PvERoomServerNotiRpc.PvEMatchUserJoinNoti_args a_arg) {
      iface_.PvEMatchUserJoinNoti(a_arg.UserInfo);
    }

    /// <summary>
    /// Same flow as the join handler. If field 1 was missing or had the wrong type, PlayerId stays
    /// 0 with its isset flag false, and 0 is still passed on.
    /// </summary>
    public void PvEMatchUserQuitNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      PvEMatchUserQuitNoti_args args = new PvEMatchUserQuitNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.PvEMatchUserQuitNoti(args.PlayerId);
    }

    public void InvokeBack_PvEMatchUserQuitNoti_args(PvERoomServerNotiRpc.PvEMatchUserQuitNoti_args a_arg) {
      iface_.PvEMatchUserQuitNoti(a_arg.PlayerId);
    }

    /// <summary>
    /// Dispatches to PvEMatchUserReadyNoti. An absent accountId arrives as 0, the same as an
    /// explicit 0.
    /// </summary>
    public void PvEMatchUserReadyNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      PvEMatchUserReadyNoti_args args = new PvEMatchUserReadyNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.PvEMatchUserReadyNoti(args.AccountId);
    }

    public void InvokeBack_PvEMatchUserReadyNoti_args(PvERoomServerNotiRpc.PvEMatchUserReadyNoti_args a_arg) {
      iface_.PvEMatchUserReadyNoti(a_arg.AccountId);
    }

    /// <summary>
    /// Dispatches to PvEMatchUserUnReadyNoti, following the ready handler step for step.
    /// </summary>
    public void PvEMatchUserUnReadyNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      PvEMatchUserUnReadyNoti_args args = new PvEMatchUserUnReadyNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.PvEMatchUserUnReadyNoti(args.AccountId);
    }

    public void InvokeBack_PvEMatchUserUnReadyNoti_args(PvERoomServerNotiRpc.PvEMatchUserUnReadyNoti_args a_arg) {
      iface_.PvEMatchUserUnReadyNoti(a_arg.AccountId);
    }

    /// <summary>
    /// Dispatches to PvEMatchStartNoti. ConnectionInfo is null when field 1 was absent or had the
    /// wrong type.
    /// </summary>
    public void PvEMatchStartNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      PvEMatchStartNoti_args args = new PvEMatchStartNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (ihook_ != null) {
        ihook_.OnRecvOnewayHooked(args);
      }
      iface_.PvEMatchStartNoti(args.ConnectionInfo);
    }

    public void InvokeBack_PvEMatchStartNoti_args(PvERoomServerNotiRpc.PvEMatchStartNoti_args a_arg) {
      iface_.PvEMatchStartNoti(a_arg.ConnectionInfo);
    }

  }


  /// <summary>
  /// Argument struct for the join notification. Its single field 1 holds a MatchUserInfo.
  /// </summary>
  public class PvEMatchUserJoinNoti_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private MatchUserInfo _userInfo;

    /// <summary>
    /// MatchUserInfo
    /// </summary>
    public MatchUserInfo UserInfo
    {
      get
      {
        return _userInfo;
      }
      set
      {
        // Any assignment marks the field as set, including an assignment of null.
        __isset.userInfo = true;
        this._userInfo = value;
      }
    }


    /// <summary>
    /// Tracks which fields were assigned, either by a caller or by Read. Write consults it. A newly
    /// constructed instance has every flag false.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool userInfo;
    }

    public PvEMatchUserJoinNoti_args() {
    }

    /// <summary>
    /// Reads fields until the Stop marker. It skips field IDs it does not know and a field 1 of the
    /// wrong type, so newer or foreign senders do not break decoding.
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The field is tagged Struct on the wire, but its body is one binary value that
              // ThriftSerialization decodes into MatchUserInfo. Read and Write must change
              // together to keep this format.
              UserInfo = ThriftSerialization.Serializer.Deserialize<MatchUserInfo> (iprot.ReadBinary ());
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PvEMatchUserJoinNoti_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A field is emitted only when it is both set and non-null. Otherwise the struct holds just
      // the Stop marker.
      if (UserInfo != null && __isset.userInfo) {
        field.Name = "userInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Serializes MatchUserInfo to bytes and writes those bytes as a binary value, matching
        // ReadBinary in Read.
        oprot.WriteBinary (ThriftSerialization.Serializer.Serialize (UserInfo));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Argument struct for the quit notification, with one I64 field numbered 1.
  /// </summary>
  public class PvEMatchUserQuitNoti_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private long _playerId;

    /// <summary>
    /// long(PlayerId)
    /// </summary>
    public long PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        // Marks the value as set, so Write will send it even when it is 0.
        __isset.playerId = true;
        this._playerId = value;
      }
    }


    public Isset __isset;
    public struct Isset {
      public bool playerId;
    }

    public PvEMatchUserQuitNoti_args() {
    }

    public void Read(Thrift.Protocol.TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Only an I64 is accepted for field 1. Any other type is skipped and leaves PlayerId
            // at 0 and unset.
            if (field.Type == Thrift.Protocol.TType.I64) {
              PlayerId = iprot.ReadI64();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PvEMatchUserQuitNoti_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A value type cannot be null, so the isset flag alone decides whether field 1 is written.
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Argument struct for the ready notification. Its layout is the same as the quit struct, except
  /// that the field is named accountId.
  /// </summary>
  public class PvEMatchUserReadyNoti_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private long _accountId;

    /// <summary>
    /// long(AccountId)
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

    public PvEMatchUserReadyNoti_args() {
    }

    public void Read(Thrift.Protocol.TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              // Assigning through the property records the field as set. A caller can then tell a
              // received 0 from an absent field by checking __isset.accountId.
              AccountId = iprot.ReadI64();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PvEMatchUserReadyNoti_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // An unset accountId writes no field. The receiver then sees 0 with its isset flag false.
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = Thrift.Protocol.TType.I64;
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
  /// Argument struct for the unready notification, with the same layout as the ready struct.
  /// </summary>
  public class PvEMatchUserUnReadyNoti_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private long _accountId;

    /// <summary>
    /// long(AccountId)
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

    public PvEMatchUserUnReadyNoti_args() {
    }

    public void Read(Thrift.Protocol.TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              // Same rule as the ready struct: only an I64 in field 1 is taken, and anything else
              // is skipped.
              AccountId = iprot.ReadI64();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PvEMatchUserUnReadyNoti_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = Thrift.Protocol.TType.I64;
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
  /// Argument struct for match start. Unlike the join struct, its field is a real nested Thrift
  /// struct, not a binary blob.
  /// </summary>
  public class PvEMatchStartNoti_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private GameRoomConnectionInfo _connectionInfo;

    /// <summary>
    /// GameRoomConnectionInfo
    /// </summary>
    public GameRoomConnectionInfo ConnectionInfo
    {
      get
      {
        return _connectionInfo;
      }
      set
      {
        __isset.connectionInfo = true;
        this._connectionInfo = value;
      }
    }


    public Isset __isset;
    public struct Isset {
      public bool connectionInfo;
    }

    public PvEMatchStartNoti_args() {
    }

    public void Read(Thrift.Protocol.TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Creates a fresh object and assigns it first, which marks the field set, and then
              // fills it from the stream in place.
              ConnectionInfo = new GameRoomConnectionInfo();
              ConnectionInfo.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PvEMatchStartNoti_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Same null-and-set guard as the join struct, so an assigned null sends no field.
      if (ConnectionInfo != null && __isset.connectionInfo) {
        field.Name = "connectionInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Writes the nested struct inline through its own Write, matching ConnectionInfo.Read on
        // the receiving side.
        ConnectionInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  /// <summary>
  /// Implemented by the receiving application. Processor calls one method per incoming message, and
  /// Client implements it to send. All methods return void because every call is oneway.
  /// </summary>
  public interface Iface {
    void PvEMatchUserJoinNoti(MatchUserInfo userInfo);
    void PvEMatchUserQuitNoti(long playerId);
    void PvEMatchUserReadyNoti(long accountId);
    void PvEMatchUserUnReadyNoti(long accountId);
    void PvEMatchStartNoti(GameRoomConnectionInfo connectionInfo);
  }

}
