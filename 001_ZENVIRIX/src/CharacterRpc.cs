/*
 * Carries seven character and battle-statistics calls over Thrift, in both directions. Client
 * turns each Iface call into a Call message on its output protocol and then reads the reply from
 * its input protocol. Processor reads a Call message, finds a handler by message name, runs the
 * Iface implementation and writes a Reply. Each call has an _args struct, written by the client
 * and read by the server, and a _result struct, written by the server and read by the client; a
 * result carries Success or Ex, where Ex is a Hwal2Exception sent back as data. Client calls come
 * in a blocking form and a callback form, both built as Begin_ (write and flush) followed by End_
 * (read the reply).
 */
using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
/// <summary>
/// Holds the service contract, the client and server sides, and the argument and result structs of
/// every call; the outer class keeps no state of its own.
/// </summary>
public class CharacterRpc {
  /// <summary>
  /// Contract implemented by Client and by the object handed to Processor. SetExtraAction and
  /// GetUINewEx return nothing, so their result structs carry only an exception field.
  /// </summary>
  public interface Iface {
    vt_Player SetCharacterCustomizing(long playerId, int face, int hair);
    UINew GetUINew();
    vCharacterDetailInfo GetCharacterDetailInfo(long playerId, bool a_bot);
    List<BattleStatisticsInfo> GetBattleStatisticsInfo(long playerId);
    void SetExtraAction(int action, int value);
    LastBattleStatisticsInfo GetLastBattleDetailInfo();
    void GetUINewEx();
  }

  /// <summary>
  /// Client side of the service. One input and one output protocol are shared by all calls. Each
  /// reply is read right after its request is flushed, and its message name and sequence id are not
  /// checked. Replies are therefore matched to calls only by order, so calls on one Client must not
  /// overlap.
  /// </summary>
  public class Client : IDisposable, Iface {
    /// <summary>
    /// Optional. When set, each callback-form call reports its decoded result or exception here
    /// after reading the reply and before the caller's callback runs.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// Optional. When set, each callback-form call registers its callback and expected result type
    /// here before the request is written.
    /// </summary>
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Passes the same protocol as input and output, so iprot_ and oprot_ refer to one object and
    /// Dispose reaches that object through both fields.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
    /// <summary>
    /// Stores the protocols and hooks as given. Nothing is checked for null here, so a null
    /// protocol fails only when a call first uses it.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      this.returnHooker_ = a_hooker;
      this.replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// Every recv_ method reads replies from here and nowhere else.
    /// </summary>
    protected Thrift.Protocol.TProtocol iprot_;
    /// <summary>
    /// Every send_ method writes requests here, and End_ methods finish the flush on this
    /// protocol's transport.
    /// </summary>
    protected Thrift.Protocol.TProtocol oprot_;
    /// <summary>
    /// Written into the header of every Call message. This class never assigns it, and the recv_
    /// methods do not compare it with the seqid carried by the reply.
    /// </summary>
    protected int seqid_;

    public Thrift.Protocol.TProtocol InputProtocol {
      get {
        return iprot_;
      }
    }
    public Thrift.Protocol.TProtocol OutputProtocol {
      get {
        return oprot_;
      }
    }


    #region " IDisposable Support "
    /// <summary>
    /// Once true, later Dispose calls skip the disposing branch, so each protocol field is disposed
    /// at most once by this Client.
    /// </summary>
    private bool _IsDisposed;

    // IDisposable
    public void Dispose() {
      // Always passes true, so the first call releases both protocols.
      Dispose(true);
    }


    /// <summary>
    /// The protocols are disposed only when disposing is true and this is the first call. The flag
    /// is set on every path, so a first call with false leaves the protocols open and any later
    /// Dispose() then releases nothing.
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
    /// Only writes the request and starts its flush. The callback given here runs when the flush
    /// completes, not when a reply arrives, and End_SetCharacterCustomizing must then be called to
    /// read the reply.
    /// </summary>
    public IAsyncResult Begin_SetCharacterCustomizing(AsyncCallback callback, object state, long playerId, int face, int hair)
    {
      return send_SetCharacterCustomizing(callback, state, playerId, face, hair);
    }

    /// <summary>
    /// Finishes the flush started by send_, then reads and decodes the reply on the calling thread.
    /// When asyncResult is null, no reply is read and null is returned. Otherwise recv_ returns a
    /// result whose Success is set, or it throws.
    /// </summary>
    public SetCharacterCustomizing_result End_SetCharacterCustomizing(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SetCharacterCustomizing();
    }

