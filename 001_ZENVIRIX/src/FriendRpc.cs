using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift service for friends. Iface lists the calls, Client sends them and reads replies, and
/// Processor dispatches incoming calls to an Iface. Method names are the wire keys, so Client,
/// Processor and the peer must spell them exactly as here.
/// </summary>
public class FriendRpc {
  /// <summary>
  /// Each call names the other player by an account id paired with a player id. The list calls page
  /// with offset and count.
  /// </summary>
  public interface Iface {
    vt_FriendState GetFriendState();
    List<FriendPresence> GetFriendList(int offset, int count);
    /// <summary>
    /// domesticSearch is passed on unchanged; its meaning is up to the server.
    /// </summary>
    List<FriendCandidate> GetFriendCandidateList(bool domesticSearch);
    List<FriendCandidate> GetFriendInviteList(int offset, int count);
    FriendInfo GetFriendInfo(long accountId, long playerId);
    void ProposeFriends(long accountId, long playerId);
    void DimissFriends(long accountId, long playerId);
    void AcceptFriend(long accountId, long playerId);
    void RejectFriend(long accountId, long playerId);
    /// <summary>
    /// The gift calls return a vt_FriendState. The void calls report success only by not throwing.
    /// </summary>
    vt_FriendState SendGift(long accountId, long playerId);
    vt_FriendState SendAllGift();
    /// <summary>
    /// If friendName is null, the argument is left off the wire.
    /// </summary>
    List<FriendCandidate> SearchFriendCandidateList(string friendName);
  }

  /// <summary>
  /// Sends requests on oprot_ and reads replies from iprot_. A reply's sequence id is never
  /// compared, so replies must arrive in the order the calls were made.
  /// </summary>
  public class Client : IDisposable, Iface {
    /// <summary>
    /// Optional. It is told of every reply read through the callback methods, after the read and
    /// before the caller's callback.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// Optional. It is given each callback and its result type before the request goes out.
    /// </summary>
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// With one protocol, requests and replies go through the same object.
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
    /// <summary>
    /// Written into every request header. Nothing in Client changes it.
    /// </summary>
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
    /// Called from Dispose, it disposes both protocols. Each is cast to IDisposable, so each must
    /// implement it.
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
    /// Starts the call: writes the request and begins flushing it. callback runs when the flush
    /// completes.
    /// </summary>
    public IAsyncResult Begin_GetFriendState(AsyncCallback callback, object state)
    {
      return send_GetFriendState(callback, state);
    }

    /// <summary>
    /// Ends the flush, then reads the reply synchronously from iprot_. Server errors arrive as
    /// thrown exceptions, not as a null result.
    /// </summary>
    public GetFriendState_result End_GetFriendState(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      // A null handle gives a null result, and no reply is read.
      if (asyncResult == null) {
        return null;
      }

      return recv_GetFriendState();
    }

