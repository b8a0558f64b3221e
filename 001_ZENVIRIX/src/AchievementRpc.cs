using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Client, Processor and per-call args/result types. Every call has a blocking form, a Begin/End
/// pair and a callback form, and all of them share one send step and one recv step.
/// </summary>
public class AchievementRpc {
  public interface Iface {
    int Action(int code, int count);
    List<int> ActionList(List<int> codeList, List<int> countList);
    List<vv_Achievement> GetAccrueAchievements();
    List<vv_AchievementDaily> GetDailyAchievements();
    vt_Account Compensate(int achieveId);
    int CompletedCount(int type);
  }

  /// <summary>
  /// Requests carry seqid_, which nothing here changes. The recv_ methods never compare the reply's
  /// sequence id, so replies are matched to calls only by order, and a client must have a single
  /// call in flight at a time.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses the same protocol object for both input and output.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
    /// <summary>
    /// Both the hooker and the replayer may be null; each is used only when set.
    /// </summary>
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
    /// The client owns both protocols and disposes them. When it was built from a single protocol,
    /// that object gets Dispose twice. The flag is set even when disposing is false, so a later
    /// Dispose(true) releases nothing.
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

    /// <summary>
    /// Only writes and flushes the request; the reply is read later, in End_Action.
    /// </summary>
    public IAsyncResult Begin_Action(AsyncCallback callback, object state, int code, int count)
    {
      return send_Action(callback, state, code, count);
    }

    /// <summary>
    /// Completes the flush, then reads the reply on the calling thread and blocks until it arrives.
    /// It returns null only when asyncResult is null.
    /// </summary>
    public Action_result End_Action(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Action();
    }

