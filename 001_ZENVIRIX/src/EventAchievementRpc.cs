using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift service definition with an Iface contract, a Client stub, a server Processor, and an
/// args/result struct per call. The method name strings in messages must match the Processor's
/// processMap_ keys.
/// </summary>
public class EventAchievementRpc {
  public interface Iface {
    List<vv_AchievementEvent> GetAchieveEventList(long eventId);
    long CompensateAchieveEvent(long evtid, int achieveId);
    List<vv_EventElement> GetEventList();
    EventResult ActionEvent(long eventId, string jsonParam);
    List<ShopProduct> GetEventProductDisplays(long eventId);
    List<vv_EventElement> GetEventBuffList();
  }

  /// <summary>
  /// Every call has three forms: a Begin/End pair, a blocking form, and a callback form. All of
  /// them write to oprot_ and read the reply from iprot_.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses one protocol for both directions. The recorder and replay handler are optional.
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
    /// With the one-protocol constructor, iprot_ and oprot_ are the same object, so that object
    /// receives Dispose twice.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!_IsDisposed) {
        if (disposing) {
          // The cast throws InvalidCastException if the protocol does not implement IDisposable.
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
    /// Writes the request and starts flushing it. The reply is read synchronously later, in
    /// End_GetAchieveEventList.
    /// </summary>
    public IAsyncResult Begin_GetAchieveEventList(AsyncCallback callback, object state, long eventId)
    {
      return send_GetAchieveEventList(callback, state, eventId);
    }

    public GetAchieveEventList_result End_GetAchieveEventList(IAsyncResult asyncResult)
    {
      // The flush must complete before the reply is read, so the request has fully left before any
      // response is expected.
      oprot_.Transport.EndFlush(asyncResult);
      // A null handle returns null without reading a reply.
      if (asyncResult == null) {
        return null;
      }

      return recv_GetAchieveEventList();
    }

    /// <summary>
    /// Blocking form. It runs Begin and End on the calling thread, and throws the server's
    /// Hwal2Exception or a TApplicationException instead of returning.
    /// </summary>
    public List<vv_AchievementEvent> GetAchieveEventList(long eventId)
    {
      var asyncResult = Begin_GetAchieveEventList(null, null, eventId);
      return End_GetAchieveEventList(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback runs once: from the flush completion, with a result or an
    /// exception, or from this method if Begin throws before that completion runs.
    /// </summary>
    public void GetAchieveEventList(long eventId, Action<List<vv_AchievementEvent>, Exception> resultCallback)
    {
      var callbacked = false;
      GetAchieveEventList_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replay handler is registered, keyed by the result type, before any request is
        // written.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetAchieveEventList_result));
        }
        
        Begin_GetAchieveEventList(
          (ar) => {
            // Set first so the check after the outer catch does not invoke resultCallback a second
            // time.
            callbacked = true;
            try
            {
              result = End_GetAchieveEventList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The recorder sees every response, failures included. On failure result may be null
            // and resultException is set.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetAchieveEventList_result), result, false, resultException);
            }
          
            // On failure the list passed is null and the exception is non-null.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, eventId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Reached with an exception only when Begin itself threw and the completion callback never
      // ran. Otherwise the callback already reported.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Writes the complete call message into oprot_, then starts an asynchronous flush. callback
    /// and state pass straight through to the transport.
    /// </summary>
    public IAsyncResult send_GetAchieveEventList(AsyncCallback callback, object state, long eventId)
    {
      oprot_.WriteMessageBegin(new TMessage("GetAchieveEventList", TMessageType.Call, seqid_));
      GetAchieveEventList_args args = new GetAchieveEventList_args();
      args.EventId = eventId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetAchieveEventList_result recv_GetAchieveEventList()
    {
      // A server-side failure comes back as an Exception message. ReadMessageEnd runs before the
      // throw so the input protocol is positioned at the next message.
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetAchieveEventList_result result = new GetAchieveEventList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before ex, so a reply carrying both is treated as success.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Neither field set: the server sent an empty result, for example when its Success list was
      // null and therefore not written.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetAchieveEventList failed: unknown result");
    }

    public IAsyncResult Begin_CompensateAchieveEvent(AsyncCallback callback, object state, long evtid, int achieveId)
    {
      return send_CompensateAchieveEvent(callback, state, evtid, achieveId);
    }

    /// <summary>
    /// Same flow as End_GetAchieveEventList. The Success of a null return cannot be read.
    /// </summary>
    public CompensateAchieveEvent_result End_CompensateAchieveEvent(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_CompensateAchieveEvent();
    }

    public long CompensateAchieveEvent(long evtid, int achieveId)
    {
      var asyncResult = Begin_CompensateAchieveEvent(null, null, evtid, achieveId);
      return End_CompensateAchieveEvent(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with a value-type result.
    /// </summary>
    public void CompensateAchieveEvent(long evtid, int achieveId, Action<long, Exception> resultCallback)
    {
      var callbacked = false;
      CompensateAchieveEvent_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(CompensateAchieveEvent_result));
        }
        
        Begin_CompensateAchieveEvent(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_CompensateAchieveEvent(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(CompensateAchieveEvent_result), result, false, resultException);
            }
          
            // On failure the callback receives 0 (default long). A 0 alone does not mean success,
            // so callers must check the exception.
            resultCallback(result == null ? default(long) : result.Success, resultException);
            return;
          }, 
          null, evtid, achieveId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(long) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_CompensateAchieveEvent(AsyncCallback callback, object state, long evtid, int achieveId)
    {
      // Both arguments are marked set by their property setters, so both are always written, even
      // when they are zero.
      oprot_.WriteMessageBegin(new TMessage("CompensateAchieveEvent", TMessageType.Call, seqid_));
      CompensateAchieveEvent_args args = new CompensateAchieveEvent_args();
      args.Evtid = evtid;
      args.AchieveId = achieveId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public CompensateAchieveEvent_result recv_CompensateAchieveEvent()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CompensateAchieveEvent_result result = new CompensateAchieveEvent_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "CompensateAchieveEvent failed: unknown result");
    }

    public IAsyncResult Begin_GetEventList(AsyncCallback callback, object state)
    {
      return send_GetEventList(callback, state);
    }

    public GetEventList_result End_GetEventList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetEventList();
    }

    public List<vv_EventElement> GetEventList()
    {
      var asyncResult = Begin_GetEventList(null, null);
      return End_GetEventList(asyncResult).Success;
    }

    /// <summary>
    /// Same single-callback rule as the other callback forms. This call has no arguments.
    /// </summary>
    public void GetEventList(Action<List<vv_EventElement>, Exception> resultCallback)
    {
      var callbacked = false;
      GetEventList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetEventList_result));
        }
        
        Begin_GetEventList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetEventList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetEventList_result), result, false, resultException);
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
    
