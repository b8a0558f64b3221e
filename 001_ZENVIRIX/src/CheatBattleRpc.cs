using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Client, server dispatcher and wire structs for five battle commands that share the same
/// request/reply shape.
/// </summary>
public class CheatBattleRpc {
  /// <summary>
  /// Every call returns nothing; failures surface only as exceptions.
  /// </summary>
  public interface Iface {
    void SendCheatBattleImmortal(int whom, bool onImmortal);
    void SendCheatBattleEnd(int type);
    void SendCheatBattleUseSkillResource(int whom, bool onSkillUseResource);
    void SendCheatBattleWithOutTimeOut();
    void SendCheatBattleSetUserGauge(int whom, int type);
  }

  /// <summary>
  /// Writes requests to oprot_ and reads replies from iprot_; the optional recorder and replay
  /// server receive copies of responses and handlers.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses the same protocol object for input and output.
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
    /// Both protocols are disposed only on the first call; later calls do nothing because the flag
    /// is set unconditionally.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          // When built with the single-protocol constructor, iprot_ and oprot_ are the same
          // object, so it receives Dispose twice.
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

    /// <summary>
    /// Starts the request by writing it and beginning the flush; the reply is read only in the
    /// matching End call.
    /// </summary>
    public IAsyncResult Begin_SendCheatBattleImmortal(AsyncCallback callback, object state, int whom, bool onImmortal)
    {
      return send_SendCheatBattleImmortal(callback, state, whom, onImmortal);
    }

    /// <summary>
    /// Completes the flush, then reads the reply synchronously from iprot_.
    /// </summary>
    public SendCheatBattleImmortal_result End_SendCheatBattleImmortal(IAsyncResult asyncResult)
    {
      // EndFlush runs before the null check, so even a null asyncResult reaches the transport;
      // only afterwards does a null skip reading the reply.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendCheatBattleImmortal();
    }

    /// <summary>
    /// Blocking form: passes no callback and waits in End for both the flush and the reply.
    /// </summary>
    public void SendCheatBattleImmortal(int whom, bool onImmortal)
    {
      var asyncResult = Begin_SendCheatBattleImmortal(null, null, whom, onImmortal);
      End_SendCheatBattleImmortal(asyncResult);
    }

    /// <summary>
    /// Callback form: resultCallback is invoked exactly once, with null on success or the exception
    /// that occurred.
    /// </summary>
    public void SendCheatBattleImmortal(int whom, bool onImmortal, Action<Exception> resultCallback)
    {
      // Stays false while the flush callback has not run. The final check uses it so an exception
      // raised while sending is reported once, not again after the callback has already reported
      // it.
      var callbacked = false;
      SendCheatBattleImmortal_result result = null;
      Exception resultException = null;
      try
      {
        
        // Registered before anything is sent, so a replayed response for this result type already
        // has a handler waiting.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatBattleImmortal_result));
        }
        
        Begin_SendCheatBattleImmortal(
          (ar) => {
            // Set first so the outer check knows the callback path has taken over reporting.
            callbacked = true;
            try
            {
              result = End_SendCheatBattleImmortal(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The hooker sees every completion, failed ones included; on failure result is still
            // null and resultException carries the error.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendCheatBattleImmortal_result), result, true, resultException);
            }
          
            // On success this receives null; callers tell success from failure only by whether the
            // argument is null.
            resultCallback(resultException);
            return;
          }, 
          null, whom, onImmortal);
      }
      catch(Exception e)
      {
        // Covers failures while registering or writing the request, before any flush callback
        // exists.
        resultException = e;
      }

      // Reached only when Begin itself threw before the flush callback ran; the callback path has
      // already invoked resultCallback.
      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    /// <summary>
    /// The whole message is written to the protocol before BeginFlush, so the flush sends it
    /// complete.
    /// </summary>
    public IAsyncResult send_SendCheatBattleImmortal(AsyncCallback callback, object state, int whom, bool onImmortal)
    {
      // The sequence id is whatever seqid_ holds; nothing in this client changes it between calls.
      oprot_.WriteMessageBegin(new TMessage("SendCheatBattleImmortal", TMessageType.Call, seqid_));
      SendCheatBattleImmortal_args args = new SendCheatBattleImmortal_args();
      args.Whom = whom;
      args.OnImmortal = onImmortal;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // The state object is handed back unchanged in the IAsyncResult.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatBattleImmortal_result recv_SendCheatBattleImmortal()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // A server-side failure arrives as an Exception message. The message end is read before
      // throwing so the input stream stays aligned for the next reply.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatBattleImmortal_result result = new SendCheatBattleImmortal_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A declared Hwal2Exception comes back inside a normal reply and is rethrown here, so
      // callers see it as if the call had thrown.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Same request pattern as SendCheatBattleImmortal, carrying only type.
    /// </summary>
    public IAsyncResult Begin_SendCheatBattleEnd(AsyncCallback callback, object state, int type)
    {
      return send_SendCheatBattleEnd(callback, state, type);
    }

    public SendCheatBattleEnd_result End_SendCheatBattleEnd(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendCheatBattleEnd();
    }

    public void SendCheatBattleEnd(int type)
    {
      var asyncResult = Begin_SendCheatBattleEnd(null, null, type);
      End_SendCheatBattleEnd(asyncResult);
    }

    /// <summary>
    /// Same single-report rule as the other callback forms: the callback path or the outer check
    /// reports, never both.
    /// </summary>
    public void SendCheatBattleEnd(int type, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SendCheatBattleEnd_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatBattleEnd_result));
        }
        
