public partial class PvERoomNotiRpc
{
  public class Client : 
    System.IDisposable,
    global::PvERoomNotiRpc.Iface
  {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;
    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    protected int seqid_;
    #region " IDisposable Support "
    private bool _IsDisposed;
    
    // IDisposable
    public void Dispose()
    {
      Dispose(true);
    }
    
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        if (disposing)
        {
          if ((iprot_ != null))
          {
            ((System.IDisposable)(iprot_)).Dispose();
          }
          if ((oprot_ != null))
          {
            ((System.IDisposable)(oprot_)).Dispose();
          }
        }
      }
      _IsDisposed = true;
    }
    #endregion
    
    public Client(Thrift.Protocol.TProtocol prot,IPacketRecorder a_hooker = null,IPacketReplayServer a_handler = null) : 
            this(prot, prot, a_hooker, a_handler)
    {
    }
    
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }
    
    public Thrift.Protocol.TProtocol InputProtocol
    {
      get
      {
        return iprot_;
      }
    }
    
    public Thrift.Protocol.TProtocol OutputProtocol
    {
      get
      {
        return oprot_;
      }
    }
    
    public System.IAsyncResult Begin_PvEMatchUserJoinNoti(System.AsyncCallback callback, object state, MatchUserInfo userInfo)
    {
      return send_PvEMatchUserJoinNoti(callback, state, userInfo);
    }
    
    public void PvEMatchUserJoinNoti(MatchUserInfo userInfo)
    {
      System.IAsyncResult asyncResult = Begin_PvEMatchUserJoinNoti(null, null, userInfo);
    }
    
    public System.IAsyncResult send_PvEMatchUserJoinNoti(System.AsyncCallback callback, object state, MatchUserInfo userInfo)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchUserJoinNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchUserJoinNoti_args args = new PvEMatchUserJoinNoti_args();
      args.UserInfo = userInfo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public System.IAsyncResult Begin_PvEMatchUserQuitNoti(System.AsyncCallback callback, object state, long playerId)
    {
      return send_PvEMatchUserQuitNoti(callback, state, playerId);
    }
    
    public void PvEMatchUserQuitNoti(long playerId)
    {
      System.IAsyncResult asyncResult = Begin_PvEMatchUserQuitNoti(null, null, playerId);
    }
    
    public System.IAsyncResult send_PvEMatchUserQuitNoti(System.AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchUserQuitNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchUserQuitNoti_args args = new PvEMatchUserQuitNoti_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public System.IAsyncResult Begin_PvEMatchUserReadyNoti(System.AsyncCallback callback, object state, long accountId)
    {
      return send_PvEMatchUserReadyNoti(callback, state, accountId);
    }
    
    public void PvEMatchUserReadyNoti(long accountId)
    {
      System.IAsyncResult asyncResult = Begin_PvEMatchUserReadyNoti(null, null, accountId);
    }
    
    public System.IAsyncResult send_PvEMatchUserReadyNoti(System.AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchUserReadyNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchUserReadyNoti_args args = new PvEMatchUserReadyNoti_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public System.IAsyncResult Begin_PvEMatchUserUnReadyNoti(System.AsyncCallback callback, object state, long accountId)
    {
      return send_PvEMatchUserUnReadyNoti(callback, state, accountId);
    }
    
    public void PvEMatchUserUnReadyNoti(long accountId)
    {
      System.IAsyncResult asyncResult = Begin_PvEMatchUserUnReadyNoti(null, null, accountId);
    }
    
    public System.IAsyncResult send_PvEMatchUserUnReadyNoti(System.AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchUserUnReadyNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchUserUnReadyNoti_args args = new PvEMatchUserUnReadyNoti_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public System.IAsyncResult Begin_PvEMatchStartNoti(System.AsyncCallback callback, object state, GameRoomConnectionInfo connectionInfo)
    {
      return send_PvEMatchStartNoti(callback, state, connectionInfo);
    }
    
    public void PvEMatchStartNoti(GameRoomConnectionInfo connectionInfo)
    {
      System.IAsyncResult asyncResult = Begin_PvEMatchStartNoti(null, null, connectionInfo);
    }
    
    public System.IAsyncResult send_PvEMatchStartNoti(System.AsyncCallback callback, object state, GameRoomConnectionInfo connectionInfo)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PvEMatchStartNoti", Thrift.Protocol.TMessageType.Oneway, seqid_));
      PvEMatchStartNoti_args args = new PvEMatchStartNoti_args();
      args.ConnectionInfo = connectionInfo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
  }
  
  public class Processor : Thrift.TProcessor
  {
    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();
    
    public Processor(Iface iface,IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["PvEMatchUserJoinNoti"] = PvEMatchUserJoinNoti_Process;
      processMap_["PvEMatchUserQuitNoti"] = PvEMatchUserQuitNoti_Process;
      processMap_["PvEMatchUserReadyNoti"] = PvEMatchUserReadyNoti_Process;
      processMap_["PvEMatchUserUnReadyNoti"] = PvEMatchUserUnReadyNoti_Process;
      processMap_["PvEMatchStartNoti"] = PvEMatchStartNoti_Process;
    }
    
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try
      {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if ((fn == null))
        {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.UnknownMethod, ("Invalid method name: \'" + (msg.Name + "\'")));
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      }
      catch (System.IO.IOException _)
      {
        return false;
      }
      return true;
    }
    
    public void PvEMatchUserJoinNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      PvEMatchUserJoinNoti_args args = new PvEMatchUserJoinNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if(ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }

      iface_.PvEMatchUserJoinNoti(args.UserInfo);
    }

    public void InvokeBack_PvEMatchUserJoinNoti_args(PvEMatchUserJoinNoti_args a_arg)
    {
      iface_.PvEMatchUserJoinNoti(a_arg.UserInfo);
    }
    
    public void PvEMatchUserQuitNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      PvEMatchUserQuitNoti_args args = new PvEMatchUserQuitNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if(ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }

      iface_.PvEMatchUserQuitNoti(args.PlayerId);
    }

    public void InvokeBack_PvEMatchUserQuitNoti_args(PvEMatchUserQuitNoti_args a_arg)
    {
      iface_.PvEMatchUserQuitNoti(a_arg.PlayerId);
    }
    
    public void PvEMatchUserReadyNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      PvEMatchUserReadyNoti_args args = new PvEMatchUserReadyNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if(ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }

      iface_.PvEMatchUserReadyNoti(args.AccountId);
    }

    public void InvokeBack_PvEMatchUserReadyNoti_args(PvEMatchUserReadyNoti_args a_arg)
    {
      iface_.PvEMatchUserReadyNoti(a_arg.AccountId);
    }
    
    public void PvEMatchUserUnReadyNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      PvEMatchUserUnReadyNoti_args args = new PvEMatchUserUnReadyNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if(ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }

      iface_.PvEMatchUserUnReadyNoti(args.AccountId);
    }

    public void InvokeBack_PvEMatchUserUnReadyNoti_args(PvEMatchUserUnReadyNoti_args a_arg)
    {
      iface_.PvEMatchUserUnReadyNoti(a_arg.AccountId);
    }

    public void PvEMatchStartNoti_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      PvEMatchStartNoti_args args = new PvEMatchStartNoti_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if(ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }

      iface_.PvEMatchStartNoti(args.ConnectionInfo);
    }

    public void InvokeBack_PvEMatchStartNoti_args(PvEMatchStartNoti_args a_arg)
    {
      iface_.PvEMatchStartNoti(a_arg.ConnectionInfo);
    }
  }
  
  
  #if !SILVERLIGHT
  [System.Serializable]
  #endif
  public partial class PvEMatchUserJoinNoti_args : Thrift.Protocol.TBase
  {
    private MatchUserInfo _userInfo;

    public Isset __isset;
    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public struct Isset {
      public bool userInfo;
    }
    
    public MatchUserInfo UserInfo
    {
      get
      {
        return _userInfo;
      }
      set
      {
        __isset.userInfo = true;
        this._userInfo = value;
      }
    }

    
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              UserInfo = ThriftSerialization.Serializer.Deserialize<MatchUserInfo>(iprot.ReadBinary());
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
      if (UserInfo != null && __isset.userInfo) {
        field.Name = "userInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(UserInfo));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
  
  #if !SILVERLIGHT
  [System.Serializable]
  #endif
  public partial class PvEMatchUserQuitNoti_args : Thrift.Protocol.TBase
  {
    private long _playerId;

    public Isset __isset;
    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public struct Isset {
      public bool playerId;
    }
    
    public long PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    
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

  #if !SILVERLIGHT
  [System.Serializable]
  #endif
  public partial class PvEMatchUserReadyNoti_args : Thrift.Protocol.TBase
  {
    private long _accountId;

    public Isset __isset;
    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public struct Isset {
      public bool accountId;
    }
    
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
  
  #if !SILVERLIGHT
  [System.Serializable]
  #endif
  public partial class PvEMatchUserUnReadyNoti_args : Thrift.Protocol.TBase
  {
    private long _accountId;

    public Isset __isset;
    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public struct Isset {
      public bool accountId;
    }
    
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

  #if !SILVERLIGHT
  [System.Serializable]
  #endif
  public partial class PvEMatchStartNoti_args : Thrift.Protocol.TBase
  {
    private GameRoomConnectionInfo _connectionInfo;

    public Isset __isset;
    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public struct Isset {
      public bool connectionInfo;
    }
    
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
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
      if (ConnectionInfo != null && __isset.connectionInfo) {
        field.Name = "connectionInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ConnectionInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  public interface Iface {
    void PvEMatchUserJoinNoti(MatchUserInfo userInfo);
    void PvEMatchUserQuitNoti(long playerId);
    void PvEMatchUserReadyNoti(long accountId);
    void PvEMatchUserUnReadyNoti(long accountId);
    void PvEMatchStartNoti(GameRoomConnectionInfo connectionInfo);
  }
}