    /// <summary>
    /// Blocking form: Begin with no callback, then End at once, which waits first for the flush and
    /// then for the reply.
    /// </summary>
    public vt_FriendState GetFriendState()
    {
      var asyncResult = Begin_GetFriendState(null, null);
      return End_GetFriendState(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback gets the state or the exception exactly once, whether the
    /// failure comes while sending or while reading the reply.
    /// </summary>
    public void GetFriendState(Action<vt_FriendState, Exception> resultCallback)
    {
      // Set inside the transport callback. An exception caught below after that callback has run
      // is then not reported a second time.
      var callbacked = false;
      GetFriendState_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replay handler is registered before the request is sent, so it is in place before
        // any reply.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetFriendState_result));
        }
        
        Begin_GetFriendState(
          (ar) => {
            callbacked = true;
            // Errors from End go to resultCallback instead of being rethrown to the transport.
            try
            {
              result = End_GetFriendState(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The recorder sees the reply or the error before the caller's callback. Calls that
            // return a value pass false here.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetFriendState_result), result, false, resultException);
            }
          
            // On failure result is null, so the callback gets null together with the exception.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        // Reached when writing the request or starting the flush throws, before or without the
        // transport callback.
        resultException = e;
      }

      // Only a send failure reaches the callback from here. A failure inside the transport
      // callback has already been reported.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// The request is a header with the method name and seqid_, an empty args struct, and then an
    /// asynchronous flush.
    /// </summary>
    public IAsyncResult send_GetFriendState(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetFriendState", TMessageType.Call, seqid_));
      GetFriendState_args args = new GetFriendState_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// The reply is checked in this order: an exception message from the transport, then Success,
    /// then Ex. A reply with neither raises MissingResult.
    /// </summary>
    public GetFriendState_result recv_GetFriendState()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        // The exception body is read and the message closed before throwing, so the stream is left
        // at the next message.
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetFriendState_result result = new GetFriendState_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // When both flags are set, Success wins over Ex.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetFriendState failed: unknown result");
    }

    /// <summary>
    /// Paged friend list starting at offset, with at most count entries. Both arguments are always
    /// sent.
    /// </summary>
    public IAsyncResult Begin_GetFriendList(AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetFriendList(callback, state, offset, count);
    }

    public GetFriendList_result End_GetFriendList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetFriendList();
    }

    /// <summary>
    /// Blocking form. An empty friend list comes back as an empty list, not null, because Read
    /// always creates the list.
    /// </summary>
    public List<FriendPresence> GetFriendList(int offset, int count)
    {
      var asyncResult = Begin_GetFriendList(null, null, offset, count);
      return End_GetFriendList(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with the same once-only reporting as GetFriendState. On failure the list
    /// passed is null.
    /// </summary>
    public void GetFriendList(int offset, int count, Action<List<FriendPresence>, Exception> resultCallback)
    {
      var callbacked = false;
      GetFriendList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetFriendList_result));
        }
        
        Begin_GetFriendList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetFriendList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetFriendList_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count);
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
    /// offset and count go into fields 1 and 2 as I32.
    /// </summary>
    public IAsyncResult send_GetFriendList(AsyncCallback callback, object state, int offset, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("GetFriendList", TMessageType.Call, seqid_));
      GetFriendList_args args = new GetFriendList_args();
      args.Offset = offset;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Field 1 carries a list of FriendPresence read inline. Field 2 carries the Hwal2Exception.
    /// </summary>
    public GetFriendList_result recv_GetFriendList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetFriendList_result result = new GetFriendList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetFriendList failed: unknown result");
    }

    /// <summary>
    /// Candidate list. domesticSearch is always sent, false included.
    /// </summary>
    public IAsyncResult Begin_GetFriendCandidateList(AsyncCallback callback, object state, bool domesticSearch)
    {
      return send_GetFriendCandidateList(callback, state, domesticSearch);
    }

    public GetFriendCandidateList_result End_GetFriendCandidateList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetFriendCandidateList();
    }

    public List<FriendCandidate> GetFriendCandidateList(bool domesticSearch)
    {
      var asyncResult = Begin_GetFriendCandidateList(null, null, domesticSearch);
      return End_GetFriendCandidateList(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: the candidate list or the exception, reported once.
    /// </summary>
    public void GetFriendCandidateList(bool domesticSearch, Action<List<FriendCandidate>, Exception> resultCallback)
    {
      var callbacked = false;
      GetFriendCandidateList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetFriendCandidateList_result));
        }
        
        Begin_GetFriendCandidateList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetFriendCandidateList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetFriendCandidateList_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, domesticSearch);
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
    /// The single argument is written as Bool field 1.
    /// </summary>
    public IAsyncResult send_GetFriendCandidateList(AsyncCallback callback, object state, bool domesticSearch)
    {
      oprot_.WriteMessageBegin(new TMessage("GetFriendCandidateList", TMessageType.Call, seqid_));
      GetFriendCandidateList_args args = new GetFriendCandidateList_args();
      args.DomesticSearch = domesticSearch;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same check order as the other value calls. An empty candidate list counts as success, not as
    /// MissingResult.
    /// </summary>
    public GetFriendCandidateList_result recv_GetFriendCandidateList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetFriendCandidateList_result result = new GetFriendCandidateList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetFriendCandidateList failed: unknown result");
    }

    /// <summary>
    /// Requests this player has received, paged by offset and count like GetFriendList.
    /// </summary>
    public IAsyncResult Begin_GetFriendInviteList(AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetFriendInviteList(callback, state, offset, count);
    }