    /// <summary>
    /// Blocking form. Instead of returning a value, it throws the server's Hwal2Exception or a
    /// TApplicationException.
    /// </summary>
    public int Action(int code, int count)
    {
      var asyncResult = Begin_Action(null, null, code, count);
      return End_Action(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. On failure resultCallback receives 0 together with the exception, so callers
    /// must test the exception, not the value.
    /// </summary>
    public void Action(int code, int count, Action<int, Exception> resultCallback)
    {
      var callbacked = false;
      Action_result result = null;
      Exception resultException = null;
      try
      {
        
        // Registration happens before the request is written, so it is already in place if the
        // flush completes synchronously.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Action_result));
        }
        
        Begin_Action(
          (ar) => {
            // Set first, so the outer catch does not call resultCallback a second time if
            // something after this point throws synchronously.
            callbacked = true;
            try
            {
              result = End_Action(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The hooker sees the result, which may be null, and any exception. It is always told
            // the call is not one-way.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Action_result), result, false, resultException);
            }
          
            // A null result maps to default(int), which is 0.
            resultCallback(result == null ? default(int) : result.Success, resultException);
            return;
          }, 
          null, code, count);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Reached with an exception only when Begin_Action threw before the flush callback ran. In
      // that case this is the only call to resultCallback.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(int) : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// The message name must equal a key in the Processor's map, or the server replies
    /// UnknownMethod.
    /// </summary>
    public IAsyncResult send_Action(AsyncCallback callback, object state, int code, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("Action", TMessageType.Call, seqid_));
      Action_args args = new Action_args();
      args.Code = code;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Order matters. An exception message is read and thrown before any result is parsed. Success
    /// is tested before Ex, and a reply carrying neither raises MissingResult.
    /// </summary>
    public Action_result recv_Action()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Action_result result = new Action_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // The flag is tested, not the value, so a Success of 0 still counts as a result.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Action failed: unknown result");
    }

    /// <summary>
    /// Sends both lists as given; null lists are omitted by ActionList_args.Write.
    /// </summary>
    public IAsyncResult Begin_ActionList(AsyncCallback callback, object state, List<int> codeList, List<int> countList)
    {
      return send_ActionList(callback, state, codeList, countList);
    }

    /// <summary>
    /// Same steps as End_Action, with the list result.
    /// </summary>
    public ActionList_result End_ActionList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_ActionList();
    }

    /// <summary>
    /// Blocking form; it throws rather than returning when the server reports an error.
    /// </summary>
    public List<int> ActionList(List<int> codeList, List<int> countList)
    {
      var asyncResult = Begin_ActionList(null, null, codeList, countList);
      return End_ActionList(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with the same single-callback rules as Action. On failure the callback
    /// receives a null list with the exception.
    /// </summary>
    public void ActionList(List<int> codeList, List<int> countList, Action<List<int>, Exception> resultCallback)
    {
      var callbacked = false;
      ActionList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(ActionList_result));
        }
        
        Begin_ActionList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_ActionList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(ActionList_result), result, false, resultException);
            }
          
            // A null list here can mean either a failure or a missing result; the exception tells
            // the two apart.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, codeList, countList);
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
    /// The message name must match the Processor's "ActionList" key.
    /// </summary>
    public IAsyncResult send_ActionList(AsyncCallback callback, object state, List<int> codeList, List<int> countList)
    {
      oprot_.WriteMessageBegin(new TMessage("ActionList", TMessageType.Call, seqid_));
      ActionList_args args = new ActionList_args();
      args.CodeList = codeList;
      args.CountList = countList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same order as recv_Action. If the server's handler returned a null list, that reply arrives
    /// empty and ends in MissingResult below.
    /// </summary>
    public ActionList_result recv_ActionList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ActionList_result result = new ActionList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // An empty list still counts as a result, because only the flag is tested.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ActionList failed: unknown result");
    }

    /// <summary>
    /// The request has no arguments; only the message name and seqid_ are sent.
    /// </summary>
    public IAsyncResult Begin_GetAccrueAchievements(AsyncCallback callback, object state)
    {
      return send_GetAccrueAchievements(callback, state);
    }

    public GetAccrueAchievements_result End_GetAccrueAchievements(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetAccrueAchievements();
    }

    /// <summary>
    /// Blocking form; it throws on a server or protocol error.
    /// </summary>
    public List<vv_Achievement> GetAccrueAchievements()
    {
      var asyncResult = Begin_GetAccrueAchievements(null, null);
      return End_GetAccrueAchievements(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with the same single-callback rules as Action. On failure the callback
    /// receives null.
    /// </summary>
    public void GetAccrueAchievements(Action<List<vv_Achievement>, Exception> resultCallback)
    {
      var callbacked = false;
      GetAccrueAchievements_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetAccrueAchievements_result));
        }
        
        Begin_GetAccrueAchievements(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetAccrueAchievements(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetAccrueAchievements_result), result, false, resultException);
            }
          
            // A null result gives the callback null, not an empty list.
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
    /// Writes an empty args struct, so only the message name tells the call apart.
    /// </summary>
    public IAsyncResult send_GetAccrueAchievements(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetAccrueAchievements", TMessageType.Call, seqid_));
      GetAccrueAchievements_args args = new GetAccrueAchievements_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same order as recv_Action. A null list from the server handler ends in MissingResult.
    /// </summary>
    public GetAccrueAchievements_result recv_GetAccrueAchievements()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetAccrueAchievements_result result = new GetAccrueAchievements_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetAccrueAchievements failed: unknown result");
    }

    /// <summary>
    /// Argumentless request, sent the same way as GetAccrueAchievements.
    /// </summary>
    public IAsyncResult Begin_GetDailyAchievements(AsyncCallback callback, object state)
    {
      return send_GetDailyAchievements(callback, state);
    }

    public GetDailyAchievements_result End_GetDailyAchievements(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetDailyAchievements();
    }

