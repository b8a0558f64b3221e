using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Request-reply chat service. Each call is sent as TMessageType.Call and answered with a Reply.
/// Service failures come back as a Hwal2Exception inside the result struct; protocol-level failures
/// arrive as TApplicationException.
/// </summary>
public class ChatRpc {
  public interface Iface {
    ChatLoginResult ChatLogin();
    void TestSystemMessage();
    int EnterChatChannel(int channelNo);
    void LeaveChatChannel();
    void SendChatMessage(ChatMessage message);
    void SendGuildMessage(GuildMessage message);
    List<GuildMessage> GetGuildBoard(int offset, int length);
  }

  /// <summary>
  /// Every method comes in Begin_/End_, blocking and callback forms. recv_ reads whichever reply
  /// arrives next and never compares seqids, so replies must come back in the order the calls were
  /// sent.
  /// </summary>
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
    /// Protocols are disposed only when disposing is true. _IsDisposed then turns every later call
    /// into a no-op.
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

    public IAsyncResult Begin_ChatLogin(AsyncCallback callback, object state)
    {
      return send_ChatLogin(callback, state);
    }

    /// <summary>
    /// The request flush is ended first. A null asyncResult then returns null without reading a
    /// reply. Otherwise the reply is read synchronously from iprot_.
    /// </summary>
    public ChatLogin_result End_ChatLogin(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_ChatLogin();
    }

