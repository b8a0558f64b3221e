using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Oneway notification service: the client sends and never reads a reply, and the processor never
/// writes one.
/// </summary>
public class InGameMissionNotiRpc {
  public interface Iface {
    void OnAchieveInGameMission(List<c_InGameMission> missions);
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

    /// <summary>
    /// With the one-protocol constructor both fields hold the same object, so that object's Dispose
    /// is reached twice. The flag is set even when disposing is false.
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

    public IAsyncResult Begin_OnAchieveInGameMission(AsyncCallback callback, object state, List<c_InGameMission> missions)
    {
      return send_OnAchieveInGameMission(callback, state, missions);
    }

    /// <summary>
    /// Returns once the flush has begun. Nothing waits for it to finish, and nothing is read back.
    /// </summary>
    public void OnAchieveInGameMission(List<c_InGameMission> missions)
    {
      Begin_OnAchieveInGameMission(null, null, missions);
    }

    public IAsyncResult send_OnAchieveInGameMission(AsyncCallback callback, object state, List<c_InGameMission> missions)
    {
      oprot_.WriteMessageBegin(new TMessage("OnAchieveInGameMission", TMessageType.Oneway, seqid_));
      OnAchieveInGameMission_args args = new OnAchieveInGameMission_args();
      args.Missions = missions;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["OnAchieveInGameMission"] = OnAchieveInGameMission_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // A name missing from processMap_ leaves fn null instead of throwing.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unknown call's argument struct is consumed so the stream stays aligned for the
          // next message. The sender then gets an UnknownMethod exception message that echoes its
          // seqid.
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

    public void OnAchieveInGameMission_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnAchieveInGameMission_args args = new OnAchieveInGameMission_args();
      args.Read(iprot);
      // The message is fully consumed before the hook and the handler run, so a throwing handler
      // leaves the input at a message boundary.
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnAchieveInGameMission(args.Missions);
    }

    /// <summary>
    /// Calls the handler with args that are already decoded, bypassing the protocol and the
    /// recorder hook.
    /// </summary>
    public void InvokeBack_OnAchieveInGameMission_args(OnAchieveInGameMission_args a_arg) {
      iface_.OnAchieveInGameMission(a_arg.Missions);
    }

  }

  [Serializable]
  public class OnAchieveInGameMission_args : TBase
  {
    private List<c_InGameMission> _missions;

    public List<c_InGameMission> Missions
    {
      get
      {
        return _missions;
      }
      set
      {
        __isset.missions = true;
        this._missions = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool missions;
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
            if (field.Type == TType.List) {
              {
                // A list field replaces any earlier Missions. A received count of zero yields an
                // empty, non-null list.
                Missions = new List<c_InGameMission>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  c_InGameMission _elem1;
                  // Each element travels as a binary blob from ThriftSerialization.Serializer, not
                  // as an inline Thrift struct. Write uses the same pairing, so both sides must
                  // change together.
                  _elem1 = ThriftSerialization.Serializer.Deserialize<c_InGameMission>(iprot.ReadBinary());
                  Missions.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("OnAchieveInGameMission_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged null list writes no field, so the receiver's Missions stays null and unflagged.
      if (Missions != null && __isset.missions) {
        field.Name = "missions";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Missions.Count));
          foreach (c_InGameMission _iter2 in Missions)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
