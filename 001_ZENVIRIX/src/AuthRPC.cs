/*
 * Implements the client side of an RPC service over Thrift. Each remote call X is a send_X/recv_X
 * pair: send_X writes a call header, an args struct and the message end to the output protocol,
 * then starts an asynchronous flush. recv_X reads the next reply from the input protocol and turns
 * it into a result object or an exception. Begin_X and End_X wrap that pair, the blocking
 * overloads run Begin then End back to back, and the callback overloads read the reply inside the
 * flush completion and hand the unwrapped value or error to a caller delegate. The two protocols,
 * seqid_ and the optional recorder and replay hooks are shared by every call, and recv_X reads
 * whichever message comes next, so replies on one client must be read in the order the calls were
 * sent.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class AuthRPC {
  public partial class Client : IDisposable, AuthRPC.Iface {
    /// <summary>
    /// Passes the same protocol object as both input and output. Both hooks default to null, which
    /// switches off the recorder and replayer branches in the callback overloads.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler)
    {
    }
    /// <summary>
    /// Stores the hooks and protocols without checking them. A null protocol fails only when a call
    /// first writes or reads through it, while Dispose simply skips it.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// Optional. When set, each callback-style call reports to it after the reply has been read and
    /// before the caller's delegate runs, passing the result type, the decoded result (null on
    /// failure) and any exception.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// Optional. When set, each callback-style call registers the caller's delegate with it,
    /// together with the result type it expects, before any request bytes are written.
    /// </summary>
    protected IPacketReplayServer replayer_;
    /// <summary>
    /// Replies are read from iprot_, and calls are written to oprot_. The End_ methods also finish
    /// the flush through oprot_.Transport, so both protocols take part in every call.
    /// </summary>
    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    /// <summary>
    /// Written as the sequence id of every call header. The methods here read it but never assign
    /// it.
    /// </summary>
    protected int seqid_;

    /// <summary>
    /// Returns the very object the recv_ methods read from, so anything read through this property
    /// moves the reply stream forward for them.
    /// </summary>
    public Thrift.Protocol.TProtocol InputProtocol
    {
      get { return iprot_; }
    }
    public Thrift.Protocol.TProtocol OutputProtocol
    {
      get { return oprot_; }
    }
    
    
    #region " IDisposable Support "
    /// <summary>
    /// Once this is true, a later Dispose call does nothing, so the protocols are disposed at most
    /// once through this path.
    /// </summary>
    private bool _IsDisposed;
    
    // IDisposable
    public void Dispose()
    {
      // Routes through the virtual overload so a subclass can add its own cleanup.
      Dispose(true);
    }
    
    /// <summary>
    /// The protocols are disposed only when disposing is true, but the flag is set in either case.
    /// A first call with false therefore also blocks any later disposal of the protocols through
    /// this method.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        if (disposing)
        {
          // Each side is checked separately, so a client built with only one protocol can still be
          // disposed.
          if (iprot_ != null)
          {
            ((IDisposable)iprot_).Dispose();
          }
          if (oprot_ != null)
          {
            ((IDisposable)oprot_).Dispose();
          }
        }
      }
      _IsDisposed = true;
    }
    #endregion

    /// <summary>
    /// Only writes the call and starts the flush. callback and state go straight to BeginFlush, and
    /// the reply stays unread until End_GuestAuthenticate is called.
    /// </summary>
    public IAsyncResult Begin_GuestAuthenticate(AsyncCallback callback, object state, string uid, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      return send_GuestAuthenticate(callback, state, uid, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
    }

    /// <summary>
    /// Finishes the flush with EndFlush, then reads the reply synchronously through
    /// recv_GuestAuthenticate. If asyncResult is null, the method returns null after EndFlush
    /// instead of reading a reply.
    /// </summary>
    public AuthRPC.GuestAuthenticate_result End_GuestAuthenticate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_GuestAuthenticate();
    }

    /// <summary>
    /// Blocking form: it starts the call with no callback, completes it at once and returns the
    /// Success field of the result. Exceptions from recv_GuestAuthenticate, including the reply's
    /// ex value, reach the caller directly.
    /// </summary>
    public vCertificate GuestAuthenticate(string uid, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      var ar = Begin_GuestAuthenticate( null, null, uid, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
      var __result = End_GuestAuthenticate(ar);
      return __result.Success;
    }

    /// <summary>
    /// Callback form. The outcome goes to resultCallback as (Success, null) on success or (null,
    /// exception) on failure, whether the failure happened while starting the call or while reading
    /// the reply. Exceptions from registration, writing or flushing do not propagate out of this
    /// method.
    /// </summary>
    public void GuestAuthenticate(string uid, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver, Action<vCertificate, Exception> resultCallback)
    {
      // Set once the completion runs, so the check after the try block reports only a request
      // that failed before it.
      bool callbacked = false;
      // The completion lambda captures these locals, so values it sets are visible to the check
      // after the try block.
      GuestAuthenticate_result result = null;
      Exception resultException = null;
      try
      {
        // Registration happens before the request is written.
        if (replayer_ != null) {
            replayer_.RegisterReplayHandler(resultCallback, typeof(AuthRPC.GuestAuthenticate_result));
        }
        // This lambda is the flush completion. It reads the reply, notifies the recorder and calls
        // the delegate, in that order.
        Begin_GuestAuthenticate((IAsyncResult ar) => {
          callbacked = true;
          try
          {
            // A failure from End is stored rather than thrown, so the recorder and resultCallback
            // still run. Such a failure may be a transport error, a server TApplicationException,
            // the reply's ex value or MissingResult.
            result = End_GuestAuthenticate(ar);
          }
          catch (Exception ex)
          {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            // The result type, the possibly null result and the stored exception are passed
            // through unchanged.
            returnHooker_.OnRecvResponseHooked(typeof(AuthRPC.GuestAuthenticate_result), result, false, resultException);
          }
          // If End threw, result is still null, so the delegate gets (null, exception). On success
          // it gets (Success, null).
          resultCallback((result == null) ? null : result.Success, resultException);
        }, null, uid, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
      }
      catch (Exception ex)
      {
        // Catches failures from registration, writing the args or starting the flush. If the
        // transport ran the completion before BeginFlush returned, an exception thrown by
        // resultCallback or the recorder inside the lambda also lands here.
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        // result is still null on this path, so an early failure always arrives as (null,
        // exception).
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes the header with name GuestAuthenticate, type Call and seqid_, then the args struct,
    /// then the message end. The protocol frames the message in this order, so the three steps must
    /// stay in sequence.
    /// </summary>
    public IAsyncResult send_GuestAuthenticate(AsyncCallback callback, object state, string uid, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GuestAuthenticate", Thrift.Protocol.TMessageType.Call, seqid_));
      // Holds nine fields, from uid to a_ver, and each is copied from the parameter of the same
      // name.
      GuestAuthenticate_args args = new GuestAuthenticate_args();
      args.Uid = uid;
      args.Country = country;
      args.PushToken = pushToken;
      args.Language = language;
      args.OsType = osType;
      args.Market = market;
      args.OsVer = osVer;
      args.DeviceModel = deviceModel;
      args.A_ver = a_ver;
      args.Write(oprot_);

      oprot_.WriteMessageEnd();
      // Nothing is sent before this flush. The returned handle is the one End_GuestAuthenticate
      // must pass to EndFlush, and callback runs when the flush completes.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply message. An Exception-type header means the server sent a
    /// TApplicationException, which is read, closed and thrown. Otherwise the result struct is read
    /// and checked in order: if success is set, the whole struct is returned; if ex is set, Ex is
    /// thrown; if neither is set, MissingResult is thrown.
    /// </summary>
    public AuthRPC.GuestAuthenticate_result recv_GuestAuthenticate()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        // The message is closed before throwing, so the input protocol sits after this reply,
        // ready for the next one.
        iprot_.ReadMessageEnd();
        throw x;
      }
      AuthRPC.GuestAuthenticate_result result = new AuthRPC.GuestAuthenticate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // success is tested first, so a struct with both flags set is returned as a success and its
      // Ex is ignored.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when neither field was set, for example when the reply carried an empty result
      // struct.
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GuestAuthenticate failed: unknown result");
    }

    /// <summary>
    /// Has the same shape as Begin_GuestAuthenticate, with facebookId and facebookIdToken in place
    /// of uid. The reply stays unread until End_FacebookAuthenticate is called.
    /// </summary>
    public IAsyncResult Begin_FacebookAuthenticate(AsyncCallback callback, object state, string facebookId, string facebookIdToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      return send_FacebookAuthenticate(callback, state, facebookId, facebookIdToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
    }

    /// <summary>
    /// If asyncResult is null, the method returns null after EndFlush. Otherwise the reply is read
    /// through recv_FacebookAuthenticate on the calling thread.
    /// </summary>
    public AuthRPC.FacebookAuthenticate_result End_FacebookAuthenticate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_FacebookAuthenticate();
    }

    /// <summary>
    /// Blocking form that returns the certificate from Success. A null result from
    /// End_FacebookAuthenticate is not possible here, because Begin never returns the null handle
    /// that causes one.
    /// </summary>
    public vCertificate FacebookAuthenticate(string facebookId, string facebookIdToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      var ar = Begin_FacebookAuthenticate( null, null, facebookId, facebookIdToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
      var __result = End_FacebookAuthenticate(ar);
      return __result.Success;
    }

    /// <summary>
    /// Follows the callback pattern of the GuestAuthenticate overload: registration with the
    /// replayer, the reply read in the completion, a recorder notification, then one resultCallback
    /// invocation per outcome.
    /// </summary>
    public void FacebookAuthenticate(string facebookId, string facebookIdToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver, Action<vCertificate, Exception> resultCallback)
    {
      bool callbacked = false;
      FacebookAuthenticate_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null) {
            replayer_.RegisterReplayHandler(resultCallback, typeof(AuthRPC.FacebookAuthenticate_result));
        }
        // The reply is read inside the flush-completion callback. callbacked marks that it ran.
        Begin_FacebookAuthenticate((IAsyncResult ar) => {
          callbacked = true;
          try
          {
            // Stored instead of thrown, so the recorder still sees a failed call with a null
            // result.
            result = End_FacebookAuthenticate(ar);
          }
          catch (Exception ex)
          {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            // Runs before resultCallback, so the recorder sees the outcome first.
            returnHooker_.OnRecvResponseHooked(typeof(AuthRPC.FacebookAuthenticate_result), result, false, resultException);
          }
          resultCallback((result == null) ? null : result.Success, resultException);
        }, null, facebookId, facebookIdToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
      }
      catch (Exception ex)
      {
        // Catches failures raised before the completion ran, such as an exception from
        // RegisterReplayHandler or from writing the args.
        resultException = ex;
      }

      // Reports only if the completion has not already delivered the outcome itself.
      if (resultException != null && !callbacked) {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes ten fields. facebookId and facebookIdToken come before the fields shared with the
    /// guest call, and OsType is included.
    /// </summary>
    public IAsyncResult send_FacebookAuthenticate(AsyncCallback callback, object state, string facebookId, string facebookIdToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("FacebookAuthenticate", Thrift.Protocol.TMessageType.Call, seqid_));
      FacebookAuthenticate_args args = new FacebookAuthenticate_args();
      args.FacebookId = facebookId;
      args.FacebookIdToken = facebookIdToken;
      args.Country = country;
      args.PushToken = pushToken;
      args.Language = language;
      args.OsType = osType;
      args.Market = market;
      args.OsVer = osVer;
      args.DeviceModel = deviceModel;
      args.A_ver = a_ver;
      args.Write(oprot_);

      oprot_.WriteMessageEnd();
      // The callback from the callback overload arrives here as the flush completion.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes one reply in the same way as recv_GuestAuthenticate, but into
    /// FacebookAuthenticate_result, so the reply must belong to this call.
    /// </summary>
    public AuthRPC.FacebookAuthenticate_result recv_FacebookAuthenticate()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AuthRPC.FacebookAuthenticate_result result = new AuthRPC.FacebookAuthenticate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Returns the whole struct, and the caller picks Success out of it.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // The message names this call, which tells apart MissingResult errors from different calls.
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "FacebookAuthenticate failed: unknown result");
    }

    /// <summary>
    /// Unlike the guest and FacebookAuthenticate calls, this one takes no OSType parameter.
    /// </summary>
    public IAsyncResult Begin_GooglePlayAuthenticate(AsyncCallback callback, object state, string googleId, string googleToken, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      return send_GooglePlayAuthenticate(callback, state, googleId, googleToken, country, pushToken, language, market, osVer, deviceModel, a_ver);
    }

    /// <summary>
    /// Finishes the flush, then reads the reply through recv_GooglePlayAuthenticate. A null
    /// asyncResult yields null.
    /// </summary>
    public AuthRPC.GooglePlayAuthenticate_result End_GooglePlayAuthenticate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_GooglePlayAuthenticate();
    }

    /// <summary>
    /// Blocking form. Any exception from the flush or from reading the reply propagates.
    /// </summary>
    public vCertificate GooglePlayAuthenticate(string googleId, string googleToken, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      var ar = Begin_GooglePlayAuthenticate( null, null, googleId, googleToken, country, pushToken, language, market, osVer, deviceModel, a_ver);
      var __result = End_GooglePlayAuthenticate(ar);
      return __result.Success;
    }

    /// <summary>
    /// Delivers (Success, null) or (null, exception) to resultCallback exactly once per outcome,
    /// through the same flow as the other callback overloads.
    /// </summary>
    public void GooglePlayAuthenticate(string googleId, string googleToken, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver, Action<vCertificate, Exception> resultCallback)
    {
      bool callbacked = false;
      GooglePlayAuthenticate_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null) {
            // The delegate is keyed to GooglePlayAuthenticate_result for the replayer.
            replayer_.RegisterReplayHandler(resultCallback, typeof(AuthRPC.GooglePlayAuthenticate_result));
        }
        Begin_GooglePlayAuthenticate((IAsyncResult ar) => {
          callbacked = true;
          try
          {
            // Reads the reply within the completion. A failure leaves result null.
            result = End_GooglePlayAuthenticate(ar);
          }
          catch (Exception ex)
          {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(AuthRPC.GooglePlayAuthenticate_result), result, false, resultException);
          }
          // The delegate runs outside the inner try, so an exception it throws is not turned into
          // a second callback.
          resultCallback((result == null) ? null : result.Success, resultException);
        }, null, googleId, googleToken, country, pushToken, language, market, osVer, deviceModel, a_ver);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes nine fields, googleId through a_ver. No OsType is assigned to the args here.
    /// </summary>
    public IAsyncResult send_GooglePlayAuthenticate(AsyncCallback callback, object state, string googleId, string googleToken, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GooglePlayAuthenticate", Thrift.Protocol.TMessageType.Call, seqid_));
      GooglePlayAuthenticate_args args = new GooglePlayAuthenticate_args();
      args.GoogleId = googleId;
      args.GoogleToken = googleToken;
      args.Country = country;
      args.PushToken = pushToken;
      args.Language = language;
      args.Market = market;
      args.OsVer = osVer;
      args.DeviceModel = deviceModel;
      args.A_ver = a_ver;
      // Serializes the args after the header and before the message end.
      args.Write(oprot_);

      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads the reply for GooglePlayAuthenticate. The checks run in this order: server exception,
    /// success, ex, missing result.
    /// </summary>
    public AuthRPC.GooglePlayAuthenticate_result recv_GooglePlayAuthenticate()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AuthRPC.GooglePlayAuthenticate_result result = new AuthRPC.GooglePlayAuthenticate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when neither success nor ex was set in the reply.
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GooglePlayAuthenticate failed: unknown result");
    }

    /// <summary>
    /// Takes the largest argument list in the file, thirteen call fields, and like
    /// GooglePlayAuthenticate it takes no OSType.
    /// </summary>
    public IAsyncResult Begin_IOSGameCenterAuthenticate(AsyncCallback callback, object state, string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      return send_IOSGameCenterAuthenticate(callback, state, gameCenterId, publicKeyUrl, bundleId, signature, salt, timestamp, country, pushToken, language, market, osVer, deviceModel, a_ver);
    }

    /// <summary>
    /// A null asyncResult returns null after EndFlush. Otherwise the reply is read through
    /// recv_IOSGameCenterAuthenticate.
    /// </summary>
    public AuthRPC.IOSGameCenterAuthenticate_result End_IOSGameCenterAuthenticate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_IOSGameCenterAuthenticate();
    }

    /// <summary>
    /// Blocking form that returns Success. Every one of the thirteen values is forwarded unchanged.
    /// </summary>
    public vCertificate IOSGameCenterAuthenticate(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      var ar = Begin_IOSGameCenterAuthenticate( null, null, gameCenterId, publicKeyUrl, bundleId, signature, salt, timestamp, country, pushToken, language, market, osVer, deviceModel, a_ver);
      var __result = End_IOSGameCenterAuthenticate(ar);
      return __result.Success;
    }

    /// <summary>
    /// Follows the callback pattern of the other overloads, with IOSGameCenterAuthenticate_result
    /// as the registered and recorded type.
    /// </summary>
    public void IOSGameCenterAuthenticate(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver, Action<vCertificate, Exception> resultCallback)
    {
      bool callbacked = false;
      IOSGameCenterAuthenticate_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null) {
            replayer_.RegisterReplayHandler(resultCallback, typeof(AuthRPC.IOSGameCenterAuthenticate_result));
        }
        Begin_IOSGameCenterAuthenticate((IAsyncResult ar) => {
          callbacked = true;
          try
          {
            // Inside the completion. Any exception is stored for the recorder and the delegate.
            result = End_IOSGameCenterAuthenticate(ar);
          }
          catch (Exception ex)
          {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            // result is null here when End failed.
            returnHooker_.OnRecvResponseHooked(typeof(AuthRPC.IOSGameCenterAuthenticate_result), result, false, resultException);
          }
          resultCallback((result == null) ? null : result.Success, resultException);
        }, null, gameCenterId, publicKeyUrl, bundleId, signature, salt, timestamp, country, pushToken, language, market, osVer, deviceModel, a_ver);
      }
      catch (Exception ex)
      {
        // Catches failures before or during the start of the flush, and delivers them to the
        // delegate only when the completion has not run.
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes the header, then thirteen fields from gameCenterId to a_ver in parameter order, then
    /// the message end.
    /// </summary>
    public IAsyncResult send_IOSGameCenterAuthenticate(AsyncCallback callback, object state, string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, string country, string pushToken, string language, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("IOSGameCenterAuthenticate", Thrift.Protocol.TMessageType.Call, seqid_));
      IOSGameCenterAuthenticate_args args = new IOSGameCenterAuthenticate_args();
      args.GameCenterId = gameCenterId;
      args.PublicKeyUrl = publicKeyUrl;
      args.BundleId = bundleId;
      args.Signature = signature;
      args.Salt = salt;
      args.Timestamp = timestamp;
      args.Country = country;
      args.PushToken = pushToken;
      args.Language = language;
      args.Market = market;
      args.OsVer = osVer;
      args.DeviceModel = deviceModel;
      args.A_ver = a_ver;
      args.Write(oprot_);

      oprot_.WriteMessageEnd();
      // The returned handle must go back to End_IOSGameCenterAuthenticate.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads the next reply as an IOSGameCenterAuthenticate_result. A server TApplicationException
    /// is thrown after its message has been closed.
    /// </summary>
    public AuthRPC.IOSGameCenterAuthenticate_result recv_IOSGameCenterAuthenticate()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AuthRPC.IOSGameCenterAuthenticate_result result = new AuthRPC.IOSGameCenterAuthenticate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before ex.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "IOSGameCenterAuthenticate failed: unknown result");
    }

    /// <summary>
    /// Unlike GooglePlayAuthenticate and IOSGameCenterAuthenticate, this call carries an OSType
    /// again. It takes ten call fields.
    /// </summary>
    public IAsyncResult Begin_KakaoAuthenticate(AsyncCallback callback, object state, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      return send_KakaoAuthenticate(callback, state, kakaoPlayerId, kakaoToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
    }

    /// <summary>
    /// EndFlush runs first, then either null is returned for a null asyncResult or the reply is
    /// read.
    /// </summary>
    public AuthRPC.KakaoAuthenticate_result End_KakaoAuthenticate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_KakaoAuthenticate();
    }

    /// <summary>
    /// Blocking form that returns the certificate from Success.
    /// </summary>
    public vCertificate KakaoAuthenticate(string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      var ar = Begin_KakaoAuthenticate( null, null, kakaoPlayerId, kakaoToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
      var __result = End_KakaoAuthenticate(ar);
      return __result.Success;
    }

    /// <summary>
    /// Follows the callback pattern of the GuestAuthenticate overload, keyed to
    /// KakaoAuthenticate_result.
    /// </summary>
    public void KakaoAuthenticate(string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver, Action<vCertificate, Exception> resultCallback)
    {
      bool callbacked = false;
      KakaoAuthenticate_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null) {
            replayer_.RegisterReplayHandler(resultCallback, typeof(AuthRPC.KakaoAuthenticate_result));
        }
        Begin_KakaoAuthenticate((IAsyncResult ar) => {
          callbacked = true;
          try
          {
            // The outcome is kept for the recorder and the delegate instead of being thrown.
            result = End_KakaoAuthenticate(ar);
          }
          catch (Exception ex)
          {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(AuthRPC.KakaoAuthenticate_result), result, false, resultException);
          }
          // Gives (Success, null) on success and (null, exception) otherwise.
          resultCallback((result == null) ? null : result.Success, resultException);
        }, null, kakaoPlayerId, kakaoToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes ten fields, kakaoPlayerId and kakaoToken first, and assigns OsType from osType.
    /// </summary>
    public IAsyncResult send_KakaoAuthenticate(AsyncCallback callback, object state, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("KakaoAuthenticate", Thrift.Protocol.TMessageType.Call, seqid_));
      KakaoAuthenticate_args args = new KakaoAuthenticate_args();
      args.KakaoPlayerId = kakaoPlayerId;
      args.KakaoToken = kakaoToken;
      args.Country = country;
      args.PushToken = pushToken;
      args.Language = language;
      args.OsType = osType;
      args.Market = market;
      args.OsVer = osVer;
      args.DeviceModel = deviceModel;
      args.A_ver = a_ver;
      args.Write(oprot_);

      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Turns the next reply into a KakaoAuthenticate_result, or throws the server exception, the
    /// reply's ex value or MissingResult.
    /// </summary>
    public AuthRPC.KakaoAuthenticate_result recv_KakaoAuthenticate()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AuthRPC.KakaoAuthenticate_result result = new AuthRPC.KakaoAuthenticate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached only when the decoded struct carries neither result field.
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "KakaoAuthenticate failed: unknown result");
    }

    /// <summary>
    /// Takes twelve call fields. IdpId and platformType lead, followed by the same fields as the
    /// KakaoAuthenticate call.
    /// </summary>
    public IAsyncResult Begin_IdpAuthenticateWithKakao(AsyncCallback callback, object state, string IdpId, PlatformType platformType, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      return send_IdpAuthenticateWithKakao(callback, state, IdpId, platformType, kakaoPlayerId, kakaoToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
    }

    /// <summary>
    /// Returns null for a null asyncResult after EndFlush. Otherwise it reads the reply.
    /// </summary>
    public AuthRPC.IdpAuthenticateWithKakao_result End_IdpAuthenticateWithKakao(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_IdpAuthenticateWithKakao();
    }

    /// <summary>
    /// Blocking form. The capitalized IdpId parameter is forwarded as given.
    /// </summary>
    public vCertificate IdpAuthenticateWithKakao(string IdpId, PlatformType platformType, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      var ar = Begin_IdpAuthenticateWithKakao( null, null, IdpId, platformType, kakaoPlayerId, kakaoToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
      var __result = End_IdpAuthenticateWithKakao(ar);
      return __result.Success;
    }

    /// <summary>
    /// Follows the callback pattern, keyed to IdpAuthenticateWithKakao_result. Exceptions from
    /// starting the call are delivered through resultCallback rather than thrown.
    /// </summary>
    public void IdpAuthenticateWithKakao(string IdpId, PlatformType platformType, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver, Action<vCertificate, Exception> resultCallback)
    {
      bool callbacked = false;
      IdpAuthenticateWithKakao_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null) {
            replayer_.RegisterReplayHandler(resultCallback, typeof(AuthRPC.IdpAuthenticateWithKakao_result));
        }
        Begin_IdpAuthenticateWithKakao((IAsyncResult ar) => {
          callbacked = true;
          try
          {
            // A failed read leaves result null, so the recorder and the delegate receive null
            // alongside the exception.
            result = End_IdpAuthenticateWithKakao(ar);
          }
          catch (Exception ex)
          {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(AuthRPC.IdpAuthenticateWithKakao_result), result, false, resultException);
          }
          resultCallback((result == null) ? null : result.Success, resultException);
        }, null, IdpId, platformType, kakaoPlayerId, kakaoToken, country, pushToken, language, osType, market, osVer, deviceModel, a_ver);
      }
      catch (Exception ex)
      {
        // Catches failures raised before the completion ran.
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes twelve fields. IdpId and PlatformType are assigned before the fields shared with
    /// KakaoAuthenticate.
    /// </summary>
    public IAsyncResult send_IdpAuthenticateWithKakao(AsyncCallback callback, object state, string IdpId, PlatformType platformType, string kakaoPlayerId, string kakaoToken, string country, string pushToken, string language, OSType osType, MarketType market, string osVer, string deviceModel, string a_ver)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("IdpAuthenticateWithKakao", Thrift.Protocol.TMessageType.Call, seqid_));
      IdpAuthenticateWithKakao_args args = new IdpAuthenticateWithKakao_args();
      args.IdpId = IdpId;
      args.PlatformType = platformType;
      args.KakaoPlayerId = kakaoPlayerId;
      args.KakaoToken = kakaoToken;
      args.Country = country;
      args.PushToken = pushToken;
      args.Language = language;
      args.OsType = osType;
      args.Market = market;
      args.OsVer = osVer;
      args.DeviceModel = deviceModel;
      args.A_ver = a_ver;
      args.Write(oprot_);

      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply as an IdpAuthenticateWithKakao_result, with the same order of checks as the
    /// other recv_ methods.
    /// </summary>
    public AuthRPC.IdpAuthenticateWithKakao_result recv_IdpAuthenticateWithKakao()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AuthRPC.IdpAuthenticateWithKakao_result result = new AuthRPC.IdpAuthenticateWithKakao_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when the reply carries neither success nor ex.
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "IdpAuthenticateWithKakao failed: unknown result");
    }

    /// <summary>
    /// Only two call fields, platformType and platformId. The result type is vBanned rather than a
    /// certificate.
    /// </summary>
    public IAsyncResult Begin_IsBan(AsyncCallback callback, object state, PlatformType platformType, string platformId)
    {
      return send_IsBan(callback, state, platformType, platformId);
    }

    /// <summary>
    /// Returns null for a null asyncResult. Otherwise the reply is read through recv_IsBan.
    /// </summary>
    public AuthRPC.IsBan_result End_IsBan(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_IsBan();
    }

    /// <summary>
    /// Blocking form that returns the vBanned value from Success.
    /// </summary>
    public vBanned IsBan(PlatformType platformType, string platformId)
    {
      var ar = Begin_IsBan( null, null, platformType, platformId);
      var __result = End_IsBan(ar);
      return __result.Success;
    }

    /// <summary>
    /// The delegate receives a vBanned instead of a certificate. Otherwise the flow matches the
    /// other callback overloads.
    /// </summary>
    public void IsBan(PlatformType platformType, string platformId, Action<vBanned, Exception> resultCallback)
    {
      bool callbacked = false;
      IsBan_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null) {
            replayer_.RegisterReplayHandler(resultCallback, typeof(AuthRPC.IsBan_result));
        }
        Begin_IsBan((IAsyncResult ar) => {
          callbacked = true;
          try
          {
            // A failure is stored, and result stays null.
            result = End_IsBan(ar);
          }
          catch (Exception ex)
          {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(AuthRPC.IsBan_result), result, false, resultException);
          }
          // Gives (Success, null) or (null, exception).
          resultCallback((result == null) ? null : result.Success, resultException);
        }, null, platformType, platformId);
      }
      catch (Exception ex)
      {
        // Catches failures raised before the completion ran.
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes the IsBan header, the two fields and the message end, then starts the flush.
    /// </summary>
    public IAsyncResult send_IsBan(AsyncCallback callback, object state, PlatformType platformType, string platformId)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("IsBan", Thrift.Protocol.TMessageType.Call, seqid_));
      IsBan_args args = new IsBan_args();
      args.PlatformType = platformType;
      args.PlatformId = platformId;
      args.Write(oprot_);

      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes the next reply as an IsBan_result. An Exception-type header is read, closed and
    /// thrown first.
    /// </summary>
    public AuthRPC.IsBan_result recv_IsBan()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AuthRPC.IsBan_result result = new AuthRPC.IsBan_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when the reply has neither success nor ex set.
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "IsBan failed: unknown result");
    }

    /// <summary>
    /// Takes six values, two of them long: accountId and timestamp. The reply type is vJoin.
    /// </summary>
    public IAsyncResult Begin_Join(AsyncCallback callback, object state, long accountId, string deviceId, string token, string country, long timestamp, string language)
    {
      return send_Join(callback, state, accountId, deviceId, token, country, timestamp, language);
    }

    /// <summary>
    /// After EndFlush, a null asyncResult returns null. Otherwise the reply is read through
    /// recv_Join.
    /// </summary>
    public AuthRPC.Join_result End_Join(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      {
        return null;
      }
      return recv_Join();
    }

    /// <summary>
    /// Blocking form that returns the vJoin from Success.
    /// </summary>
    public vJoin Join(long accountId, string deviceId, string token, string country, long timestamp, string language)
    {
      var ar = Begin_Join( null, null, accountId, deviceId, token, country, timestamp, language);
      var __result = End_Join(ar);
      return __result.Success;
    }

    /// <summary>
    /// The delegate receives a vJoin. Replayer registration, the recorder notification and the
    /// single-report rule match the other callback overloads.
    /// </summary>
    public void Join(long accountId, string deviceId, string token, string country, long timestamp, string language, Action<vJoin, Exception> resultCallback)
    {
      bool callbacked = false;
      Join_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null) {
            replayer_.RegisterReplayHandler(resultCallback, typeof(AuthRPC.Join_result));
        }
        Begin_Join((IAsyncResult ar) => {
          callbacked = true;
          try
          {
            // Reads the reply inside the completion. An exception is kept rather than thrown.
            result = End_Join(ar);
          }
          catch (Exception ex)
          {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(AuthRPC.Join_result), result, false, resultException);
          }
          // result stays null on failure, so the delegate gets (null, exception).
          resultCallback((result == null) ? null : result.Success, resultException);
        }, null, accountId, deviceId, token, country, timestamp, language);
      }
      catch (Exception ex)
      {
        // Catches failures from registration or from starting the call, and reports them below
        // only if the completion has not run.
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        // As in the other overloads, an early failure always arrives with a null vJoin.
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }

  }
}