    /// <summary>
    /// Blocking form; it throws on a server or protocol error.
    /// </summary>
    public List<vv_AchievementDaily> GetDailyAchievements()
    {
      var asyncResult = Begin_GetDailyAchievements(null, null);
      return End_GetDailyAchievements(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with the same single-callback rules as Action. On failure the callback
    /// receives null.
    /// </summary>
    public void GetDailyAchievements(Action<List<vv_AchievementDaily>, Exception> resultCallback)
    {
      var callbacked = false;
      GetDailyAchievements_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetDailyAchievements_result));
        }
        
        Begin_GetDailyAchievements(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetDailyAchievements(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetDailyAchievements_result), result, false, resultException);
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
    /// The message name must match the Processor's "GetDailyAchievements" key.
    /// </summary>
    public IAsyncResult send_GetDailyAchievements(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetDailyAchievements", TMessageType.Call, seqid_));
      GetDailyAchievements_args args = new GetDailyAchievements_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same order as recv_Action. A null list from the handler ends in MissingResult.
    /// </summary>
    public GetDailyAchievements_result recv_GetDailyAchievements()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetDailyAchievements_result result = new GetDailyAchievements_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetDailyAchievements failed: unknown result");
    }

    /// <summary>
    /// Sends achieveId as the only argument.
    /// </summary>
    public IAsyncResult Begin_Compensate(AsyncCallback callback, object state, int achieveId)
    {
      return send_Compensate(callback, state, achieveId);
    }

