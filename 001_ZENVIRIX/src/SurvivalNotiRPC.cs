/*
 * Carries six one-way survival-match notifications over Thrift. Client turns each call into a
 * named Oneway message and starts an asynchronous flush. Processor reads the message name, finds
 * the handler in a name-to-handler map, decodes the matching argument class and passes its values
 * to an Iface implementation. Each argument class records assigned fields in an Isset struct, and
 * its Read and Write must agree on field ids, declared types and payload encoding, because several
 * values travel as byte blobs made by ThriftSerialization.Serializer rather than as native Thrift
 * structs. No method on either side waits for or writes a reply.
 */
using System;
using System.Collections.Generic;

public class SurvivalNotiRPC
{
  /// <summary>
  /// Sending side that implements Iface, so callers can invoke a remote peer as if it were a local
  /// handler; every send method writes through oprot_, while iprot_ is only exposed and disposed.
  /// </summary>
  public class Client : IDisposable, SurvivalNotiRPC.Iface
  {
    protected IPacketRecorder returnHooker_;
    
    protected IPacketReplayServer replayer_;
    
    public Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler)
    {
    }
    
    /// <summary>
    /// Stores the hooks and protocols as given without checks; a null output protocol surfaces only
    /// as a NullReferenceException on the first send.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      this.returnHooker_ = a_hooker;
      
      this.replayer_ = a_handler;
      
      this.iprot_ = iprot;
      
