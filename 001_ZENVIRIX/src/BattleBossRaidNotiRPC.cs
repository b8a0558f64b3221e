/// <summary>
/// Carries three one-way boss-raid notifications over Thrift: match completion, users joining or
/// leaving, and a private-to-public switch. On the sending side, Client wraps each call's arguments
/// in the matching _args class, writes them to the output protocol as a Oneway message and starts
/// an asynchronous flush. On the receiving side, Processor reads the message name, looks it up in a
/// name-to-handler map, decodes the arguments, passes them to an optional recorder hook and then to
/// an Iface implementation. Each _args class records which fields were set in its Isset struct, and
/// Write emits only those fields. No replies are ever sent back, so neither side waits for a
/// result.
/// </summary>
public class BattleBossRaidNotiRPC {
  public BattleBossRaidNotiRPC() {
  }

  /// <summary>
  /// Implements Iface so callers can use the same interface to send notifications as the receiving
  /// side uses to handle them. The same instance may serve as both input and output protocol, and
  /// Dispose then disposes it twice.
  /// </summary>
  public class Client : System.IDisposable, BattleBossRaidNotiRPC.Iface {
    /// <summary>
    /// Shares one protocol object for reading and writing by passing it as both iprot and oprot.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }

    /// <summary>
    /// Keeps the recorder and replay handler in fields. None of the send paths below reads them.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    public void Dispose() {
      Dispose(true);
    }