    public Compensate_result End_Compensate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_Compensate();
    }

    /// <summary>
    /// Blocking form. It throws if the server returned a null account, because that reply carries
    /// no result.
    /// </summary>
    public vt_Account Compensate(int achieveId)
    {
      var asyncResult = Begin_Compensate(null, null, achieveId);
      return End_Compensate(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with the same single-callback rules as Action. On failure the callback
    /// receives a null account.
    /// </summary>
    public void Compensate(int achieveId, Action<vt_Account, Exception> resultCallback)
    {
      var callbacked = false;
      Compensate_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(Compensate_result));
        }
        
        Begin_Compensate(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_Compensate(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(Compensate_result), result, false, resultException);
            }
          
            // Null here means failure; a successful reply always carries a non-null account.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, achieveId);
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
    /// The message name must match the Processor's "Compensate" key.
    /// </summary>
    public IAsyncResult send_Compensate(AsyncCallback callback, object state, int achieveId)
    {
      oprot_.WriteMessageBegin(new TMessage("Compensate", TMessageType.Call, seqid_));
      Compensate_args args = new Compensate_args();
      args.AchieveId = achieveId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same order as recv_Action. The account is decoded from a binary blob inside
    /// Compensate_result.Read.
    /// </summary>
    public Compensate_result recv_Compensate()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Compensate_result result = new Compensate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A result exists only if the server wrote a non-null account.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Compensate failed: unknown result");
    }

    /// <summary>
    /// Sends type as the only argument.
    /// </summary>
    public IAsyncResult Begin_CompletedCount(AsyncCallback callback, object state, int type)
    {
      return send_CompletedCount(callback, state, type);
    }

    public CompletedCount_result End_CompletedCount(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_CompletedCount();
    }

    /// <summary>
    /// Blocking form; a count of 0 is a valid result.
    /// </summary>
    public int CompletedCount(int type)
    {
      var asyncResult = Begin_CompletedCount(null, null, type);
      return End_CompletedCount(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with the same single-callback rules as Action. On failure the callback
    /// receives 0, which cannot be told apart from a real count of 0 without the exception.
    /// </summary>
    public void CompletedCount(int type, Action<int, Exception> resultCallback)
    {
      var callbacked = false;
      CompletedCount_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(CompletedCount_result));
        }
        
        Begin_CompletedCount(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_CompletedCount(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(CompletedCount_result), result, false, resultException);
            }
          
            // A null result maps to default(int), which is 0.
            resultCallback(result == null ? default(int) : result.Success, resultException);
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
        resultCallback(result == null ? default(int) : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// The message name must match the Processor's "CompletedCount" key.
    /// </summary>
    public IAsyncResult send_CompletedCount(AsyncCallback callback, object state, int type)
    {
      oprot_.WriteMessageBegin(new TMessage("CompletedCount", TMessageType.Call, seqid_));
      CompletedCount_args args = new CompletedCount_args();
      args.Type = type;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same order as recv_Action. An int Success is always written once set, so MissingResult here
    /// means the server sent neither field.
    /// </summary>
    public CompletedCount_result recv_CompletedCount()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CompletedCount_result result = new CompletedCount_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "CompletedCount failed: unknown result");
    }

  }
  /// <summary>
  /// Dispatches each incoming message by name to the matching Iface method and writes one reply per
  /// call.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// Keys must match the names Client passes to WriteMessageBegin. Any other name gets an
    /// UnknownMethod reply.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["Action"] = Action_Process;
      processMap_["ActionList"] = ActionList_Process;
      processMap_["GetAccrueAchievements"] = GetAccrueAchievements_Process;
      processMap_["GetDailyAchievements"] = GetDailyAchievements_Process;
      processMap_["Compensate"] = Compensate_Process;
      processMap_["CompletedCount"] = CompletedCount_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException, which tells the caller to stop serving this connection.
    /// An unknown name still returns true after its error reply. Other exceptions propagate, and no
    /// reply is written.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread arguments are skipped so the input stays aligned for the next message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply echoes the incoming seqid.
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
    /// Reads the args and ends the input message before the handler runs. Only Hwal2Exception
    /// becomes a reply; any other exception leaves the method without writing one.
    /// </summary>
    public void Action_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Action_args args = new Action_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Action_result result = new Action_result();
      try {
        if (this.ihook_ != null)
        {
          // The hook sees the parsed args before the handler, through the one-way hook, even
          // though this call is answered.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Assigning Success marks it set, so a result of 0 is still sent.
        result.Success = iface_.Action(args.Code, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Action", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as Action_Process, with list arguments that may be null when the client omitted
    /// them.
    /// </summary>
    public void ActionList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      ActionList_args args = new ActionList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ActionList_result result = new ActionList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null list from the handler marks Success set but is not written, so the client reports
        // MissingResult.
        result.Success = iface_.ActionList(args.CodeList, args.CountList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("ActionList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as Action_Process. The args struct holds no fields but is still read to consume
    /// the message.
    /// </summary>
    public void GetAccrueAchievements_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetAccrueAchievements_args args = new GetAccrueAchievements_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetAccrueAchievements_result result = new GetAccrueAchievements_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null list from the handler reaches the client as MissingResult.
        result.Success = iface_.GetAccrueAchievements();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetAccrueAchievements", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as Action_Process, for the daily list.
    /// </summary>
    public void GetDailyAchievements_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetDailyAchievements_args args = new GetDailyAchievements_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetDailyAchievements_result result = new GetDailyAchievements_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetDailyAchievements();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetDailyAchievements", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as Action_Process. AchieveId is 0 when the client did not send it.
    /// </summary>
    public void Compensate_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      Compensate_args args = new Compensate_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      Compensate_result result = new Compensate_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null account from the handler reaches the client as MissingResult.
        result.Success = iface_.Compensate(args.AchieveId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("Compensate", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as Action_Process. Type is 0 when the client did not send it.
    /// </summary>
    public void CompletedCount_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CompletedCount_args args = new CompletedCount_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CompletedCount_result result = new CompletedCount_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // An int result is always sent, even when it is 0.
        result.Success = iface_.CompletedCount(args.Type);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("CompletedCount", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Only fields whose flag is set are written. An unset Code or Count is omitted, and the receiver
  /// then reads 0 with the flag false.
  /// </summary>
  [Serializable]
  public class Action_args : TBase
  {
    private int _code;
    private int _count;

    public int Code
    {
      get
      {
        return _code;
      }
      set
      {
        __isset.code = true;
        this._code = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool code;
      public bool count;
    }

    /// <summary>
    /// Fields may come in any order. A field with the wrong wire type is skipped and stays at 0
    /// with its flag false.
    /// </summary>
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
              Code = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Count = iprot.ReadI32();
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
      TStruct struc = new TStruct("Action_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Unset fields are omitted, not sent as 0.
      if (__isset.code) {
        field.Name = "code";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Code);
        oprot.WriteFieldEnd();
      }
      if (__isset.count) {
        field.Name = "count";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// A result holds either Success or Ex. Write sends Success when its flag is set and Ex only
  /// otherwise.
  /// </summary>
  [Serializable]
  public class Action_result : TBase, IPacketResponseGetter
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

    /// <summary>
    /// The value used when no result exists: 0 for int results and null for reference results.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(int);
    }

    /// <summary>
    /// Returns the stored value whether or not it was set, so an unset int reads as 0.
    /// </summary>
    public object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// A reply may carry Success, Ex, or neither. Unknown IDs are skipped.
    /// </summary>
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

    /// <summary>
    /// Success takes precedence, so setting both sends only Success.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Action_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // An int Success is written whenever its flag is set, including 0.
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
  /// Two independent optional lists. A list whose flag is set but which is null is not written.
  /// </summary>
  [Serializable]
  public class ActionList_args : TBase
  {
    private List<int> _codeList;
    private List<int> _countList;

    public List<int> CodeList
    {
      get
      {
        return _codeList;
      }
      set
      {
        __isset.codeList = true;
        this._codeList = value;
      }
    }

    public List<int> CountList
    {
      get
      {
        return _countList;
      }
      set
      {
        __isset.countList = true;
        this._countList = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool codeList;
      public bool countList;
    }

    /// <summary>
    /// A repeated field ID replaces the list read earlier. A mismatched wire type leaves that list
    /// null.
    /// </summary>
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
                // Elements are read as plain 32-bit ints, matching WriteI32 in Write.
                CodeList = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  int _elem1;
                  _elem1 = iprot.ReadI32();
                  CodeList.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                CountList = new List<int>();
                TList _list2 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
                {
                  int _elem2;
                  _elem2 = iprot.ReadI32();
                  CountList.Add(_elem2);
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

    /// <summary>
    /// An empty list is still written with a count of 0, so the receiver gets an empty list rather
    /// than null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ActionList_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions are needed: the flag can be true while the list is null.
      if (CodeList != null && __isset.codeList) {
        field.Name = "codeList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CodeList.Count));
          foreach (int _iter3 in CodeList)
          {
            oprot.WriteI32(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CountList != null && __isset.countList) {
        field.Name = "countList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CountList.Count));
          foreach (int _iter4 in CountList)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// List result. A set Success that is null is not written at all, not even Ex.
  /// </summary>
  [Serializable]
  public class ActionList_result : TBase, IPacketResponseGetter
  {
    private List<int> _success;
    private Hwal2Exception _ex;

    public List<int> Success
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
    /// Null is the default for a list result.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return null;
    }

    public object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// Same field rules as Action_result.Read, with a list in field 1.
    /// </summary>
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
                // A new list is created for each occurrence of field 1, so a repeated field
                // replaces the earlier one.
                Success = new List<int>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  int _elem5;
                  _elem5 = iprot.ReadI32();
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

    /// <summary>
    /// Writes at most one of Success or Ex.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ActionList_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // With the success flag set and a null list, the else branch is never reached, so any Ex is
      // dropped and the client sees MissingResult.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.I32, Success.Count));
            foreach (int _iter6 in Success)
            {
              oprot.WriteI32(_iter6);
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
  /// Argument struct with no fields.
  /// </summary>
  [Serializable]
  public class GetAccrueAchievements_args : TBase
  {
    /// <summary>
    /// Every incoming field is skipped, so extra fields from a peer are ignored.
    /// </summary>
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

    /// <summary>
    /// Writes only the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetAccrueAchievements_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// List result whose elements travel as serialized blobs. Null handling is the same as
  /// ActionList_result.
  /// </summary>
  [Serializable]
  public class GetAccrueAchievements_result : TBase, IPacketResponseGetter
  {
    private List<vv_Achievement> _success;
    private Hwal2Exception _ex;

    public List<vv_Achievement> Success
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
                Success = new List<vv_Achievement>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list7.Count; ++_i7)
                {
                  vv_Achievement _elem7;
                  // Each element is decoded from a binary blob, matching WriteBinary in Write.
                  _elem7 = ThriftSerialization.Serializer.Deserialize<vv_Achievement>(iprot.ReadBinary());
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

    /// <summary>
    /// Writes at most one of Success or Ex; a set but null Success writes neither.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetAccrueAchievements_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The element header says Struct while each element is written as a blob, which is the
            // form Read expects.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vv_Achievement _iter8 in Success)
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

  /// <summary>
  /// Argument struct with no fields; Read ignores anything a peer sends.
  /// </summary>
  [Serializable]
  public class GetDailyAchievements_args : TBase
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
      TStruct struc = new TStruct("GetDailyAchievements_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same layout and null rules as GetAccrueAchievements_result, with daily entries.
  /// </summary>
  [Serializable]
  public class GetDailyAchievements_result : TBase, IPacketResponseGetter
  {
    private List<vv_AchievementDaily> _success;
    private Hwal2Exception _ex;

    public List<vv_AchievementDaily> Success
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
                Success = new List<vv_AchievementDaily>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list9.Count; ++_i9)
                {
                  vv_AchievementDaily _elem9;
                  // Each entry is decoded from a blob, matching Write.
                  _elem9 = ThriftSerialization.Serializer.Deserialize<vv_AchievementDaily>(iprot.ReadBinary());
                  Success.Add(_elem9);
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
      TStruct struc = new TStruct("GetDailyAchievements_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success takes precedence over Ex, and a null Success writes neither.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vv_AchievementDaily _iter10 in Success)
            {
              oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter10));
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
  /// A single optional argument. If AchieveId is never assigned, it is omitted and arrives as 0.
  /// </summary>
  [Serializable]
  public class Compensate_args : TBase
  {
    private int _achieveId;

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
      public bool achieveId;
    }

    /// <summary>
    /// A mismatched wire type leaves AchieveId at 0 with its flag false.
    /// </summary>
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

    /// <summary>
    /// Writes achieveId only when assigned.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Compensate_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.achieveId) {
        field.Name = "achieveId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AchieveId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Single-account result. A set but null Success is not written, and the client then gets
  /// MissingResult.
  /// </summary>
  [Serializable]
  public class Compensate_result : TBase, IPacketResponseGetter
  {
    private vt_Account _success;
    private Hwal2Exception _ex;

    public vt_Account Success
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
            if (field.Type == TType.Struct) {
              // The account travels as one binary blob under a Struct field type, the same form
              // Write produces.
              Success = ThriftSerialization.Serializer.Deserialize<vt_Account>(iprot.ReadBinary());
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

    /// <summary>
    /// Writes at most one of Success or Ex.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Compensate_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success wins even when it is null, in which case nothing is written and Ex is ignored.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Success));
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
  /// A single optional argument. If Type is never assigned, it is omitted and arrives as 0.
  /// </summary>
  [Serializable]
  public class CompletedCount_args : TBase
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

    /// <summary>
    /// A mismatched wire type leaves Type at 0 with its flag false.
    /// </summary>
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

    /// <summary>
    /// Writes type only when assigned.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CompletedCount_args");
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

  /// <summary>
  /// Int result. Write and GetSuccessTypeDefault follow the same rules as Action_result.
  /// </summary>
  [Serializable]
  public class CompletedCount_result : TBase, IPacketResponseGetter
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

    /// <summary>
    /// 0 stands in for a missing int result.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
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

    /// <summary>
    /// Writes at most one of Success or Ex.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CompletedCount_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Once set, Success is written even when it is 0, so Ex is never sent alongside it.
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

}
