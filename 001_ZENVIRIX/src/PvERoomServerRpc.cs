/*
 * Carries seven match-room calls over Thrift in both directions. Client writes a call's arguments
 * into an *_args struct, flushes it on the output protocol, and decodes the matching *_result from
 * the input protocol. Processor reads an incoming message name, looks it up in a name-to-handler
 * map, calls an Iface implementation and writes the *_result back. Each result holds either a
 * success value or a Hwal2Exception, tracked by __isset flags that property setters raise and that
 * Write and recv_ check. Optional recorder and replay hooks see result types and decoded results
 * on the client, and incoming args on the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Sockets;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Holds the service's client, dispatcher, per-call argument and result structs and the Iface
/// contract as nested types, and has no members of its own.
/// </summary>
public class PvERoomServerRpc { 
  /// <summary>
  /// Implements Iface for the caller's side. Every call follows the same path: Begin_ calls send_,
  /// which writes a Call message and starts an asynchronous flush. End_ waits for that flush and
  /// then calls recv_, which reads and unwraps the reply.
  /// </summary>
  public class Client : IDisposable, Iface {
    /// <summary>
    /// Optional recorder. When set, only the callback forms report to it, after the response has
    /// been read or has failed. The blocking forms never call it.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// Optional replay server. When set, each callback form registers its result callback here,
    /// keyed by the call's result type, before the request is written.
    /// </summary>
    protected IPacketReplayServer replayer_;
    /// <summary>
    /// Protocol that replies are read from. recv_ takes the next message on it without checking its
    /// name or sequence id, so a reply is taken to belong to whichever call reads it.
    /// </summary>
    protected TProtocol iprot_;
    /// <summary>
    /// Protocol that requests are written to. Its transport also supplies the BeginFlush and
    /// EndFlush pair that the Begin_ and End_ methods rely on.
    /// </summary>
    protected TProtocol oprot_;
    /// <summary>
    /// Sequence id placed in every outgoing request header. This class never assigns it, so it
    /// keeps the int default of 0.
    /// </summary>
    protected int seqid_;

    /// <summary>
    /// Uses one protocol for both reading and writing, so iprot_ and oprot_ end up referring to the
    /// same object. Both hooks default to null, which turns off recording and replay registration.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null)
    : this(prot, prot, a_hooker, a_handler)
    {
    }

    /// <summary>
    /// Stores the hooks and both protocols as given, with no null checks. A null protocol fails
    /// only when a call first uses it.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_  = a_hooker;
      replayer_      = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// Exposes the protocol that replies are read from, without transferring ownership. Dispose on
    /// this client still disposes it.
    /// </summary>
    public TProtocol InputProtocol
    {
      get { return iprot_; }
    }
    public TProtocol OutputProtocol
    {
      get { return oprot_; }
    }


    #region " IDisposable Support "
    /// <summary>
    /// Set by the first Dispose(bool) call, so later calls do nothing.
    /// </summary>
    private bool _IsDisposed;

    /// <summary>
    /// Releases both protocols through Dispose(true). There is no finalizer here, so the protocols
    /// are released only if this method is called.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }
    
    /// <summary>
    /// Disposes iprot_ and then oprot_ when disposing is true. With the one-protocol constructor
    /// both fields hold the same object, so it receives Dispose twice.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        if (disposing)
        {
          if (iprot_ != null)
            ((IDisposable)iprot_).Dispose();
          if (oprot_ != null)
            ((IDisposable)oprot_).Dispose();
        }
      }
      // The flag is set whatever disposing was. A first call with disposing false therefore stops
      // a later Dispose(true) from releasing the protocols.
      _IsDisposed = true;
    }
    #endregion


    /// <summary>
    /// Only writes and starts flushing the request. The reply is read later, in
    /// End_PvEMatchRoomList.
    /// </summary>
    public IAsyncResult Begin_PvEMatchRoomList(AsyncCallback callback, object state)
    {
      return send_PvEMatchRoomList(callback, state);
    }

    /// <summary>
    /// Blocks in EndFlush until the request flush finishes, then reads the reply synchronously on
    /// the current thread. Flush failures come from EndFlush, and server-side failures are thrown
    /// by recv_.
    /// </summary>
    public PvEMatchRoomList_result End_PvEMatchRoomList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      // With a null handle nothing is read and null is returned. The blocking and callback forms
      // both pass the handle they got from Begin_.
      if (asyncResult == null)
        return null;
      return recv_PvEMatchRoomList();
    }

    /// <summary>
    /// Calls Begin_ with no callback and at once calls End_, so the thread blocks until the reply
    /// is decoded. Only the success value is returned, because recv_ already throws for an
    /// exception reply, a Hwal2Exception or a missing result.
    /// </summary>
    public MatchRoomList PvEMatchRoomList()
    {
      IAsyncResult asyncResult = Begin_PvEMatchRoomList(null, null);
      var result = End_PvEMatchRoomList(asyncResult);
      return result.Success;
    }

    /// <summary>
    /// Reports the outcome through resultCallback instead of returning it. The callback receives
    /// the room list with a null exception, or a null list with the exception that stopped the
    /// call.
    /// </summary>
    public void PvEMatchRoomList(Action<MatchRoomList, Exception> resultCallback)
    {
      bool callbacked = false;
      // Captured by the completion lambda. It stays null when End_ throws, which is what makes the
      // lambda pass a null value.
      PvEMatchRoomList_result result = null;
      Exception resultException = null;
      Exception beginException = null;
      try
      {
        // Registration happens before the request is sent, so a replay handler is in place before
        // any response to this call can arrive.
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(PvERoomServerRpc.PvEMatchRoomList_result));
        }
        // The lambda runs when the flush completes, which may be on another thread or inside
        // BeginFlush itself, depending on the transport. Reading the reply happens inside the
        // lambda.
        Begin_PvEMatchRoomList(ar =>
        {
          try
          {
            // Reads the reply on whichever thread runs the completion. recv_ exceptions, including
            // a decoded Hwal2Exception, land in the catch below.
            result = End_PvEMatchRoomList(ar);
            // This is set only after End_ succeeds. It marks that a response was decoded.
            callbacked = true;
          }
          catch (Exception except)
          {
            resultException = except;
          }
          // The hook is told about every completion, successful or not. It gets the result type,
          // the decoded result (null on failure), false for this value-returning call, and any
          // exception.
          if (returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(PvERoomServerRpc.PvEMatchRoomList_result), result, false, resultException);
          }
          // On success this passes result.Success with a null exception. When End_ threw, it
          // passes null with the caught exception.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null);
      }
      catch (Exception ex)
      {
        // Catches failures from RegisterReplayHandler, from writing the request in send_, or from
        // starting the flush.
        beginException = ex;
      }
      // This runs after Begin returns. It reports an exception raised while registering the replay
      // handler or sending the request, when no response was read. Exceptions caught inside the
      // completion lambda are kept apart and are already reported there.
      if (beginException != null)
      {
        resultCallback(null, beginException);
      }
    }

    /// <summary>
    /// Writes a Call header with this method's name and seqid_, then an args struct.
    /// PvEMatchRoomList_args has no fields, so the body is just a stop marker. Ending the message
    /// and starting the flush hands back the IAsyncResult that End_ waits on.
    /// </summary>
    public IAsyncResult send_PvEMatchRoomList(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchRoomList", TMessageType.Call, seqid_));
      var args = new PvEMatchRoomList_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Turns one reply message into one of three outcomes: a returned result whose Success is set,
    /// a thrown Hwal2Exception from the Ex field, or a thrown TApplicationException.
    /// </summary>
    public PvEMatchRoomList_result recv_PvEMatchRoomList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // An Exception-type message means the server failed at the protocol level, for example
      // because it does not know the method name. Its payload is read and the message end is
      // consumed before throwing, so the input stream stays aligned for the next reply.
      if (msg.Type == TMessageType.Exception) {
        var x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new PvEMatchRoomList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();

      // Success is checked first, so a reply carrying both fields is treated as a success.
      if (result.__isset.success) {
        return result;
      }
      // The Hwal2Exception the server handler threw, rebuilt from field 2, is thrown to the
      // caller.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when the reply struct had neither field set, for example when the server wrote an
      // empty result.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "PvEMatchRoomList failed: unknown result");
    }

    /// <summary>
    /// Sends the create request with all six arguments. The response is read in End_PvEMatchCreate.
    /// </summary>
    public IAsyncResult Begin_PvEMatchCreate(AsyncCallback callback, object state, long peerIndex, long accountId, MatchType matchType, int modeId, SummonerGroup summonerGroup, MatchUserData data)
    {
      return send_PvEMatchCreate(callback, state, peerIndex, accountId, matchType, modeId, summonerGroup, data);
    }

    /// <summary>
    /// Same pattern as End_PvEMatchRoomList: wait for the flush, then decode a
    /// PvEMatchCreate_result from the input protocol.
    /// </summary>
    public PvEMatchCreate_result End_PvEMatchCreate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_PvEMatchCreate();
    }

    /// <summary>
    /// Blocking form that returns the created room's MatchRoomInfo. Any failure that recv_ raises
    /// propagates to the caller.
    /// </summary>
    public MatchRoomInfo PvEMatchCreate(long peerIndex, long accountId, MatchType matchType, int modeId, SummonerGroup summonerGroup, MatchUserData data)
    {
      IAsyncResult asyncResult = Begin_PvEMatchCreate(null, null, peerIndex, accountId, matchType, modeId, summonerGroup, data);
      var result = End_PvEMatchCreate(asyncResult);
      return result.Success;
    }

    /// <summary>
    /// Callback form: resultCallback gets (room info, null) after a decoded success, or (null,
    /// exception) when reading the reply or starting the request failed.
    /// </summary>
    public void PvEMatchCreate(long peerIndex, long accountId, MatchType matchType, int modeId, SummonerGroup summonerGroup, MatchUserData data, Action<MatchRoomInfo, Exception> resultCallback)
    {
      bool callbacked = false;
      PvEMatchCreate_result result = null;
      Exception resultException = null;
      Exception beginException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers the callback with the replayer under PvEMatchCreate_result before anything
          // is written.
          replayer_.RegisterReplayHandler(resultCallback, typeof(PvERoomServerRpc.PvEMatchCreate_result));
        }
        Begin_PvEMatchCreate(ar =>
        {
          try
          {
            // Reads the reply on the completion thread. A Hwal2Exception sent by the server is
            // thrown here and captured in resultException.
            result = End_PvEMatchCreate(ar);
            callbacked = true;
          }
          catch (Exception except)
          {
            resultException = except;
          }
          if (returnHooker_ != null)
          {
            // Reports the result type, result, false and exception to the recorder, in that order,
            // before the caller's callback runs.
            returnHooker_.OnRecvResponseHooked(typeof(PvERoomServerRpc.PvEMatchCreate_result), result, false, resultException);
          }
          // result is null exactly when End_ threw, so the value passed is null in that case.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null, peerIndex, accountId, matchType, modeId, summonerGroup, data);
      }
      catch (Exception ex)
      {
        // Holds a failure from replay registration, from writing the request, or from starting the
        // flush.
        beginException = ex;
      }
      if (beginException != null)
      {
        resultCallback(null, beginException);
      }
    }

    /// <summary>
    /// Every argument is assigned through a property setter, which also raises its __isset flag.
    /// This makes the args Write emit each field, except a MatchType or SummonerGroup equal to its
    /// default and a null data.
    /// </summary>
    public IAsyncResult send_PvEMatchCreate(AsyncCallback callback, object state, long peerIndex, long accountId, MatchType matchType, int modeId, SummonerGroup summonerGroup, MatchUserData data)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchCreate", TMessageType.Call, seqid_));
      var args = new PvEMatchCreate_args();
      args.PeerIndex = peerIndex;
      args.AccountId = accountId;
      args.MatchType = matchType;
      args.ModeId = modeId;
      args.SummonerGroup = summonerGroup;
      args.Data = data;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same three-way unwrapping as recv_PvEMatchRoomList, for a MatchRoomInfo success value.
    /// </summary>
    public PvEMatchCreate_result recv_PvEMatchCreate()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        var x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new PvEMatchCreate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();

      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Neither success nor ex was present in the decoded reply.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "PvEMatchCreate failed: unknown result");
    }

    /// <summary>
    /// Sends a join request carrying the room id to join. The reply is read in End_PvEMatchJoin.
    /// </summary>
    public IAsyncResult Begin_PvEMatchJoin(AsyncCallback callback, object state, long peerIndex, long accountId, int matchRoomId, MatchUserData data)
    {
      return send_PvEMatchJoin(callback, state, peerIndex, accountId, matchRoomId, data);
    }

    /// <summary>
    /// Waits for the join request's flush, then decodes its reply from the input protocol.
    /// </summary>
    public PvEMatchJoin_result End_PvEMatchJoin(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_PvEMatchJoin();
    }

    /// <summary>
    /// Blocking join that returns the MatchRoomInfo from the reply. recv_ raises any server or
    /// protocol failure.
    /// </summary>
    public MatchRoomInfo PvEMatchJoin(long peerIndex, long accountId, int matchRoomId, MatchUserData data)
    {
      IAsyncResult asyncResult = Begin_PvEMatchJoin(null, null, peerIndex, accountId, matchRoomId, data);
      var result = End_PvEMatchJoin(asyncResult);
      return result.Success;
    }

    /// <summary>
    /// Callback form of join: (room info, null) on success, or (null, exception) on any failure.
    /// </summary>
    public void PvEMatchJoin(long peerIndex, long accountId, int matchRoomId, MatchUserData data, Action<MatchRoomInfo, Exception> resultCallback)
    {
      bool callbacked = false;
      PvEMatchJoin_result result = null;
      Exception resultException = null;
      Exception beginException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers with the replayer before sending, keyed by PvEMatchJoin_result.
          replayer_.RegisterReplayHandler(resultCallback, typeof(PvERoomServerRpc.PvEMatchJoin_result));
        }
        Begin_PvEMatchJoin(ar =>
        {
          try
          {
            // Reads the reply on the completion thread. A failure is kept in resultException for
            // the hook and the callback.
            result = End_PvEMatchJoin(ar);
            callbacked = true;
          }
          catch (Exception except)
          {
            resultException = except;
          }
          if (returnHooker_ != null)
          {
            // Reports the join completion to the recorder, passing false as on the other
            // value-returning calls.
            returnHooker_.OnRecvResponseHooked(typeof(PvERoomServerRpc.PvEMatchJoin_result), result, false, resultException);
          }
          // Passes null as the room info whenever End_ threw.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null, peerIndex, accountId, matchRoomId, data);
      }
      catch (Exception ex)
      {
        beginException = ex;
      }
      if (beginException != null)
      {
        // Reports a failure that happened before or while the request was sent.
        resultCallback(null, beginException);
      }
    }

    /// <summary>
    /// Writes the join request. peerIndex, accountId and matchRoomId are always written once set
    /// here. data is written only when it is not null.
    /// </summary>
    public IAsyncResult send_PvEMatchJoin(AsyncCallback callback, object state, long peerIndex, long accountId, int matchRoomId, MatchUserData data)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchJoin", TMessageType.Call, seqid_));
      var args = new PvEMatchJoin_args();
      args.PeerIndex = peerIndex;
      args.AccountId = accountId;
      args.MatchRoomId = matchRoomId;
      args.Data = data;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Unwraps the join reply into a result with Success set, or throws Hwal2Exception or
    /// TApplicationException.
    /// </summary>
    public PvEMatchJoin_result recv_PvEMatchJoin()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        var x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new PvEMatchJoin_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();

      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Raised when the reply carried neither field.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "PvEMatchJoin failed: unknown result");
    }

    /// <summary>
    /// Sends a quit request for one account. There is no return value, so End_ only checks for
    /// errors.
    /// </summary>
    public IAsyncResult Begin_PvEMatchQuit(AsyncCallback callback, object state, long accountId)
    {
      return send_PvEMatchQuit(callback, state, accountId);
    }

    /// <summary>
    /// Waits for the flush and then reads the reply, mainly so that a server-side Hwal2Exception is
    /// thrown to the caller.
    /// </summary>
    public PvEMatchQuit_result End_PvEMatchQuit(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_PvEMatchQuit();
    }

    /// <summary>
    /// Blocking quit. The decoded result is discarded, so returning at all means the server
    /// reported no Hwal2Exception.
    /// </summary>
    public void PvEMatchQuit(long accountId)
    {
      IAsyncResult asyncResult = Begin_PvEMatchQuit(null, null, accountId);
      var result = End_PvEMatchQuit(asyncResult);
    }

    /// <summary>
    /// Callback form for a call with no return value: resultCallback receives null after a clean
    /// reply, or the exception that occurred.
    /// </summary>
    public void PvEMatchQuit(long accountId, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      PvEMatchQuit_result result = null;
      Exception resultException = null;
      Exception beginException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers the Exception-only callback with the replayer, keyed by PvEMatchQuit_result.
          replayer_.RegisterReplayHandler(resultCallback, typeof(PvERoomServerRpc.PvEMatchQuit_result));
        }
        Begin_PvEMatchQuit(ar =>
        {
          try
          {
            // The decoded result is kept only so it can be passed to the recorder.
            result = End_PvEMatchQuit(ar);
            callbacked = true;
          }
          catch (Exception except)
          {
            resultException = except;
          }
          if (returnHooker_ != null)
          {
            // Passes true here, and in the ready, ready-cancel and start calls, where the
            // value-returning calls pass false.
            returnHooker_.OnRecvResponseHooked(typeof(PvERoomServerRpc.PvEMatchQuit_result), result, true, resultException);
          }
          // Only the exception reaches the caller, and it is null when the reply decoded without
          // an Ex field.
          resultCallback(resultException);
        }, null, accountId);
      }
      catch (Exception ex)
      {
        beginException = ex;
      }
      if (beginException != null)
      {
        // Reports a failure from registration or from sending the request.
        resultCallback(beginException);
      }
    }

    /// <summary>
    /// Writes a Call header and a PvEMatchQuit_args holding only accountId, then starts the flush.
    /// </summary>
    public IAsyncResult send_PvEMatchQuit(AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchQuit", TMessageType.Call, seqid_));
      var args = new PvEMatchQuit_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Unlike the value-returning recv_ methods, there is no success field to require. A reply
    /// without Ex is returned as a normal result.
    /// </summary>
    public PvEMatchQuit_result recv_PvEMatchQuit()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        var x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new PvEMatchQuit_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();

      // The server's Hwal2Exception, read from field 1 of this result, is thrown to the caller.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Sends a ready request for one account. Only errors come back.
    /// </summary>
    public IAsyncResult Begin_PvEMatchReady(AsyncCallback callback, object state, long accountId)
    {
      return send_PvEMatchReady(callback, state, accountId);
    }

    /// <summary>
    /// Waits for the ready request's flush, then reads the reply to surface any error.
    /// </summary>
    public PvEMatchReady_result End_PvEMatchReady(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_PvEMatchReady();
    }

    /// <summary>
    /// Blocking ready. It returns normally unless recv_ or the flush throws.
    /// </summary>
    public void PvEMatchReady(long accountId)
    {
      IAsyncResult asyncResult = Begin_PvEMatchReady(null, null, accountId);
      var result = End_PvEMatchReady(asyncResult);
    }

    /// <summary>
    /// Callback form of ready: resultCallback receives null on a clean reply or the exception that
    /// occurred.
    /// </summary>
    public void PvEMatchReady(long accountId, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      PvEMatchReady_result result = null;
      Exception resultException = null;
      Exception beginException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers the callback with the replayer before the request is sent.
          replayer_.RegisterReplayHandler(resultCallback, typeof(PvERoomServerRpc.PvEMatchReady_result));
        }
        Begin_PvEMatchReady(ar =>
        {
          try
          {
            // Reads the reply on the completion thread and keeps any failure for the hook and the
            // callback.
            result = End_PvEMatchReady(ar);
            callbacked = true;
          }
          catch (Exception except)
          {
            resultException = except;
          }
          if (returnHooker_ != null)
          {
            // Reports the ready completion to the recorder, with true marking it as a call with no
            // return value.
            returnHooker_.OnRecvResponseHooked(typeof(PvERoomServerRpc.PvEMatchReady_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, accountId);
      }
      catch (Exception ex)
      {
        beginException = ex;
      }
      if (beginException != null)
      {
        // Reports a failure from before or during sending.
        resultCallback(beginException);
      }
    }

    /// <summary>
    /// Writes the ready request with accountId as its only field.
    /// </summary>
    public IAsyncResult send_PvEMatchReady(AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchReady", TMessageType.Call, seqid_));
      var args = new PvEMatchReady_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Throws the server's Hwal2Exception if present, otherwise returns the empty result.
    /// </summary>
    public PvEMatchReady_result recv_PvEMatchReady()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        var x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new PvEMatchReady_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();

      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Sends a ready-cancel request for one account. Only errors come back.
    /// </summary>
    public IAsyncResult Begin_PvEMatchReadyCancel(AsyncCallback callback, object state, long accountId)
    {
      return send_PvEMatchReadyCancel(callback, state, accountId);
    }

    /// <summary>
    /// Waits for the flush, then reads the ready-cancel reply to surface any error.
    /// </summary>
    public PvEMatchReadyCancel_result End_PvEMatchReadyCancel(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_PvEMatchReadyCancel();
    }

    /// <summary>
    /// Blocking ready-cancel. The reply is read only for its possible exception.
    /// </summary>
    public void PvEMatchReadyCancel(long accountId)
    {
      IAsyncResult asyncResult = Begin_PvEMatchReadyCancel(null, null, accountId);
      var result = End_PvEMatchReadyCancel(asyncResult);
    }

    /// <summary>
    /// Callback form of ready-cancel, with the same error-only reporting as the quit and ready
    /// calls.
    /// </summary>
    public void PvEMatchReadyCancel(long accountId, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      PvEMatchReadyCancel_result result = null;
      Exception resultException = null;
      Exception beginException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers the callback with the replayer under PvEMatchReadyCancel_result.
          replayer_.RegisterReplayHandler(resultCallback, typeof(PvERoomServerRpc.PvEMatchReadyCancel_result));
        }
        Begin_PvEMatchReadyCancel(ar =>
        {
          try
          {
            // Reads the reply on the completion thread.
            result = End_PvEMatchReadyCancel(ar);
            callbacked = true;
          }
          catch (Exception except)
          {
            resultException = except;
          }
          if (returnHooker_ != null)
          {
            // Recorder call for this void method, with true as the flag.
            returnHooker_.OnRecvResponseHooked(typeof(PvERoomServerRpc.PvEMatchReadyCancel_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, accountId);
      }
      catch (Exception ex)
      {
        beginException = ex;
      }
      if (beginException != null)
      {
        // Reports a failure from registering or sending.
        resultCallback(beginException);
      }
    }

    /// <summary>
    /// Writes the ready-cancel request with accountId as its only field.
    /// </summary>
    public IAsyncResult send_PvEMatchReadyCancel(AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchReadyCancel", TMessageType.Call, seqid_));
      var args = new PvEMatchReadyCancel_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Throws the server's Hwal2Exception if present, otherwise returns the result.
    /// </summary>
    public PvEMatchReadyCancel_result recv_PvEMatchReadyCancel()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        var x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new PvEMatchReadyCancel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();

      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Sends a start request for one account. Only errors come back.
    /// </summary>
    public IAsyncResult Begin_PvEMatchStart(AsyncCallback callback, object state, long accountId)
    {
      return send_PvEMatchStart(callback, state, accountId);
    }

    /// <summary>
    /// Waits for the flush, then reads the start reply.
    /// </summary>
    public PvEMatchStart_result End_PvEMatchStart(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_PvEMatchStart();
    }

    /// <summary>
    /// Blocking start. It returns normally unless a failure is thrown while flushing or reading.
    /// </summary>
    public void PvEMatchStart(long accountId)
    {
      IAsyncResult asyncResult = Begin_PvEMatchStart(null, null, accountId);
      var result = End_PvEMatchStart(asyncResult);
    }

    /// <summary>
    /// Callback form of start: resultCallback receives null on a clean reply or the exception that
    /// occurred.
    /// </summary>
    public void PvEMatchStart(long accountId, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      PvEMatchStart_result result = null;
      Exception resultException = null;
      Exception beginException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers with the replayer before the request is written.
          replayer_.RegisterReplayHandler(resultCallback, typeof(PvERoomServerRpc.PvEMatchStart_result));
        }
        Begin_PvEMatchStart(ar =>
        {
          try
          {
            // Reads the reply on the completion thread and keeps any exception.
            result = End_PvEMatchStart(ar);
            callbacked = true;
          }
          catch (Exception except)
          {
            resultException = except;
          }
          if (returnHooker_ != null)
          {
            // Recorder call for this void method, with true as the flag.
            returnHooker_.OnRecvResponseHooked(typeof(PvERoomServerRpc.PvEMatchStart_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, accountId);
      }
      catch (Exception ex)
      {
        beginException = ex;
      }
      if (beginException != null)
      {
        // Reports a failure that occurred before the completion lambda could run.
        resultCallback(beginException);
      }
    }

    /// <summary>
    /// Writes the start request with accountId as its only field.
    /// </summary>
    public IAsyncResult send_PvEMatchStart(AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new TMessage("PvEMatchStart", TMessageType.Call, seqid_));
      var args = new PvEMatchStart_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Throws the server's Hwal2Exception if present, otherwise returns the result.
    /// </summary>
    public PvEMatchStart_result recv_PvEMatchStart()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        var x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new PvEMatchStart_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();

      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Server-side dispatcher. Each Process call handles exactly one incoming message and writes
  /// exactly one reply, which is either an Exception message for an unknown name or a Reply from
  /// the matching handler.
  /// </summary>
  public class Processor : Thrift.TProcessor
  {
    /// <summary>
    /// The service implementation that each *_Process method calls with the decoded arguments.
    /// </summary>
    private Iface iface_;
    /// <summary>
    /// Optional recorder. When set, it is given each decoded args struct before the implementation
    /// runs.
    /// </summary>
    private IPacketRecorder ihook_;
    /// <summary>
    /// Signature shared by the per-method handlers: the caller's sequence id plus the two
    /// protocols, with the message header already consumed.
    /// </summary>
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    /// <summary>
    /// Keyed by the exact message name the client writes in send_, such as "PvEMatchJoin". Filled
    /// once in the constructor.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();
    /// <summary>
    /// Registers all seven handlers under their message names. A name sent by a client but missing
    /// here produces an UnknownMethod reply.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["PvEMatchRoomList"] = PvEMatchRoomList_Process;
      processMap_["PvEMatchCreate"] = PvEMatchCreate_Process;
      processMap_["PvEMatchJoin"] = PvEMatchJoin_Process;
      processMap_["PvEMatchQuit"] = PvEMatchQuit_Process;
      processMap_["PvEMatchReady"] = PvEMatchReady_Process;
      processMap_["PvEMatchReadyCancel"] = PvEMatchReadyCancel_Process;
      processMap_["PvEMatchStart"] = PvEMatchStart_Process;
    }

    /// <summary>
    /// Returns true after a message has been handled or answered with an UnknownMethod exception,
    /// and false when an IOException occurs. Any other exception, including ones the handler does
    /// not turn into an Ex field, propagates out of Process.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot)
    {
      try
      {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null when the name is absent, which the check below relies on.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unknown call's argument struct is skipped so that the input stream is positioned
          // after it before the reply is written.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // Answers with an Exception-type message that reuses the incoming name and sequence id.
          // On the client, recv_ reads it and throws this TApplicationException.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        // The handler reads the arguments, ends the message, runs the implementation and writes
        // and flushes the reply itself.
        fn(msg.SeqID, iprot, oprot);
      }
      catch (IOException)
      {
        // An IOException, such as a closed transport, is reported as false instead of being
        // thrown.
        return false;
      }
      return true;
    }

    /// <summary>
    /// Every handler follows the same order: read the args, end the incoming message, notify the
    /// hook, call the implementation, and write a Reply that carries the caller's seqid. The
    /// incoming message is finished before the implementation runs, so the reply is written only
    /// after the request has been fully consumed.
    /// </summary>
    public void PvEMatchRoomList_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      var args = new PvEMatchRoomList_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new PvEMatchRoomList_result();
      try {
        // The hook runs inside the try. A Hwal2Exception it throws becomes the reply's Ex, and any
        // other exception type leaves Process with no reply written.
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);
        // Assigning through the property raises __isset.success even when the implementation
        // returns null. Write then emits no field, and the client's recv_ throws MissingResult.
        result.Success = iface_.PvEMatchRoomList();
      } catch (Hwal2Exception ex) {
        // Only Hwal2Exception is turned into a reply field. Success stays unset, so Write takes
        // its Ex branch.
        result.Ex = ex;
      }
      // Always a Reply message, whether the result carries a value or an exception.
      oprot.WriteMessageBegin(new TMessage("PvEMatchRoomList", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      // Each reply is flushed synchronously before the handler returns.
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes the six decoded arguments in declaration order. Any field the client did not send
    /// keeps its type's default: 0 for the ids, default(...) for MatchType and SummonerGroup, and
    /// null for data.
    /// </summary>
    public void PvEMatchCreate_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      var args = new PvEMatchCreate_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new PvEMatchCreate_result();
      try {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);
        // The room info returned by the implementation becomes field 1 of the reply.
        result.Success = iface_.PvEMatchCreate(args.PeerIndex, args.AccountId, args.MatchType, args.ModeId, args.SummonerGroup, args.Data);
      } catch (Hwal2Exception ex) {
        // A declared service failure is sent back to the client as field 2.
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchCreate", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Join handler: a matchRoomId the client never sent reaches the implementation as 0, and a
    /// missing data arrives as null.
    /// </summary>
    public void PvEMatchJoin_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      var args = new PvEMatchJoin_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new PvEMatchJoin_result();
      try {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);
        // The implementation's returned MatchRoomInfo is stored as the success field.
        result.Success = iface_.PvEMatchJoin(args.PeerIndex, args.AccountId, args.MatchRoomId, args.Data);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchJoin", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Quit handler. The implementation returns nothing, so a clean run sends a result struct with
    /// only a stop marker.
    /// </summary>
    public void PvEMatchQuit_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      var args = new PvEMatchQuit_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new PvEMatchQuit_result();
      try {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);
        // No value is stored on success. The result's only possible field is Ex.
        iface_.PvEMatchQuit(args.AccountId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchQuit", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Ready handler, with the same void-call pattern as the quit handler.
    /// </summary>
    public void PvEMatchReady_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      var args = new PvEMatchReady_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new PvEMatchReady_result();
      try {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);
        // Only a thrown Hwal2Exception changes the reply.
        iface_.PvEMatchReady(args.AccountId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchReady", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Ready-cancel handler, with the same void-call pattern.
    /// </summary>
    public void PvEMatchReadyCancel_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      var args = new PvEMatchReadyCancel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new PvEMatchReadyCancel_result();
      try {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);
        // Only a thrown Hwal2Exception changes the reply.
        iface_.PvEMatchReadyCancel(args.AccountId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchReadyCancel", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Start handler, with the same void-call pattern.
    /// </summary>
    public void PvEMatchStart_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      var args = new PvEMatchStart_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new PvEMatchStart_result();
      try {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);
        // Only a thrown Hwal2Exception changes the reply.
        iface_.PvEMatchStart(args.AccountId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("PvEMatchStart", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  /// <summary>
  /// Argument struct for a call that takes no parameters. Read consumes and discards whatever
  /// fields arrive, and Write sends only the stop marker.
  /// </summary>
  public class PvEMatchRoomList_args : TBase 
  {

    public PvEMatchRoomList_args() {
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Reads field headers until the stop marker that ends the struct.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        short fid = field.ID;
        switch (fid)
        {
          default: 
            // Any field is skipped by its declared type, so a sender that adds fields is still
            // read without error.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes an empty struct: a begin, a stop marker and an end.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchRoomList_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Reply struct for the room list. Field 1 holds the MatchRoomList on success and field 2 holds a
  /// Hwal2Exception. IPacketResponseGetter lets the recorder and replayer read the success value
  /// without knowing its type.
  /// </summary>
  public class PvEMatchRoomList_result : TBase, IPacketResponseGetter
  {
    private MatchRoomList _success;
    private Hwal2Exception _ex;

    /// <summary>
    /// Returns null because the success value here is a reference type. The void results return 0
    /// instead.
    /// </summary>
    public Object GetSuccessTypeDefault()
    {
      return null;
    }

    /// <summary>
    /// Returns the success value as object. It is null when no room list was read.
    /// </summary>
    public Object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// The setter raises __isset.success whatever value is assigned, including null.
    /// </summary>
    public MatchRoomList Success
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

    /// <summary>
    /// The setter raises __isset.ex. recv_ checks that flag, not the value, before throwing Ex.
    /// </summary>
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


    /// <summary>
    /// The flags are public and can be set directly, which changes what Write emits without
    /// changing the stored values.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Fills the result from one struct on the wire. A field whose type does not match is skipped,
    /// which leaves its flag false.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // Assigned before the nested Read, so __isset.success is already true if that Read
              // throws part way.
              Success = new MatchRoomList();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Assigned before the nested Read, so __isset.ex is already true if that Read throws
              // part way.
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
    /// Writes at most one field. Success wins when its flag is set, and Ex is considered only when
    /// Success was never assigned.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchRoomList_result");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (this.__isset.success) {
        // A Success flagged but null writes no field. The Ex branch is then skipped as well,
        // leaving an empty struct.
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex && Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker is always written, so an empty struct still ends correctly.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Arguments for creating a room. Fields 1, 2 and 4 are plain integers. Fields 3, 5 and 6 are
  /// carried as serialized blobs under a Struct field header.
  /// </summary>
  public class PvEMatchCreate_args : TBase 
  {
    private long _peerIndex;
    private long _accountId;
    private MatchType _matchType;
    private int _modeId;
    private SummonerGroup _summonerGroup;
    private MatchUserData _data;


    /// <summary>
    /// Like every setter in this class, it raises the matching __isset flag. Write emits only
    /// fields whose flags are raised.
    /// </summary>
    public long PeerIndex
    {
      get
      {
        return _peerIndex;
      }
      set
      {
        __isset.peerIndex = true;
        this._peerIndex = value;
      }
    }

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

    public MatchType MatchType
    {
      get
      {
        return _matchType;
      }
      set
      {
        __isset.matchType = true;
        this._matchType = value;
      }
    }

    public int ModeId
    {
      get
      {
        return _modeId;
      }
      set
      {
        __isset.modeId = true;
        this._modeId = value;
      }
    }

    public SummonerGroup SummonerGroup
    {
      get
      {
        return _summonerGroup;
      }
      set
      {
        __isset.summonerGroup = true;
        this._summonerGroup = value;
      }
    }

    public MatchUserData Data
    {
      get
      {
        return _data;
      }
      set
      {
        __isset.data = true;
        this._data = value;
      }
    }


    /// <summary>
    /// Records which arguments were assigned, through a setter or by Read. A field that never
    /// arrived keeps both its default value and a false flag.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool peerIndex;
      public bool accountId;
      public bool matchType;
      public bool modeId;
      public bool summonerGroup;
      public bool data;
    }

    /// <summary>
    /// Reads fields by id: 1 and 2 as I64, 3, 5 and 6 as Struct, and 4 as I32. A field with another
    /// type, or an unknown id, is skipped.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              PeerIndex = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              AccountId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // The header says Struct, but the payload is read with ReadBinary and turned back
              // into a MatchType by ThriftSerialization. This pairs with the WriteBinary at 1217.
              MatchType = ThriftSerialization.Serializer.Deserialize<MatchType>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ModeId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // Decoded the same way as matchType: a binary payload deserialized into
              // SummonerGroup.
              SummonerGroup = ThriftSerialization.Serializer.Deserialize<SummonerGroup>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // The data blob is deserialized into MatchUserData. A null data is never written, so
              // a missing field leaves Data null.
              Data = ThriftSerialization.Serializer.Deserialize<MatchUserData>(iprot.ReadBinary());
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
    /// Emits each flagged field with its id and type. The receiver's Read must use the same ids and
    /// encodings.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchCreate_args");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (__isset.peerIndex) {
        field.Name = "peerIndex";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PeerIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      // A MatchType that was set but equals default(MatchType) is not sent. The receiver then sees
      // the same default value, with its flag false.
      if (MatchType != default(MatchType)&& __isset.matchType) {
        field.Name = "matchType";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The value is serialized to bytes and sent as binary inside a field whose header says
        // Struct.
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(MatchType));
        oprot.WriteFieldEnd();
      }
      if (__isset.modeId) {
        field.Name = "modeId";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ModeId);
        oprot.WriteFieldEnd();
      }
      // As with matchType, a SummonerGroup equal to its default is left out of the message.
      if (SummonerGroup != default(SummonerGroup)&& __isset.summonerGroup) {
        field.Name = "summonerGroup";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(SummonerGroup));
        oprot.WriteFieldEnd();
      }
      // A null data is left out even when its flag is set, so the receiver's Data stays null.
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Data));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Reply struct for room creation, with the same layout as PvEMatchRoomList_result: a
  /// MatchRoomInfo at field 1 and a Hwal2Exception at field 2.
  /// </summary>
  public class PvEMatchCreate_result : TBase, IPacketResponseGetter
  {
    private MatchRoomInfo _success;
    private Hwal2Exception _ex;

    /// <summary>
    /// Null, because the success type is a reference type.
    /// </summary>
    public Object GetSuccessTypeDefault()
    {
      return null;
    }

    /// <summary>
    /// The created room's info as object, or null when none was read.
    /// </summary>
    public Object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// Assigning raises __isset.success even for null, and recv_ treats that as a success.
    /// </summary>
    public MatchRoomInfo Success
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
    /// Field 1 is read as a MatchRoomInfo and field 2 as a Hwal2Exception. Anything else is
    /// skipped.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new MatchRoomInfo();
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
    /// Writes Success if it was assigned, otherwise Ex if it was assigned and not null, and then
    /// the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchCreate_result");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex && Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Arguments for joining a room: peerIndex and accountId as I64, matchRoomId as I32, and data as
  /// a serialized blob at field 4.
  /// </summary>
  public class PvEMatchJoin_args : TBase 
  {
    private long _peerIndex;
    private long _accountId;
    private int _matchRoomId;
    private MatchUserData _data;


    public long PeerIndex
    {
      get
      {
        return _peerIndex;
      }
      set
      {
        __isset.peerIndex = true;
        this._peerIndex = value;
      }
    }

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

    /// <summary>
    /// The setter raises __isset.matchRoomId, so 0 is still sent when it is assigned explicitly.
    /// </summary>
    public int MatchRoomId
    {
      get
      {
        return _matchRoomId;
      }
      set
      {
        __isset.matchRoomId = true;
        this._matchRoomId = value;
      }
    }

    public MatchUserData Data
    {
      get
      {
        return _data;
      }
      set
      {
        __isset.data = true;
        this._data = value;
      }
    }


    /// <summary>
    /// A false flag after Read means the field never arrived, and the property holds its default.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool peerIndex;
      public bool accountId;
      public bool matchRoomId;
      public bool data;
    }

    /// <summary>
    /// Reads ids 1 to 4 with their expected types. A mismatched type or unknown id is skipped.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              PeerIndex = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              AccountId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              MatchRoomId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // The binary payload is deserialized into MatchUserData. This pairs with the
              // WriteBinary at 1513.
              Data = ThriftSerialization.Serializer.Deserialize<MatchUserData>(iprot.ReadBinary());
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
    /// The three integer fields are written whenever their flags are set. data also needs a
    /// non-null value.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchJoin_args");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (__isset.peerIndex) {
        field.Name = "peerIndex";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PeerIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      if (__isset.matchRoomId) {
        field.Name = "matchRoomId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MatchRoomId);
        oprot.WriteFieldEnd();
      }
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Data));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Reply struct for joining, with the same layout as the create reply.
  /// </summary>
  public class PvEMatchJoin_result : TBase, IPacketResponseGetter
  {
    private MatchRoomInfo _success;
    private Hwal2Exception _ex;

    /// <summary>
    /// Null, because MatchRoomInfo is a reference type.
    /// </summary>
    public Object GetSuccessTypeDefault()
    {
      return null;
    }

    /// <summary>
    /// Returns the joined room's info as object, for the recorder and replayer.
    /// </summary>
    public Object GetSuccess()
    {
      return _success;
    }

    public MatchRoomInfo Success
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
    /// Field 1 is read as a MatchRoomInfo and field 2 as a Hwal2Exception. Anything else is
    /// skipped.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Success = new MatchRoomInfo();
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
    /// Success takes priority over Ex, and at most one of them is written.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchJoin_result");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex && Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Arguments for quitting, with accountId at field 1 as its only member.
  /// </summary>
  public class PvEMatchQuit_args : TBase 
  {
    private long _accountId;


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


    /// <summary>
    /// Flag for accountId. A request that arrives without field 1 leaves it false and AccountId at
    /// 0.
    /// </summary>
    public Isset __isset;
    public struct Isset {
      public bool accountId;
    }

    /// <summary>
    /// Reads field 1 as I64 and skips any other field.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes accountId only when it was assigned. Otherwise the struct is empty.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchQuit_args");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Reply struct for a call with no return value. It has no success field, so Ex sits at field 1
  /// rather than 2.
  /// </summary>
  public class PvEMatchQuit_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    /// <summary>
    /// Returns 0 for the recorder and replayer, where the value-returning results return null.
    /// </summary>
    public Object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// There is never a success value, so this always returns null.
    /// </summary>
    public Object GetSuccess()
    {
      return null;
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
      public bool ex;
    }

    /// <summary>
    /// Field 1 is read as a Hwal2Exception. Anything else, including a mistyped field 1, is
    /// skipped, leaving the reply treated as a success.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
    /// A clean reply is just the stop marker. An exception adds field 1.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchQuit_result");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (this.__isset.ex && Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Arguments for the ready call, with the same single-accountId layout as the quit arguments.
  /// </summary>
  public class PvEMatchReady_args : TBase 
  {
    private long _accountId;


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


    public Isset __isset;
    public struct Isset {
      public bool accountId;
    }

    /// <summary>
    /// Reads field 1 as I64 and skips everything else.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes accountId at field 1 only if it was assigned.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchReady_args");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Ready reply: an optional Hwal2Exception at field 1, with no success value.
  /// </summary>
  public class PvEMatchReady_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    /// <summary>
    /// 0 for the void call, as on the other void results.
    /// </summary>
    public Object GetSuccessTypeDefault()
    {
      return 0;
    }

    public Object GetSuccess()
    {
      return null;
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
      public bool ex;
    }

    /// <summary>
    /// Only field 1 is read, as a Hwal2Exception.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
    /// Emits field 1 only when an exception was assigned and is not null.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchReady_result");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (this.__isset.ex && Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Arguments for cancelling ready, with a single accountId at field 1.
  /// </summary>
  public class PvEMatchReadyCancel_args : TBase 
  {
    private long _accountId;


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


    public Isset __isset;
    public struct Isset {
      public bool accountId;
    }

    /// <summary>
    /// Reads field 1 as I64 and skips everything else.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes accountId only if it was assigned.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchReadyCancel_args");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Ready-cancel reply, with the same layout as the ready reply.
  /// </summary>
  public class PvEMatchReadyCancel_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    /// <summary>
    /// 0 for the void call.
    /// </summary>
    public Object GetSuccessTypeDefault()
    {
      return 0;
    }

    public Object GetSuccess()
    {
      return null;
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
      public bool ex;
    }

    /// <summary>
    /// Only field 1 is read, as a Hwal2Exception.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
    /// Field 1 is written only for an assigned, non-null exception.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchReadyCancel_result");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (this.__isset.ex && Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Arguments for starting the match, with a single accountId at field 1.
  /// </summary>
  public class PvEMatchStart_args : TBase 
  {
    private long _accountId;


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


    public Isset __isset;
    public struct Isset {
      public bool accountId;
    }

    /// <summary>
    /// Reads field 1 as I64 and skips everything else.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes accountId only if it was assigned.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchStart_args");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }


  /// <summary>
  /// Start reply: an optional Hwal2Exception at field 1 and nothing else.
  /// </summary>
  public class PvEMatchStart_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    /// <summary>
    /// 0 for the void call.
    /// </summary>
    public Object GetSuccessTypeDefault()
    {
      return 0;
    }

    public Object GetSuccess()
    {
      return null;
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
      public bool ex;
    }

    /// <summary>
    /// Only field 1 is read, as a Hwal2Exception.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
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
    /// Writes field 1 only when an exception is present, and always ends with the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      var struc = new TStruct("PvEMatchStart_result");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (this.__isset.ex && Ex != null) {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// The contract that Client implements as the caller and that Processor calls on the server. A
  /// Hwal2Exception thrown by an implementation travels back in the reply's Ex field and is
  /// rethrown by the client's recv_.
  /// </summary>
  public interface Iface {
    MatchRoomList PvEMatchRoomList();
    MatchRoomInfo PvEMatchCreate(long peerIndex, long accountId, MatchType matchType, int modeId, SummonerGroup summonerGroup, MatchUserData data);
    MatchRoomInfo PvEMatchJoin(long peerIndex, long accountId, int matchRoomId, MatchUserData data);
    void PvEMatchQuit(long accountId);
    void PvEMatchReady(long accountId);
    void PvEMatchReadyCancel(long accountId);
    void PvEMatchStart(long accountId);
  }
}
