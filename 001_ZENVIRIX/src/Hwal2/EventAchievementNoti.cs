using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

namespace Hwal2
{
  public class EventAchievementNoti {
    public interface Iface {
      void EventReflesh(EventResult result);
    }

    public class Client : IDisposable, Iface {
      protected IPacketRecorder returnHooker_;
      protected IPacketReplayServer replayer_;

      /// <summary>
      /// The same protocol object serves both input and output.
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

      public IAsyncResult Begin_EventReflesh(AsyncCallback callback, object state, EventResult result)
      {
        return send_EventReflesh(callback, state, result);
      }

      public void EventReflesh(EventResult result)
      {
        // Returns once the flush has begun; a oneway call has no reply to wait for.
        Begin_EventReflesh(null, null, result);
      }

      public IAsyncResult send_EventReflesh(AsyncCallback callback, object state, EventResult result)
      {
        // Oneway message: the receiver writes no reply, so nothing is read back here and seqid_ is
        // sent as it stands.
        oprot_.WriteMessageBegin(new TMessage("EventReflesh", TMessageType.Oneway, seqid_));
        EventReflesh_args args = new EventReflesh_args();
        args.Result = result;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

    }
    public class Processor : TProcessor {
      public Processor(Iface iface, IPacketRecorder a_hook = null) {
        iface_ = iface;
        ihook_ = a_hook;
        // The key must equal the message name the client writes.
        processMap_["EventReflesh"] = EventReflesh_Process;
      }

      private Iface iface_;
      private IPacketRecorder ihook_;
      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      public bool Process(TProtocol iprot, TProtocol oprot) {
        try {
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // Skip the unread argument struct and its message end so the next message starts
            // aligned, then answer with an UnknownMethod exception under the caller's sequence id.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // True keeps the connection being served after an unknown method.
            return true;
          }
          fn(msg.SeqID, iprot, oprot);
        } catch (IOException) {
          return false;
        }
        return true;
      }

      public void EventReflesh_Process(int seqid, TProtocol iprot, TProtocol oprot) {
        EventReflesh_args args = new EventReflesh_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        // The hook sees the decoded arguments before the handler runs; nothing is written to oprot
        // for this oneway call.
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.EventReflesh(args.Result);
      }

      /// <summary>
      /// Sends already decoded arguments straight to the handler, bypassing both the protocol read
      /// and the hook.
      /// </summary>
      public void InvokeBack_EventReflesh_args(EventReflesh_args a_arg) {
        iface_.EventReflesh(a_arg.Result);
      }

    }

    [Serializable]
    public class EventReflesh_args : TBase
    {
      private EventResult _result;

      public EventResult Result
      {
        get
        {
          return _result;
        }
        set
        {
          // Setting null still marks the field as set; Write omits it anyway, since it needs both
          // a value and the flag.
          __isset.result = true;
          this._result = value;
        }
      }

      public Isset __isset;
      public struct Isset {
        public bool result;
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
              // Field 1 of any other type is skipped, leaving Result unset; unknown ids are
              // skipped as well.
              if (field.Type == TType.Struct) {
                Result = new EventResult();
                Result.Read(iprot);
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
        TStruct struc = new TStruct("EventReflesh_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Result != null && __isset.result) {
          field.Name = "result";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Result.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

  }

}
