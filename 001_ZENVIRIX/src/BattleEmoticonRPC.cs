/*
 * Carries the battle emoticon as a Thrift request and reply. The client sends a Call message with
 * a player id and an emoticon id, then reads a BattleEmoticonBroadcast_result whose only field is
 * an optional Hwal2Exception. The synchronous and callback forms both send through Begin_ and read
 * the reply through End_, which calls recv_. recv_ throws either a TApplicationException or the
 * result's Ex, so a normal return means the server reported no error. Processor decodes the args
 * and lets the optional recorder hook see them before calling Iface. It then writes a Reply, in
 * which a caught Hwal2Exception travels as data.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
public class BattleEmoticonRPC {

  public interface Iface  {
    void BattleEmoticonBroadcast(long playerId, int emoticonId);
  }

  /// <summary>
  /// Keeps the input and output protocols; the single-protocol constructor uses one object for
  /// both. The recorder and the replay handler are consulted only by the callback form of
  /// BattleEmoticonBroadcast.
  /// </summary>
  public class Client : System.IDisposable    , Iface
  {
    protected   IPacketRecorder returnHooker_;
    protected   IPacketReplayServer replayer_;

    public   Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler)
    {
    }


    public   Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    protected int seqid_;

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

    #region " IDisposable Support "
    private bool _IsDisposed;

    // This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Disposal is limited to the Dispose() path; _IsDisposed is set either way, so a later call
    /// skips the block.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        // Free inner transport&protocol when object is manually disposed. Do not need to do so when finalized by GC.
        if (disposing)
        {
          if (iprot_ != null)
          {
            ((System.IDisposable)iprot_).Dispose();
          }
          if (oprot_ != null)
          {
            ((System.IDisposable)oprot_).Dispose();
          }
        }
      }
      _IsDisposed = true;
    }
    #endregion



    public System.IAsyncResult Begin_BattleEmoticonBroadcast(System.AsyncCallback callback, object state, long playerId, int emoticonId)
    {
      return send_BattleEmoticonBroadcast(callback, state, playerId, emoticonId);
    }


    /// <summary>
    /// Finishes the flush that Begin_ started, then reads the reply message from the input protocol
    /// through recv_. A server error surfaces here as a thrown exception.
    /// </summary>
    public BattleEmoticonRPC.BattleEmoticonBroadcast_result End_BattleEmoticonBroadcast(System.IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_BattleEmoticonBroadcast();
    }



    /// <summary>
    /// The returned result is discarded because the call carries no value. End_ still runs, so a
    /// Hwal2Exception or TApplicationException from the server is thrown to the caller.
    /// </summary>
    public void BattleEmoticonBroadcast(long playerId, int emoticonId)
    {
      System.IAsyncResult asyncResult = Begin_BattleEmoticonBroadcast(null, null, playerId, emoticonId);
      End_BattleEmoticonBroadcast(asyncResult);

    }

    /// <summary>
    /// Completion is reported through resultCallback, which receives null on success or the
    /// exception. If a replay handler is set, it is registered with the callback and the result
    /// type before anything is sent.
    /// </summary>
    public void BattleEmoticonBroadcast(long playerId, int emoticonId, System.Action<System.Exception> resultCallback)
    {
      bool callbacked = false;
      BattleEmoticonRPC.BattleEmoticonBroadcast_result result = null;
      System.Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(BattleEmoticonRPC.BattleEmoticonBroadcast_result));
        Begin_BattleEmoticonBroadcast(
          ar => {
            try {
              result = End_BattleEmoticonBroadcast( ar );
              callbacked = true;
            }
            catch ( System.Exception e ) {
              resultException = e;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof( BattleEmoticonRPC.BattleEmoticonBroadcast_result ) , result, true, resultException);
            callbacked = true;
            resultCallback( resultException );
          } ,
          null,
          playerId,
          emoticonId
        );

      }
      catch (System.Exception e)
      {
        resultException = e;
      }
      // This covers exceptions thrown by the send itself, which happen before the completion
      // lambda runs. callbacked is set once the completion lambda has reached resultCallback.
      if (resultException != null && !callbacked)
        resultCallback(resultException);
    }

    /// <summary>
    /// Writes a Call message with the same struct layout as the one-way notice, then starts the
    /// flush. The matching Reply is read later by recv_ through End_.
    /// </summary>
    public System.IAsyncResult send_BattleEmoticonBroadcast(System.AsyncCallback callback, object state, long playerId, int emoticonId)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BattleEmoticonBroadcast", Thrift.Protocol.TMessageType.Call, seqid_));
      BattleEmoticonRPC.BattleEmoticonBroadcast_args args = new BattleEmoticonRPC.BattleEmoticonBroadcast_args();
      args.PlayerId = playerId;
      args.EmoticonId = emoticonId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// The server can report failure in two ways. A message of type Exception carries a
    /// TApplicationException, such as the UnknownMethod reply from Process. A normal reply can
    /// carry a result with Ex set, and that Hwal2Exception is thrown. ReadMessageEnd runs before
    /// either throw, leaving the input at a message boundary.
    /// </summary>
    public BattleEmoticonRPC.BattleEmoticonBroadcast_result recv_BattleEmoticonBroadcast()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read( iprot_ );
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattleEmoticonRPC.BattleEmoticonBroadcast_result result = new BattleEmoticonRPC.BattleEmoticonBroadcast_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Maps message names to handlers. The constructor registers the only one this service has.
  /// </summary>
  public class Processor : Thrift.TProcessor
  {
    private IPacketRecorder ihook_;
    public   Processor( BattleEmoticonRPC.Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["BattleEmoticonBroadcast"] = BattleEmoticonBroadcast_Process;
    }

    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    private Iface iface_;
    protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only when an IOException escapes; other exceptions propagate out. Unknown
    /// names get an UnknownMethod Exception reply after their payload is skipped, which keeps the
    /// input aligned.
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
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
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
    /// Writes and flushes a Reply under the request's seqid even when the handler threw a
    /// Hwal2Exception; that exception is carried in field 1 of the result. The hook receives the
    /// args inside the try, before Iface runs. Any other exception skips the reply and propagates
    /// into Process.
    /// </summary>
    public void BattleEmoticonBroadcast_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      BattleEmoticonRPC.BattleEmoticonBroadcast_args args = new BattleEmoticonRPC.BattleEmoticonBroadcast_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      BattleEmoticonRPC.BattleEmoticonBroadcast_result result = new BattleEmoticonRPC.BattleEmoticonBroadcast_result();
      try {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);
        iface_.BattleEmoticonBroadcast(args.PlayerId, args.EmoticonId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("BattleEmoticonBroadcast", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  /// <summary>
  /// Field ids 1 (playerId, I64) and 2 (emoticonId, I32) must match what Read expects. Each setter
  /// raises the Isset flag that Write checks.
  /// </summary>
  public class BattleEmoticonBroadcast_args : Thrift.Protocol.TBase
  {
    private long _playerId;
    private int _emoticonId;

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

    public int EmoticonId
    {
      get
      {
        return _emoticonId;
      }
      set
      {
        __isset.emoticonId = true;
        this._emoticonId = value;
      }
    }


    public Isset __isset;
    public struct Isset {
      public bool playerId;
      public bool emoticonId;
    }

    /// <summary>
    /// Fields whose id and type both match go through the setters and raise their flags. A
    /// mismatched type or an unknown id is skipped, so a missing field keeps its default of 0 and a
    /// false flag.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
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
            PlayerId = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
          case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            EmoticonId = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BattleEmoticonBroadcast_args");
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
      if (__isset.emoticonId) {
        field.Name = "emoticonId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EmoticonId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Carries no success value because the call returns nothing. GetSuccess returns null and
  /// GetSuccessTypeDefault returns a boxed int 0, so Ex is the only data carried.
  /// </summary>
  public class BattleEmoticonBroadcast_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    public object GetSuccessTypeDefault(){
      return 0;
    }
    public object GetSuccess ()
    {
      return null;
    }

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
    /// Field 1 is decoded only when it arrives as a Struct, into a new Hwal2Exception. Assigning Ex
    /// raises __isset.ex, which recv_ checks to decide whether to throw.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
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
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BattleEmoticonBroadcast_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      // Both the flag and a non-null Ex are required. Assigning Ex = null still raises the flag
      // but writes no field, so the reader sees no Ex.
      if (this.__isset.ex && this.Ex != null) {
        field.Name = "Ex";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is written even when the result is empty, which ends the reader's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
