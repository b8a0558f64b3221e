using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Client and server stubs for three one-way match notifications. The client only writes messages
/// and never reads a reply. For known methods, the processor never writes one back.
/// </summary>
public class PvPMatchNotiRpc {
  public interface Iface {
    void PvPMatchCompleteNoti(List<MatchUserInfo> userList, int mapId, int environmentId, int startPoint, List<PvpCountryAffair> affairList, int randSeed);
    void PvPMatchCancelNoti(long accountId);
    void PvPMatchStartNoti(GameRoomConnectionInfo connectionInfo);
  }

  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// With this constructor both directions share one protocol object, so Dispose reaches that
    /// object through both fields.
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
    /// Disposal runs at most once. _IsDisposed is set even when disposing is false, so a later
    /// Dispose(true) releases nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          // The protocols are disposed only on an explicit Dispose, never from a finalizer path.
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

    public IAsyncResult Begin_PvPMatchCompleteNoti(AsyncCallback callback, object state, List<MatchUserInfo> userList, int mapId, int environmentId, int startPoint, List<PvpCountryAffair> affairList, int randSeed)
    {
      return send_PvPMatchCompleteNoti(callback, state, userList, mapId, environmentId, startPoint, affairList, randSeed);
    }

    /// <summary>
    /// One-way call: the flush is started and its IAsyncResult dropped. This returns without
    /// waiting for the bytes to leave, and there is no reply to read.
    /// </summary>
    public void PvPMatchCompleteNoti(List<MatchUserInfo> userList, int mapId, int environmentId, int startPoint, List<PvpCountryAffair> affairList, int randSeed)
    {
      Begin_PvPMatchCompleteNoti(null, null, userList, mapId, environmentId, startPoint, affairList, randSeed);
    }

    public IAsyncResult send_PvPMatchCompleteNoti(AsyncCallback callback, object state, List<MatchUserInfo> userList, int mapId, int environmentId, int startPoint, List<PvpCountryAffair> affairList, int randSeed)
    {
      // The message name must match a key registered in Processor's processMap_, or the receiver
      // answers with UnknownMethod.
      oprot_.WriteMessageBegin(new TMessage("PvPMatchCompleteNoti", TMessageType.Oneway, seqid_));
      PvPMatchCompleteNoti_args args = new PvPMatchCompleteNoti_args();
      args.UserList = userList;
      args.MapId = mapId;
      args.EnvironmentId = environmentId;
      args.StartPoint = startPoint;
      args.AffairList = affairList;
      args.RandSeed = randSeed;
      // The order is message begin, argument struct, message end, then flush. Nothing is sent
      // until the flush.
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_PvPMatchCancelNoti(AsyncCallback callback, object state, long accountId)
    {
      return send_PvPMatchCancelNoti(callback, state, accountId);
    }

    public void PvPMatchCancelNoti(long accountId)
    {
      Begin_PvPMatchCancelNoti(null, null, accountId);
    }

    public IAsyncResult send_PvPMatchCancelNoti(AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new TMessage("PvPMatchCancelNoti", TMessageType.Oneway, seqid_));
      PvPMatchCancelNoti_args args = new PvPMatchCancelNoti_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_PvPMatchStartNoti(AsyncCallback callback, object state, GameRoomConnectionInfo connectionInfo)
    {
      return send_PvPMatchStartNoti(callback, state, connectionInfo);
    }

    public void PvPMatchStartNoti(GameRoomConnectionInfo connectionInfo)
    {
      Begin_PvPMatchStartNoti(null, null, connectionInfo);
    }

    public IAsyncResult send_PvPMatchStartNoti(AsyncCallback callback, object state, GameRoomConnectionInfo connectionInfo)
    {
      oprot_.WriteMessageBegin(new TMessage("PvPMatchStartNoti", TMessageType.Oneway, seqid_));
      PvPMatchStartNoti_args args = new PvPMatchStartNoti_args();
      args.ConnectionInfo = connectionInfo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["PvPMatchCompleteNoti"] = PvPMatchCompleteNoti_Process;
      processMap_["PvPMatchCancelNoti"] = PvPMatchCancelNoti_Process;
      processMap_["PvPMatchStartNoti"] = PvPMatchStartNoti_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only when an IOException interrupts reading or handling. Other exceptions
    /// propagate to the caller. An unknown method still returns true, so the connection keeps
    /// serving.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread argument struct must be consumed before the error reply. Otherwise the next
          // ReadMessageBegin would start in the middle of it.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply reuses the incoming name and seqid so the sender can match it to its
          // request.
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

    public void PvPMatchCompleteNoti_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvPMatchCompleteNoti_args args = new PvPMatchCompleteNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      // The hook sees the decoded args before the handler runs. Nothing is written back because
      // the call is one-way.
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.PvPMatchCompleteNoti(args.UserList, args.MapId, args.EnvironmentId, args.StartPoint, args.AffairList, args.RandSeed);
    }

    /// <summary>
    /// Calls the handler with args decoded elsewhere, bypassing both the protocol and the hook. A
    /// replayed notification is therefore not recorded a second time.
    /// </summary>
    public void InvokeBack_PvPMatchCompleteNoti_args(PvPMatchCompleteNoti_args a_arg) {
      iface_.PvPMatchCompleteNoti(a_arg.UserList, a_arg.MapId, a_arg.EnvironmentId, a_arg.StartPoint, a_arg.AffairList, a_arg.RandSeed);
    }

    public void PvPMatchCancelNoti_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvPMatchCancelNoti_args args = new PvPMatchCancelNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.PvPMatchCancelNoti(args.AccountId);
    }