    /// <summary>
    /// The args struct has no fields, so the message body holds only a stop marker.
    /// </summary>
    public IAsyncResult send_GetEventList(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetEventList", TMessageType.Call, seqid_));
      GetEventList_args args = new GetEventList_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetEventList_result recv_GetEventList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetEventList_result result = new GetEventList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetEventList failed: unknown result");
    }

    public IAsyncResult Begin_ActionEvent(AsyncCallback callback, object state, long eventId, string jsonParam)
    {
      return send_ActionEvent(callback, state, eventId, jsonParam);
    }

    public ActionEvent_result End_ActionEvent(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_ActionEvent();
    }

    public EventResult ActionEvent(long eventId, string jsonParam)
    {
      var asyncResult = Begin_ActionEvent(null, null, eventId, jsonParam);
      return End_ActionEvent(asyncResult).Success;
    }

    /// <summary>
    /// jsonParam is passed through as an opaque string and is not parsed here.
    /// </summary>
    public void ActionEvent(long eventId, string jsonParam, Action<EventResult, Exception> resultCallback)
    {
      var callbacked = false;
      ActionEvent_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(ActionEvent_result));
        }
        
        Begin_ActionEvent(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_ActionEvent(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(ActionEvent_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, eventId, jsonParam);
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
    
    public IAsyncResult send_ActionEvent(AsyncCallback callback, object state, long eventId, string jsonParam)
    {
      oprot_.WriteMessageBegin(new TMessage("ActionEvent", TMessageType.Call, seqid_));
      ActionEvent_args args = new ActionEvent_args();
      args.EventId = eventId;
      // Assigning null still marks jsonParam set, but ActionEvent_args.Write leaves out a null
      // string, so the server then sees JsonParam as null.
      args.JsonParam = jsonParam;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public ActionEvent_result recv_ActionEvent()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ActionEvent_result result = new ActionEvent_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ActionEvent failed: unknown result");
    }

    public IAsyncResult Begin_GetEventProductDisplays(AsyncCallback callback, object state, long eventId)
    {
      return send_GetEventProductDisplays(callback, state, eventId);
    }

    public GetEventProductDisplays_result End_GetEventProductDisplays(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetEventProductDisplays();
    }

    public List<ShopProduct> GetEventProductDisplays(long eventId)
    {
      var asyncResult = Begin_GetEventProductDisplays(null, null, eventId);
      return End_GetEventProductDisplays(asyncResult).Success;
    }

    public void GetEventProductDisplays(long eventId, Action<List<ShopProduct>, Exception> resultCallback)
    {
      var callbacked = false;
      GetEventProductDisplays_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetEventProductDisplays_result));
        }
        
        Begin_GetEventProductDisplays(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetEventProductDisplays(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetEventProductDisplays_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, eventId);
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
    
    public IAsyncResult send_GetEventProductDisplays(AsyncCallback callback, object state, long eventId)
    {
      oprot_.WriteMessageBegin(new TMessage("GetEventProductDisplays", TMessageType.Call, seqid_));
      GetEventProductDisplays_args args = new GetEventProductDisplays_args();
      args.EventId = eventId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetEventProductDisplays_result recv_GetEventProductDisplays()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetEventProductDisplays_result result = new GetEventProductDisplays_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetEventProductDisplays failed: unknown result");
    }

    public IAsyncResult Begin_GetEventBuffList(AsyncCallback callback, object state)
    {
      return send_GetEventBuffList(callback, state);
    }

    public GetEventBuffList_result End_GetEventBuffList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetEventBuffList();
    }

    public List<vv_EventElement> GetEventBuffList()
    {
      var asyncResult = Begin_GetEventBuffList(null, null);
      return End_GetEventBuffList(asyncResult).Success;
    }

    public void GetEventBuffList(Action<List<vv_EventElement>, Exception> resultCallback)
    {
      var callbacked = false;
      GetEventBuffList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetEventBuffList_result));
        }
        
        Begin_GetEventBuffList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetEventBuffList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetEventBuffList_result), result, false, resultException);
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
    
    public IAsyncResult send_GetEventBuffList(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetEventBuffList", TMessageType.Call, seqid_));
      GetEventBuffList_args args = new GetEventBuffList_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetEventBuffList_result recv_GetEventBuffList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetEventBuffList_result result = new GetEventBuffList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetEventBuffList failed: unknown result");
    }

  }
  /// <summary>
  /// Server-side dispatcher. It maps each incoming method name to a handler that reads the args,
  /// calls iface_, and writes a Reply.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// The recorder is optional. When present, it sees each call's args before the implementation
    /// runs.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["GetAchieveEventList"] = GetAchieveEventList_Process;
      processMap_["CompensateAchieveEvent"] = CompensateAchieveEvent_Process;
      processMap_["GetEventList"] = GetEventList_Process;
      processMap_["ActionEvent"] = ActionEvent_Process;
      processMap_["GetEventProductDisplays"] = GetEventProductDisplays_Process;
      processMap_["GetEventBuffList"] = GetEventBuffList_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException. Any other exception propagates to the caller of Process.
    /// An unknown method name still returns true, so the connection stays open.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null when the name is not registered.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread argument struct is skipped so the input stream stays aligned with the next
          // message before the error reply goes out.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply reuses the request's sequence id so the client can match it to its
          // call.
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
    /// Args and the message end are consumed before the implementation runs. Only Hwal2Exception
    /// becomes a reply. Any other exception escapes with no reply written.
    /// </summary>
    public void GetAchieveEventList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetAchieveEventList_args args = new GetAchieveEventList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetAchieveEventList_result result = new GetAchieveEventList_result();
      try {
        if (this.ihook_ != null)
        {
          // The recorder receives the args even when the implementation then throws.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetAchieveEventList(args.EventId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // Reply carries the caller's seqid.
      oprot.WriteMessageBegin(new TMessage("GetAchieveEventList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow as GetAchieveEventList_Process. A thrown Hwal2Exception leaves Success unset, so
    /// only Ex is sent.
    /// </summary>
    public void CompensateAchieveEvent_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CompensateAchieveEvent_args args = new CompensateAchieveEvent_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CompensateAchieveEvent_result result = new CompensateAchieveEvent_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.CompensateAchieveEvent(args.Evtid, args.AchieveId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("CompensateAchieveEvent", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetEventList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetEventList_args args = new GetEventList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetEventList_result result = new GetEventList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetEventList();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetEventList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void ActionEvent_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      ActionEvent_args args = new ActionEvent_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ActionEvent_result result = new ActionEvent_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // JsonParam may be null when the client did not send field 2.
        result.Success = iface_.ActionEvent(args.EventId, args.JsonParam);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("ActionEvent", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetEventProductDisplays_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetEventProductDisplays_args args = new GetEventProductDisplays_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetEventProductDisplays_result result = new GetEventProductDisplays_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetEventProductDisplays(args.EventId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetEventProductDisplays", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetEventBuffList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetEventBuffList_args args = new GetEventBuffList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetEventBuffList_result result = new GetEventBuffList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetEventBuffList();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetEventBuffList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Wire arguments for GetAchieveEventList.
  /// </summary>
  [Serializable]
  public class GetAchieveEventList_args : TBase
  {
    private long _eventId;

    public long EventId
    {
      get
      {
        return _eventId;
      }
      set
      {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool eventId;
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
              EventId = iprot.ReadI64();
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
      TStruct struc = new TStruct("GetAchieveEventList_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // eventId is written only if it was assigned. If it is absent, the server reads EventId as 0
      // with its isset flag false.
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(EventId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire result for GetAchieveEventList. Write emits at most one of success or ex, and success
  /// takes precedence.
  /// </summary>
  [Serializable]
  public class GetAchieveEventList_result : TBase, IPacketResponseGetter
  {
    private List<vv_AchievementEvent> _success;
    private Hwal2Exception _ex;

    public List<vv_AchievementEvent> Success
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
    /// Returns the value reported in place of Success when no result is available: null here, 0L
    /// for the long-valued call.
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
            if (field.Type == TType.List) {
              {
                // A list field with count 0 yields an empty, non-null list and marks success,
                // which is distinct from the field being absent.
                Success = new List<vv_AchievementEvent>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  vv_AchievementEvent _elem1;
                  // Each element is read as a binary blob decoded by ThriftSerialization, matching
                  // Write. The element type in the list header is not consulted.
                  _elem1 = ThriftSerialization.Serializer.Deserialize<vv_AchievementEvent>(iprot.ReadBinary());
                  Success.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Ex is decoded inline with its own Read, not from a blob.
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
      TStruct struc = new TStruct("GetAchieveEventList_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // If success is flagged but Success is null, no field is written. ex is not written either,
      // so the client raises MissingResult.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The list header declares Struct elements, but each element is written as a binary
            // blob. The reader above expects exactly this layout.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vv_AchievementEvent _iter2 in Success)
            {
              oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
            }
            oprot.WriteListEnd();
          }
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

  /// <summary>
  /// Wire arguments for CompensateAchieveEvent: an i64 event id and an i32 achievement id.
  /// </summary>
  [Serializable]
  public class CompensateAchieveEvent_args : TBase
  {
    private long _evtid;
    private int _achieveId;

    public long Evtid
    {
      get
      {
        return _evtid;
      }
      set
      {
        __isset.evtid = true;
        this._evtid = value;
      }
    }

    public int AchieveId
    {
      get
      {
        return _achieveId;
      }
      set
      {
        __isset.achieveId = true;
        this._achieveId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool evtid;
      public bool achieveId;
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
              Evtid = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              AchieveId = iprot.ReadI32();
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
      TStruct struc = new TStruct("CompensateAchieveEvent_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.evtid) {
        field.Name = "evtid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Evtid);
        oprot.WriteFieldEnd();
      }
      if (__isset.achieveId) {
        field.Name = "achieveId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AchieveId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire result with a long Success. Because it is a value type, any success value, 0 included, is
  /// written once flagged.
  /// </summary>
  [Serializable]
  public class CompensateAchieveEvent_result : TBase, IPacketResponseGetter
  {
    private long _success;
    private Hwal2Exception _ex;

    public long Success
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
      return default(long);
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
            if (field.Type == TType.I64) {
              Success = iprot.ReadI64();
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
      TStruct struc = new TStruct("CompensateAchieveEvent_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // No null check is needed for a long. Flagging success alone is enough to send it.
      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Success);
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

  /// <summary>
  /// No fields. Read skips whatever arrives, so extra fields from a peer are harmless.
  /// </summary>
  [Serializable]
  public class GetEventList_args : TBase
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
      TStruct struc = new TStruct("GetEventList_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same shape as GetAchieveEventList_result, with vv_EventElement items.
  /// </summary>
  [Serializable]
  public class GetEventList_result : TBase, IPacketResponseGetter
  {
    private List<vv_EventElement> _success;
    private Hwal2Exception _ex;

    public List<vv_EventElement> Success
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
            if (field.Type == TType.List) {
              {
                Success = new List<vv_EventElement>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
                {
                  vv_EventElement _elem3;
                  // Elements are ThriftSerialization blobs, as written at the matching loop in
                  // Write.
                  _elem3 = ThriftSerialization.Serializer.Deserialize<vv_EventElement>(iprot.ReadBinary());
                  Success.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("GetEventList_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vv_EventElement _iter4 in Success)
            {
              oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter4));
            }
            oprot.WriteListEnd();
          }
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

  /// <summary>
  /// Wire arguments for ActionEvent: an i64 event id and a string payload.
  /// </summary>
  [Serializable]
  public class ActionEvent_args : TBase
  {
    private long _eventId;
    private string _jsonParam;

    public long EventId
    {
      get
      {
        return _eventId;
      }
      set
      {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public string JsonParam
    {
      get
      {
        return _jsonParam;
      }
      set
      {
        __isset.jsonParam = true;
        this._jsonParam = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool eventId;
      public bool jsonParam;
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
              EventId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              JsonParam = iprot.ReadString();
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
      TStruct struc = new TStruct("ActionEvent_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(EventId);
        oprot.WriteFieldEnd();
      }
      // A null JsonParam is left out even when it was assigned.
      if (JsonParam != null && __isset.jsonParam) {
        field.Name = "jsonParam";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(JsonParam);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire result whose Success is a single EventResult struct.
  /// </summary>
  [Serializable]
  public class ActionEvent_result : TBase, IPacketResponseGetter
  {
    private EventResult _success;
    private Hwal2Exception _ex;

    public EventResult Success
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
            // EventResult is read inline with its own Read, unlike the vv_ list elements, which
            // travel as blobs.
            if (field.Type == TType.Struct) {
              Success = new EventResult();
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
      TStruct struc = new TStruct("ActionEvent_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        // A success flagged with a null EventResult writes nothing, so the client raises
        // MissingResult.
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

  /// <summary>
  /// Wire arguments for GetEventProductDisplays.
  /// </summary>
  [Serializable]
  public class GetEventProductDisplays_args : TBase
  {
    private long _eventId;

    public long EventId
    {
      get
      {
        return _eventId;
      }
      set
      {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool eventId;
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
              EventId = iprot.ReadI64();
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
      TStruct struc = new TStruct("GetEventProductDisplays_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(EventId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire result with a list of ShopProduct. Here the elements are real inline structs, not blobs.
  /// </summary>
  [Serializable]
  public class GetEventProductDisplays_result : TBase, IPacketResponseGetter
  {
    private List<ShopProduct> _success;
    private Hwal2Exception _ex;

    public List<ShopProduct> Success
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
            if (field.Type == TType.List) {
              {
                Success = new List<ShopProduct>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  ShopProduct _elem5;
                  // Each element is decoded in place with ShopProduct.Read. This must match the
                  // per-element Write in the Write loop.
                  _elem5 = new ShopProduct();
                  _elem5.Read(iprot);
                  Success.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("GetEventProductDisplays_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ShopProduct _iter6 in Success)
            {
              // Written inline, so the Struct element type in the list header matches the bytes
              // that follow.
              _iter6.Write(oprot);
            }
            oprot.WriteListEnd();
          }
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

  /// <summary>
  /// No fields. Only the stop marker is exchanged.
  /// </summary>
  [Serializable]
  public class GetEventBuffList_args : TBase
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
      TStruct struc = new TStruct("GetEventBuffList_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same shape as GetEventList_result. Elements are vv_EventElement blobs.
  /// </summary>
  [Serializable]
  public class GetEventBuffList_result : TBase, IPacketResponseGetter
  {
    private List<vv_EventElement> _success;
    private Hwal2Exception _ex;

    public List<vv_EventElement> Success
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
            if (field.Type == TType.List) {
              {
                Success = new List<vv_EventElement>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list7.Count; ++_i7)
                {
                  vv_EventElement _elem7;
                  // Blob decoding here must match ThriftSerialization.Serialize in the Write loop
                  // below.
                  _elem7 = ThriftSerialization.Serializer.Deserialize<vv_EventElement>(iprot.ReadBinary());
                  Success.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("GetEventBuffList_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // At most one field is written. A success flag with a null list produces an empty result on
      // the wire.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vv_EventElement _iter8 in Success)
            {
              oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter8));
            }
            oprot.WriteListEnd();
          }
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