      this.oprot_ = oprot;
    }
    protected Thrift.Protocol.TProtocol iprot_;
    public Thrift.Protocol.TProtocol InputProtocol
    {
      get
      {
        return this.iprot_;
      }
    }
    protected Thrift.Protocol.TProtocol oprot_;
    public Thrift.Protocol.TProtocol OutputProtocol
    {
      get
      {
        return this.oprot_;
      }
    }
    /// <summary>
    /// Stamped unchanged into every outgoing message header; Oneway messages get no response that
    /// would need matching against it.
    /// </summary>
    protected int seqid_;
    private bool _IsDisposed;
    public void Dispose()
    {
      this.Dispose(true);
    }
    /// <summary>
    /// The disposed flag is set even when disposing is false, so any later call, managed or not,
    /// skips releasing the protocols.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!this._IsDisposed)
      {
        if (disposing)
        {
          if (this.iprot_ != null)
          {
            ((IDisposable) this.iprot_).Dispose();
          }
          if (this.oprot_ != null)
          {
            ((IDisposable) this.oprot_).Dispose();
          }
        }
      }
      this._IsDisposed = true;
      return;
    }
    /// <summary>
    /// The returned handle is the transport's flush handle, so completion is observed only through
    /// it or the optional callback.
    /// </summary>
    public IAsyncResult Begin_SurviveMatchComplete(AsyncCallback callback, object state, List<vt_Profile> matchUsers, SurviveRoomConnectionInfo cInfo)
    {
      return this.send_SurviveMatchComplete(callback, state, matchUsers, cInfo);
    }
    /// <summary>
    /// Passes no callback and drops the handle, so this returns once the flush has been started,
    /// not finished; exceptions from the write steps still reach the caller because they run before
    /// BeginFlush.
    /// </summary>
    public void SurviveMatchComplete(List<vt_Profile> matchUsers, SurviveRoomConnectionInfo cInfo)
    {
      IAsyncResult asyncResult = this.Begin_SurviveMatchComplete(null, null, matchUsers, cInfo);
      {
        return;
      }
    }
    /// <summary>
    /// Order matters: message header, then the argument struct, then the message end, and only then
    /// the flush, so the peer's Processor can read the name before the body. Both arguments go into
    /// the args object; a null list or null cInfo is left out of the message by Write.
    /// </summary>
    public IAsyncResult send_SurviveMatchComplete(AsyncCallback callback, object state, List<vt_Profile> matchUsers, SurviveRoomConnectionInfo cInfo)
    {
      this.oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SurviveMatchComplete", Thrift.Protocol.TMessageType.Oneway, this.seqid_));
      SurvivalNotiRPC.SurviveMatchComplete_args args = new SurvivalNotiRPC.SurviveMatchComplete_args();
      args.MatchUsers = matchUsers;
      args.CInfo = cInfo;
      args.Write(this.oprot_);
      this.oprot_.WriteMessageEnd();
      return this.oprot_.Transport.BeginFlush(callback, state);
    }
    public IAsyncResult Begin_SurviveUserMatchJoin(AsyncCallback callback, object state, vt_Profile matchUser)
    {
      return this.send_SurviveUserMatchJoin(callback, state, matchUser);
    }
    public void SurviveUserMatchJoin(vt_Profile matchUser)
    {
      IAsyncResult asyncResult = this.Begin_SurviveUserMatchJoin(null, null, matchUser);
      {
        return;
      }
    }
    /// <summary>
    /// The single profile is sent as a serialized byte blob inside the args struct, not as a native
    /// Thrift struct.
    /// </summary>
    public IAsyncResult send_SurviveUserMatchJoin(AsyncCallback callback, object state, vt_Profile matchUser)
    {
      this.oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SurviveUserMatchJoin", Thrift.Protocol.TMessageType.Oneway, this.seqid_));
      SurvivalNotiRPC.SurviveUserMatchJoin_args args = new SurvivalNotiRPC.SurviveUserMatchJoin_args();
      args.MatchUser = matchUser;
      args.Write(this.oprot_);
      this.oprot_.WriteMessageEnd();
      return this.oprot_.Transport.BeginFlush(callback, state);
    }
    public IAsyncResult Begin_SurviveUserMatchOut(AsyncCallback callback, object state, long playerId)
    {
      return this.send_SurviveUserMatchOut(callback, state, playerId);
    }
    public void SurviveUserMatchOut(long playerId)
    {
      IAsyncResult asyncResult = this.Begin_SurviveUserMatchOut(null, null, playerId);
      {
        return;
      }
    }
    /// <summary>
    /// Assigning PlayerId sets its isset flag, and Write checks only that flag, so a playerId of 0
    /// is still sent.
    /// </summary>
    public IAsyncResult send_SurviveUserMatchOut(AsyncCallback callback, object state, long playerId)
    {
      this.oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SurviveUserMatchOut", Thrift.Protocol.TMessageType.Oneway, this.seqid_));
      SurvivalNotiRPC.SurviveUserMatchOut_args args = new SurvivalNotiRPC.SurviveUserMatchOut_args();
      args.PlayerId = playerId;
      args.Write(this.oprot_);
      this.oprot_.WriteMessageEnd();
      return this.oprot_.Transport.BeginFlush(callback, state);
    }
    public IAsyncResult Begin_SurviveUserMatchExpired(AsyncCallback callback, object state)
    {
      return this.send_SurviveUserMatchExpired(callback, state);
    }
    public void SurviveUserMatchExpired()
    {
      IAsyncResult asyncResult = this.Begin_SurviveUserMatchExpired(null, null);
      {
        return;
      }
    }
    /// <summary>
    /// The args struct has no fields, so the body is just an empty struct with a stop marker.
    /// </summary>
    public IAsyncResult send_SurviveUserMatchExpired(AsyncCallback callback, object state)
    {
      this.oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SurviveUserMatchExpired", Thrift.Protocol.TMessageType.Oneway, this.seqid_));
      SurvivalNotiRPC.SurviveUserMatchExpired_args args = new SurvivalNotiRPC.SurviveUserMatchExpired_args();
      args.Write(this.oprot_);
      this.oprot_.WriteMessageEnd();
      return this.oprot_.Transport.BeginFlush(callback, state);
    }
    public IAsyncResult Begin_SurviveUserMatchCountDownFirst(AsyncCallback callback, object state, DateTime startDate)
    {
      return this.send_SurviveUserMatchCountDownFirst(callback, state, startDate);
    }
    public void SurviveUserMatchCountDownFirst(DateTime startDate)
    {
      IAsyncResult asyncResult = this.Begin_SurviveUserMatchCountDownFirst(null, null, startDate);
      {
        return;
      }
    }
    /// <summary>
    /// A startDate equal to default(DateTime) is dropped by Write even though it was assigned, so
    /// the receiver's handler gets default(DateTime) with the isset flag false.
    /// </summary>
    public IAsyncResult send_SurviveUserMatchCountDownFirst(AsyncCallback callback, object state, DateTime startDate)
    {
      this.oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SurviveUserMatchCountDownFirst", Thrift.Protocol.TMessageType.Oneway, this.seqid_));
      SurvivalNotiRPC.SurviveUserMatchCountDownFirst_args args = new SurvivalNotiRPC.SurviveUserMatchCountDownFirst_args();
      args.StartDate = startDate;
      args.Write(this.oprot_);
      this.oprot_.WriteMessageEnd();
      return this.oprot_.Transport.BeginFlush(callback, state);
    }
    public IAsyncResult Begin_SurviveUserMatchCountDownSecond(AsyncCallback callback, object state)
    {
      return this.send_SurviveUserMatchCountDownSecond(callback, state);
    }
    public void SurviveUserMatchCountDownSecond()
    {
      IAsyncResult asyncResult = this.Begin_SurviveUserMatchCountDownSecond(null, null);
      {
        return;
      }
    }
    /// <summary>
    /// Same shape as the expired notification: an empty argument struct and no reply.
    /// </summary>
    public IAsyncResult send_SurviveUserMatchCountDownSecond(AsyncCallback callback, object state)
    {
      this.oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SurviveUserMatchCountDownSecond", Thrift.Protocol.TMessageType.Oneway, this.seqid_));
      SurvivalNotiRPC.SurviveUserMatchCountDownSecond_args args = new SurvivalNotiRPC.SurviveUserMatchCountDownSecond_args();
      args.Write(this.oprot_);
      this.oprot_.WriteMessageEnd();
      return this.oprot_.Transport.BeginFlush(callback, state);
    }
  }
  /// <summary>
  /// Receiving side: maps each method name that Client writes to a handler that decodes the
  /// arguments, lets the optional recorder see them, and calls the Iface implementation.
  /// </summary>
  public class Processor : Thrift.TProcessor
  {
    /// <summary>
    /// Keys must match the exact names Client puts in message headers; a message whose name has no
    /// entry falls into the unknown-method branch of Process.
    /// </summary>
    public Processor(SurvivalNotiRPC.Iface iface, IPacketRecorder a_hook = null)
    {
      this.iface_ = iface;
      this.ihook_ = a_hook;
      this.processMap_["SurviveMatchComplete"] = this.SurviveMatchComplete_Process;
      this.processMap_["SurviveUserMatchJoin"] = this.SurviveUserMatchJoin_Process;
      this.processMap_["SurviveUserMatchOut"] = this.SurviveUserMatchOut_Process;
      this.processMap_["SurviveUserMatchExpired"] = this.SurviveUserMatchExpired_Process;
      this.processMap_["SurviveUserMatchCountDownFirst"] = this.SurviveUserMatchCountDownFirst_Process;
      this.processMap_["SurviveUserMatchCountDownSecond"] = this.SurviveUserMatchCountDownSecond_Process;
    }
    private SurvivalNotiRPC.Iface iface_;
    private IPacketRecorder ihook_;
    /// <summary>
    /// Filled only by the constructor; Process reads it for every incoming message.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();
    /// <summary>
    /// Handles exactly one message per call and returns false only on an IOException, which callers
    /// can take as the end of the connection; any other exception propagates.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try
      {
        Thrift.Protocol.TMessage tMessage = iprot.ReadMessageBegin();
        ProcessFunction processFunction;
        // TryGetValue leaves processFunction null for an unknown name, which selects the else
        // branch.
        this.processMap_.TryGetValue(tMessage.Name, out processFunction);
        if (processFunction != null)
        {
          processFunction(tMessage.SeqID, iprot, oprot);
        }
        else
        {
          // The unread body is skipped and the message closed first so the input stream stays
          // aligned for the next message.
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + tMessage.Name + "'");
          // The error goes back as an Exception message with the incoming name and seqid, and is
          // flushed synchronously before Process returns.
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(tMessage.Name, Thrift.Protocol.TMessageType.Exception, tMessage.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
        }
      }
      catch (System.IO.IOException)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Reads the whole argument struct and ends the message before any callback, so the input
    /// stream is already positioned for the next message. The recorder sees the decoded args before
    /// the handler runs, and nothing is written to oprot because the call is one-way.
    /// </summary>
    public void SurviveMatchComplete_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SurvivalNotiRPC.SurviveMatchComplete_args args = new SurvivalNotiRPC.SurviveMatchComplete_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      this.iface_.SurviveMatchComplete(args.MatchUsers, args.CInfo);
    }
    /// <summary>
    /// Calls the handler straight from an already decoded args object, without touching any
    /// protocol and without notifying the recorder.
    /// </summary>
    public void InvokeBack_SurviveMatchComplete_args(SurvivalNotiRPC.SurviveMatchComplete_args a_arg)
    {
      this.iface_.SurviveMatchComplete(a_arg.MatchUsers, a_arg.CInfo);
    }
    public void SurviveUserMatchJoin_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SurvivalNotiRPC.SurviveUserMatchJoin_args args = new SurvivalNotiRPC.SurviveUserMatchJoin_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      this.iface_.SurviveUserMatchJoin(args.MatchUser);
    }
    public void InvokeBack_SurviveUserMatchJoin_args(SurvivalNotiRPC.SurviveUserMatchJoin_args a_arg)
    {
      this.iface_.SurviveUserMatchJoin(a_arg.MatchUser);
    }
    /// <summary>
    /// A missing or mistyped field leaves PlayerId at 0, and the handler is still called with that
    /// value.
    /// </summary>
    public void SurviveUserMatchOut_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SurvivalNotiRPC.SurviveUserMatchOut_args args = new SurvivalNotiRPC.SurviveUserMatchOut_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      this.iface_.SurviveUserMatchOut(args.PlayerId);
    }
    public void InvokeBack_SurviveUserMatchOut_args(SurvivalNotiRPC.SurviveUserMatchOut_args a_arg)
    {
      this.iface_.SurviveUserMatchOut(a_arg.PlayerId);
    }
    public void SurviveUserMatchExpired_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SurvivalNotiRPC.SurviveUserMatchExpired_args args = new SurvivalNotiRPC.SurviveUserMatchExpired_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      this.iface_.SurviveUserMatchExpired();
    }
    public void InvokeBack_SurviveUserMatchExpired_args(SurvivalNotiRPC.SurviveUserMatchExpired_args a_arg)
    {
      this.iface_.SurviveUserMatchExpired();
    }
    /// <summary>
    /// If the field was absent or dropped by the sender, the handler receives default(DateTime).
    /// </summary>
    public void SurviveUserMatchCountDownFirst_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SurvivalNotiRPC.SurviveUserMatchCountDownFirst_args args = new SurvivalNotiRPC.SurviveUserMatchCountDownFirst_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      this.iface_.SurviveUserMatchCountDownFirst(args.StartDate);
    }
    public void InvokeBack_SurviveUserMatchCountDownFirst_args(SurvivalNotiRPC.SurviveUserMatchCountDownFirst_args a_arg)
    {
      this.iface_.SurviveUserMatchCountDownFirst(a_arg.StartDate);
    }
    public void SurviveUserMatchCountDownSecond_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SurvivalNotiRPC.SurviveUserMatchCountDownSecond_args args = new SurvivalNotiRPC.SurviveUserMatchCountDownSecond_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      this.iface_.SurviveUserMatchCountDownSecond();
    }
    public void InvokeBack_SurviveUserMatchCountDownSecond_args(SurvivalNotiRPC.SurviveUserMatchCountDownSecond_args a_arg)
    {
      this.iface_.SurviveUserMatchCountDownSecond();
    }
    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
  }
  /// <summary>
  /// Argument struct for the match-complete notification: field 1 is the profile list, field 2 the
  /// connection info.
  /// </summary>
  public class SurviveMatchComplete_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private List<vt_Profile> _matchUsers;
    public List<vt_Profile> MatchUsers
    {
      get
      {
        return this._matchUsers;
      }
      set
      {
        // The flag is set even when value is null; Write checks both the flag and null before
        // emitting the field.
        this.__isset.matchUsers = true;
        this._matchUsers = value;
      }
    }
    private SurviveRoomConnectionInfo _cInfo;
    public SurviveRoomConnectionInfo CInfo
    {
      get
      {
        return this._cInfo;
      }
      set
      {
        this.__isset.cInfo = true;
        this._cInfo = value;
      }
    }
    /// <summary>
    /// Records which properties were assigned, through the setters or through Read, so Write can
    /// omit the rest.
    /// </summary>
    public struct Isset
    {
      public bool matchUsers;
      public bool cInfo;
    }
    public SurvivalNotiRPC.SurviveMatchComplete_args.Isset __isset;
    /// <summary>
    /// Loops over fields until the stop marker; each known id is taken only when its wire type
    /// matches, and everything else is skipped so unknown or mismatched fields never break
    /// decoding.
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField tField = iprot.ReadFieldBegin();
        if (tField.Type == Thrift.Protocol.TType.Stop)
        {
          break;
        }
        switch (tField.ID)
        {
          case 1:
            if (tField.Type == Thrift.Protocol.TType.List)
            {
              // A new list replaces any earlier one, so if field 1 appears twice only the last
              // copy is kept.
              this.MatchUsers = new List<vt_Profile>();
              Thrift.Protocol.TList tList = iprot.ReadListBegin();
              int i = 0;
              while (i < tList.Count)
              {
                // The element count comes from the list header, but each element is read as a
                // binary blob and deserialized, without checking the element type the header
                // declares. For a header with count 3, exactly three blobs are read.
                vt_Profile item = ThriftSerialization.Serializer.Deserialize<vt_Profile>(iprot.ReadBinary());
                this.MatchUsers.Add(item);
                i++;
              }
              iprot.ReadListEnd();
            }
            else
            {
              // On a type mismatch the field is consumed but MatchUsers stays unset, so the
              // handler receives null.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
            }
            break;
          case 2:
            if (tField.Type == Thrift.Protocol.TType.Struct)
            {
              // Unlike the profiles, the connection info is decoded by its own Read as a native
              // Thrift struct.
              this.CInfo = new SurviveRoomConnectionInfo();
              this.CInfo.Read(iprot);
            }
            else
            {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
            }
            break;
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SurviveMatchComplete_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
      // An empty list is still written, with a count of 0, and decodes back to an empty, non-null
      // list.
      if (this.MatchUsers != null && this.__isset.matchUsers)
      {
        field.Name = "matchUsers";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header declares Struct elements, while each element is actually written as a
        // serialized byte blob; Read depends on exactly this pairing.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.MatchUsers.Count));
        using (List<vt_Profile>.Enumerator matchUserEnumerator = this.MatchUsers.GetEnumerator())
        {
          while (matchUserEnumerator.MoveNext())
          {
            vt_Profile current = matchUserEnumerator.Current;
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(current));
          }
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.CInfo != null && this.__isset.cInfo)
      {
        field.Name = "cInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        this.CInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
  /// <summary>
  /// Argument struct carrying one profile as field 1.
  /// </summary>
  public class SurviveUserMatchJoin_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private vt_Profile _matchUser;
    public vt_Profile MatchUser
    {
      get
      {
        return this._matchUser;
      }
      set
      {
        this.__isset.matchUser = true;
        this._matchUser = value;
      }
    }
    public struct Isset
    {
      public bool matchUser;
    }
    public SurvivalNotiRPC.SurviveUserMatchJoin_args.Isset __isset;
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField tField = iprot.ReadFieldBegin();
        if (tField.Type == Thrift.Protocol.TType.Stop)
        {
          break;
        }
        short id = tField.ID;
        if (id != 1)
        {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
        }
        else
        {
          // The declared type must be Struct for the value to be taken, even though the payload is
          // a binary blob; this mirrors Write.
          if (tField.Type == Thrift.Protocol.TType.Struct)
          {
            this.MatchUser = ThriftSerialization.Serializer.Deserialize<vt_Profile>(iprot.ReadBinary());
          }
          else
          {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
          }
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SurviveUserMatchJoin_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
      if (this.MatchUser != null && this.__isset.matchUser)
      {
        field.Name = "matchUser";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The profile is serialized to bytes and written as binary under a field declared as
        // Struct.
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.MatchUser));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
  /// <summary>
  /// Argument struct carrying the player id as an i64 in field 1.
  /// </summary>
  public class SurviveUserMatchOut_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private long _playerId;
    public long PlayerId
    {
      get
      {
        return this._playerId;
      }
      set
      {
        this.__isset.playerId = true;
        this._playerId = value;
      }
    }
    public struct Isset
    {
      public bool playerId;
    }
    public SurvivalNotiRPC.SurviveUserMatchOut_args.Isset __isset;
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField tField = iprot.ReadFieldBegin();
        if (tField.Type == Thrift.Protocol.TType.Stop)
        {
          break;
        }
        short id = tField.ID;
        if (id != 1)
        {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
        }
        else
        {
          // Only an I64 field is accepted; any other type leaves PlayerId unset and at 0.
          if (tField.Type == Thrift.Protocol.TType.I64)
          {
            this.PlayerId = iprot.ReadI64();
          }
          else
          {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
          }
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SurviveUserMatchOut_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
      // Only the isset flag guards this field, so an assigned 0 is written, while an unassigned id
      // is omitted.
      if (this.__isset.playerId)
      {
        field.Name = "playerId";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
  /// <summary>
  /// Argument struct with no fields; Read consumes and ignores any fields a sender adds.
  /// </summary>
  public class SurviveUserMatchExpired_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField tField = iprot.ReadFieldBegin();
        if (tField.Type == Thrift.Protocol.TType.Stop)
        {
          break;
        }
        short id = tField.ID;
        // Every field is skipped by type, whatever its id.
        Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SurviveUserMatchExpired_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
  /// <summary>
  /// Argument struct carrying the countdown start time as a serialized blob in field 1.
  /// </summary>
  public class SurviveUserMatchCountDownFirst_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    private DateTime _startDate;
    public DateTime StartDate
    {
      get
      {
        return this._startDate;
      }
      set
      {
        this.__isset.startDate = true;
        this._startDate = value;
      }
    }
    public struct Isset
    {
      public bool startDate;
    }
    public SurvivalNotiRPC.SurviveUserMatchCountDownFirst_args.Isset __isset;
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField tField = iprot.ReadFieldBegin();
        if (tField.Type == Thrift.Protocol.TType.Stop)
        {
          break;
        }
        short id = tField.ID;
        if (id != 1)
        {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
        }
        else
        {
          if (tField.Type == Thrift.Protocol.TType.Struct)
          {
            // Like the profiles, the date is read as binary under a field declared as Struct and
            // deserialized by ThriftSerialization.Serializer.
            this.StartDate = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
          }
          else
          {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
          }
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SurviveUserMatchCountDownFirst_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
      // Both conditions must hold, so an assigned default(DateTime) is treated as unset and
      // omitted.
      if (this.StartDate != default(DateTime) && this.__isset.startDate)
      {
        field.Name = "startDate";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.StartDate));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
  /// <summary>
  /// Argument struct with no fields, handled like the expired-notification struct.
  /// </summary>
  public class SurviveUserMatchCountDownSecond_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField tField = iprot.ReadFieldBegin();
        if (tField.Type == Thrift.Protocol.TType.Stop)
        {
          break;
        }
        short id = tField.ID;
        Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    public void Write(Thrift.Protocol.TProtocol oprot)
    {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SurviveUserMatchCountDownSecond_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
  /// <summary>
  /// Handler contract: Processor calls these after decoding each message, and Client implements
  /// them to send; none return a value because every call is one-way.
  /// </summary>
  public interface Iface
  {
    void SurviveMatchComplete(List<vt_Profile> matchUsers, SurviveRoomConnectionInfo cInfo);
    void SurviveUserMatchJoin(vt_Profile matchUser);
    void SurviveUserMatchOut(long playerId);
    void SurviveUserMatchExpired();
    void SurviveUserMatchCountDownFirst(DateTime startDate);
    void SurviveUserMatchCountDownSecond();
  }
}