    /// <summary>
    /// Blocking form. No callback is passed to Begin_, so End_ waits for the flush and then for the
    /// reply. A remote Hwal2Exception or a TApplicationException is thrown from here to the caller.
    /// </summary>
    public vt_Player SetCharacterCustomizing(long playerId, int face, int hair)
    {
      var asyncResult = Begin_SetCharacterCustomizing(null, null, playerId, face, hair);
      return End_SetCharacterCustomizing(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. On success resultCallback gets the vt_Player and a null exception. On failure
    /// it gets a null value with the exception, either from the flush completion or from this
    /// method when the failure happens before the completion runs.
    /// </summary>
    public void SetCharacterCustomizing(long playerId, int face, int hair, Action<vt_Player, Exception> resultCallback)
    {
      var callbacked = false;
      SetCharacterCustomizing_result result = null;
      Exception resultException = null;
      try
      {
        
        // Registration comes before the request is written, so the replay object already holds the
        // callback and expected result type by the time a reply can come back.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SetCharacterCustomizing_result));
        }
        
        // The lambda does all of the reply handling. It reads the reply through End_, tells the
        // recorder, and then calls resultCallback, so the reply is read on whichever thread
        // completes the flush.
        Begin_SetCharacterCustomizing(
          (ar) => {
            callbacked = true;
            try
            {
              // callbacked is set as soon as the completion runs, so a throw from End_ or recv_
              // is reported only by this lambda.
              result = End_SetCharacterCustomizing(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The recorder sees the result or exception before resultCallback does. This and the
            // other value-returning calls pass false here, while SetExtraAction and GetUINewEx
            // pass true.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SetCharacterCustomizing_result), result, false, resultException);
            }
          
            // result stays null when End_ threw, so the callback then gets a null value beside the
            // exception. On success resultException is null.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, playerId, face, hair);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // resultException and callbacked are shared with the lambda. This check reports, through
      // resultCallback with a null value, an exception recorded before the completion ran, such
      // as one thrown by RegisterReplayHandler or Begin_.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Writes a Call header with the method name and the current seqid_, then the three arguments,
    /// then starts an asynchronous flush whose IAsyncResult End_ consumes. Each args setter raises
    /// its isset flag, so all three fields are always written from here.
    /// </summary>
    public IAsyncResult send_SetCharacterCustomizing(AsyncCallback callback, object state, long playerId, int face, int hair)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SetCharacterCustomizing", TMessageType.Call, seqid_));
      SetCharacterCustomizing_args args = new SetCharacterCustomizing_args();
      args.PlayerId = playerId;
      args.Face = face;
      args.Hair = hair;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply from iprot_. An Exception-type message becomes a thrown
    /// TApplicationException. Otherwise the result struct is read and checked: Success is returned
    /// if present, Ex is thrown if present, and a reply with neither throws MissingResult. For
    /// example, when the server's implementation returns null, the reply has no fields and this
    /// throws MissingResult.
    /// </summary>
    public SetCharacterCustomizing_result recv_SetCharacterCustomizing()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // The message end is read before throwing, so the input protocol stops at a message
        // boundary rather than inside the failed reply.
        iprot_.ReadMessageEnd();
        throw x;
      }
      SetCharacterCustomizing_result result = new SetCharacterCustomizing_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked first. If a reply somehow held both fields, the value would be returned
      // and Ex ignored.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        // The Hwal2Exception decoded from the reply is thrown as-is. In the blocking form it
        // reaches the caller; in the callback form the lambda catches it.
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SetCharacterCustomizing failed: unknown result");
    }

    /// <summary>
    /// No arguments. send_GetUINew writes an argument struct that holds only the field stop.
    /// </summary>
    public IAsyncResult Begin_GetUINew(AsyncCallback callback, object state)
    {
      return send_GetUINew(callback, state);
    }

    /// <summary>
    /// Same flush-then-read order as End_SetCharacterCustomizing. Here the reply is decoded by
    /// GetUINew_result.Read into a UINew read field by field.
    /// </summary>
    public GetUINew_result End_GetUINew(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetUINew();
    }

    /// <summary>
    /// Blocks until the reply is read. A null UINew does not come back here: Read always builds a
    /// new UINew for field 1, and a null on the server side arrives as MissingResult.
    /// </summary>
    public UINew GetUINew()
    {
      var asyncResult = Begin_GetUINew(null, null);
      return End_GetUINew(asyncResult).Success;
    }

    /// <summary>
    /// Same ordering rules as the SetCharacterCustomizing callback form. The replay registration
    /// and recorder notice use GetUINew_result as the type.
    /// </summary>
    public void GetUINew(Action<UINew, Exception> resultCallback)
    {
      var callbacked = false;
      GetUINew_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetUINew_result));
        }
        
        Begin_GetUINew(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetUINew(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetUINew_result), result, false, resultException);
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
    /// Writes a Call header named GetUINew and an empty GetUINew_args, then starts the flush. The
    /// name must match the key Processor registers, or the server answers UnknownMethod.
    /// </summary>
    public IAsyncResult send_GetUINew(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetUINew", TMessageType.Call, seqid_));
      GetUINew_args args = new GetUINew_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same decision order as recv_SetCharacterCustomizing: TApplicationException first, then
    /// Success, then Ex, then MissingResult.
    /// </summary>
    public GetUINew_result recv_GetUINew()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetUINew_result result = new GetUINew_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetUINew failed: unknown result");
    }

    /// <summary>
    /// playerId and a_bot pass straight to send_, where they become fields 1 and 2 of
    /// GetCharacterDetailInfo_args.
    /// </summary>
    public IAsyncResult Begin_GetCharacterDetailInfo(AsyncCallback callback, object state, long playerId, bool a_bot)
    {
      return send_GetCharacterDetailInfo(callback, state, playerId, a_bot);
    }

    /// <summary>
    /// Completes the flush, then decodes the reply into a fresh vCharacterDetailInfo through
    /// recv_GetCharacterDetailInfo.
    /// </summary>
    public GetCharacterDetailInfo_result End_GetCharacterDetailInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetCharacterDetailInfo();
    }

    /// <summary>
    /// Blocking form. The returned value is never null, because recv_ returns only when the Success
    /// field was present and decoded.
    /// </summary>
    public vCharacterDetailInfo GetCharacterDetailInfo(long playerId, bool a_bot)
    {
      var asyncResult = Begin_GetCharacterDetailInfo(null, null, playerId, a_bot);
      return End_GetCharacterDetailInfo(asyncResult).Success;
    }

    /// <summary>
    /// resultCallback gets a null vCharacterDetailInfo whenever resultException is set, and a
    /// non-null one otherwise.
    /// </summary>
    public void GetCharacterDetailInfo(long playerId, bool a_bot, Action<vCharacterDetailInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetCharacterDetailInfo_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetCharacterDetailInfo_result));
        }
        