    public void InvokeBack_PvPMatchCancelNoti_args(PvPMatchCancelNoti_args a_arg) {
      iface_.PvPMatchCancelNoti(a_arg.AccountId);
    }

    public void PvPMatchStartNoti_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      PvPMatchStartNoti_args args = new PvPMatchStartNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.PvPMatchStartNoti(args.ConnectionInfo);
    }

    public void InvokeBack_PvPMatchStartNoti_args(PvPMatchStartNoti_args a_arg) {
      iface_.PvPMatchStartNoti(a_arg.ConnectionInfo);
    }

  }

  /// <summary>
  /// Argument struct for PvPMatchCompleteNoti. Each setter marks its __isset flag, and Write sends
  /// only flagged fields. A field never assigned is absent on the wire and reads back as its
  /// default with the flag false.
  /// </summary>
  [Serializable]
  public class PvPMatchCompleteNoti_args : TBase
  {
    private List<MatchUserInfo> _userList;
    private int _mapId;
    private int _environmentId;
    private int _startPoint;
    private List<PvpCountryAffair> _affairList;
    private int _randSeed;

    public List<MatchUserInfo> UserList
    {
      get
      {
        return _userList;
      }
      set
      {
        __isset.userList = true;
        this._userList = value;
      }
    }

    public int MapId
    {
      get
      {
        return _mapId;
      }
      set
      {
        __isset.mapId = true;
        this._mapId = value;
      }
    }

    public int EnvironmentId
    {
      get
      {
        return _environmentId;
      }
      set
      {
        __isset.environmentId = true;
        this._environmentId = value;
      }
    }

    public int StartPoint
    {
      get
      {
        return _startPoint;
      }
      set
      {
        __isset.startPoint = true;
        this._startPoint = value;
      }
    }

    public List<PvpCountryAffair> AffairList
    {
      get
      {
        return _affairList;
      }
      set
      {
        __isset.affairList = true;
        this._affairList = value;
      }
    }

    public int RandSeed
    {
      get
      {
        return _randSeed;
      }
      set
      {
        __isset.randSeed = true;
        this._randSeed = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool userList;
      public bool mapId;
      public bool environmentId;
      public bool startPoint;
      public bool affairList;
      public bool randSeed;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in any order. A repeated field ID overwrites the earlier value, and
        // each occurrence of a list field starts a new list.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field whose wire type differs from the expected one is skipped, and its flag stays
            // false.
            if (field.Type == TType.List) {
              {
                UserList = new List<MatchUserInfo>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  MatchUserInfo _elem1;
                  // Each element travels as a byte blob produced by
                  // ThriftSerialization.Serializer, not as an inline struct. The element type in
                  // the list header is not checked, so both sides must use this blob form.
                  _elem1 = ThriftSerialization.Serializer.Deserialize<MatchUserInfo>(iprot.ReadBinary());
                  UserList.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MapId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              EnvironmentId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              StartPoint = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                AffairList = new List<PvpCountryAffair>();
                TList _list2 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
                {
                  PvpCountryAffair _elem2;
                  _elem2 = ThriftSerialization.Serializer.Deserialize<PvpCountryAffair>(iprot.ReadBinary());
                  AffairList.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              RandSeed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so messages carrying extra fields still decode.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PvPMatchCompleteNoti_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A list set to null has its flag set but is not written, so the receiver sees it absent and
      // null. An empty list is written with count 0 and reads back as an empty list.
      if (UserList != null && __isset.userList) {
        field.Name = "userList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements while each element is written as binary. Read
          // depends on exactly this pairing.
          oprot.WriteListBegin(new TList(TType.Struct, UserList.Count));
          foreach (MatchUserInfo _iter3 in UserList)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter3));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.mapId) {
        field.Name = "mapId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MapId);
        oprot.WriteFieldEnd();
      }
      if (__isset.environmentId) {
        field.Name = "environmentId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EnvironmentId);
        oprot.WriteFieldEnd();
      }
      if (__isset.startPoint) {
        field.Name = "startPoint";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartPoint);
        oprot.WriteFieldEnd();
      }
      if (AffairList != null && __isset.affairList) {
        field.Name = "affairList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AffairList.Count));
          foreach (PvpCountryAffair _iter4 in AffairList)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter4));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.randSeed) {
        field.Name = "randSeed";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RandSeed);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field loop in Read. Without it the reader would run into the
      // following bytes.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Argument struct for PvPMatchCancelNoti. Presence follows the flag, not the value, so an
  /// account ID of 0 is still written once set.
  /// </summary>
  [Serializable]
  public class PvPMatchCancelNoti_args : TBase
  {
    private long _accountId;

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
              AccountId = iprot.ReadI64();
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
      TStruct struc = new TStruct("PvPMatchCancelNoti_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class PvPMatchStartNoti_args : TBase
  {
    private GameRoomConnectionInfo _connectionInfo;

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
              // The nested struct is read inline, unlike the byte-blob form used for
              // MatchUserInfo.
              ConnectionInfo = new GameRoomConnectionInfo();
              ConnectionInfo.Read(iprot);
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
      TStruct struc = new TStruct("PvPMatchStartNoti_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Connection info set to null is not written. The handler then receives null.
      if (ConnectionInfo != null && __isset.connectionInfo) {
        field.Name = "connectionInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ConnectionInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
