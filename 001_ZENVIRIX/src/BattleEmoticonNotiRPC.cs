/*
 * Sends and receives a one-way battle emoticon notice over Thrift. The client packs a sender id
 * and an emoticon id into a BattleEmoticonBroadcast_args struct, writes it as a Oneway message and
 * starts an asynchronous flush; it reads nothing back. On the receiving side, Processor reads the
 * message name and looks up its handler in processMap_. That handler decodes the same args struct,
 * passes it to the optional recorder hook and then to the Iface implementation. Both sides depend
 * on the struct's field ids 1 and 2 and on its Isset flags, which decide which fields are put on
 * the wire.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
public class BattleEmoticonNotiRPC {

  public interface Iface  {
    void BattleEmoticonBroadcast(long sender, int emoticonId);
  }

  /// <summary>
  /// Keeps the protocols it writes to and reads from. The single-protocol constructor passes the
  /// same object as both input and output.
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
    /// Each protocol is cast to IDisposable and disposed only on the Dispose() path, not when
    /// disposing is false. _IsDisposed is set either way, so a later call skips the disposal block.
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



    public System.IAsyncResult Begin_BattleEmoticonBroadcast(System.AsyncCallback callback, object state, long sender, int emoticonId)
    {
      return send_BattleEmoticonBroadcast(callback, state, sender, emoticonId);
    }



    /// <summary>
    /// The message is fire-and-forget: the flush is started with no callback, and the method
    /// returns without reading anything, because a Oneway message has no reply.
    /// </summary>
    public void BattleEmoticonBroadcast(long sender, int emoticonId)
    {
      System.IAsyncResult asyncResult = Begin_BattleEmoticonBroadcast(null, null, sender, emoticonId);

    }

    /// <summary>
    /// The whole message (begin marker, args struct, end marker) is written to the output protocol
    /// before BeginFlush starts. The returned IAsyncResult belongs to the transport's flush, not to
    /// any reply.
    /// </summary>
    public System.IAsyncResult send_BattleEmoticonBroadcast(System.AsyncCallback callback, object state, long sender, int emoticonId)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BattleEmoticonBroadcast", Thrift.Protocol.TMessageType.Oneway, seqid_));
      BattleEmoticonNotiRPC.BattleEmoticonBroadcast_args args = new BattleEmoticonNotiRPC.BattleEmoticonBroadcast_args();
      args.Sender = sender;
      args.EmoticonId = emoticonId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  /// <summary>
  /// Dispatches incoming messages by name through processMap_. The constructor fills that map with
  /// the single handler this service has.
  /// </summary>
  public class Processor : Thrift.TProcessor
  {
    private IPacketRecorder ihook_;
    public   Processor( BattleEmoticonNotiRPC.Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["BattleEmoticonBroadcast"] = BattleEmoticonBroadcast_Process;
    }

    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    private Iface iface_;
    protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only when an IOException escapes reading or handling. Any other exception
    /// propagates out of Process to its caller.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try
      {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        // For an unknown name, the payload struct is skipped and the message end is read, so the
        // input stays aligned on the next message. An UnknownMethod exception is then written back
        // under the incoming sequence id. For example, a message named Foo gets an Exception-type
        // reply named Foo with the text "Invalid method name: 'Foo'". True is still returned.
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
    /// The args are fully decoded and the message end is read before anything else runs. The hook
    /// therefore sees the complete struct before Iface is called. No reply is written, which
    /// matches the Oneway type the client sends.
    /// </summary>
    public void BattleEmoticonBroadcast_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      BattleEmoticonNotiRPC.BattleEmoticonBroadcast_args args = new BattleEmoticonNotiRPC.BattleEmoticonBroadcast_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
        ihook_.OnRecvOnewayHooked(args);
      iface_.BattleEmoticonBroadcast(args.Sender, args.EmoticonId);
    }

    /// <summary>
    /// Calls Iface directly from an args struct the caller already holds. It reads nothing from a
    /// protocol and does not call the hook.
    /// </summary>
    public void InvokeBack_BattleEmoticonBroadcast_args( BattleEmoticonNotiRPC.BattleEmoticonBroadcast_args a_arg )
    {
      iface_.BattleEmoticonBroadcast( a_arg.Sender, a_arg.EmoticonId);
    }

  }


  /// <summary>
  /// Each setter also raises its Isset flag, and Write emits only the fields whose flag is up. A
  /// field that was never assigned is therefore left off the wire rather than sent as zero.
  /// </summary>
  public class BattleEmoticonBroadcast_args : Thrift.Protocol.TBase
  {
    private long _sender;
    private int _emoticonId;

    public long Sender
    {
      get
      {
        return _sender;
      }
      set
      {
        __isset.sender = true;
        this._sender = value;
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
      public bool sender;
      public bool emoticonId;
    }

    /// <summary>
    /// Loops until a Stop field arrives. A field whose id and type both match goes through its
    /// setter, which raises its flag. A known id with the wrong type, or an unknown id, is skipped.
    /// For example, id 2 arriving as I64 is skipped, so EmoticonId stays 0 and emoticonId stays
    /// false.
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
            Sender = iprot.ReadI64();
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
      // A single TField is reused for every field, with its name, type and id overwritten before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.sender) {
        field.Name = "sender";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Sender);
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
      // The Stop marker is written even when no field was set, and Read depends on it to leave its
      // loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