    public GetFriendInviteList_result End_GetFriendInviteList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetFriendInviteList();
    }

    public List<FriendCandidate> GetFriendInviteList(int offset, int count)
    {
      var asyncResult = Begin_GetFriendInviteList(null, null, offset, count);
      return End_GetFriendInviteList(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: the request list or the exception, reported once.
    /// </summary>
    public void GetFriendInviteList(int offset, int count, Action<List<FriendCandidate>, Exception> resultCallback)
    {
      var callbacked = false;
      GetFriendInviteList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetFriendInviteList_result));
        }
        
        Begin_GetFriendInviteList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetFriendInviteList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetFriendInviteList_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count);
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
    /// GetFriendInviteList_args has the same fields as GetFriendList_args. Only the method name
    /// tells the server which list to return.
    /// </summary>
    public IAsyncResult send_GetFriendInviteList(AsyncCallback callback, object state, int offset, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("GetFriendInviteList", TMessageType.Call, seqid_));
      GetFriendInviteList_args args = new GetFriendInviteList_args();
      args.Offset = offset;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A reply with neither Success nor Ex raises MissingResult naming GetFriendInviteList.
    /// </summary>
    public GetFriendInviteList_result recv_GetFriendInviteList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetFriendInviteList_result result = new GetFriendInviteList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetFriendInviteList failed: unknown result");
    }

    /// <summary>
    /// Details of one player, named by account id and player id.
    /// </summary>
    public IAsyncResult Begin_GetFriendInfo(AsyncCallback callback, object state, long accountId, long playerId)
    {
      return send_GetFriendInfo(callback, state, accountId, playerId);
    }

    public GetFriendInfo_result End_GetFriendInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetFriendInfo();
    }

    public FriendInfo GetFriendInfo(long accountId, long playerId)
    {
      var asyncResult = Begin_GetFriendInfo(null, null, accountId, playerId);
      return End_GetFriendInfo(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: the FriendInfo or the exception, reported once.
    /// </summary>
    public void GetFriendInfo(long accountId, long playerId, Action<FriendInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetFriendInfo_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetFriendInfo_result));
        }
        
        Begin_GetFriendInfo(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetFriendInfo(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetFriendInfo_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, accountId, playerId);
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
    /// Both ids are written as I64 fields 1 and 2.
    /// </summary>
    public IAsyncResult send_GetFriendInfo(AsyncCallback callback, object state, long accountId, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("GetFriendInfo", TMessageType.Call, seqid_));
      GetFriendInfo_args args = new GetFriendInfo_args();
      args.AccountId = accountId;
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Success here is a FriendInfo struct read inline, unlike the byte-encoded results of the
    /// state calls.
    /// </summary>
    public GetFriendInfo_result recv_GetFriendInfo()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetFriendInfo_result result = new GetFriendInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetFriendInfo failed: unknown result");
    }

    /// <summary>
    /// Friend request to the named player. There is no return value.
    /// </summary>
    public IAsyncResult Begin_ProposeFriends(AsyncCallback callback, object state, long accountId, long playerId)
    {
      return send_ProposeFriends(callback, state, accountId, playerId);
    }

    /// <summary>
    /// Returns the result holder, which for this void call carries only a possible exception.
    /// </summary>
    public ProposeFriends_result End_ProposeFriends(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_ProposeFriends();
    }

    /// <summary>
    /// Blocking form: returns quietly on success and throws on failure.
    /// </summary>
    public void ProposeFriends(long accountId, long playerId)
    {
      var asyncResult = Begin_ProposeFriends(null, null, accountId, playerId);
      End_ProposeFriends(asyncResult);
    }

    /// <summary>
    /// Callback form: resultCallback gets null on success and the exception otherwise, once.
    /// </summary>
    public void ProposeFriends(long accountId, long playerId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      ProposeFriends_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(ProposeFriends_result));
        }
        
        Begin_ProposeFriends(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_ProposeFriends(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // This void call passes true here, where the value-returning calls pass false.
              this.returnHooker_.OnRecvResponseHooked(typeof(ProposeFriends_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, accountId, playerId);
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
    
    public IAsyncResult send_ProposeFriends(AsyncCallback callback, object state, long accountId, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("ProposeFriends", TMessageType.Call, seqid_));
      ProposeFriends_args args = new ProposeFriends_args();
      args.AccountId = accountId;
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// There is no success field, so any reply without Ex counts as success. MissingResult cannot
    /// occur.
    /// </summary>
    public ProposeFriends_result recv_ProposeFriends()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ProposeFriends_result result = new ProposeFriends_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Ends the friendship with the named player. Void, like ProposeFriends.
    /// </summary>
    public IAsyncResult Begin_DimissFriends(AsyncCallback callback, object state, long accountId, long playerId)
    {
      return send_DimissFriends(callback, state, accountId, playerId);
    }

    public DimissFriends_result End_DimissFriends(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_DimissFriends();
    }

    public void DimissFriends(long accountId, long playerId)
    {
      var asyncResult = Begin_DimissFriends(null, null, accountId, playerId);
      End_DimissFriends(asyncResult);
    }

    /// <summary>
    /// Callback form: null on success and the exception otherwise, reported once.
    /// </summary>
    public void DimissFriends(long accountId, long playerId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      DimissFriends_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(DimissFriends_result));
        }
        
        Begin_DimissFriends(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_DimissFriends(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(DimissFriends_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, accountId, playerId);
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
    /// The method name on the wire is "DimissFriends", and Processor registers the same key.
    /// </summary>
    public IAsyncResult send_DimissFriends(AsyncCallback callback, object state, long accountId, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("DimissFriends", TMessageType.Call, seqid_));
      DimissFriends_args args = new DimissFriends_args();
      args.AccountId = accountId;
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Void reply: an empty result struct is success. Only a flagged Ex or an exception message
    /// fails.
    /// </summary>
    public DimissFriends_result recv_DimissFriends()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      DimissFriends_result result = new DimissFriends_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Accepts a request received from the named player.
    /// </summary>
    public IAsyncResult Begin_AcceptFriend(AsyncCallback callback, object state, long accountId, long playerId)
    {
      return send_AcceptFriend(callback, state, accountId, playerId);
    }

    public AcceptFriend_result End_AcceptFriend(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_AcceptFriend();
    }

    public void AcceptFriend(long accountId, long playerId)
    {
      var asyncResult = Begin_AcceptFriend(null, null, accountId, playerId);
      End_AcceptFriend(asyncResult);
    }

    /// <summary>
    /// Callback form: null on success and the exception otherwise, reported once.
    /// </summary>
    public void AcceptFriend(long accountId, long playerId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      AcceptFriend_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(AcceptFriend_result));
        }
        
        Begin_AcceptFriend(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_AcceptFriend(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(AcceptFriend_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, accountId, playerId);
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
    
    public IAsyncResult send_AcceptFriend(AsyncCallback callback, object state, long accountId, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("AcceptFriend", TMessageType.Call, seqid_));
      AcceptFriend_args args = new AcceptFriend_args();
      args.AccountId = accountId;
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Void reply: success unless Ex is flagged.
    /// </summary>
    public AcceptFriend_result recv_AcceptFriend()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AcceptFriend_result result = new AcceptFriend_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Declines a request received from the named player.
    /// </summary>
    public IAsyncResult Begin_RejectFriend(AsyncCallback callback, object state, long accountId, long playerId)
    {
      return send_RejectFriend(callback, state, accountId, playerId);
    }

    public RejectFriend_result End_RejectFriend(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_RejectFriend();
    }

    public void RejectFriend(long accountId, long playerId)
    {
      var asyncResult = Begin_RejectFriend(null, null, accountId, playerId);
      End_RejectFriend(asyncResult);
    }

    /// <summary>
    /// Callback form: null on success and the exception otherwise, reported once.
    /// </summary>
    public void RejectFriend(long accountId, long playerId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      RejectFriend_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(RejectFriend_result));
        }
        
        Begin_RejectFriend(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_RejectFriend(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(RejectFriend_result), result, true, resultException);
            }
          
            resultCallback(resultException);
            return;
          }, 
          null, accountId, playerId);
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
    
    public IAsyncResult send_RejectFriend(AsyncCallback callback, object state, long accountId, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("RejectFriend", TMessageType.Call, seqid_));
      RejectFriend_args args = new RejectFriend_args();
      args.AccountId = accountId;
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Void reply: success unless Ex is flagged.
    /// </summary>
    public RejectFriend_result recv_RejectFriend()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      RejectFriend_result result = new RejectFriend_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Gift to one player. The reply carries a vt_FriendState.
    /// </summary>
    public IAsyncResult Begin_SendGift(AsyncCallback callback, object state, long accountId, long playerId)
    {
      return send_SendGift(callback, state, accountId, playerId);
    }

    public SendGift_result End_SendGift(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendGift();
    }

    public vt_FriendState SendGift(long accountId, long playerId)
    {
      var asyncResult = Begin_SendGift(null, null, accountId, playerId);
      return End_SendGift(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: the state or the exception, reported once. On failure the state is null.
    /// </summary>
    public void SendGift(long accountId, long playerId, Action<vt_FriendState, Exception> resultCallback)
    {
      var callbacked = false;
      SendGift_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendGift_result));
        }
        
        Begin_SendGift(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SendGift(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendGift_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, accountId, playerId);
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
    
    public IAsyncResult send_SendGift(AsyncCallback callback, object state, long accountId, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("SendGift", TMessageType.Call, seqid_));
      SendGift_args args = new SendGift_args();
      args.AccountId = accountId;
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Success is a byte-encoded vt_FriendState. A reply with neither Success nor Ex raises
    /// MissingResult.
    /// </summary>
    public SendGift_result recv_SendGift()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendGift_result result = new SendGift_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SendGift failed: unknown result");
    }

    /// <summary>
    /// Gift to every friend at once. It takes no arguments and returns a vt_FriendState.
    /// </summary>
    public IAsyncResult Begin_SendAllGift(AsyncCallback callback, object state)
    {
      return send_SendAllGift(callback, state);
    }

    public SendAllGift_result End_SendAllGift(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SendAllGift();
    }

    public vt_FriendState SendAllGift()
    {
      var asyncResult = Begin_SendAllGift(null, null);
      return End_SendAllGift(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: the state or the exception, reported once.
    /// </summary>
    public void SendAllGift(Action<vt_FriendState, Exception> resultCallback)
    {
      var callbacked = false;
      SendAllGift_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SendAllGift_result));
        }
        
        Begin_SendAllGift(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SendAllGift(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SendAllGift_result), result, false, resultException);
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
    /// The args struct is empty, so only the stop marker is written.
    /// </summary>
    public IAsyncResult send_SendAllGift(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SendAllGift", TMessageType.Call, seqid_));
      SendAllGift_args args = new SendAllGift_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendAllGift_result recv_SendAllGift()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendAllGift_result result = new SendAllGift_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SendAllGift failed: unknown result");
    }

    /// <summary>
    /// Candidate search by name.
    /// </summary>
    public IAsyncResult Begin_SearchFriendCandidateList(AsyncCallback callback, object state, string friendName)
    {
      return send_SearchFriendCandidateList(callback, state, friendName);
    }

    public SearchFriendCandidateList_result End_SearchFriendCandidateList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_SearchFriendCandidateList();
    }

    public List<FriendCandidate> SearchFriendCandidateList(string friendName)
    {
      var asyncResult = Begin_SearchFriendCandidateList(null, null, friendName);
      return End_SearchFriendCandidateList(asyncResult).Success;
    }

    /// <summary>
    /// Callback form: the matches or the exception, reported once. A search with no match gives an
    /// empty list.
    /// </summary>
    public void SearchFriendCandidateList(string friendName, Action<List<FriendCandidate>, Exception> resultCallback)
    {
      var callbacked = false;
      SearchFriendCandidateList_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(SearchFriendCandidateList_result));
        }
        
        Begin_SearchFriendCandidateList(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_SearchFriendCandidateList(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(SearchFriendCandidateList_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, friendName);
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
    /// A null friendName raises the flag but is not written, so the server sees no field 1.
    /// </summary>
    public IAsyncResult send_SearchFriendCandidateList(AsyncCallback callback, object state, string friendName)
    {
      oprot_.WriteMessageBegin(new TMessage("SearchFriendCandidateList", TMessageType.Call, seqid_));
      SearchFriendCandidateList_args args = new SearchFriendCandidateList_args();
      args.FriendName = friendName;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A reply with Success flagged gives the list, even when it is empty.
    /// </summary>
    public SearchFriendCandidateList_result recv_SearchFriendCandidateList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SearchFriendCandidateList_result result = new SearchFriendCandidateList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SearchFriendCandidateList failed: unknown result");
    }

  }
  /// <summary>
  /// Server side. Each Process call reads one request, runs the matching Iface method, and writes
  /// the reply with the caller's seqid.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// a_hook is optional. When given, it sees each call's args before the Iface method runs.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      // The keys are the method names exactly as Client writes them. A name not in this map gets
      // an UnknownMethod reply.
      processMap_["GetFriendState"] = GetFriendState_Process;
      processMap_["GetFriendList"] = GetFriendList_Process;
      processMap_["GetFriendCandidateList"] = GetFriendCandidateList_Process;
      processMap_["GetFriendInviteList"] = GetFriendInviteList_Process;
      processMap_["GetFriendInfo"] = GetFriendInfo_Process;
      processMap_["ProposeFriends"] = ProposeFriends_Process;
      processMap_["DimissFriends"] = DimissFriends_Process;
      processMap_["AcceptFriend"] = AcceptFriend_Process;
      processMap_["RejectFriend"] = RejectFriend_Process;
      processMap_["SendGift"] = SendGift_Process;
      processMap_["SendAllGift"] = SendAllGift_Process;
      processMap_["SearchFriendCandidateList"] = SearchFriendCandidateList_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException, so the caller can stop on a broken connection. Other
    /// exceptions propagate out.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread args struct is skipped so the stream stays aligned for the next message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error goes back as an Exception message, which Client's recv reads and throws as a
          // TApplicationException.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // Returns true, so the connection stays usable after an unknown method.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Args are read and the message closed before the handler runs, so the handler never touches
    /// iprot.
    /// </summary>
    public void GetFriendState_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetFriendState_args args = new GetFriendState_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetFriendState_result result = new GetFriendState_result();
      // Only a Hwal2Exception is turned into a reply. Any other exception leaves Process with no
      // reply written.
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetFriendState();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply is written after the catch, so it goes out carrying either Success or Ex.
      oprot.WriteMessageBegin(new TMessage("GetFriendState", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// offset and count reach the handler as read. Fields the request left out arrive as 0.
    /// </summary>
    public void GetFriendList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetFriendList_args args = new GetFriendList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetFriendList_result result = new GetFriendList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetFriendList(args.Offset, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetFriendList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// A missing domesticSearch field reaches the handler as false.
    /// </summary>
    public void GetFriendCandidateList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetFriendCandidateList_args args = new GetFriendCandidateList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetFriendCandidateList_result result = new GetFriendCandidateList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetFriendCandidateList(args.DomesticSearch);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetFriendCandidateList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetFriendInviteList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetFriendInviteList_args args = new GetFriendInviteList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetFriendInviteList_result result = new GetFriendInviteList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetFriendInviteList(args.Offset, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetFriendInviteList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Ids the request left out reach the handler as 0.
    /// </summary>
    public void GetFriendInfo_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetFriendInfo_args args = new GetFriendInfo_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetFriendInfo_result result = new GetFriendInfo_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetFriendInfo(args.AccountId, args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetFriendInfo", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Void call: the reply is an empty result on success, or Ex alone.
    /// </summary>
    public void ProposeFriends_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      ProposeFriends_args args = new ProposeFriends_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ProposeFriends_result result = new ProposeFriends_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.ProposeFriends(args.AccountId, args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("ProposeFriends", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void DimissFriends_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      DimissFriends_args args = new DimissFriends_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      DimissFriends_result result = new DimissFriends_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.DimissFriends(args.AccountId, args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("DimissFriends", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void AcceptFriend_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      AcceptFriend_args args = new AcceptFriend_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      AcceptFriend_result result = new AcceptFriend_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.AcceptFriend(args.AccountId, args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("AcceptFriend", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void RejectFriend_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      RejectFriend_args args = new RejectFriend_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      RejectFriend_result result = new RejectFriend_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        iface_.RejectFriend(args.AccountId, args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("RejectFriend", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// A null state from the handler still raises the success flag, but result Write sends no field
    /// for it.
    /// </summary>
    public void SendGift_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendGift_args args = new SendGift_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendGift_result result = new SendGift_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SendGift(args.AccountId, args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendGift", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SendAllGift_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SendAllGift_args args = new SendAllGift_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SendAllGift_result result = new SendAllGift_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SendAllGift();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendAllGift", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// A request without friendName reaches the handler as null.
    /// </summary>
    public void SearchFriendCandidateList_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      SearchFriendCandidateList_args args = new SearchFriendCandidateList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SearchFriendCandidateList_result result = new SearchFriendCandidateList_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SearchFriendCandidateList(args.FriendName);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SearchFriendCandidateList", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// No arguments. Read skips any field it is sent.
  /// </summary>
  [Serializable]
  public class GetFriendState_args : TBase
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
      TStruct struc = new TStruct("GetFriendState_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of GetFriendState: field 1 is the state as bytes, field 2 the Hwal2Exception inline.
  /// </summary>
  [Serializable]
  public class GetFriendState_result : TBase, IPacketResponseGetter
  {
    private vt_FriendState _success;
    private Hwal2Exception _ex;

    public vt_FriendState Success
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
    /// Stands for the success value when none is read: null, since the type is a reference.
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
              Success = ThriftSerialization.Serializer.Deserialize<vt_FriendState>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("GetFriendState_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success and Ex are exclusive on the wire, and a flagged success blocks Ex. A success that
      // is flagged but null writes neither field, and the client raises MissingResult.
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
  /// Paging request. Each field goes out only when set, and Client always sets both.
  /// </summary>
  [Serializable]
  public class GetFriendList_args : TBase
  {
    private int _offset;
    private int _count;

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
      public bool offset;
      public bool count;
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
      TStruct struc = new TStruct("GetFriendList_args");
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
  /// Reply of GetFriendList. The list elements are FriendPresence structs written inline, not as
  /// bytes.
  /// </summary>
  [Serializable]
  public class GetFriendList_result : TBase, IPacketResponseGetter
  {
    private List<FriendPresence> _success;
    private Hwal2Exception _ex;

    public List<FriendPresence> Success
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
                // Each read creates a fresh list, so a reply's list is never shared with an
                // earlier result.
                Success = new List<FriendPresence>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  FriendPresence _elem1;
                  _elem1 = new FriendPresence();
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
      TStruct struc = new TStruct("GetFriendList_result");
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
            foreach (FriendPresence _iter2 in Success)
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

  /// <summary>
  /// One Bool field. Once set, false is sent rather than left out.
  /// </summary>
  [Serializable]
  public class GetFriendCandidateList_args : TBase
  {
    private bool _domesticSearch;

    public bool DomesticSearch
    {
      get
      {
        return _domesticSearch;
      }
      set
      {
        __isset.domesticSearch = true;
        this._domesticSearch = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool domesticSearch;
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
              DomesticSearch = iprot.ReadBool();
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
      TStruct struc = new TStruct("GetFriendCandidateList_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.domesticSearch) {
        field.Name = "domesticSearch";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(DomesticSearch);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of GetFriendCandidateList, with the layout of GetFriendList_result but FriendCandidate
  /// elements.
  /// </summary>
  [Serializable]
  public class GetFriendCandidateList_result : TBase, IPacketResponseGetter
  {
    private List<FriendCandidate> _success;
    private Hwal2Exception _ex;

    public List<FriendCandidate> Success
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
                Success = new List<FriendCandidate>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
                {
                  FriendCandidate _elem3;
                  _elem3 = new FriendCandidate();
                  _elem3.Read(iprot);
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
      TStruct struc = new TStruct("GetFriendCandidateList_result");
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
            foreach (FriendCandidate _iter4 in Success)
            {
              _iter4.Write(oprot);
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
  /// The same two I32 fields as GetFriendList_args.
  /// </summary>
  [Serializable]
  public class GetFriendInviteList_args : TBase
  {
    private int _offset;
    private int _count;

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
      public bool offset;
      public bool count;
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
      TStruct struc = new TStruct("GetFriendInviteList_args");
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
  /// Reply of GetFriendInviteList: FriendCandidate elements inline, Ex as field 2.
  /// </summary>
  [Serializable]
  public class GetFriendInviteList_result : TBase, IPacketResponseGetter
  {
    private List<FriendCandidate> _success;
    private Hwal2Exception _ex;

    public List<FriendCandidate> Success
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
                Success = new List<FriendCandidate>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  FriendCandidate _elem5;
                  _elem5 = new FriendCandidate();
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
      TStruct struc = new TStruct("GetFriendInviteList_result");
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
            foreach (FriendCandidate _iter6 in Success)
            {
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
  /// Player key: account id and player id as I64 fields 1 and 2, each sent only when set.
  /// </summary>
  [Serializable]
  public class GetFriendInfo_args : TBase
  {
    private long _accountId;
    private long _playerId;

    public long AccountId
    {
      get
      {
        return _accountId;
      }
      set
      {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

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
      public bool accountId;
      public bool playerId;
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
              AccountId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetFriendInfo_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of GetFriendInfo: a FriendInfo struct inline in field 1.
  /// </summary>
  [Serializable]
  public class GetFriendInfo_result : TBase, IPacketResponseGetter
  {
    private FriendInfo _success;
    private Hwal2Exception _ex;

    public FriendInfo Success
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
              Success = new FriendInfo();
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
      TStruct struc = new TStruct("GetFriendInfo_result");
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
  /// The same I64 id pair as GetFriendInfo_args.
  /// </summary>
  [Serializable]
  public class ProposeFriends_args : TBase
  {
    private long _accountId;
    private long _playerId;

    public long AccountId
    {
      get
      {
        return _accountId;
      }
      set
      {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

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
      public bool accountId;
      public bool playerId;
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
              AccountId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ProposeFriends_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of a void call. Its only field is Ex, with id 1 rather than the 2 used in value replies.
  /// </summary>
  [Serializable]
  public class ProposeFriends_result : TBase, IPacketResponseGetter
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
    /// 0, not null, stands for the default of a call that returns nothing.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Always null, because there is no success value.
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
      TStruct struc = new TStruct("ProposeFriends_result");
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
  /// The id pair for DimissFriends.
  /// </summary>
  [Serializable]
  public class DimissFriends_args : TBase
  {
    private long _accountId;
    private long _playerId;

    public long AccountId
    {
      get
      {
        return _accountId;
      }
      set
      {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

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
      public bool accountId;
      public bool playerId;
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
              AccountId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DimissFriends_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Void reply, with Ex as field 1.
  /// </summary>
  [Serializable]
  public class DimissFriends_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("DimissFriends_result");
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
  /// The id pair for AcceptFriend.
  /// </summary>
  [Serializable]
  public class AcceptFriend_args : TBase
  {
    private long _accountId;
    private long _playerId;

    public long AccountId
    {
      get
      {
        return _accountId;
      }
      set
      {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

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
      public bool accountId;
      public bool playerId;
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
              AccountId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("AcceptFriend_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Void reply, with Ex as field 1.
  /// </summary>
  [Serializable]
  public class AcceptFriend_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("AcceptFriend_result");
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
  /// The id pair for RejectFriend.
  /// </summary>
  [Serializable]
  public class RejectFriend_args : TBase
  {
    private long _accountId;
    private long _playerId;

    public long AccountId
    {
      get
      {
        return _accountId;
      }
      set
      {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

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
      public bool accountId;
      public bool playerId;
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
              AccountId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RejectFriend_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Void reply, with Ex as field 1.
  /// </summary>
  [Serializable]
  public class RejectFriend_result : TBase, IPacketResponseGetter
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
      TStruct struc = new TStruct("RejectFriend_result");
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
  /// The id pair naming who receives the gift.
  /// </summary>
  [Serializable]
  public class SendGift_args : TBase
  {
    private long _accountId;
    private long _playerId;

    public long AccountId
    {
      get
      {
        return _accountId;
      }
      set
      {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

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
      public bool accountId;
      public bool playerId;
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
              AccountId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SendGift_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of SendGift: a byte-encoded vt_FriendState in field 1, Ex in field 2.
  /// </summary>
  [Serializable]
  public class SendGift_result : TBase, IPacketResponseGetter
  {
    private vt_FriendState _success;
    private Hwal2Exception _ex;

    public vt_FriendState Success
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
              Success = ThriftSerialization.Serializer.Deserialize<vt_FriendState>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("SendGift_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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
  /// No arguments. Write sends only the stop marker.
  /// </summary>
  [Serializable]
  public class SendAllGift_args : TBase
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
      TStruct struc = new TStruct("SendAllGift_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of SendAllGift, with the same layout as SendGift_result.
  /// </summary>
  [Serializable]
  public class SendAllGift_result : TBase, IPacketResponseGetter
  {
    private vt_FriendState _success;
    private Hwal2Exception _ex;

    public vt_FriendState Success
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
              Success = ThriftSerialization.Serializer.Deserialize<vt_FriendState>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("SendAllGift_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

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
  /// One String field. A null name is not written, even when flagged.
  /// </summary>
  [Serializable]
  public class SearchFriendCandidateList_args : TBase
  {
    private string _friendName;

    public string FriendName
    {
      get
      {
        return _friendName;
      }
      set
      {
        __isset.friendName = true;
        this._friendName = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool friendName;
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
              FriendName = iprot.ReadString();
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
      TStruct struc = new TStruct("SearchFriendCandidateList_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (FriendName != null && __isset.friendName) {
        field.Name = "friendName";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FriendName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply of the name search, with FriendCandidate elements inline.
  /// </summary>
  [Serializable]
  public class SearchFriendCandidateList_result : TBase, IPacketResponseGetter
  {
    private List<FriendCandidate> _success;
    private Hwal2Exception _ex;

    public List<FriendCandidate> Success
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
                Success = new List<FriendCandidate>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list7.Count; ++_i7)
                {
                  FriendCandidate _elem7;
                  _elem7 = new FriendCandidate();
                  _elem7.Read(iprot);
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
      TStruct struc = new TStruct("SearchFriendCandidateList_result");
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
            foreach (FriendCandidate _iter8 in Success)
            {
              _iter8.Write(oprot);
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
