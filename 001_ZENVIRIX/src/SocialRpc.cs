/*
 * Carries nine account-linking calls between a client and a server over Thrift protocols, with one
 * argument struct and one result struct per call. On the calling side, Client writes a call
 * message to the output protocol and flushes it. It then reads the reply from the input protocol
 * and rethrows a server-reported Hwal2Exception. Each call has a blocking form, a Begin/End pair
 * and a callback form; the callback form also feeds an optional recorder and an optional replay
 * server. On the serving side, Processor reads a message header, finds the handler by method name,
 * decodes the arguments, calls an Iface implementation and writes a reply that echoes the
 * request's sequence id. Both sides use the same args and result classes, whose isset flags decide
 * which fields are written and record which fields were present when read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Groups the service contract, its client, its server dispatcher and the per-call wire structs;
/// the outer class holds no state of its own, so all state lives in Client and Processor instances.
/// </summary>
public class SocialRpc {
  /// <summary>
  /// Serves two roles: it is the contract Processor dispatches to, and the blocking surface Client
  /// exposes. An implementation reports a failure the caller should see by throwing Hwal2Exception,
  /// because Processor copies only that exception type into the reply.
  /// </summary>
  public interface Iface {
    /// <summary>
    /// Returns nothing, so on the wire success is a result struct with no fields, and failure is
    /// the same struct carrying Ex.
    /// </summary>
    void ConnectIOSGameCenterToAccount(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, bool isOverwrite);
    bool FindIOSGameCenterId(string gameCenterId);
    bool IsExistFacebookLinking(string facebookId);
    void CreateFacebookLinking(string facebookId, string facebookToken, long accountId);
    /// <summary>
    /// The only call whose success value is a struct rather than a bool; see
    /// GetOtpLinking_result.Write for what a null return turns into.
    /// </summary>
    OtpInfo GetOtpLinking();
    void LinkWithFacebook(string idpId, PlatformType platformType, string facebookId, string facebookToken);
    bool LinkWithOtp(string idpId, PlatformType platformType, string Otp);
    void ConnectChinaToAccount(string authCode, bool isOverwrite);
    bool IsExistChinaId(string authCode);
  }

  /// <summary>
  /// All calls share iprot_, oprot_ and seqid_ with no locking. Each recv reads whatever message
  /// arrives next on iprot_ without checking its name or sequence id, so replies are matched to
  /// requests only by order. For that reason only one call per Client may be in flight at a time,
  /// whichever form starts it.
  /// </summary>
  public class Client : IDisposable, Iface {
    /// <summary>
    /// Passes the same protocol for both directions, so InputProtocol and OutputProtocol return one
    /// object. The recorder and replay server default to null, which switches off the hook steps in
    /// the callback forms.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
    /// <summary>
    /// Neither protocol is checked here; a null protocol only fails at the first send or receive
    /// that uses it.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// When set, receives every response that reaches a callback form's completion delegate,
    /// including failed ones with a null result; the blocking and Begin/End forms never call it.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// When set, is handed each callback form's resultCallback together with the expected result
    /// type before the request is written, so the registration always exists before any reply can
    /// be processed.
    /// </summary>
    protected IPacketReplayServer replayer_;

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

    protected TProtocol iprot_;
    protected TProtocol oprot_;
    /// <summary>
    /// Written into every outgoing call header; nothing in Client assigns it, so it keeps its
    /// default of zero unless a subclass changes it.
    /// </summary>
    protected int seqid_;
    /// <summary>
    /// Makes Dispose idempotent: the protocols are released at most once per Client.
    /// </summary>
    private bool _IsDisposed;
    public void Dispose() {
      Dispose(true);
    }
    /// <summary>
    /// With the one-protocol constructor, iprot_ and oprot_ hold the same object, so that object
    /// receives two Dispose calls. The flag is set even when disposing is false, so a later
    /// Dispose(true) then releases nothing.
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
    /// <summary>
    /// Only writes and starts flushing the request. The reply is read later by
    /// End_ConnectIOSGameCenterToAccount, so the two must be called in that order with no other
    /// call on this Client in between.
    /// </summary>
    public IAsyncResult Begin_ConnectIOSGameCenterToAccount(AsyncCallback callback, object state, string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, bool isOverwrite) {
      return send_ConnectIOSGameCenterToAccount(callback, state, gameCenterId, publicKeyUrl, bundleId, signature, salt, timestamp, isOverwrite);
    }

    /// <summary>
    /// Finishes the flush before reading, so the whole request has gone out before the reply is
    /// awaited. If EndFlush returns normally for a null asyncResult, no reply is read and null is
    /// returned. Otherwise exceptions from recv pass through unchanged.
    /// </summary>
    public ConnectIOSGameCenterToAccount_result End_ConnectIOSGameCenterToAccount(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_ConnectIOSGameCenterToAccount();
    }

    /// <summary>
    /// Sends and then waits for the reply on the calling thread. A server-side Hwal2Exception or a
    /// TApplicationException reaches the caller as a thrown exception; on success the empty result
    /// is discarded.
    /// </summary>
    public void ConnectIOSGameCenterToAccount(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, bool isOverwrite) {
      IAsyncResult asyncResult = Begin_ConnectIOSGameCenterToAccount(null, null, gameCenterId, publicKeyUrl, bundleId, signature, salt, timestamp, isOverwrite);
      End_ConnectIOSGameCenterToAccount(asyncResult);
    }
    /// <summary>
    /// In every path shown, resultCallback runs once. It runs from the flush completion delegate
    /// when the request went out, or from the end of this method when something threw before that
    /// delegate ran. A null exception argument means the server answered without Ex.
    /// </summary>
    public void ConnectIOSGameCenterToAccount(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, bool isOverwrite, Action<Exception> resultCallback) {
      // Tells the code after the try block whether the completion delegate already started, so
      // that a failure is not reported to resultCallback twice.
      bool callbacked = false;
      SocialRpc.ConnectIOSGameCenterToAccount_result result = null;
      Exception resultException = null;
      try
      {
      // Registers before anything is written, so the replay server can pair a later replay with
      // this callback and result type.
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.ConnectIOSGameCenterToAccount_result));
      }
      {
      Begin_ConnectIOSGameCenterToAccount(
      delegate(IAsyncResult ar)
      {
        // Set first, so that even if End or the hook throws later, the code after the try block
        // will not call resultCallback again.
        callbacked = true;
        try {
          // A Hwal2Exception sent by the server is thrown by recv and stored in resultException;
          // result stays null in that case.
          result = End_ConnectIOSGameCenterToAccount(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              // The third argument is true for the calls that return nothing and false for the
              // calls with a Success value. A failed call is still reported here, with a null
              // result and the exception.
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.ConnectIOSGameCenterToAccount_result), result, true, resultException);
              }
        resultCallback(resultException);
      }, null, gameCenterId, publicKeyUrl, bundleId, signature, salt, timestamp, isOverwrite);
      }
      ;
      }
      catch (Exception e) {
      // Catches failures from RegisterReplayHandler and from writing or starting the flush. If the
      // transport runs the completion delegate before BeginFlush returns, an exception thrown by
      // resultCallback itself also lands here; callbacked is then true, so it is not reported
      // again.
      resultException = e;
      }
      // Example: if WriteMessageBegin throws because the connection is closed, the delegate never
      // ran, callbacked is still false, and resultCallback receives that exception here.
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the message header, the argument struct and the message end, in that order, then
    /// starts an asynchronous flush and returns its IAsyncResult for End. Every parameter is
    /// assigned, so every isset flag is true, but the args Write still leaves null strings off the
    /// wire.
    /// </summary>
    public IAsyncResult send_ConnectIOSGameCenterToAccount(AsyncCallback callback, object state, string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, bool isOverwrite) {
      oprot_.WriteMessageBegin(new TMessage("ConnectIOSGameCenterToAccount", TMessageType.Call, seqid_));
      ConnectIOSGameCenterToAccount_args args = new ConnectIOSGameCenterToAccount_args();
      args.GameCenterId = gameCenterId;
      args.PublicKeyUrl = publicKeyUrl;
      args.BundleId = bundleId;
      args.Signature = signature;
      args.Salt = salt;
      args.Timestamp = timestamp;
      args.IsOverwrite = isOverwrite;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A TApplicationException reply is read completely, including the message end, before it is
    /// thrown, so the input is left at the next message boundary. This result holds only Ex, so a
    /// result without Ex counts as success and is returned.
    /// </summary>
    public ConnectIOSGameCenterToAccount_result recv_ConnectIOSGameCenterToAccount() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ConnectIOSGameCenterToAccount_result result = new ConnectIOSGameCenterToAccount_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_FindIOSGameCenterId(AsyncCallback callback, object state, string gameCenterId) {
      return send_FindIOSGameCenterId(callback, state, gameCenterId);
    }

    /// <summary>
    /// Same order as End_ConnectIOSGameCenterToAccount: finish the flush, then read exactly one
    /// reply from iprot_.
    /// </summary>
    public FindIOSGameCenterId_result End_FindIOSGameCenterId(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_FindIOSGameCenterId();
    }

    /// <summary>
    /// Returns the bool the server sent. Failures are thrown by recv rather than returned, so false
    /// here always means the server explicitly answered false.
    /// </summary>
    public bool FindIOSGameCenterId(string gameCenterId) {
      IAsyncResult asyncResult = Begin_FindIOSGameCenterId(null, null, gameCenterId);
      return End_FindIOSGameCenterId(asyncResult).Success;
    }
    /// <summary>
    /// Unlike the blocking form, failure still produces a value: the callback gets false together
    /// with the exception. Callers must check the exception before trusting the bool.
    /// </summary>
    public void FindIOSGameCenterId(string gameCenterId, Action<bool, Exception> resultCallback) {
      bool callbacked = false;
      SocialRpc.FindIOSGameCenterId_result result = null;
      Exception resultException = null;
      try
      {
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.FindIOSGameCenterId_result));
      }
      {
      Begin_FindIOSGameCenterId(
      delegate(IAsyncResult ar)
      {
        callbacked = true;
        try {
          result = End_FindIOSGameCenterId(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.FindIOSGameCenterId_result), result, false, resultException);
              }
        // result is null whenever End threw, so default(bool), false, is passed in place of a
        // value.
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }, null, gameCenterId);
      }
      ;
      }
      catch (Exception e) {
      resultException = e;
      }
      if (resultException != null && !callbacked) {
        // On this path the delegate that assigns result never ran, so result is always null and
        // false is passed with the exception.
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }

    /// <summary>
    /// Writes one string argument; a null gameCenterId is left out of the struct, and the server
    /// then sees GameCenterId unset and null.
    /// </summary>
    public IAsyncResult send_FindIOSGameCenterId(AsyncCallback callback, object state, string gameCenterId) {
      oprot_.WriteMessageBegin(new TMessage("FindIOSGameCenterId", TMessageType.Call, seqid_));
      FindIOSGameCenterId_args args = new FindIOSGameCenterId_args();
      args.GameCenterId = gameCenterId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Checks Success before Ex, so a reply carrying both returns normally. A reply carrying
    /// neither becomes a MissingResult TApplicationException instead of an implicit false.
    /// </summary>
    public FindIOSGameCenterId_result recv_FindIOSGameCenterId() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      FindIOSGameCenterId_result result = new FindIOSGameCenterId_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "FindIOSGameCenterId failed: unknown result");
    }

    public IAsyncResult Begin_IsExistFacebookLinking(AsyncCallback callback, object state, string facebookId) {
      return send_IsExistFacebookLinking(callback, state, facebookId);
    }

    /// <summary>
    /// Flushes, then reads the single reply for IsExistFacebookLinking from iprot_.
    /// </summary>
    public IsExistFacebookLinking_result End_IsExistFacebookLinking(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_IsExistFacebookLinking();
    }

    /// <summary>
    /// Returns the server's bool; a server-side Hwal2Exception is thrown instead of being turned
    /// into false.
    /// </summary>
    public bool IsExistFacebookLinking(string facebookId) {
      IAsyncResult asyncResult = Begin_IsExistFacebookLinking(null, null, facebookId);
      return End_IsExistFacebookLinking(asyncResult).Success;
    }
    /// <summary>
    /// Same completion rules as FindIOSGameCenterId's callback form: the callback runs once, and
    /// receives false whenever the exception argument is non-null.
    /// </summary>
    public void IsExistFacebookLinking(string facebookId, Action<bool, Exception> resultCallback) {
      bool callbacked = false;
      SocialRpc.IsExistFacebookLinking_result result = null;
      Exception resultException = null;
      try
      {
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.IsExistFacebookLinking_result));
      }
      {
      Begin_IsExistFacebookLinking(
      delegate(IAsyncResult ar)
      {
        callbacked = true;
        try {
          result = End_IsExistFacebookLinking(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.IsExistFacebookLinking_result), result, false, resultException);
              }
        // A null result, whether from a thrown exception or a null End return, is reported as
        // false.
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }, null, facebookId);
      }
      ;
      }
      catch (Exception e) {
      resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }

    /// <summary>
    /// Sends facebookId as field 1 when it is non-null; nothing else is written apart from the stop
    /// marker.
    /// </summary>
    public IAsyncResult send_IsExistFacebookLinking(AsyncCallback callback, object state, string facebookId) {
      oprot_.WriteMessageBegin(new TMessage("IsExistFacebookLinking", TMessageType.Call, seqid_));
      IsExistFacebookLinking_args args = new IsExistFacebookLinking_args();
      args.FacebookId = facebookId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Resolves the reply in a fixed order: Success set returns, else Ex set throws, else a
    /// MissingResult TApplicationException is thrown.
    /// </summary>
    public IsExistFacebookLinking_result recv_IsExistFacebookLinking() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      IsExistFacebookLinking_result result = new IsExistFacebookLinking_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "IsExistFacebookLinking failed: unknown result");
    }

    public IAsyncResult Begin_CreateFacebookLinking(AsyncCallback callback, object state, string facebookId, string facebookToken, long accountId) {
      return send_CreateFacebookLinking(callback, state, facebookId, facebookToken, accountId);
    }

    /// <summary>
    /// Flushes the request, then reads one reply; the result carries only Ex, which recv has
    /// already thrown if it was present.
    /// </summary>
    public CreateFacebookLinking_result End_CreateFacebookLinking(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_CreateFacebookLinking();
    }

    /// <summary>
    /// Blocks until the server replies; completes normally only when the reply has no Ex.
    /// </summary>
    public void CreateFacebookLinking(string facebookId, string facebookToken, long accountId) {
      IAsyncResult asyncResult = Begin_CreateFacebookLinking(null, null, facebookId, facebookToken, accountId);
      End_CreateFacebookLinking(asyncResult);
    }
    /// <summary>
    /// Reports only an exception, null meaning success; the recorder flag passed with the response
    /// is true because there is no value.
    /// </summary>
    public void CreateFacebookLinking(string facebookId, string facebookToken, long accountId, Action<Exception> resultCallback) {
      bool callbacked = false;
      SocialRpc.CreateFacebookLinking_result result = null;
      Exception resultException = null;
      try
      {
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.CreateFacebookLinking_result));
      }
      {
      Begin_CreateFacebookLinking(
      delegate(IAsyncResult ar)
      {
        callbacked = true;
        try {
          result = End_CreateFacebookLinking(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.CreateFacebookLinking_result), result, true, resultException);
              }
        resultCallback(resultException);
      }, null, facebookId, facebookToken, accountId);
      }
      ;
      }
      catch (Exception e) {
      resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// accountId is a long and its flag is always set here, so it is always written, even when it
    /// is 0; the two strings are written only when non-null.
    /// </summary>
    public IAsyncResult send_CreateFacebookLinking(AsyncCallback callback, object state, string facebookId, string facebookToken, long accountId) {
      oprot_.WriteMessageBegin(new TMessage("CreateFacebookLinking", TMessageType.Call, seqid_));
      CreateFacebookLinking_args args = new CreateFacebookLinking_args();
      args.FacebookId = facebookId;
      args.FacebookToken = facebookToken;
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Returns the empty result on success; a Hwal2Exception in field 1 is thrown.
    /// </summary>
    public CreateFacebookLinking_result recv_CreateFacebookLinking() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CreateFacebookLinking_result result = new CreateFacebookLinking_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_GetOtpLinking(AsyncCallback callback, object state) {
      return send_GetOtpLinking(callback, state);
    }

    /// <summary>
    /// Finishes the flush, then reads the GetOtpLinking reply.
    /// </summary>
    public GetOtpLinking_result End_GetOtpLinking(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_GetOtpLinking();
    }

    /// <summary>
    /// Returns the OtpInfo from the reply. A reply with no Success field raises MissingResult in
    /// recv, so a non-throwing return has always read an OtpInfo struct.
    /// </summary>
    public OtpInfo GetOtpLinking() {
      IAsyncResult asyncResult = Begin_GetOtpLinking(null, null);
      return End_GetOtpLinking(asyncResult).Success;
    }
    /// <summary>
    /// The callback receives null for the OtpInfo whenever the exception is non-null, and a
    /// non-null OtpInfo together with a null exception on success.
    /// </summary>
    public void GetOtpLinking(Action<OtpInfo, Exception> resultCallback) {
      bool callbacked = false;
      SocialRpc.GetOtpLinking_result result = null;
      Exception resultException = null;
      try
      {
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.GetOtpLinking_result));
      }
      {
      Begin_GetOtpLinking(
      delegate(IAsyncResult ar)
      {
        callbacked = true;
        try {
          result = End_GetOtpLinking(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.GetOtpLinking_result), result, false, resultException);
              }
        // default(OtpInfo) is null, since OtpInfo is a class read with new OtpInfo().
        resultCallback(result == null ? default(OtpInfo) : result.Success, resultException);
      }, null);
      }
      ;
      }
      catch (Exception e) {
      resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(result == null ? default(OtpInfo) : result.Success, resultException);
      }
    }

    /// <summary>
    /// No arguments: the struct written contains only the stop marker, but it is still needed so
    /// the server's args Read has a struct to consume.
    /// </summary>
    public IAsyncResult send_GetOtpLinking(AsyncCallback callback, object state) {
      oprot_.WriteMessageBegin(new TMessage("GetOtpLinking", TMessageType.Call, seqid_));
      GetOtpLinking_args args = new GetOtpLinking_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same order as the other value-returning calls: Success, then Ex, then MissingResult when
    /// neither field came back.
    /// </summary>
    public GetOtpLinking_result recv_GetOtpLinking() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetOtpLinking_result result = new GetOtpLinking_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetOtpLinking failed: unknown result");
    }

    public IAsyncResult Begin_LinkWithFacebook(AsyncCallback callback, object state, string idpId, PlatformType platformType, string facebookId, string facebookToken) {
      return send_LinkWithFacebook(callback, state, idpId, platformType, facebookId, facebookToken);
    }

    /// <summary>
    /// Finishes the flush, then reads the LinkWithFacebook reply.
    /// </summary>
    public LinkWithFacebook_result End_LinkWithFacebook(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_LinkWithFacebook();
    }

    /// <summary>
    /// Blocks until the server answers and discards the empty result; a Hwal2Exception reply is
    /// thrown.
    /// </summary>
    public void LinkWithFacebook(string idpId, PlatformType platformType, string facebookId, string facebookToken) {
      IAsyncResult asyncResult = Begin_LinkWithFacebook(null, null, idpId, platformType, facebookId, facebookToken);
      End_LinkWithFacebook(asyncResult);
    }
    /// <summary>
    /// Completion is reported through resultCallback alone, with null on success.
    /// </summary>
    public void LinkWithFacebook(string idpId, PlatformType platformType, string facebookId, string facebookToken, Action<Exception> resultCallback) {
      bool callbacked = false;
      SocialRpc.LinkWithFacebook_result result = null;
      Exception resultException = null;
      try
      {
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.LinkWithFacebook_result));
      }
      {
      Begin_LinkWithFacebook(
      delegate(IAsyncResult ar)
      {
        callbacked = true;
        try {
          result = End_LinkWithFacebook(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.LinkWithFacebook_result), result, true, resultException);
              }
        resultCallback(resultException);
      }, null, idpId, platformType, facebookId, facebookToken);
      }
      ;
      }
      catch (Exception e) {
      resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// platformType is an enum written as its int value in field 2, always present; the three
    /// strings are written only when non-null.
    /// </summary>
    public IAsyncResult send_LinkWithFacebook(AsyncCallback callback, object state, string idpId, PlatformType platformType, string facebookId, string facebookToken) {
      oprot_.WriteMessageBegin(new TMessage("LinkWithFacebook", TMessageType.Call, seqid_));
      LinkWithFacebook_args args = new LinkWithFacebook_args();
      args.IdpId = idpId;
      args.PlatformType = platformType;
      args.FacebookId = facebookId;
      args.FacebookToken = facebookToken;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// The result carries only Ex, so any reply without it counts as success.
    /// </summary>
    public LinkWithFacebook_result recv_LinkWithFacebook() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      LinkWithFacebook_result result = new LinkWithFacebook_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_LinkWithOtp(AsyncCallback callback, object state, string idpId, PlatformType platformType, string Otp) {
      return send_LinkWithOtp(callback, state, idpId, platformType, Otp);
    }

    /// <summary>
    /// Finishes the flush, then reads the LinkWithOtp reply.
    /// </summary>
    public LinkWithOtp_result End_LinkWithOtp(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_LinkWithOtp();
    }

    /// <summary>
    /// Returns the server's bool; an explicit false from the server and a thrown exception are
    /// distinct outcomes here.
    /// </summary>
    public bool LinkWithOtp(string idpId, PlatformType platformType, string Otp) {
      IAsyncResult asyncResult = Begin_LinkWithOtp(null, null, idpId, platformType, Otp);
      return End_LinkWithOtp(asyncResult).Success;
    }
    /// <summary>
    /// The callback receives false alongside any exception, so a false value only means a server
    /// answer when the exception is null.
    /// </summary>
    public void LinkWithOtp(string idpId, PlatformType platformType, string Otp, Action<bool, Exception> resultCallback) {
      bool callbacked = false;
      SocialRpc.LinkWithOtp_result result = null;
      Exception resultException = null;
      try
      {
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.LinkWithOtp_result));
      }
      {
      Begin_LinkWithOtp(
      delegate(IAsyncResult ar)
      {
        callbacked = true;
        try {
          result = End_LinkWithOtp(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.LinkWithOtp_result), result, false, resultException);
              }
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }, null, idpId, platformType, Otp);
      }
      ;
      }
      catch (Exception e) {
      resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }

    /// <summary>
    /// Sends three fields: idpId, platformType as an int, and Otp, with the strings omitted when
    /// null.
    /// </summary>
    public IAsyncResult send_LinkWithOtp(AsyncCallback callback, object state, string idpId, PlatformType platformType, string Otp) {
      oprot_.WriteMessageBegin(new TMessage("LinkWithOtp", TMessageType.Call, seqid_));
      LinkWithOtp_args args = new LinkWithOtp_args();
      args.IdpId = idpId;
      args.PlatformType = platformType;
      args.Otp = Otp;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A reply with neither Success nor Ex becomes MissingResult rather than false.
    /// </summary>
    public LinkWithOtp_result recv_LinkWithOtp() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      LinkWithOtp_result result = new LinkWithOtp_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "LinkWithOtp failed: unknown result");
    }

    public IAsyncResult Begin_ConnectChinaToAccount(AsyncCallback callback, object state, string authCode, bool isOverwrite) {
      return send_ConnectChinaToAccount(callback, state, authCode, isOverwrite);
    }

    /// <summary>
    /// Finishes the flush, then reads the ConnectChinaToAccount reply.
    /// </summary>
    public ConnectChinaToAccount_result End_ConnectChinaToAccount(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_ConnectChinaToAccount();
    }

    /// <summary>
    /// Blocks until the reply arrives; returns normally only when the reply has no Ex.
    /// </summary>
    public void ConnectChinaToAccount(string authCode, bool isOverwrite) {
      IAsyncResult asyncResult = Begin_ConnectChinaToAccount(null, null, authCode, isOverwrite);
      End_ConnectChinaToAccount(asyncResult);
    }
    /// <summary>
    /// Reports completion with a single exception argument, null on success, and at most once in
    /// every path shown.
    /// </summary>
    public void ConnectChinaToAccount(string authCode, bool isOverwrite, Action<Exception> resultCallback) {
      bool callbacked = false;
      SocialRpc.ConnectChinaToAccount_result result = null;
      Exception resultException = null;
      try
      {
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.ConnectChinaToAccount_result));
      }
      {
      Begin_ConnectChinaToAccount(
      delegate(IAsyncResult ar)
      {
        callbacked = true;
        try {
          result = End_ConnectChinaToAccount(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.ConnectChinaToAccount_result), result, true, resultException);
              }
        resultCallback(resultException);
      }, null, authCode, isOverwrite);
      }
      ;
      }
      catch (Exception e) {
      resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// isOverwrite is always written, so false is sent explicitly rather than omitted; authCode is
    /// omitted when null.
    /// </summary>
    public IAsyncResult send_ConnectChinaToAccount(AsyncCallback callback, object state, string authCode, bool isOverwrite) {
      oprot_.WriteMessageBegin(new TMessage("ConnectChinaToAccount", TMessageType.Call, seqid_));
      ConnectChinaToAccount_args args = new ConnectChinaToAccount_args();
      args.AuthCode = authCode;
      args.IsOverwrite = isOverwrite;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// The empty result is success; a Hwal2Exception in field 1 is thrown.
    /// </summary>
    public ConnectChinaToAccount_result recv_ConnectChinaToAccount() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ConnectChinaToAccount_result result = new ConnectChinaToAccount_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public IAsyncResult Begin_IsExistChinaId(AsyncCallback callback, object state, string authCode) {
      return send_IsExistChinaId(callback, state, authCode);
    }

    /// <summary>
    /// Finishes the flush, then reads the IsExistChinaId reply.
    /// </summary>
    public IsExistChinaId_result End_IsExistChinaId(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }
      return recv_IsExistChinaId();
    }

    /// <summary>
    /// Returns the server's bool; failures are thrown, never folded into false.
    /// </summary>
    public bool IsExistChinaId(string authCode) {
      IAsyncResult asyncResult = Begin_IsExistChinaId(null, null, authCode);
      return End_IsExistChinaId(asyncResult).Success;
    }
    /// <summary>
    /// Same shape as the other bool callback forms: false plus the exception on failure, the
    /// server's value plus null on success.
    /// </summary>
    public void IsExistChinaId(string authCode, Action<bool, Exception> resultCallback) {
      bool callbacked = false;
      SocialRpc.IsExistChinaId_result result = null;
      Exception resultException = null;
      try
      {
      if (replayer_ !=null) 
      {
      replayer_.RegisterReplayHandler(resultCallback, typeof(SocialRpc.IsExistChinaId_result));
      }
      {
      Begin_IsExistChinaId(
      delegate(IAsyncResult ar)
      {
        callbacked = true;
        try {
          result = End_IsExistChinaId(ar);
        }
        catch (Exception e) {
          resultException = e;
        }
        
              if(returnHooker_ != null){
                returnHooker_.OnRecvResponseHooked(typeof(SocialRpc.IsExistChinaId_result), result, false, resultException);
              }
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }, null, authCode);
      }
      ;
      }
      catch (Exception e) {
      resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(result == null ? default(bool) : result.Success, resultException);
      }
    }

    /// <summary>
    /// Sends authCode as field 1 when non-null, otherwise an empty argument struct.
    /// </summary>
    public IAsyncResult send_IsExistChinaId(AsyncCallback callback, object state, string authCode) {
      oprot_.WriteMessageBegin(new TMessage("IsExistChinaId", TMessageType.Call, seqid_));
      IsExistChinaId_args args = new IsExistChinaId_args();
      args.AuthCode = authCode;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Success wins over Ex; if neither was read, a MissingResult TApplicationException is thrown.
    /// </summary>
    public IsExistChinaId_result recv_IsExistChinaId() {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      IsExistChinaId_result result = new IsExistChinaId_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "IsExistChinaId failed: unknown result");
    }

  }
  /// <summary>
  /// Handles one incoming message per Process call. Each handler reads its arguments, calls the
  /// Iface implementation and writes and flushes exactly one reply, so requests on a connection are
  /// answered in arrival order.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// Fills processMap_ with the nine handlers. The keys must match the names Client writes in its
    /// message headers exactly, because any other name gets an UnknownMethod reply.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["ConnectIOSGameCenterToAccount"] = ConnectIOSGameCenterToAccount_Process;
      processMap_["FindIOSGameCenterId"] = FindIOSGameCenterId_Process;
      processMap_["IsExistFacebookLinking"] = IsExistFacebookLinking_Process;
      processMap_["CreateFacebookLinking"] = CreateFacebookLinking_Process;
      processMap_["GetOtpLinking"] = GetOtpLinking_Process;
      processMap_["LinkWithFacebook"] = LinkWithFacebook_Process;
      processMap_["LinkWithOtp"] = LinkWithOtp_Process;
      processMap_["ConnectChinaToAccount"] = ConnectChinaToAccount_Process;
      processMap_["IsExistChinaId"] = IsExistChinaId_Process;
    }

    /// <summary>
    /// The signature every handler shares: the request's sequence id, plus the protocols to read
    /// the arguments from and write the reply to.
    /// </summary>
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    private Iface iface_;
    private IPacketRecorder ihook_;
    /// <summary>
    /// Protected and filled in the constructor, so a subclass can add or replace entries once the
    /// base constructor has run.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only when an IOException escapes, which signals that the stream can no longer
    /// be used. Any other exception propagates without a reply being written, for example one
    /// thrown by the implementation that is not a Hwal2Exception.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unused argument struct must still be consumed so the input stays aligned with the
          // next message.
          TProtocolUtil.Skip(iprot,  TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // The error reply echoes the request's name and sequence id; the client's recv reads it
          // as TMessageType.Exception and throws it.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // Returns true because an unknown method leaves the connection usable after the error
          // has been sent.
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads the entire argument struct and the message end before calling the implementation, so a
    /// malformed request never reaches it. The recorder hook sees the decoded arguments first and
    /// sits inside the try, so a Hwal2Exception from the hook also becomes the reply's Ex.
    /// </summary>
    public void ConnectIOSGameCenterToAccount_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      ConnectIOSGameCenterToAccount_args args = new ConnectIOSGameCenterToAccount_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ConnectIOSGameCenterToAccount_result result = new ConnectIOSGameCenterToAccount_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        iface_.ConnectIOSGameCenterToAccount(args.GameCenterId, args.PublicKeyUrl, args.BundleId, args.Signature, args.Salt, args.Timestamp, args.IsOverwrite);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply echoes seqid and is flushed at once, so each call costs one flush on the server
      // side.
      oprot.WriteMessageBegin(new TMessage("ConnectIOSGameCenterToAccount", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// On a normal return Success is always assigned, including false, so the reply carries field 1
    /// unless a Hwal2Exception was caught.
    /// </summary>
    public void FindIOSGameCenterId_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      FindIOSGameCenterId_args args = new FindIOSGameCenterId_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      FindIOSGameCenterId_result result = new FindIOSGameCenterId_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        result.Success = iface_.FindIOSGameCenterId(args.GameCenterId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("FindIOSGameCenterId", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Follows the FindIOSGameCenterId_Process steps; the bool result is assigned only when the
    /// implementation returns without throwing.
    /// </summary>
    public void IsExistFacebookLinking_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      IsExistFacebookLinking_args args = new IsExistFacebookLinking_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      IsExistFacebookLinking_result result = new IsExistFacebookLinking_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        result.Success = iface_.IsExistFacebookLinking(args.FacebookId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("IsExistFacebookLinking", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Calls an implementation that returns nothing, so the reply is an empty struct unless Ex was
    /// caught.
    /// </summary>
    public void CreateFacebookLinking_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CreateFacebookLinking_args args = new CreateFacebookLinking_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CreateFacebookLinking_result result = new CreateFacebookLinking_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        iface_.CreateFacebookLinking(args.FacebookId, args.FacebookToken, args.AccountId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("CreateFacebookLinking", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Assigning Success marks it as set even when the implementation returns null. In that case
    /// GetOtpLinking_result.Write emits no field, and the client raises MissingResult.
    /// </summary>
    public void GetOtpLinking_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetOtpLinking_args args = new GetOtpLinking_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetOtpLinking_result result = new GetOtpLinking_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        result.Success = iface_.GetOtpLinking();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetOtpLinking", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The platformType passed on is whatever int arrived, cast to the enum by
    /// LinkWithFacebook_args.Read.
    /// </summary>
    public void LinkWithFacebook_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      LinkWithFacebook_args args = new LinkWithFacebook_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      LinkWithFacebook_result result = new LinkWithFacebook_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        iface_.LinkWithFacebook(args.IdpId, args.PlatformType, args.FacebookId, args.FacebookToken);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("LinkWithFacebook", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The implementation's bool goes into Success on every normal return; only Hwal2Exception is
    /// turned into a reply, and anything else propagates out of Process.
    /// </summary>
    public void LinkWithOtp_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      LinkWithOtp_args args = new LinkWithOtp_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      LinkWithOtp_result result = new LinkWithOtp_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        result.Success = iface_.LinkWithOtp(args.IdpId, args.PlatformType, args.Otp);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("LinkWithOtp", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// An absent isOverwrite field reaches the implementation as false, because the args default to
    /// false and nothing sets them.
    /// </summary>
    public void ConnectChinaToAccount_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      ConnectChinaToAccount_args args = new ConnectChinaToAccount_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ConnectChinaToAccount_result result = new ConnectChinaToAccount_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        iface_.ConnectChinaToAccount(args.AuthCode, args.IsOverwrite);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("ConnectChinaToAccount", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as the other bool handlers: decode, hook, call, catch Hwal2Exception, reply with
    /// the echoed seqid.
    /// </summary>
    public void IsExistChinaId_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      IsExistChinaId_args args = new IsExistChinaId_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      IsExistChinaId_result result = new IsExistChinaId_result();
      try {
              if(ihook_ != null){
                ihook_.OnRecvOnewayHooked(args);
              }
        result.Success = iface_.IsExistChinaId(args.AuthCode);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("IsExistChinaId", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  /// <summary>
  /// Holds seven fields with ids 1 to 7. The ids and types, not the names, identify fields on the
  /// wire, so they must match the peer's definition.
  /// </summary>
  public class ConnectIOSGameCenterToAccount_args : TBase {
    private string _gameCenterId;
    private string _publicKeyUrl;
    private string _bundleId;
    private string _signature;
    private string _salt;
    private string _timestamp;
    private bool _isOverwrite;

    /// <summary>
    /// A flag becomes true only through the matching property setter, so it records that a value
    /// was assigned or read, not that the value is non-null.
    /// </summary>
    public Isset __isset;

    public ConnectIOSGameCenterToAccount_args() {
    }

    /// <summary>
    /// Assigning null still sets the flag; Write leaves the field out anyway, because it checks for
    /// null as well.
    /// </summary>
    public string GameCenterId {
      get {
        return _gameCenterId;
      }
      set {
        __isset.gameCenterId = true;
        this._gameCenterId = value;
      }
    }

    public string PublicKeyUrl {
      get {
        return _publicKeyUrl;
      }
      set {
        __isset.publicKeyUrl = true;
        this._publicKeyUrl = value;
      }
    }

    public string BundleId {
      get {
        return _bundleId;
      }
      set {
        __isset.bundleId = true;
        this._bundleId = value;
      }
    }

    public string Signature {
      get {
        return _signature;
      }
      set {
        __isset.signature = true;
        this._signature = value;
      }
    }

    public string Salt {
      get {
        return _salt;
      }
      set {
        __isset.salt = true;
        this._salt = value;
      }
    }

    public string Timestamp {
      get {
        return _timestamp;
      }
      set {
        __isset.timestamp = true;
        this._timestamp = value;
      }
    }

    public bool IsOverwrite {
      get {
        return _isOverwrite;
      }
      set {
        __isset.isOverwrite = true;
        this._isOverwrite = value;
      }
    }

    /// <summary>
    /// Reads fields until a Stop marker. A known id with an unexpected type, or any unknown id, is
    /// skipped rather than rejected, so the matching property stays unset and keeps its default.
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
            if (field.Type == TType.String) {
              GameCenterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              PublicKeyUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              BundleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Signature = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Salt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Timestamp = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              IsOverwrite = iprot.ReadBool();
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
    /// Writes the fields in id order. A string field needs both a non-null value and its flag,
    /// while the bool needs only its flag, because false is a real value to send.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ConnectIOSGameCenterToAccount_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (GameCenterId != null && __isset.gameCenterId) {
        field.Name = "gameCenterId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GameCenterId);
        oprot.WriteFieldEnd();
      }
      if (PublicKeyUrl != null && __isset.publicKeyUrl) {
        field.Name = "publicKeyUrl";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PublicKeyUrl);
        oprot.WriteFieldEnd();
      }
      if (BundleId != null && __isset.bundleId) {
        field.Name = "bundleId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BundleId);
        oprot.WriteFieldEnd();
      }
      if (Signature != null && __isset.signature) {
        field.Name = "signature";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Signature);
        oprot.WriteFieldEnd();
      }
      if (Salt != null && __isset.salt) {
        field.Name = "salt";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Salt);
        oprot.WriteFieldEnd();
      }
      if (Timestamp != null && __isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Timestamp);
        oprot.WriteFieldEnd();
      }
      // Example: an instance with only GameCenterId assigned writes field 1 and the stop marker;
      // the reader then sees IsOverwrite as false with its flag unset.
      if (__isset.isOverwrite) {
        field.Name = "isOverwrite";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsOverwrite);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A value type, so copying __isset copies the flags rather than sharing them.
    /// </summary>
    public struct Isset {
      public bool gameCenterId;
      public bool publicKeyUrl;
      public bool bundleId;
      public bool signature;
      public bool salt;
      public bool timestamp;
      public bool isOverwrite;
    }
  }

  /// <summary>
  /// Carries only an optional Ex in field 1; a struct with no fields is the success reply.
  /// </summary>
  public class ConnectIOSGameCenterToAccount_result : TBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public Isset __isset;

    public ConnectIOSGameCenterToAccount_result() {
    }

    /// <summary>
    /// Returns a boxed int 0 because there is no success value; the bool results return false here
    /// and GetOtpLinking_result returns null.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return 0;
    }

    /// <summary>
    /// Always null, whatever was read, because the call has no success value.
    /// </summary>
    public object GetSuccess() {
      return null;
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Only field 1 is recognised; any other field is skipped, so a reply with extra fields still
    /// reads as success.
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
              // Ex's setter marks the flag before the nested Read runs, so the flag is set even if
              // that read then fails.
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
      TStruct struc = new TStruct("ConnectIOSGameCenterToAccount_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Checks the value as well as the flag, so a result with Ex set to null writes the same
      // bytes as success.
      if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool ex;
    }
  }

  /// <summary>
  /// Holds a single string in field 1; an absent or wrongly typed field leaves GameCenterId null
  /// with its flag unset.
  /// </summary>
  public class FindIOSGameCenterId_args : TBase {
    private string _gameCenterId;

    public Isset __isset;

    public FindIOSGameCenterId_args() {
    }

    public string GameCenterId {
      get {
        return _gameCenterId;
      }
      set {
        __isset.gameCenterId = true;
        this._gameCenterId = value;
      }
    }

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
            if (field.Type == TType.String) {
              GameCenterId = iprot.ReadString();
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
      TStruct struc = new TStruct("FindIOSGameCenterId_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (GameCenterId != null && __isset.gameCenterId) {
        field.Name = "gameCenterId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GameCenterId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset {
      public bool gameCenterId;
    }
  }

  /// <summary>
  /// Field 1 is the bool Success and field 2 is Ex; Write sends at most one of them.
  /// </summary>
  public class FindIOSGameCenterId_result : TBase, IPacketResponseGetter {
    private bool _success;
    private Hwal2Exception _ex;

    public Isset __isset;

    public object GetSuccessTypeDefault() {
      return false;
    }

    /// <summary>
    /// Returns the boxed bool even when no Success field was read, so a missing value looks like
    /// false through this method.
    /// </summary>
    public object GetSuccess() {
      return _success;
    }

    public bool Success {
      get {
        return _success;
      }
      set {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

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
      TStruct struc = new TStruct("FindIOSGameCenterId_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Success takes priority: if both flags are set, Ex is dropped from the reply.
      if (__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      } else if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool success;
      public bool ex;
    }
  }

  /// <summary>
  /// Holds a single string, facebookId, in field 1.
  /// </summary>
  public class IsExistFacebookLinking_args : TBase {
    private string _facebookId;

    public Isset __isset;

    public IsExistFacebookLinking_args() {
    }

    public string FacebookId {
      get {
        return _facebookId;
      }
      set {
        __isset.facebookId = true;
        this._facebookId = value;
      }
    }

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
            if (field.Type == TType.String) {
              FacebookId = iprot.ReadString();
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
      TStruct struc = new TStruct("IsExistFacebookLinking_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (FacebookId != null && __isset.facebookId) {
        field.Name = "facebookId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset {
      public bool facebookId;
    }
  }

  /// <summary>
  /// Same layout as FindIOSGameCenterId_result: Success in field 1, Ex in field 2, with at most one
  /// written.
  /// </summary>
  public class IsExistFacebookLinking_result : TBase, IPacketResponseGetter {
    private bool _success;
    private Hwal2Exception _ex;

    public Isset __isset;

    public object GetSuccessTypeDefault() {
      return false;
    }

    public object GetSuccess() {
      return _success;
    }

    public bool Success {
      get {
        return _success;
      }
      set {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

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
      TStruct struc = new TStruct("IsExistFacebookLinking_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Because the processor assigns Success on every normal return, this branch runs for both
      // true and false answers.
      if (__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      } else if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool success;
      public bool ex;
    }
  }

  /// <summary>
  /// Fields 1 and 2 are strings and field 3 is a 64-bit accountId.
  /// </summary>
  public class CreateFacebookLinking_args : TBase {
    private string _facebookId;
    private string _facebookToken;
    private long _accountId;

    public Isset __isset;

    public CreateFacebookLinking_args() {
    }

    public string FacebookId {
      get {
        return _facebookId;
      }
      set {
        __isset.facebookId = true;
        this._facebookId = value;
      }
    }

    public string FacebookToken {
      get {
        return _facebookToken;
      }
      set {
        __isset.facebookToken = true;
        this._facebookToken = value;
      }
    }

    public long AccountId {
      get {
        return _accountId;
      }
      set {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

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
            if (field.Type == TType.String) {
              FacebookId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              FacebookToken = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Read as an I64; a field 3 of any other type is skipped, and AccountId stays 0 with
            // its flag unset.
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CreateFacebookLinking_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (FacebookId != null && __isset.facebookId) {
        field.Name = "facebookId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookId);
        oprot.WriteFieldEnd();
      }
      if (FacebookToken != null && __isset.facebookToken) {
        field.Name = "facebookToken";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookToken);
        oprot.WriteFieldEnd();
      }
      // Needs only the flag, so an accountId of 0 is still sent once it has been assigned.
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(AccountId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset {
      public bool facebookId;
      public bool facebookToken;
      public bool accountId;
    }
  }

  /// <summary>
  /// Only Ex, in field 1; an empty struct means the linking call succeeded.
  /// </summary>
  public class CreateFacebookLinking_result : TBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public Isset __isset;

    public object GetSuccessTypeDefault() {
      return 0;
    }

    public object GetSuccess() {
      return null;
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CreateFacebookLinking_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool ex;
    }
  }

  /// <summary>
  /// Has no fields. Read still walks the struct so that any fields a peer sends are skipped, and
  /// Write emits only the stop marker.
  /// </summary>
  public class GetOtpLinking_args : TBase {

    public GetOtpLinking_args() {
    }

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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetOtpLinking_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  /// <summary>
  /// Success is an OtpInfo struct in field 1 and Ex is in field 2; unlike the bool results, a set
  /// Success can still be null.
  /// </summary>
  public class GetOtpLinking_result : TBase, IPacketResponseGetter {
    private OtpInfo _success;
    private Hwal2Exception _ex;

    public Isset __isset;

    /// <summary>
    /// Returns null because the success type is a reference type.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return null;
    }

    public object GetSuccess() {
      return _success;
    }

    public OtpInfo Success {
      get {
        return _success;
      }
      set {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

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
              // Success is assigned a new OtpInfo before its nested Read, which marks the flag
              // even if that read fails partway.
              Success = new OtpInfo();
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
      TStruct struc = new TStruct("GetOtpLinking_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (__isset.success) {
        // Example: an implementation that returns null leaves the flag set with a null value.
        // Neither this branch nor the Ex branch writes anything, and the client's recv then raises
        // MissingResult.
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool success;
      public bool ex;
    }
  }

  /// <summary>
  /// Four fields: idpId, platformType as an I32, facebookId and facebookToken, with ids 1 to 4.
  /// </summary>
  public class LinkWithFacebook_args : TBase {
    private string _idpId;
    private PlatformType _platformType;
    private string _facebookId;
    private string _facebookToken;

    public Isset __isset;

    public LinkWithFacebook_args() {
    }

    public string IdpId {
      get {
        return _idpId;
      }
      set {
        __isset.idpId = true;
        this._idpId = value;
      }
    }

    public PlatformType PlatformType {
      get {
        return _platformType;
      }
      set {
        __isset.platformType = true;
        this._platformType = value;
      }
    }

    public string FacebookId {
      get {
        return _facebookId;
      }
      set {
        __isset.facebookId = true;
        this._facebookId = value;
      }
    }

    public string FacebookToken {
      get {
        return _facebookToken;
      }
      set {
        __isset.facebookToken = true;
        this._facebookToken = value;
      }
    }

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
            if (field.Type == TType.String) {
              IdpId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any int, so a value with no named PlatformType member is stored
              // unchanged.
              PlatformType = (PlatformType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              FacebookId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              FacebookToken = iprot.ReadString();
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
      TStruct struc = new TStruct("LinkWithFacebook_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (IdpId != null && __isset.idpId) {
        field.Name = "idpId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IdpId);
        oprot.WriteFieldEnd();
      }
      // Written whenever the flag is set, as the enum's int value; there is no null case for an
      // enum.
      if (__isset.platformType) {
        field.Name = "platformType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PlatformType);
        oprot.WriteFieldEnd();
      }
      if (FacebookId != null && __isset.facebookId) {
        field.Name = "facebookId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookId);
        oprot.WriteFieldEnd();
      }
      if (FacebookToken != null && __isset.facebookToken) {
        field.Name = "facebookToken";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookToken);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset {
      public bool idpId;
      public bool platformType;
      public bool facebookId;
      public bool facebookToken;
    }
  }

  /// <summary>
  /// Carries only Ex in field 1; the empty struct is the success reply.
  /// </summary>
  public class LinkWithFacebook_result : TBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public Isset __isset;

    public object GetSuccessTypeDefault() {
      return 0;
    }

    public object GetSuccess() {
      return null;
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LinkWithFacebook_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool ex;
    }
  }

  /// <summary>
  /// Three fields: idpId, platformType as an I32 and Otp, with ids 1 to 3.
  /// </summary>
  public class LinkWithOtp_args : TBase {
    private string _idpId;
    private PlatformType _platformType;
    private string _Otp;

    public Isset __isset;

    public LinkWithOtp_args() {
    }

    public string IdpId {
      get {
        return _idpId;
      }
      set {
        __isset.idpId = true;
        this._idpId = value;
      }
    }

    public PlatformType PlatformType {
      get {
        return _platformType;
      }
      set {
        __isset.platformType = true;
        this._platformType = value;
      }
    }

    public string Otp {
      get {
        return _Otp;
      }
      set {
        __isset.Otp = true;
        this._Otp = value;
      }
    }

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
            if (field.Type == TType.String) {
              IdpId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Any int is accepted and cast to PlatformType without a range check.
              PlatformType = (PlatformType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Otp = iprot.ReadString();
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
      TStruct struc = new TStruct("LinkWithOtp_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (IdpId != null && __isset.idpId) {
        field.Name = "idpId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IdpId);
        oprot.WriteFieldEnd();
      }
      if (__isset.platformType) {
        field.Name = "platformType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PlatformType);
        oprot.WriteFieldEnd();
      }
      // Otp is written only when it is non-null and assigned, so a null one-time code arrives on
      // the server as an unset field.
      if (Otp != null && __isset.Otp) {
        field.Name = "Otp";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Otp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset {
      public bool idpId;
      public bool platformType;
      public bool Otp;
    }
  }

  /// <summary>
  /// Same layout as the other bool results: Success in field 1, Ex in field 2.
  /// </summary>
  public class LinkWithOtp_result : TBase, IPacketResponseGetter {
    private bool _success;
    private Hwal2Exception _ex;

    public Isset __isset;

    public object GetSuccessTypeDefault() {
      return false;
    }

    public object GetSuccess() {
      return _success;
    }

    public bool Success {
      get {
        return _success;
      }
      set {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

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
      TStruct struc = new TStruct("LinkWithOtp_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // The bool is sent whenever its flag is set, so a false answer is still written explicitly.
      if (__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      } else if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool success;
      public bool ex;
    }
  }

  /// <summary>
  /// Two fields: authCode as a string in field 1 and isOverwrite as a bool in field 2.
  /// </summary>
  public class ConnectChinaToAccount_args : TBase {
    private string _authCode;
    private bool _isOverwrite;

    public Isset __isset;

    public ConnectChinaToAccount_args() {
    }

    public string AuthCode {
      get {
        return _authCode;
      }
      set {
        __isset.authCode = true;
        this._authCode = value;
      }
    }

    public bool IsOverwrite {
      get {
        return _isOverwrite;
      }
      set {
        __isset.isOverwrite = true;
        this._isOverwrite = value;
      }
    }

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
            if (field.Type == TType.String) {
              AuthCode = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              IsOverwrite = iprot.ReadBool();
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
      TStruct struc = new TStruct("ConnectChinaToAccount_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AuthCode != null && __isset.authCode) {
        field.Name = "authCode";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthCode);
        oprot.WriteFieldEnd();
      }
      // Sent whenever assigned, so false travels on the wire rather than being implied by absence.
      if (__isset.isOverwrite) {
        field.Name = "isOverwrite";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsOverwrite);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset {
      public bool authCode;
      public bool isOverwrite;
    }
  }

  /// <summary>
  /// Carries only Ex in field 1; a reply without it means the call succeeded.
  /// </summary>
  public class ConnectChinaToAccount_result : TBase, IPacketResponseGetter {
    private Hwal2Exception _ex;

    public Isset __isset;

    public object GetSuccessTypeDefault() {
      return 0;
    }

    public object GetSuccess() {
      return null;
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ConnectChinaToAccount_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool ex;
    }
  }

  /// <summary>
  /// Holds authCode in field 1, the same field id and type used by ConnectChinaToAccount_args.
  /// </summary>
  public class IsExistChinaId_args : TBase {
    private string _authCode;

    public Isset __isset;

    public IsExistChinaId_args() {
    }

    public string AuthCode {
      get {
        return _authCode;
      }
      set {
        __isset.authCode = true;
        this._authCode = value;
      }
    }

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
            if (field.Type == TType.String) {
              AuthCode = iprot.ReadString();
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
      TStruct struc = new TStruct("IsExistChinaId_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AuthCode != null && __isset.authCode) {
        field.Name = "authCode";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthCode);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset {
      public bool authCode;
    }
  }

  /// <summary>
  /// Success in field 1 and Ex in field 2, with Success preferred when both are set.
  /// </summary>
  public class IsExistChinaId_result : TBase, IPacketResponseGetter {
    private bool _success;
    private Hwal2Exception _ex;

    public Isset __isset;

    public object GetSuccessTypeDefault() {
      return false;
    }

    /// <summary>
    /// Returns the stored bool boxed, which is false when nothing was read.
    /// </summary>
    public object GetSuccess() {
      return _success;
    }

    public bool Success {
      get {
        return _success;
      }
      set {
        __isset.success = true;
        this._success = value;
      }
    }

    public Hwal2Exception Ex {
      get {
        return _ex;
      }
      set {
        __isset.ex = true;
        this._ex = value;
      }
    }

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
      TStruct struc = new TStruct("IsExistChinaId_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // If Success was never assigned and Ex is null or unset, only the stop marker is written,
      // and the client treats that as MissingResult.
      if (__isset.success) {
        field.Name = "Success";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      } else if (__isset.ex && Ex != null) {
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

    public struct Isset {
      public bool success;
      public bool ex;
    }
  }

}
