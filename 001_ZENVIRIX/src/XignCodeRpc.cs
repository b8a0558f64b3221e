using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

public class XignCodeRpc {
  public interface Iface {
    string GetXigncodeCookieEncSeed();
    bool IsValidXigncodeCookieFastWithDecSeed(string cookie);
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

    public IAsyncResult Begin_GetXigncodeCookieEncSeed(AsyncCallback callback, object state)
    {
      return send_GetXigncodeCookieEncSeed(callback, state);
    }

    public GetXigncodeCookieEncSeed_result End_GetXigncodeCookieEncSeed(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetXigncodeCookieEncSeed();
    }

    public string GetXigncodeCookieEncSeed()
    {
      var asyncResult = Begin_GetXigncodeCookieEncSeed(null, null);
      return End_GetXigncodeCookieEncSeed(asyncResult).Success;
    }

    public void GetXigncodeCookieEncSeed(Action<string, Exception> resultCallback)
    {
      var callbacked = false;
      GetXigncodeCookieEncSeed_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetXigncodeCookieEncSeed_result));
        }
        
        Begin_GetXigncodeCookieEncSeed(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetXigncodeCookieEncSeed(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetXigncodeCookieEncSeed_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_GetXigncodeCookieEncSeed(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetXigncodeCookieEncSeed", TMessageType.Call, seqid_));
      GetXigncodeCookieEncSeed_args args = new GetXigncodeCookieEncSeed_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetXigncodeCookieEncSeed_result recv_GetXigncodeCookieEncSeed()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetXigncodeCookieEncSeed_result result = new GetXigncodeCookieEncSeed_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetXigncodeCookieEncSeed failed: unknown result");
    }

    public IAsyncResult Begin_IsValidXigncodeCookieFastWithDecSeed(AsyncCallback callback, object state, string cookie)
    {
      return send_IsValidXigncodeCookieFastWithDecSeed(callback, state, cookie);
    }

    public IsValidXigncodeCookieFastWithDecSeed_result End_IsValidXigncodeCookieFastWithDecSeed(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_IsValidXigncodeCookieFastWithDecSeed();
    }

    public bool IsValidXigncodeCookieFastWithDecSeed(string cookie)
    {
      var asyncResult = Begin_IsValidXigncodeCookieFastWithDecSeed(null, null, cookie);
      return End_IsValidXigncodeCookieFastWithDecSeed(asyncResult).Success;
    }

    public void IsValidXigncodeCookieFastWithDecSeed(string cookie, Action<bool, Exception> resultCallback)
    {
      var callbacked = false;
      IsValidXigncodeCookieFastWithDecSeed_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(IsValidXigncodeCookieFastWithDecSeed_result));
        }
        
        Begin_IsValidXigncodeCookieFastWithDecSeed(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_IsValidXigncodeCookieFastWithDecSeed(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(IsValidXigncodeCookieFastWithDecSeed_result), result, false, resultException);
            }
          
            resultCallback(result == null ? default(bool) : result.Success, resultException);
            return;
          }, 
          null, cookie);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_IsValidXigncodeCookieFastWithDecSeed(AsyncCallback callback, object state, string cookie)
    {
      oprot_.WriteMessageBegin(new TMessage("IsValidXigncodeCookieFastWithDecSeed", TMessageType.Call, seqid_));
      IsValidXigncodeCookieFastWithDecSeed_args args = new IsValidXigncodeCookieFastWithDecSeed_args();
      args.Cookie = cookie;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IsValidXigncodeCookieFastWithDecSeed_result recv_IsValidXigncodeCookieFastWithDecSeed()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      IsValidXigncodeCookieFastWithDecSeed_result result = new IsValidXigncodeCookieFastWithDecSeed_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "IsValidXigncodeCookieFastWithDecSeed failed: unknown result");
    }

  }
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["GetXigncodeCookieEncSeed"] = GetXigncodeCookieEncSeed_Process;
      processMap_["IsValidXigncodeCookieFastWithDecSeed"] = IsValidXigncodeCookieFastWithDecSeed_Process;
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

    public void GetXigncodeCookieEncSeed_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetXigncodeCookieEncSeed_args args = new GetXigncodeCookieEncSeed_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetXigncodeCookieEncSeed_result result = new GetXigncodeCookieEncSeed_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetXigncodeCookieEncSeed();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetXigncodeCookieEncSeed", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void IsValidXigncodeCookieFastWithDecSeed_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      IsValidXigncodeCookieFastWithDecSeed_args args = new IsValidXigncodeCookieFastWithDecSeed_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      IsValidXigncodeCookieFastWithDecSeed_result result = new IsValidXigncodeCookieFastWithDecSeed_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.IsValidXigncodeCookieFastWithDecSeed(args.Cookie);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("IsValidXigncodeCookieFastWithDecSeed", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  [Serializable]
  public class GetXigncodeCookieEncSeed_args : TBase
  {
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetXigncodeCookieEncSeed_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class GetXigncodeCookieEncSeed_result : TBase, IPacketResponseGetter
  {
    private string _success;
    private Hwal2Exception _ex;

    public string Success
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
            if (field.Type == TType.String) {
              Success = iprot.ReadString();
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
      TStruct struc = new TStruct("GetXigncodeCookieEncSeed_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Success);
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

  [Serializable]
  public class IsValidXigncodeCookieFastWithDecSeed_args : TBase
  {
    private string _cookie;

    public string Cookie
    {
      get
      {
        return _cookie;
      }
      set
      {
        __isset.cookie = true;
        this._cookie = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool cookie;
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
            if (field.Type == TType.String) {
              Cookie = iprot.ReadString();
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
      TStruct struc = new TStruct("IsValidXigncodeCookieFastWithDecSeed_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Cookie != null && __isset.cookie) {
        field.Name = "cookie";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Cookie);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class IsValidXigncodeCookieFastWithDecSeed_result : TBase, IPacketResponseGetter
  {
    private bool _success;
    private Hwal2Exception _ex;

    public bool Success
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

    public object GetSuccessTypeDefault()
    {
      return default(bool);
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
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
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
      TStruct struc = new TStruct("IsValidXigncodeCookieFastWithDecSeed_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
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