        Begin_SendCheatBattleEnd(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SendCheatBattleEnd(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendCheatBattleEnd_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, type);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SendCheatBattleEnd(AsyncCallback callback, object state, int type)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatBattleEnd", TMessageType.Call, seqid_));
      SendCheatBattleEnd_args args = new SendCheatBattleEnd_args();
      args.Type = type;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatBattleEnd_result recv_SendCheatBattleEnd()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatBattleEnd_result result = new SendCheatBattleEnd_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Same request pattern, carrying whom and onSkillUseResource.
    /// </summary>
    public IAsyncResult Begin_SendCheatBattleUseSkillResource(AsyncCallback callback, object state, int whom, bool onSkillUseResource)
    {
      return send_SendCheatBattleUseSkillResource(callback, state, whom, onSkillUseResource);
    }

    public SendCheatBattleUseSkillResource_result End_SendCheatBattleUseSkillResource(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendCheatBattleUseSkillResource();
    }

    public void SendCheatBattleUseSkillResource(int whom, bool onSkillUseResource)
    {
      var asyncResult = Begin_SendCheatBattleUseSkillResource(null, null, whom, onSkillUseResource);
      End_SendCheatBattleUseSkillResource(asyncResult);
    }

    public void SendCheatBattleUseSkillResource(int whom, bool onSkillUseResource, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SendCheatBattleUseSkillResource_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatBattleUseSkillResource_result));
        }
        
        Begin_SendCheatBattleUseSkillResource(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SendCheatBattleUseSkillResource(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendCheatBattleUseSkillResource_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, whom, onSkillUseResource);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SendCheatBattleUseSkillResource(AsyncCallback callback, object state, int whom, bool onSkillUseResource)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatBattleUseSkillResource", TMessageType.Call, seqid_));
      SendCheatBattleUseSkillResource_args args = new SendCheatBattleUseSkillResource_args();
      args.Whom = whom;
      args.OnSkillUseResource = onSkillUseResource;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatBattleUseSkillResource_result recv_SendCheatBattleUseSkillResource()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatBattleUseSkillResource_result result = new SendCheatBattleUseSkillResource_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Sends an empty argument struct; only the method name distinguishes this request.
    /// </summary>
    public IAsyncResult Begin_SendCheatBattleWithOutTimeOut(AsyncCallback callback, object state)
    {
      return send_SendCheatBattleWithOutTimeOut(callback, state);
    }

    public SendCheatBattleWithOutTimeOut_result End_SendCheatBattleWithOutTimeOut(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendCheatBattleWithOutTimeOut();
    }

    public void SendCheatBattleWithOutTimeOut()
    {
      var asyncResult = Begin_SendCheatBattleWithOutTimeOut(null, null);
      End_SendCheatBattleWithOutTimeOut(asyncResult);
    }

    /// <summary>
    /// Same single-report rule as the other callback forms.
    /// </summary>
    public void SendCheatBattleWithOutTimeOut(Action<Exception> resultCallback)
    {
      var callbacked = false;
      SendCheatBattleWithOutTimeOut_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatBattleWithOutTimeOut_result));
        }
        
        Begin_SendCheatBattleWithOutTimeOut(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SendCheatBattleWithOutTimeOut(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendCheatBattleWithOutTimeOut_result), result, true, resultException);
            }
          
            resultCallback(resultException);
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
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SendCheatBattleWithOutTimeOut(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatBattleWithOutTimeOut", TMessageType.Call, seqid_));
      SendCheatBattleWithOutTimeOut_args args = new SendCheatBattleWithOutTimeOut_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatBattleWithOutTimeOut_result recv_SendCheatBattleWithOutTimeOut()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatBattleWithOutTimeOut_result result = new SendCheatBattleWithOutTimeOut_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Same request pattern, carrying whom and type, both as 32-bit integers.
    /// </summary>
    public IAsyncResult Begin_SendCheatBattleSetUserGauge(AsyncCallback callback, object state, int whom, int type)
    {
      return send_SendCheatBattleSetUserGauge(callback, state, whom, type);
    }

    public SendCheatBattleSetUserGauge_result End_SendCheatBattleSetUserGauge(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendCheatBattleSetUserGauge();
    }

    public void SendCheatBattleSetUserGauge(int whom, int type)
    {
      var asyncResult = Begin_SendCheatBattleSetUserGauge(null, null, whom, type);
      End_SendCheatBattleSetUserGauge(asyncResult);
    }

    public void SendCheatBattleSetUserGauge(int whom, int type, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SendCheatBattleSetUserGauge_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatBattleSetUserGauge_result));
        }
        
        Begin_SendCheatBattleSetUserGauge(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SendCheatBattleSetUserGauge(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendCheatBattleSetUserGauge_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, whom, type);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SendCheatBattleSetUserGauge(AsyncCallback callback, object state, int whom, int type)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatBattleSetUserGauge", TMessageType.Call, seqid_));
      SendCheatBattleSetUserGauge_args args = new SendCheatBattleSetUserGauge_args();
      args.Whom = whom;
      args.Type = type;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatBattleSetUserGauge_result recv_SendCheatBattleSetUserGauge()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatBattleSetUserGauge_result result = new SendCheatBattleSetUserGauge_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Dispatches incoming calls by method name to Iface and writes the reply on the same connection.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // Keys must match the names the client writes in WriteMessageBegin exactly, or calls are
      // answered with UnknownMethod.
      processMap_["SendCheatBattleImmortal"] = SendCheatBattleImmortal_Process;
      processMap_["SendCheatBattleEnd"] = SendCheatBattleEnd_Process;
      processMap_["SendCheatBattleUseSkillResource"] = SendCheatBattleUseSkillResource_Process;
      processMap_["SendCheatBattleWithOutTimeOut"] = SendCheatBattleWithOutTimeOut_Process;
      processMap_["SendCheatBattleSetUserGauge"] = SendCheatBattleSetUserGauge_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null for an unknown name, which the next check turns into an
        // UnknownMethod reply.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread argument struct and message end must be consumed first, or the next message
          // would be parsed from the middle of this one.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply reuses the incoming sequence id so the caller can match it to its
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

    public void SendCheatBattleImmortal_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendCheatBattleImmortal_args args = new SendCheatBattleImmortal_args();
      // Arguments and the message end are fully read before the handler runs, so the handler never
      // sees a half-read stream.
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendCheatBattleImmortal_result result = new SendCheatBattleImmortal_result();
      try {
        // The hook receives the decoded arguments before the handler, even though a reply follows.
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatBattleImmortal(args.Whom, args.OnImmortal);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // A reply is always written, even though the method returns nothing; the client's recv step
      // blocks until it arrives.
      oprot.WriteMessageBegin(new TMessage("SendCheatBattleImmortal", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatBattleEnd_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendCheatBattleEnd_args args = new SendCheatBattleEnd_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendCheatBattleEnd_result result = new SendCheatBattleEnd_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatBattleEnd(args.Type);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatBattleEnd", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatBattleUseSkillResource_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendCheatBattleUseSkillResource_args args = new SendCheatBattleUseSkillResource_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendCheatBattleUseSkillResource_result result = new SendCheatBattleUseSkillResource_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatBattleUseSkillResource(args.Whom, args.OnSkillUseResource);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatBattleUseSkillResource", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatBattleWithOutTimeOut_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendCheatBattleWithOutTimeOut_args args = new SendCheatBattleWithOutTimeOut_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendCheatBattleWithOutTimeOut_result result = new SendCheatBattleWithOutTimeOut_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatBattleWithOutTimeOut();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatBattleWithOutTimeOut", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendCheatBattleSetUserGauge_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendCheatBattleSetUserGauge_args args = new SendCheatBattleSetUserGauge_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendCheatBattleSetUserGauge_result result = new SendCheatBattleSetUserGauge_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendCheatBattleSetUserGauge(args.Whom, args.Type);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatBattleSetUserGauge", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Field ids 1 and 2 are the wire contract with the peer; renaming is safe, renumbering is not.
  /// </summary>
  [Serializable]
  public class SendCheatBattleImmortal_args : TBase
  {
    private int _whom;
    private bool _onImmortal;

    public int Whom
    {
      get
      {
        return _whom;
      }
      set
      {
        // Assigning the property, even to 0, marks the field as set; Write sends only set fields.
        __isset.whom = true;
        this._whom = value;
      }
    }

    public bool OnImmortal
    {
      get
      {
        return _onImmortal;
      }
      set
      {
        __isset.onImmortal = true;
        this._onImmortal = value;
      }
    }

    /// <summary>
    /// Tracks which fields were assigned, since 0 and false cannot be told apart from unset values.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool whom;
      public bool onImmortal;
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
            // A field whose wire type does not match is skipped rather than rejected, so the
            // property stays unset.
            if (field.Type == TType.I32) {
              Whom = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              OnImmortal = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field ids are skipped, so a peer sending extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SendCheatBattleImmortal_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A field never assigned is left off the wire entirely, and the receiver keeps its own
      // default for it.
      if (__isset.whom) {
        field.Name = "whom";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Whom);
        oprot.WriteFieldEnd();
      }
      if (__isset.onImmortal) {
        field.Name = "onImmortal";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(OnImmortal);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Holds only an optional Hwal2Exception under field id 1.
  /// </summary>
  [Serializable]
  public class SendCheatBattleImmortal_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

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
    /// These calls return nothing, so the success value is always null and its default is reported
    /// as 0.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Always null, since no method here has a return value.
    /// </summary>
    public object GetSuccess()
    {
      return null;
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
              // A fresh exception object is created and filled from the stream; marking it set
              // here is what makes recv rethrow it.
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
      TStruct struc = new TStruct("SendCheatBattleImmortal_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.ex) {
        // Setting Ex to null still marks it as set, but nothing is written, so the receiver sees
        // no exception.
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 1;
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
  public class SendCheatBattleEnd_args : TBase
  {
    private int _type;

    public int Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool type;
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
            if (field.Type == TType.I32) {
              Type = iprot.ReadI32();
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
      TStruct struc = new TStruct("SendCheatBattleEnd_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Type);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class SendCheatBattleEnd_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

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

    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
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
      TStruct struc = new TStruct("SendCheatBattleEnd_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 1;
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
  public class SendCheatBattleUseSkillResource_args : TBase
  {
    private int _whom;
    private bool _onSkillUseResource;

    public int Whom
    {
      get
      {
        return _whom;
      }
      set
      {
        __isset.whom = true;
        this._whom = value;
      }
    }

    public bool OnSkillUseResource
    {
      get
      {
        return _onSkillUseResource;
      }
      set
      {
        __isset.onSkillUseResource = true;
        this._onSkillUseResource = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool whom;
      public bool onSkillUseResource;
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
            if (field.Type == TType.I32) {
              Whom = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              OnSkillUseResource = iprot.ReadBool();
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
      TStruct struc = new TStruct("SendCheatBattleUseSkillResource_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.whom) {
        field.Name = "whom";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Whom);
        oprot.WriteFieldEnd();
      }
      if (__isset.onSkillUseResource) {
        field.Name = "onSkillUseResource";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(OnSkillUseResource);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class SendCheatBattleUseSkillResource_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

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

    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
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
      TStruct struc = new TStruct("SendCheatBattleUseSkillResource_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// No fields, so there is no Isset tracking.
  /// </summary>
  [Serializable]
  public class SendCheatBattleWithOutTimeOut_args : TBase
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
          // Every incoming field is skipped; nothing is stored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SendCheatBattleWithOutTimeOut_args");
      oprot.WriteStructBegin(struc);
      // This call has no arguments, so the struct on the wire is only a field stop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class SendCheatBattleWithOutTimeOut_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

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

    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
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
      TStruct struc = new TStruct("SendCheatBattleWithOutTimeOut_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ex.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Both fields are 32-bit integers under ids 1 and 2; reading checks the type of each
  /// independently.
  /// </summary>
  [Serializable]
  public class SendCheatBattleSetUserGauge_args : TBase
  {
    private int _whom;
    private int _type;

    public int Whom
    {
      get
      {
        return _whom;
      }
      set
      {
        __isset.whom = true;
        this._whom = value;
      }
    }

    public int Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool whom;
      public bool type;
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
            if (field.Type == TType.I32) {
              Whom = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A type field arriving as anything other than I32 is skipped and stays unset.
            if (field.Type == TType.I32) {
              Type = iprot.ReadI32();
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
      TStruct struc = new TStruct("SendCheatBattleSetUserGauge_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.whom) {
        field.Name = "whom";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Whom);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Type);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class SendCheatBattleSetUserGauge_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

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

    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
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
      TStruct struc = new TStruct("SendCheatBattleSetUserGauge_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          field.ID = 1;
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