        Begin_GetCharacterDetailInfo(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetCharacterDetailInfo(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetCharacterDetailInfo_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, playerId, a_bot);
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
    /// Both setters run, so the request always carries playerId and a_bot, including a_bot = false.
    /// </summary>
    public IAsyncResult send_GetCharacterDetailInfo(AsyncCallback callback, object state, long playerId, bool a_bot)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCharacterDetailInfo", TMessageType.Call, seqid_));
      GetCharacterDetailInfo_args args = new GetCharacterDetailInfo_args();
      args.PlayerId = playerId;
      args.A_bot = a_bot;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Throws MissingResult when the server's implementation returned null, because that reply
    /// carries neither Success nor Ex.
    /// </summary>
    public GetCharacterDetailInfo_result recv_GetCharacterDetailInfo()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetCharacterDetailInfo_result result = new GetCharacterDetailInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetCharacterDetailInfo failed: unknown result");
    }

    /// <summary>
    /// Only playerId is sent. It is written as field 1 with type I64.
    /// </summary>
    public IAsyncResult Begin_GetBattleStatisticsInfo(AsyncCallback callback, object state, long playerId)
    {
      return send_GetBattleStatisticsInfo(callback, state, playerId);
    }

    /// <summary>
    /// Completes the flush, then reads the reply, which holds a list of BattleStatisticsInfo
    /// structs or an exception.
    /// </summary>
    public GetBattleStatisticsInfo_result End_GetBattleStatisticsInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetBattleStatisticsInfo();
    }

    /// <summary>
    /// An empty list on the wire comes back as an empty, non-null List. A null list returned on the
    /// server comes back as MissingResult.
    /// </summary>
    public List<BattleStatisticsInfo> GetBattleStatisticsInfo(long playerId)
    {
      var asyncResult = Begin_GetBattleStatisticsInfo(null, null, playerId);
      return End_GetBattleStatisticsInfo(asyncResult).Success;
    }

    /// <summary>
    /// On failure resultCallback gets a null list, not an empty one, so a caller can tell the two
    /// cases apart.
    /// </summary>
    public void GetBattleStatisticsInfo(long playerId, Action<List<BattleStatisticsInfo>, Exception> resultCallback)
    {
      var callbacked = false;
      GetBattleStatisticsInfo_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetBattleStatisticsInfo_result));
        }
        
        Begin_GetBattleStatisticsInfo(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetBattleStatisticsInfo(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetBattleStatisticsInfo_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, playerId);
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
    /// Writes the Call header and the single playerId field, then starts the flush.
    /// </summary>
    public IAsyncResult send_GetBattleStatisticsInfo(AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetBattleStatisticsInfo", TMessageType.Call, seqid_));
      GetBattleStatisticsInfo_args args = new GetBattleStatisticsInfo_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// The list is built element by element inside GetBattleStatisticsInfo_result.Read before
    /// Success is checked.
    /// </summary>
    public GetBattleStatisticsInfo_result recv_GetBattleStatisticsInfo()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetBattleStatisticsInfo_result result = new GetBattleStatisticsInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetBattleStatisticsInfo failed: unknown result");
    }

    /// <summary>
    /// SetExtraAction has no return value, so its reply carries at most an exception.
    /// </summary>
    public IAsyncResult Begin_SetExtraAction(AsyncCallback callback, object state, int action, int value)
    {
      return send_SetExtraAction(callback, state, action, value);
    }

    /// <summary>
    /// Returns the decoded SetExtraAction_result, whose only content can be Ex, since recv_ throws
    /// when Ex is present.
    /// </summary>
    public SetExtraAction_result End_SetExtraAction(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SetExtraAction();
    }

    /// <summary>
    /// Blocking form with nothing to return. End_ is called only to wait for the reply and to throw
    /// any remote exception.
    /// </summary>
    public void SetExtraAction(int action, int value)
    {
      var asyncResult = Begin_SetExtraAction(null, null, action, value);
      End_SetExtraAction(asyncResult);
    }

    /// <summary>
    /// resultCallback gets only an exception, which is null on success. Its timing matches the
    /// value-returning callback forms.
    /// </summary>
    public void SetExtraAction(int action, int value, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SetExtraAction_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SetExtraAction_result));
        }
        
        Begin_SetExtraAction(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SetExtraAction(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // true is passed here, as in GetUINewEx, and false in the value-returning calls.
              // result is passed as well, though it has no success field.
              this.returnHooker_.OnRecvResponseHooked(typeof(SetExtraAction_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, action, value);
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
    /// Writes action and value as I32 fields 1 and 2, then starts the flush.
    /// </summary>
    public IAsyncResult send_SetExtraAction(AsyncCallback callback, object state, int action, int value)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SetExtraAction", TMessageType.Call, seqid_));
      SetExtraAction_args args = new SetExtraAction_args();
      args.Action = action;
      args.Value = value;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// There is no MissingResult case here. Any reply without Ex counts as success, including one
    /// whose result struct holds no fields at all.
    /// </summary>
    public SetExtraAction_result recv_SetExtraAction()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SetExtraAction_result result = new SetExtraAction_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// No arguments. The request body is an empty struct.
    /// </summary>
    public IAsyncResult Begin_GetLastBattleDetailInfo(AsyncCallback callback, object state)
    {
      return send_GetLastBattleDetailInfo(callback, state);
    }

    /// <summary>
    /// Completes the flush, then decodes a LastBattleStatisticsInfo or an exception.
    /// </summary>
    public GetLastBattleDetailInfo_result End_GetLastBattleDetailInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetLastBattleDetailInfo();
    }

    /// <summary>
    /// Blocking form. A non-null value comes back whenever no exception is thrown, for the same
    /// reason as in GetUINew.
    /// </summary>
    public LastBattleStatisticsInfo GetLastBattleDetailInfo()
    {
      var asyncResult = Begin_GetLastBattleDetailInfo(null, null);
      return End_GetLastBattleDetailInfo(asyncResult).Success;
    }

    /// <summary>
    /// resultCallback gets a null LastBattleStatisticsInfo whenever resultException is set.
    /// </summary>
    public void GetLastBattleDetailInfo(Action<LastBattleStatisticsInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetLastBattleDetailInfo_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetLastBattleDetailInfo_result));
        }
        
        Begin_GetLastBattleDetailInfo(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetLastBattleDetailInfo(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetLastBattleDetailInfo_result), result, false, resultException);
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
    /// The message name written here is the key Processor uses to dispatch to
    /// GetLastBattleDetailInfo_Process.
    /// </summary>
    public IAsyncResult send_GetLastBattleDetailInfo(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetLastBattleDetailInfo", TMessageType.Call, seqid_));
      GetLastBattleDetailInfo_args args = new GetLastBattleDetailInfo_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same order of checks as the other value-returning recv_ methods.
    /// </summary>
    public GetLastBattleDetailInfo_result recv_GetLastBattleDetailInfo()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetLastBattleDetailInfo_result result = new GetLastBattleDetailInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetLastBattleDetailInfo failed: unknown result");
    }

    /// <summary>
    /// No arguments and no return value. The reply has the same shape as SetExtraAction's.
    /// </summary>
    public IAsyncResult Begin_GetUINewEx(AsyncCallback callback, object state)
    {
      return send_GetUINewEx(callback, state);
    }

    /// <summary>
    /// Returns the decoded GetUINewEx_result. If the reply held Ex, recv_ throws first.
    /// </summary>
    public GetUINewEx_result End_GetUINewEx(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetUINewEx();
    }

    /// <summary>
    /// Blocking form. It returns normally only when the reply holds no exception.
    /// </summary>
    public void GetUINewEx()
    {
      var asyncResult = Begin_GetUINewEx(null, null);
      End_GetUINewEx(asyncResult);
    }

    /// <summary>
    /// resultCallback gets only an exception, which is null on success.
    /// </summary>
    public void GetUINewEx(Action<Exception> resultCallback)
    {
      var callbacked = false;
      GetUINewEx_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetUINewEx_result));
        }
        
        Begin_GetUINewEx(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetUINewEx(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // true is passed, as for the other call with no return value.
              this.returnHooker_.OnRecvResponseHooked(typeof(GetUINewEx_result), result, true, resultException);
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
    
    /// <summary>
    /// Writes a Call header named GetUINewEx and an empty argument struct, then starts the flush.
    /// </summary>
    public IAsyncResult send_GetUINewEx(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetUINewEx", TMessageType.Call, seqid_));
      GetUINewEx_args args = new GetUINewEx_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// As in recv_SetExtraAction, any reply without Ex, including an empty one, counts as success.
    /// </summary>
    public GetUINewEx_result recv_GetUINewEx()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetUINewEx_result result = new GetUINewEx_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }
  }
  /// <summary>
  /// Server side. One instance maps the seven method names to handlers. For each message it reads
  /// the arguments, calls iface_, and writes the reply to the output protocol passed in.
  /// </summary>
  public class Processor : Thrift.TProcessor {
    /// <summary>
    /// The map is filled only here, so a name without an entry is answered with UnknownMethod by
    /// Process. The hook is optional.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["SetCharacterCustomizing"] = SetCharacterCustomizing_Process;
      processMap_["GetUINew"] = GetUINew_Process;
      processMap_["GetCharacterDetailInfo"] = GetCharacterDetailInfo_Process;
      processMap_["GetBattleStatisticsInfo"] = GetBattleStatisticsInfo_Process;
      processMap_["SetExtraAction"] = SetExtraAction_Process;
      processMap_["GetLastBattleDetailInfo"] = GetLastBattleDetailInfo_Process;
      processMap_["GetUINewEx"] = GetUINewEx_Process;
    }

    /// <summary>
    /// The object whose methods do the real work. Only Hwal2Exception thrown from it is turned into
    /// a reply.
    /// </summary>
    private Iface iface_;
    /// <summary>
    /// Optional. Each handler passes it the decoded argument struct before calling iface_.
    /// </summary>
    private IPacketRecorder ihook_;
    /// <summary>
    /// Each handler gets the seqid from the incoming header and the two protocols. The header has
    /// already been read, and the handler reads the rest of the message.
    /// </summary>
    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    /// <summary>
    /// Keys are compared by exact message name, so a client name that differs only in case is
    /// treated as unknown.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles exactly one message. An unknown name gets an UnknownMethod exception that echoes the
    /// caller's seqid. An IOException from reading or handling returns false. Any other exception
    /// propagates to the caller, including one from iface_ that is not a Hwal2Exception.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      try {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null for a name that is not in the map, and the next check relies
        // on that.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // Skipping the whole argument struct consumes the unknown call's body, so the next
          // Process call starts at a fresh message header.
          Thrift.Protocol.TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The reply carries the caller's method name and seqid, with type Exception, so the
          // client's recv_ throws it as a TApplicationException.
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        // The handler reads the arguments, reads the message end, and writes and flushes the reply
        // itself.
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// The arguments are read and the message closed before any work, so the input is fully
    /// consumed even if iface_ throws. The reply is a Reply message carrying the incoming seqid.
    /// </summary>
    public void SetCharacterCustomizing_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      SetCharacterCustomizing_args args = new SetCharacterCustomizing_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SetCharacterCustomizing_result result = new SetCharacterCustomizing_result();
      try {
        // The hook runs inside the try. A Hwal2Exception it throws is therefore also sent back as
        // Ex, and iface_ is then not called.
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Assigning Success raises its isset flag even when the value is null. In that case Write
        // sends no field at all, and the client reads it as MissingResult.
        result.Success = iface_.SetCharacterCustomizing(args.PlayerId, args.Face, args.Hair);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SetCharacterCustomizing", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow as SetCharacterCustomizing_Process, with an empty argument struct and a UINew
    /// result.
    /// </summary>
    public void GetUINew_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      GetUINew_args args = new GetUINew_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetUINew_result result = new GetUINew_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null UINew from iface_ is sent as an empty result, which the client's recv_GetUINew
        // rejects with MissingResult.
        result.Success = iface_.GetUINew();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetUINew", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow with a two-field argument struct.
    /// </summary>
    public void GetCharacterDetailInfo_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      GetCharacterDetailInfo_args args = new GetCharacterDetailInfo_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetCharacterDetailInfo_result result = new GetCharacterDetailInfo_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Arguments are used as read. A field missing from the request leaves its default, 0 or
        // false, because Read only assigns fields it finds.
        result.Success = iface_.GetCharacterDetailInfo(args.PlayerId, args.A_bot);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCharacterDetailInfo", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow with a single playerId argument and a list result.
    /// </summary>
    public void GetBattleStatisticsInfo_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      GetBattleStatisticsInfo_args args = new GetBattleStatisticsInfo_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetBattleStatisticsInfo_result result = new GetBattleStatisticsInfo_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // The returned list is stored by reference and written element by element during
        // result.Write.
        result.Success = iface_.GetBattleStatisticsInfo(args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetBattleStatisticsInfo", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Nothing is assigned on success, so a result with no fields tells the client that the call
    /// succeeded.
    /// </summary>
    public void SetExtraAction_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      SetExtraAction_args args = new SetExtraAction_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SetExtraAction_result result = new SetExtraAction_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Only a Hwal2Exception is caught and returned. Any other exception leaves without a reply
        // being written.
        iface_.SetExtraAction(args.Action, args.Value);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SetExtraAction", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow with an empty argument struct and a LastBattleStatisticsInfo result.
    /// </summary>
    public void GetLastBattleDetailInfo_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      GetLastBattleDetailInfo_args args = new GetLastBattleDetailInfo_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetLastBattleDetailInfo_result result = new GetLastBattleDetailInfo_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetLastBattleDetailInfo();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetLastBattleDetailInfo", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same flow as SetExtraAction_Process, with no arguments.
    /// </summary>
    public void GetUINewEx_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
      GetUINewEx_args args = new GetUINewEx_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetUINewEx_result result = new GetUINewEx_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // The reply is written after this returns, even though there is no value to send; the
        // client waits for it in End_GetUINewEx.
        iface_.GetUINewEx();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetUINewEx", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  /// <summary>
  /// Holds the three arguments, with one isset flag per field. Setters raise the flag, Write sends
  /// only flagged fields, and Read raises flags only for the fields it finds.
  /// </summary>
  public class SetCharacterCustomizing_args : TBase
  {
    private long _playerId;
    private int _face;
    private int _hair;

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

    public int Face
    {
      get
      {
        return _face;
      }
      set
      {
        __isset.face = true;
        this._face = value;
      }
    }

    public int Hair
    {
      get
      {
        return _hair;
      }
      set
      {
        __isset.hair = true;
        this._hair = value;
      }
    }


    /// <summary>
    /// Public and mutable. Clearing a flag directly makes Write leave that field out while its
    /// value stays stored.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool playerId;
      public bool face;
      public bool hair;
    }

    /// <summary>
    /// Reads fields until Stop. A known ID with an unexpected wire type, or an unknown ID, is
    /// skipped rather than failing, so that field keeps its default and its flag stays false.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Face = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Hair = iprot.ReadI32();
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
    /// Sends only fields whose flag is set, with IDs 1 to 3 matching Read. For example, if only
    /// Face was set, Write sends field 2 then Stop, and the server reads PlayerId and Hair as 0.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("SetCharacterCustomizing_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.face) {
        field.Name = "face";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Face);
        oprot.WriteFieldEnd();
      }
      if (__isset.hair) {
        field.Name = "hair";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Hair);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Holds either the vt_Player or a Hwal2Exception. Through IPacketResponseGetter, the success
  /// value is also available as a plain object.
  /// </summary>
  public class SetCharacterCustomizing_result : TBase, IPacketResponseGetter
  {
    private vt_Player _success;
    private Hwal2Exception _ex;

    public vt_Player Success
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
    /// Returns null here and in the other value-returning results. The two results with no success
    /// field return 0 instead.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return null;
    }

    /// <summary>
    /// Returns the stored field directly, whether or not its isset flag is set.
    /// </summary>
    public object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// Success arrives under a Struct-typed field, but its bytes are read with ReadBinary and
    /// turned into a vt_Player by ThriftSerialization.Serializer, mirroring Write.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              // The whole vt_Player comes from one byte blob. Any change to how Write serializes
              // it must be matched here.
              Success = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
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
    /// Success takes precedence: when its flag is set, Ex is not written even if it is set too. A
    /// flagged but null value writes no field.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("SetCharacterCustomizing_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // vt_Player goes out as bytes from ThriftSerialization.Serializer under a Struct field
          // type, and Read undoes this with ReadBinary.
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.Success));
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
  /// No fields. Read discards everything up to Stop, and Write sends only Stop.
  /// </summary>
  public class GetUINew_args : TBase
  {

    public void Read (Thrift.Protocol.TProtocol iprot)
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetUINew_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same layout as SetCharacterCustomizing_result, except that UINew is read and written as an
  /// ordinary nested struct.
  /// </summary>
  public class GetUINew_result : TBase, IPacketResponseGetter
  {
    private UINew _success;
    private Hwal2Exception _ex;

    public UINew Success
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
    /// null, like every value-returning result in this file.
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
    /// Field 1 creates a fresh UINew that reads itself from the protocol. Field 2 does the same for
    /// the exception.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              Success = new UINew();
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

    /// <summary>
    /// Field 1 holds the nested UINew and field 2 the exception. The same precedence rule applies,
    /// so a result with both set sends only Success.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetUINew_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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

  /// <summary>
  /// Arguments for GetCharacterDetailInfo: playerId as field 1 (I64) and a_bot as field 2 (Bool).
  /// </summary>
  public class GetCharacterDetailInfo_args : TBase
  {
    private long _playerId;
    private bool _a_bot;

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

    public bool A_bot
    {
      get
      {
        return _a_bot;
      }
      set
      {
        __isset.a_bot = true;
        this._a_bot = value;
      }
    }


    public Isset __isset;
    public struct Isset {
      public bool playerId;
      public bool a_bot;
    }

    /// <summary>
    /// A Bool field 2 sets A_bot. Any other type under ID 2 is skipped, leaving A_bot false with
    /// its flag unset.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              A_bot = iprot.ReadBool();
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
    /// Sends a_bot only when its flag is set, so false is sent explicitly whenever the setter ran.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetCharacterDetailInfo_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.a_bot) {
        field.Name = "a_bot";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(A_bot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same layout as GetUINew_result, with a vCharacterDetailInfo value.
  /// </summary>
  public class GetCharacterDetailInfo_result : TBase, IPacketResponseGetter
  {
    private vCharacterDetailInfo _success;
    private Hwal2Exception _ex;

    public vCharacterDetailInfo Success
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

    /// <summary>
    /// A Success field creates a fresh vCharacterDetailInfo that reads itself from the protocol.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              Success = new vCharacterDetailInfo();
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

    /// <summary>
    /// Success is written as a nested struct under ID 1, and only when it is flagged and non-null.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetCharacterDetailInfo_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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

  /// <summary>
  /// A single argument, playerId, as field 1 (I64).
  /// </summary>
  public class GetBattleStatisticsInfo_args : TBase
  {
    private long _playerId;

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


    public Isset __isset;
    public struct Isset {
      public bool playerId;
    }

    /// <summary>
    /// When field 1 is missing or has the wrong type, PlayerId stays 0 and the server receives 0.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              PlayerId = iprot.ReadI64();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetBattleStatisticsInfo_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Success is a list of BattleStatisticsInfo structs. The setter stores the list reference it is
  /// given.
  /// </summary>
  public class GetBattleStatisticsInfo_result : TBase, IPacketResponseGetter
  {
    private List<BattleStatisticsInfo> _success;
    private Hwal2Exception _ex;

    public List<BattleStatisticsInfo> Success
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

    /// <summary>
    /// A List-typed field 1 becomes Success. Any other type under ID 1 is skipped, and Success then
    /// stays unset.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
                // The list is created before its header is read, so a list field with zero
                // elements still leaves Success as an empty list with its flag set. For example, a
                // header with count 3 reads three structs, in order.
                Success = new List<BattleStatisticsInfo>();
                TList _list36 = iprot.ReadListBegin();
                for( int _i37 = 0; _i37 < _list36.Count; ++_i37)
                {
                  BattleStatisticsInfo _elem38;
                  _elem38 = new BattleStatisticsInfo();
                  _elem38.Read(iprot);
                  Success.Add(_elem38);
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
    /// The list header declares element type Struct and Success.Count. Each element then writes
    /// itself, in list order.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetBattleStatisticsInfo_result");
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
            foreach (BattleStatisticsInfo _iter39 in Success)
            {
              _iter39.Write(oprot);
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
  /// Arguments for SetExtraAction: action as field 1 and value as field 2, both I32.
  /// </summary>
  public class SetExtraAction_args : TBase
  {
    private int _action;
    private int _value;

    public int Action
    {
      get
      {
        return _action;
      }
      set
      {
        __isset.action = true;
        this._action = value;
      }
    }

    public int Value
    {
      get
      {
        return _value;
      }
      set
      {
        __isset.value = true;
        this._value = value;
      }
    }


    public Isset __isset;
    public struct Isset {
      public bool action;
      public bool value;
    }

    /// <summary>
    /// Either field may be missing on the wire, and the server then receives 0 for it.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              Action = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Value = iprot.ReadI32();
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("SetExtraAction_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.action) {
        field.Name = "action";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Action);
        oprot.WriteFieldEnd();
      }
      if (__isset.value) {
        field.Name = "value";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Result with no value. Its only field is Ex, carried as ID 1, while the value-returning results
  /// put Ex at ID 2 after Success.
  /// </summary>
  public class SetExtraAction_result : TBase, IPacketResponseGetter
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
    /// Returns 0 rather than null. GetSuccess below always returns null, since there is no success
    /// field.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
    }

    /// <summary>
    /// Only field 1 is recognized, as Ex, and anything else is skipped. An empty reply therefore
    /// leaves Ex unset, which recv_SetExtraAction treats as success.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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

    /// <summary>
    /// Writes Ex under ID 1 only when it is flagged and non-null. Otherwise the struct holds just
    /// Stop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("SetExtraAction_result");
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
  /// No fields. Read discards everything up to Stop, and Write sends only Stop.
  /// </summary>
  public class GetLastBattleDetailInfo_args : TBase
  {

    public void Read (Thrift.Protocol.TProtocol iprot)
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetLastBattleDetailInfo_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same layout as GetUINew_result, with a LastBattleStatisticsInfo value.
  /// </summary>
  public class GetLastBattleDetailInfo_result : TBase, IPacketResponseGetter
  {
    private LastBattleStatisticsInfo _success;
    private Hwal2Exception _ex;

    public LastBattleStatisticsInfo Success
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

    /// <summary>
    /// Field 1 becomes a fresh LastBattleStatisticsInfo and field 2 a fresh Hwal2Exception. Each
    /// one reads itself from the protocol.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
              Success = new LastBattleStatisticsInfo();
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

    /// <summary>
    /// The same precedence applies: a flagged Success suppresses Ex, and a flagged null Success
    /// writes nothing.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetLastBattleDetailInfo_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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

  /// <summary>
  /// No fields. Read discards everything up to Stop, and Write sends only Stop.
  /// </summary>
  public class GetUINewEx_args : TBase
  {

    public void Read (Thrift.Protocol.TProtocol iprot)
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetUINewEx_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same shape as SetExtraAction_result: Ex alone, under field ID 1.
  /// </summary>
  public class GetUINewEx_result : TBase, IPacketResponseGetter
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
    /// Returns 0, like the other result with no success value. GetSuccess always returns null.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
    }

    /// <summary>
    /// Only field 1 is read, as Ex. A reply with no fields means GetUINewEx succeeded.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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

    /// <summary>
    /// Writes Ex under ID 1 only when it is flagged and non-null, so a successful call sends an
    /// empty struct.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("GetUINewEx_result");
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