    /// <summary>
    /// Disposes the protocols only when called with disposing true, and only on the first call. The
    /// flag is set even when disposing is false, so a later Dispose(true) will not release the
    /// protocols.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          if (iprot_ != null) {
            ((System.IDisposable)(iprot_)).Dispose();
          }
          if (oprot_ != null) {
            ((System.IDisposable)(oprot_)).Dispose();
          }
        }
      }
      _IsDisposed = true;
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

    /// <summary>
    /// Asynchronous entry point. It returns the IAsyncResult of the transport flush, so a caller
    /// can wait on that or pass a callback to learn when the bytes have left the buffer.
    /// </summary>
    public System.IAsyncResult Begin_BattleBossRaidMatchComplete (System.AsyncCallback callback, object state, System.Collections.Generic.List<MatchUserInfo> matchUsers, GameRoomConnectionInfo connectionInfo, int environmentId, int startPoint) {
      return send_BattleBossRaidMatchComplete(callback, state, matchUsers, connectionInfo, environmentId, startPoint);
    }

    /// <summary>
    /// Starts the send and discards the IAsyncResult, returning without waiting for the flush to
    /// finish. Because the message is Oneway, there is no reply to read.
    /// </summary>
    public void BattleBossRaidMatchComplete (System.Collections.Generic.List<MatchUserInfo> matchUsers, GameRoomConnectionInfo connectionInfo, int environmentId, int startPoint)
{
      System.IAsyncResult asyncResult = Begin_BattleBossRaidMatchComplete(null, null, matchUsers, connectionInfo, environmentId, startPoint);
    }

    /// <summary>
    /// Writes the message header, the argument struct and the message end, in that order, then
    /// begins flushing the transport. Every argument is assigned through its property, so all four
    /// fields are marked set and written. environmentId 0 and startPoint 0 still go on the wire,
    /// while a null list or null connectionInfo is left out.
    /// </summary>
    public System.IAsyncResult send_BattleBossRaidMatchComplete (System.AsyncCallback callback, object state, System.Collections.Generic.List<MatchUserInfo> matchUsers, GameRoomConnectionInfo connectionInfo, int environmentId, int startPoint)
    {
      // seqid_ is written into the header as it stands, and nothing in this class changes it.
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BattleBossRaidMatchComplete", Thrift.Protocol.TMessageType.Oneway, seqid_));
      BattleBossRaidMatchComplete_args args = new BattleBossRaidMatchComplete_args();
      args.MatchUsers = matchUsers;
      args.ConnectionInfo = connectionInfo;
      args.EnvironmentId = environmentId;
      args.StartPoint = startPoint;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Asynchronous form of the join notification. The returned result tracks only the flush.
    /// </summary>
    public System.IAsyncResult Begin_BattleBossRaidJoinUser (System.AsyncCallback callback, object state, bool isJoin, System.Collections.Generic.List<vPrivateRaidUser> matchUsers) {
      return send_BattleBossRaidJoinUser(callback, state, isJoin, matchUsers);
    }

    /// <summary>
    /// Fire-and-forget wrapper that does not wait for the flush.
    /// </summary>
    public void BattleBossRaidJoinUser (bool isJoin, System.Collections.Generic.List<vPrivateRaidUser> matchUsers)
{
      System.IAsyncResult asyncResult = Begin_BattleBossRaidJoinUser(null, null, isJoin, matchUsers);
    }

    /// <summary>
    /// Sends isJoin and matchUsers as fields 1 and 2. A false isJoin is still written, because the
    /// setter marks it set whatever its value.
    /// </summary>
    public System.IAsyncResult send_BattleBossRaidJoinUser (System.AsyncCallback callback, object state, bool isJoin, System.Collections.Generic.List<vPrivateRaidUser> matchUsers)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BattleBossRaidJoinUser", Thrift.Protocol.TMessageType.Oneway, seqid_));
      BattleBossRaidJoinUser_args args = new BattleBossRaidJoinUser_args();
      args.IsJoin = isJoin;
      args.MatchUsers = matchUsers;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Asynchronous form of the private-to-public notification.
    /// </summary>
    public System.IAsyncResult Begin_BattleBossRaidPrivateToPublic (System.AsyncCallback callback, object state, long waitExpire) {
      return send_BattleBossRaidPrivateToPublic(callback, state, waitExpire);
    }

    /// <summary>
    /// Fire-and-forget wrapper that does not wait for the flush.
    /// </summary>
    public void BattleBossRaidPrivateToPublic (long waitExpire)
{
      System.IAsyncResult asyncResult = Begin_BattleBossRaidPrivateToPublic(null, null, waitExpire);
    }

    /// <summary>
    /// Sends waitExpire as a single I64 field. Any long value, including 0 or a negative number, is
    /// written once assigned.
    /// </summary>
    public System.IAsyncResult send_BattleBossRaidPrivateToPublic (System.AsyncCallback callback, object state, long waitExpire)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BattleBossRaidPrivateToPublic", Thrift.Protocol.TMessageType.Oneway, seqid_));
      BattleBossRaidPrivateToPublic_args args = new BattleBossRaidPrivateToPublic_args();
      args.WaitExpire = waitExpire;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    protected int seqid_;
    private bool _IsDisposed;
  }

  /// <summary>
  /// Dispatches incoming messages by name to the handlers registered in the constructor. Each
  /// handler ends by calling the matching Iface method on the object passed in.
  /// </summary>
  public class Processor : Thrift.TProcessor {
    /// <summary>
    /// The map keys must match the names Client writes into each message header. A name missing
    /// here is answered as an unknown method.
    /// </summary>
    public Processor(BattleBossRaidNotiRPC.Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["BattleBossRaidMatchComplete"] = BattleBossRaidMatchComplete_Process;
      processMap_["BattleBossRaidJoinUser"] = BattleBossRaidJoinUser_Process;
      processMap_["BattleBossRaidPrivateToPublic"] = BattleBossRaidPrivateToPublic_Process;
    }

    /// <summary>
    /// Handles exactly one message per call. It returns true when the caller may keep reading and
    /// false on an IOException, such as a closed connection. Other exceptions thrown by the
    /// decoding or the handler are not caught and reach the caller.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      try {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null for an unknown name, which selects the error branch below.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unknown message's body is skipped as a whole struct so the input stream lines up
          // at the next message before the error reply is written.
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // The exception reply reuses the incoming sequence id so the sender can match it to its
          // request.
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // Returns true after replying, so one bad name does not end the processing loop.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (System.IO.IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Decodes the arguments and ends the message before running the hook or the handler, so the
    /// input is fully consumed even if the handler throws. No result is written to oprot because
    /// the call is one-way.
    /// </summary>
    public void BattleBossRaidMatchComplete_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      BattleBossRaidMatchComplete_args args = new BattleBossRaidMatchComplete_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if( ihook_ != null )
      {
        // The recorder receives the decoded args object before the handler runs, with the same
        // instance the handler's values come from.
        ihook_.OnRecvOnewayHooked( args );
      }

      iface_.BattleBossRaidMatchComplete(args.MatchUsers, args.ConnectionInfo, args.EnvironmentId, args.StartPoint);
    }
    /// <summary>
    /// Calls the handler with an already-decoded args object, without reading a protocol and
    /// without calling the recorder hook. A replayed call therefore is not recorded a second time.
    /// </summary>
    public void InvokeBack_BattleBossRaidMatchComplete_args( BattleBossRaidNotiRPC.BattleBossRaidMatchComplete_args a_arg )
    {
      iface_.BattleBossRaidMatchComplete(a_arg.MatchUsers, a_arg.ConnectionInfo, a_arg.EnvironmentId, a_arg.StartPoint);
    }

    /// <summary>
    /// Same read, hook, handler order as the match-complete handler, for the join notification.
    /// </summary>
    public void BattleBossRaidJoinUser_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      BattleBossRaidJoinUser_args args = new BattleBossRaidJoinUser_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if( ihook_ != null )
      {
        ihook_.OnRecvOnewayHooked( args );
      }

      iface_.BattleBossRaidJoinUser(args.IsJoin, args.MatchUsers);
    }
    /// <summary>
    /// Replays a recorded join notification straight into the handler, with no hook.
    /// </summary>
    public void InvokeBack_BattleBossRaidJoinUser_args( BattleBossRaidNotiRPC.BattleBossRaidJoinUser_args a_arg )
    {
      iface_.BattleBossRaidJoinUser(a_arg.IsJoin, a_arg.MatchUsers);
    }

    /// <summary>
    /// Same read, hook, handler order for the private-to-public notification.
    /// </summary>
    public void BattleBossRaidPrivateToPublic_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      BattleBossRaidPrivateToPublic_args args = new BattleBossRaidPrivateToPublic_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if( ihook_ != null )
      {
        ihook_.OnRecvOnewayHooked( args );
      }

      iface_.BattleBossRaidPrivateToPublic(args.WaitExpire);
    }
    /// <summary>
    /// Replays a recorded private-to-public notification straight into the handler, with no hook.
    /// </summary>
    public void InvokeBack_BattleBossRaidPrivateToPublic_args( BattleBossRaidNotiRPC.BattleBossRaidPrivateToPublic_args a_arg )
    {
      iface_.BattleBossRaidPrivateToPublic(a_arg.WaitExpire);
    }

    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    private BattleBossRaidNotiRPC.Iface iface_;
    private IPacketRecorder ihook_;
    /// <summary>
    /// Filled once in the constructor, then only read by Process.
    /// </summary>
    protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();
  }


  /// <summary>
  /// Argument struct for the match-complete notification, with field ids 1 to 4. Isset flags are
  /// set only by the property setters, so a freshly built instance writes nothing but the stop
  /// marker.
  /// </summary>
  public class BattleBossRaidMatchComplete_args : Thrift.Protocol.TBase {
    public struct Isset {
      public bool matchUsers;
      public bool connectionInfo;
      public bool environmentId;
      public bool startPoint;
    }

    public BattleBossRaidMatchComplete_args() {
    }

    public System.Collections.Generic.List<MatchUserInfo> MatchUsers {
      get {
        return _matchUsers;
      }
      set {
        __isset.matchUsers = true;
        this._matchUsers = value;
      }
    }

    public GameRoomConnectionInfo ConnectionInfo {
      get {
        return _connectionInfo;
      }
      set {
        __isset.connectionInfo = true;
        this._connectionInfo = value;
      }
    }

    public int EnvironmentId {
      get {
        return _environmentId;
      }
      set {
        __isset.environmentId = true;
        this._environmentId = value;
      }
    }

    public int StartPoint {
      get {
        return _startPoint;
      }
      set {
        __isset.startPoint = true;
        this._startPoint = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker. A known id whose wire type does not match, or an unknown
    /// id, is skipped rather than failing, so a sender with other fields can still be read. Fields
    /// that are absent keep their defaults and stay unmarked in Isset.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Assigning through the property marks matchUsers as set before any element is
                // read. A list of length 0 therefore arrives as an empty list, not null.
                MatchUsers = new System.Collections.Generic.List<MatchUserInfo>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  MatchUserInfo _elem2;
                  // Each element comes as a binary blob decoded by ThriftSerialization, matching
                  // how Write encodes it. The list header's element type is not checked here.
                  _elem2 = ThriftSerialization.Serializer.Deserialize<MatchUserInfo>(iprot.ReadBinary());
                  MatchUsers.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ConnectionInfo = new GameRoomConnectionInfo();
              ConnectionInfo.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EnvironmentId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              StartPoint = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BattleBossRaidMatchComplete_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A list is written only when it is both marked set and non-null, so assigning null leaves
      // field 1 out entirely.
      if (MatchUsers != null && __isset.matchUsers) {
        field.Name = "matchUsers";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MatchUsers.Count));
          foreach (MatchUserInfo _iter3 in MatchUsers)
          {
            // Each MatchUserInfo is serialized to bytes and written as binary, so a reader must
            // use the same serializer to recover it.
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter3));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ConnectionInfo != null && __isset.connectionInfo) {
        field.Name = "connectionInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ConnectionInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Integers have no null state, so the Isset flag alone decides whether they are written.
      if (__isset.environmentId) {
        field.Name = "environmentId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EnvironmentId);
        oprot.WriteFieldEnd();
      }
      if (__isset.startPoint) {
        field.Name = "startPoint";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartPoint);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Public and mutable, so code outside the class can clear or set flags directly and change
    /// what Write emits.
    /// </summary>
    public BattleBossRaidMatchComplete_args.Isset __isset;
    private System.Collections.Generic.List<MatchUserInfo> _matchUsers;
    private GameRoomConnectionInfo _connectionInfo;
    private int _environmentId;
    private int _startPoint;
  }

  /// <summary>
  /// Argument struct for the join notification: isJoin as field 1 and a list of vPrivateRaidUser as
  /// field 2.
  /// </summary>
  public class BattleBossRaidJoinUser_args : Thrift.Protocol.TBase {
    public struct Isset {
      public bool isJoin;
      public bool matchUsers;
    }

    public BattleBossRaidJoinUser_args() {
    }

    public bool IsJoin {
      get {
        return _isJoin;
      }
      set {
        __isset.isJoin = true;
        this._isJoin = value;
      }
    }

    public System.Collections.Generic.List<vPrivateRaidUser> MatchUsers {
      get {
        return _matchUsers;
      }
      set {
        __isset.matchUsers = true;
        this._matchUsers = value;
      }
    }

    /// <summary>
    /// Same skip-on-mismatch reading loop as the match-complete args. Here, though, list elements
    /// are nested Thrift structs, not binary blobs.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsJoin = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                MatchUsers = new System.Collections.Generic.List<vPrivateRaidUser>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  vPrivateRaidUser _elem6;
                  // Each element is built fresh and filled by its own Read, which consumes that
                  // element's fields up to its stop marker.
                  _elem6 = new vPrivateRaidUser();
                  _elem6.Read(iprot);
                  MatchUsers.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BattleBossRaidJoinUser_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Written whenever it has been assigned, even when the value is false.
      if (__isset.isJoin) {
        field.Name = "isJoin";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsJoin);
        oprot.WriteFieldEnd();
      }
      if (MatchUsers != null && __isset.matchUsers) {
        field.Name = "matchUsers";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MatchUsers.Count));
          // Elements are written with their own Write, so the list header's Struct type matches
          // what is on the wire.
          foreach (vPrivateRaidUser _iter7 in MatchUsers)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public BattleBossRaidJoinUser_args.Isset __isset;
    private bool _isJoin;
    private System.Collections.Generic.List<vPrivateRaidUser> _matchUsers;
  }

  /// <summary>
  /// Argument struct holding a single I64, waitExpire, as field 1.
  /// </summary>
  public class BattleBossRaidPrivateToPublic_args : Thrift.Protocol.TBase {
    public struct Isset {
      public bool waitExpire;
    }

    public BattleBossRaidPrivateToPublic_args() {
    }

    public long WaitExpire {
      get {
        return _waitExpire;
      }
      set {
        __isset.waitExpire = true;
        this._waitExpire = value;
      }
    }

    /// <summary>
    /// An I64 value at id 1 sets WaitExpire. Any other type at that id, or any other id, is
    /// skipped.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              WaitExpire = iprot.ReadI64();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BattleBossRaidPrivateToPublic_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Left out when never assigned, in which case the reader keeps its default of 0 and its flag
      // stays false.
      if (__isset.waitExpire) {
        field.Name = "waitExpire";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(WaitExpire);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public BattleBossRaidPrivateToPublic_args.Isset __isset;
    private long _waitExpire;
  }

  /// <summary>
  /// Contract implemented by Client for sending and by the handler passed to Processor for
  /// receiving. All three methods return void, matching the one-way messages.
  /// </summary>
  public interface Iface {
    void BattleBossRaidMatchComplete (System.Collections.Generic.List<MatchUserInfo> matchUsers, GameRoomConnectionInfo connectionInfo, int environmentId, int startPoint);
    void BattleBossRaidJoinUser (bool isJoin, System.Collections.Generic.List<vPrivateRaidUser> matchUsers);
    void BattleBossRaidPrivateToPublic (long waitExpire);
  }

}