    /// <summary>
    /// Blocking form. TApplicationException and Hwal2Exception from recv_ reach the caller
    /// unchanged.
    /// </summary>
    public ChatLoginResult ChatLogin()
    {
      var asyncResult = Begin_ChatLogin(null, null);
      return End_ChatLogin(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback receives either the Success value or the exception. Failures
    /// raised before the async callback runs are reported through the same callback.
    /// </summary>
    public void ChatLogin(Action<ChatLoginResult, Exception> resultCallback)
    {
      var callbacked = false;
      ChatLogin_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replay handler is registered with the callback and the result type before anything
        // is sent.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(ChatLogin_result));
        }
        
        Begin_ChatLogin(
          (ar) => {
            // Set first, so that if this lambda throws during a synchronous completion, the outer
            // catch does not call resultCallback a second time.
            callbacked = true;
            try
            {
              result = End_ChatLogin(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // The recorder gets the result type, the raw result and any exception. The bool is
              // false for calls that return a value and true for void calls.
              this.returnHooker_.OnRecvResponseHooked(typeof(ChatLogin_result), result, false, resultException);
            }
          
            // After a failure result is null, so the callback gets null for the value alongside
            // the exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Covers exceptions thrown before the async callback ran, such as while registering the
      // replay handler or writing the request.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Builds the request, an empty ChatLogin_args, and starts the flush. Nothing is read here.
    /// </summary>
    public IAsyncResult send_ChatLogin(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("ChatLogin", TMessageType.Call, seqid_));
      ChatLogin_args args = new ChatLogin_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// An Exception-type reply is read as TApplicationException, and its message end is consumed
    /// before the throw so the stream stays aligned.
    /// </summary>
    public ChatLogin_result recv_ChatLogin()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ChatLogin_result result = new ChatLogin_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before Ex, so a reply carrying both counts as success. A reply with
      // neither becomes a MissingResult error.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ChatLogin failed: unknown result");
    }

    public IAsyncResult Begin_TestSystemMessage(AsyncCallback callback, object state)
    {
      return send_TestSystemMessage(callback, state);
    }

    public TestSystemMessage_result End_TestSystemMessage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_TestSystemMessage();
    }

    /// <summary>
    /// Void call. Only exceptions carry information back to the caller.
    /// </summary>
    public void TestSystemMessage()
    {
      var asyncResult = Begin_TestSystemMessage(null, null);
      End_TestSystemMessage(asyncResult);
    }

    /// <summary>
    /// Same callback pattern as ChatLogin, with only the exception passed on.
    /// </summary>
    public void TestSystemMessage(Action<Exception> resultCallback)
    {
      var callbacked = false;
      TestSystemMessage_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(TestSystemMessage_result));
        }
        
        Begin_TestSystemMessage(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_TestSystemMessage(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(TestSystemMessage_result), result, true, resultException);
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
    
    public IAsyncResult send_TestSystemMessage(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("TestSystemMessage", TMessageType.Call, seqid_));
      TestSystemMessage_args args = new TestSystemMessage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Void reply. There is no success field, so any reply without Ex, including an empty one,
    /// means completion.
    /// </summary>
    public TestSystemMessage_result recv_TestSystemMessage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      TestSystemMessage_result result = new TestSystemMessage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_EnterChatChannel(AsyncCallback callback, object state, int channelNo)
    {
      return send_EnterChatChannel(callback, state, channelNo);
    }

    public EnterChatChannel_result End_EnterChatChannel(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_EnterChatChannel();
    }

    /// <summary>
    /// Blocking form. Returns the int from the reply, or throws.
    /// </summary>
    public int EnterChatChannel(int channelNo)
    {
      var asyncResult = Begin_EnterChatChannel(null, null, channelNo);
      return End_EnterChatChannel(asyncResult).Success;
    }

    public void EnterChatChannel(int channelNo, Action<int, Exception> resultCallback)
    {
      var callbacked = false;
      EnterChatChannel_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(EnterChatChannel_result));
        }
        
        Begin_EnterChatChannel(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_EnterChatChannel(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(EnterChatChannel_result), result, false, resultException);
            }
          
            // On failure the value is default(int), 0, which cannot be told apart from a real 0.
            // Check the exception first.
            resultCallback(result == null ? default(int) : result.Success, resultException);
            return;
          }, 
          null, channelNo);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(int) : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// channelNo is sent as field 1 of EnterChatChannel_args.
    /// </summary>
    public IAsyncResult send_EnterChatChannel(AsyncCallback callback, object state, int channelNo)
    {
      oprot_.WriteMessageBegin(new TMessage("EnterChatChannel", TMessageType.Call, seqid_));
      EnterChatChannel_args args = new EnterChatChannel_args();
      args.ChannelNo = channelNo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public EnterChatChannel_result recv_EnterChatChannel()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      EnterChatChannel_result result = new EnterChatChannel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success wins over Ex, and a reply with neither is a MissingResult error, as for ChatLogin.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "EnterChatChannel failed: unknown result");
    }

    public IAsyncResult Begin_LeaveChatChannel(AsyncCallback callback, object state)
    {
      return send_LeaveChatChannel(callback, state);
    }

    public LeaveChatChannel_result End_LeaveChatChannel(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_LeaveChatChannel();
    }

    /// <summary>
    /// Void call, following the same pattern as TestSystemMessage.
    /// </summary>
    public void LeaveChatChannel()
    {
      var asyncResult = Begin_LeaveChatChannel(null, null);
      End_LeaveChatChannel(asyncResult);
    }

    public void LeaveChatChannel(Action<Exception> resultCallback)
    {
      var callbacked = false;
      LeaveChatChannel_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(LeaveChatChannel_result));
        }
        
        Begin_LeaveChatChannel(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_LeaveChatChannel(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(LeaveChatChannel_result), result, true, resultException);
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
    
    public IAsyncResult send_LeaveChatChannel(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("LeaveChatChannel", TMessageType.Call, seqid_));
      LeaveChatChannel_args args = new LeaveChatChannel_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Void reply. Only Ex is looked at.
    /// </summary>
    public LeaveChatChannel_result recv_LeaveChatChannel()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      LeaveChatChannel_result result = new LeaveChatChannel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_SendChatMessage(AsyncCallback callback, object state, ChatMessage message)
    {
      return send_SendChatMessage(callback, state, message);
    }

    public SendChatMessage_result End_SendChatMessage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendChatMessage();
    }

    /// <summary>
    /// Void call. The message travels as field 1 of SendChatMessage_args.
    /// </summary>
    public void SendChatMessage(ChatMessage message)
    {
      var asyncResult = Begin_SendChatMessage(null, null, message);
      End_SendChatMessage(asyncResult);
    }

    public void SendChatMessage(ChatMessage message, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SendChatMessage_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendChatMessage_result));
        }
        
        Begin_SendChatMessage(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SendChatMessage(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendChatMessage_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, message);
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
    
    /// <summary>
    /// If message is null, the args field is left out and the server handler receives null.
    /// </summary>
    public IAsyncResult send_SendChatMessage(AsyncCallback callback, object state, ChatMessage message)
    {
      oprot_.WriteMessageBegin(new TMessage("SendChatMessage", TMessageType.Call, seqid_));
      SendChatMessage_args args = new SendChatMessage_args();
      args.Message = message;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendChatMessage_result recv_SendChatMessage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendChatMessage_result result = new SendChatMessage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_SendGuildMessage(AsyncCallback callback, object state, GuildMessage message)
    {
      return send_SendGuildMessage(callback, state, message);
    }

    public SendGuildMessage_result End_SendGuildMessage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendGuildMessage();
    }

    /// <summary>
    /// Void call. The message travels as field 1 of SendGuildMessage_args.
    /// </summary>
    public void SendGuildMessage(GuildMessage message)
    {
      var asyncResult = Begin_SendGuildMessage(null, null, message);
      End_SendGuildMessage(asyncResult);
    }

    public void SendGuildMessage(GuildMessage message, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SendGuildMessage_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendGuildMessage_result));
        }
        
        Begin_SendGuildMessage(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SendGuildMessage(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendGuildMessage_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, message);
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
    
    /// <summary>
    /// If message is null, the args field is left out and the server handler receives null.
    /// </summary>
    public IAsyncResult send_SendGuildMessage(AsyncCallback callback, object state, GuildMessage message)
    {
      oprot_.WriteMessageBegin(new TMessage("SendGuildMessage", TMessageType.Call, seqid_));
      SendGuildMessage_args args = new SendGuildMessage_args();
      args.Message = message;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendGuildMessage_result recv_SendGuildMessage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendGuildMessage_result result = new SendGuildMessage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_GetGuildBoard(AsyncCallback callback, object state, int offset, int length)
    {
      return send_GetGuildBoard(callback, state, offset, length);
    }

    public GetGuildBoard_result End_GetGuildBoard(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetGuildBoard();
    }

    /// <summary>
    /// offset and length are sent as given. The returned list can be empty, and an empty list still
    /// counts as success.
    /// </summary>
    public List<GuildMessage> GetGuildBoard(int offset, int length)
    {
      var asyncResult = Begin_GetGuildBoard(null, null, offset, length);
      return End_GetGuildBoard(asyncResult).Success;
    }

    public void GetGuildBoard(int offset, int length, Action<List<GuildMessage>, Exception> resultCallback)
    {
      var callbacked = false;
      GetGuildBoard_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetGuildBoard_result));
        }
        
        Begin_GetGuildBoard(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetGuildBoard(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetGuildBoard_result), result, false, resultException);
            }
          
            // After a failure result is null, so the callback gets a null list alongside the
            // exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, length);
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
    /// offset is sent as field 1 and length as field 2.
    /// </summary>
    public IAsyncResult send_GetGuildBoard(AsyncCallback callback, object state, int offset, int length)
    {
      oprot_.WriteMessageBegin(new TMessage("GetGuildBoard", TMessageType.Call, seqid_));
      GetGuildBoard_args args = new GetGuildBoard_args();
      args.Offset = offset;
      args.Length = length;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetGuildBoard_result recv_GetGuildBoard()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetGuildBoard_result result = new GetGuildBoard_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // An empty list is flagged as success because Read sets Success before reading the elements.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetGuildBoard failed: unknown result");
    }

  }
  /// <summary>
  /// Dispatches incoming calls by message name to iface_ and writes one Reply per call.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// These keys must equal the names the Client writes in WriteMessageBegin.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["ChatLogin"] = ChatLogin_Process;
      processMap_["TestSystemMessage"] = TestSystemMessage_Process;
      processMap_["EnterChatChannel"] = EnterChatChannel_Process;
      processMap_["LeaveChatChannel"] = LeaveChatChannel_Process;
      processMap_["SendChatMessage"] = SendChatMessage_Process;
      processMap_["SendGuildMessage"] = SendGuildMessage_Process;
      processMap_["GetGuildBoard"] = GetGuildBoard_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException; other exceptions propagate. An unknown name has its body
    /// consumed, gets an UnknownMethod reply under the same seqid, and true is returned so
    /// processing continues.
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
    /// The request is fully read before the handler runs. Only Hwal2Exception becomes an Ex reply;
    /// any other exception escapes without a reply. The recorder call sits inside the try, so a
    /// Hwal2Exception it throws is replied like a handler failure.
    /// </summary>
    public void ChatLogin_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      ChatLogin_args args = new ChatLogin_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ChatLogin_result result = new ChatLogin_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.ChatLogin();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply reuses the request's seqid. It is flushed immediately because each call gets
      // exactly one reply.
      oprot.WriteMessageBegin(new TMessage("ChatLogin", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Void handler. On success an empty result is written, which the client treats as completion.
    /// </summary>
    public void TestSystemMessage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      TestSystemMessage_args args = new TestSystemMessage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      TestSystemMessage_result result = new TestSystemMessage_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.TestSystemMessage();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("TestSystemMessage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Handler result is an int. It is flagged as set even when it is 0, so 0 is sent as a real
    /// value.
    /// </summary>
    public void EnterChatChannel_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      EnterChatChannel_args args = new EnterChatChannel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      EnterChatChannel_result result = new EnterChatChannel_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.EnterChatChannel(args.ChannelNo);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("EnterChatChannel", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void LeaveChatChannel_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      LeaveChatChannel_args args = new LeaveChatChannel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      LeaveChatChannel_result result = new LeaveChatChannel_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.LeaveChatChannel();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("LeaveChatChannel", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendChatMessage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendChatMessage_args args = new SendChatMessage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendChatMessage_result result = new SendChatMessage_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendChatMessage(args.Message);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendChatMessage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendGuildMessage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendGuildMessage_args args = new SendGuildMessage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendGuildMessage_result result = new SendGuildMessage_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SendGuildMessage(args.Message);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendGuildMessage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// offset and length read as 0 when the client left them unset.
    /// </summary>
    public void GetGuildBoard_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetGuildBoard_args args = new GetGuildBoard_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetGuildBoard_result result = new GetGuildBoard_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null list returned by the handler is flagged as success but not written. The client
        // then reads neither field and reports MissingResult.
        result.Success = iface_.GetGuildBoard(args.Offset, args.Length);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetGuildBoard", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Empty argument struct. Read skips any fields it finds.
  /// </summary>
  [Serializable]
  public class ChatLogin_args : TBase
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
      TStruct struc = new TStruct("ChatLogin_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Field 1 is Success and field 2 is Ex. Write emits at most one of them, and success wins when
  /// both are flagged.
  /// </summary>
  [Serializable]
  public class ChatLogin_result : TBase, IPacketResponseGetter
  {
    private ChatLoginResult _success;
    private Hwal2Exception _ex;

    public ChatLoginResult Success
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
    /// Reference-typed success, so its default is null. GetSuccess returns the field whether or not
    /// it was flagged.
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
              Success = new ChatLoginResult();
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
      TStruct struc = new TStruct("ChatLogin_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // A flagged but null Success writes nothing. The client then sees neither field and reports
      // MissingResult.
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

  [Serializable]
  public class TestSystemMessage_args : TBase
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
      TStruct struc = new TStruct("TestSystemMessage_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Void result. Ex is field 1 here, while the value-returning results use field 2.
  /// </summary>
  [Serializable]
  public class TestSystemMessage_result : TBase, IPacketResponseGetter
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
    /// Void calls report a boxed int 0 as their default and null as their success value.
    /// </summary>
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
      TStruct struc = new TStruct("TestSystemMessage_result");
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
  /// channelNo is an int, so it is written only once assigned. A server reading a request without
  /// it gets 0.
  /// </summary>
  [Serializable]
  public class EnterChatChannel_args : TBase
  {
    private int _channelNo;

    public int ChannelNo
    {
      get
      {
        return _channelNo;
      }
      set
      {
        __isset.channelNo = true;
        this._channelNo = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool channelNo;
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
              ChannelNo = iprot.ReadI32();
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
      TStruct struc = new TStruct("EnterChatChannel_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.channelNo) {
        field.Name = "channelNo";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChannelNo);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Success is an int, so it is written whenever flagged, including 0. It is field 1, and Ex is
  /// field 2.
  /// </summary>
  [Serializable]
  public class EnterChatChannel_result : TBase, IPacketResponseGetter
  {
    private int _success;
    private Hwal2Exception _ex;

    public int Success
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
      // Boxed 0, the value a failed callback also reports.
      return default(int);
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
            if (field.Type == TType.I32) {
              Success = iprot.ReadI32();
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
      TStruct struc = new TStruct("EnterChatChannel_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Unlike reference-typed results there is no null check, because an int always has a value.
      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Success);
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
  /// Empty argument struct. Read skips any fields it finds.
  /// </summary>
  [Serializable]
  public class LeaveChatChannel_args : TBase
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
      TStruct struc = new TStruct("LeaveChatChannel_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Void result with Ex as field 1. Its default is int 0 and its success value is null.
  /// </summary>
  [Serializable]
  public class LeaveChatChannel_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("LeaveChatChannel_result");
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
  /// Single-argument wrapper. A null or unassigned Message writes only the stop marker.
  /// </summary>
  [Serializable]
  public class SendChatMessage_args : TBase
  {
    private ChatMessage _message;

    public ChatMessage Message
    {
      get
      {
        return _message;
      }
      set
      {
        __isset.message = true;
        this._message = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool message;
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
              Message = new ChatMessage();
              Message.Read(iprot);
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
      TStruct struc = new TStruct("SendChatMessage_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Message != null && __isset.message) {
        field.Name = "message";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Message.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Void result with Ex as field 1. Its default is int 0 and its success value is null.
  /// </summary>
  [Serializable]
  public class SendChatMessage_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("SendChatMessage_result");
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
  /// Single-argument wrapper. A null or unassigned Message writes only the stop marker.
  /// </summary>
  [Serializable]
  public class SendGuildMessage_args : TBase
  {
    private GuildMessage _message;

    public GuildMessage Message
    {
      get
      {
        return _message;
      }
      set
      {
        __isset.message = true;
        this._message = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool message;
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
              Message = new GuildMessage();
              Message.Read(iprot);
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
      TStruct struc = new TStruct("SendGuildMessage_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Message != null && __isset.message) {
        field.Name = "message";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Message.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Void result with Ex as field 1. Its default is int 0 and its success value is null.
  /// </summary>
  [Serializable]
  public class SendGuildMessage_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("SendGuildMessage_result");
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
  /// offset is field 1 and length is field 2. Each is written only once assigned, so an unassigned
  /// one reads as 0 on the other side.
  /// </summary>
  [Serializable]
  public class GetGuildBoard_args : TBase
  {
    private int _offset;
    private int _length;

    public int Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Length
    {
      get
      {
        return _length;
      }
      set
      {
        __isset.length = true;
        this._length = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool offset;
      public bool length;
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
              Offset = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Length = iprot.ReadI32();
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
      TStruct struc = new TStruct("GetGuildBoard_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.offset) {
        field.Name = "offset";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Offset);
        oprot.WriteFieldEnd();
      }
      if (__isset.length) {
        field.Name = "length";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Length);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Field 1 is a list of GuildMessage and field 2 is Ex. Write emits at most one of them, and
  /// success wins.
  /// </summary>
  [Serializable]
  public class GetGuildBoard_result : TBase, IPacketResponseGetter
  {
    private List<GuildMessage> _success;
    private Hwal2Exception _ex;

    public List<GuildMessage> Success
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
                // The list is created before its elements are read. A zero-length list therefore
                // still leaves Success flagged and non-null.
                Success = new List<GuildMessage>();
                TList _list1 = iprot.ReadListBegin();
                // Each of the Count elements is read as a GuildMessage struct.
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  GuildMessage _elem1;
                  _elem1 = new GuildMessage();
                  _elem1.Read(iprot);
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
      TStruct struc = new TStruct("GetGuildBoard_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The header declares Struct elements and Success.Count up front, so exactly that many
            // items must follow. Every entry must be non-null because each one is written through
            // its own Write.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (GuildMessage _iter2 in Success)
            {
              _iter2.Write(oprot);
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
