using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

public class ThiefRpc {
  public interface Iface {
    StealResult Steal(long victimId, bool isBot, int place, string name);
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

    public IAsyncResult Begin_Steal(AsyncCallback callback, object state, long victimId, bool isBot, int place, string name)
    {
      return send_Steal(callback, state, victimId, isBot, place, name);
    }

    /// <summary>
    /// Waits for the request flush, then reads the reply synchronously from iprot_ on the calling
    /// thread.
    /// </summary>
    public Steal_result End_Steal(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Steal();
    }

    /// <summary>
    /// Blocks until the reply is read. A Hwal2Exception sent by the server is rethrown here rather
    /// than returned.
    /// </summary>
    public StealResult Steal(long victimId, bool isBot, int place, string name)
    {
      var asyncResult = Begin_Steal(null, null, victimId, isBot, place, name);
      return End_Steal(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: resultCallback receives either the Success value or the exception that
    /// stopped the call.
    /// </summary>
    public void Steal(long victimId, bool isBot, int place, string name, Action<StealResult, Exception> resultCallback)
    {
      var callbacked = false;
      Steal_result result = null;
      Exception resultException = null;
      try
      {
        
        // Registered before the request is sent, so the registration exists even if sending
        // throws.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Steal_result));
        }
        
        Begin_Steal(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_Steal(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Steal_result), result, false, resultException);
            }
          
            // result is null whenever End_Steal threw. In that case the callback gets null with
            // the exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, victimId, isBot, place, name);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // The callbacked check keeps resultCallback from running twice. Examples are a failure
      // inside Begin_Steal after the async callback already fired, or an exception thrown by
      // resultCallback itself.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_Steal(AsyncCallback callback, object state, long victimId, bool isBot, int place, string name)
    {
      oprot_.WriteMessageBegin(new TMessage("Steal", TMessageType.Call, seqid_));
      Steal_args args = new Steal_args();
      args.VictimId = victimId;
      args.IsBot = isBot;
      args.Place = place;
      args.Name = name;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public Steal_result recv_Steal()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // Application-level failures arrive as an Exception message. The message end is consumed
      // before throwing, so the input stays aligned for the next reply.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Steal_result result = new Steal_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before ex, so a reply carrying both fields is treated as a success.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when the reply holds neither field. For example, if the handler returns null,
      // Steal_result.Write skips the null Success, and this client then throws MissingResult
      // instead of returning null.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Steal failed: unknown result");
    }

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["Steal"] = Steal_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Same dispatch rules as the notification processor: false only on IOException, and an error
    /// reply for unknown names.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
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

    /// <summary>
    /// Only Hwal2Exception is turned into a reply. Any other exception from the hook or the handler
    /// leaves this method before a reply is written and passes through Process, which catches only
    /// IOException.
    /// </summary>
    public void Steal_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Steal_args args = new Steal_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Steal_result result = new Steal_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.Steal(args.VictimId, args.IsBot, args.Place, args.Name);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes the request's seqid rather than inventing one.
      oprot.WriteMessageBegin(new TMessage("Steal", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  [Serializable]
  public class Steal_args : TBase
  {
    private long _victimId;
    private bool _isBot;
    private int _place;
    private string _name;

    public long VictimId
    {
      get
      {
        return _victimId;
      }
      set
      {
        __isset.victimId = true;
        this._victimId = value;
      }
    }

    public bool IsBot
    {
      get
      {
        return _isBot;
      }
      set
      {
        __isset.isBot = true;
        this._isBot = value;
      }
    }

    public int Place
    {
      get
      {
        return _place;
      }
      set
      {
        __isset.place = true;
        this._place = value;
      }
    }

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool victimId;
      public bool isBot;
      public bool place;
      public bool name;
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
              VictimId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              IsBot = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Place = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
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
      TStruct struc = new TStruct("Steal_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.victimId) {
        field.Name = "victimId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(VictimId);
        oprot.WriteFieldEnd();
      }
      if (__isset.isBot) {
        field.Name = "isBot";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsBot);
        oprot.WriteFieldEnd();
      }
      if (__isset.place) {
        field.Name = "place";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Place);
        oprot.WriteFieldEnd();
      }
      // Name needs a non-null value as well as its set flag. The three value-type fields need only
      // the flag.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class Steal_result : TBase, IPacketResponseGetter
  {
    private StealResult _success;
    private Hwal2Exception _ex;

    public StealResult Success
    {
      get
      {
        return _success;
      }
      set
      {
        __isset.success = true;
        this._success = value;
      }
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
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Success is a reference type, so its default is null.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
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
              // A fresh instance per read, so a repeated field 1 replaces the earlier one.
              Success = new StealResult();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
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
      TStruct struc = new TStruct("Steal_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success and Ex are mutually exclusive on the wire. If the success flag is set, Ex is never
      // written even when it is set too. A set-but-null Success writes no field at all.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
