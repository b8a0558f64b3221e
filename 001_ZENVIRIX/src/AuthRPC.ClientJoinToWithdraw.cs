/*
 * Client-side remote calls for account and player setup. Each call goes through a fixed chain: a
 * send_ method writes one named call message holding an args struct to the output protocol and
 * starts an asynchronous flush. The matching recv_ method reads the reply from the input protocol
 * and turns it into a result object or an exception. Begin_/End_ pairs wrap that chain. Each call
 * also has a blocking overload and a callback overload; the callback overload reports every
 * outcome, success or failure, through one delegate. All calls share the oprot_ and iprot_
 * protocols and the current seqid_, so one call's write and read steps should not be interleaved
 * with another's.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class AuthRPC {
  public partial class Client : IDisposable, AuthRPC.Iface {

    /// <summary>
    /// Writes a complete Join call (header, the six fields, end marker) and starts flushing it. No
    /// reply is read here; recv_Join must be called afterwards to consume the response from iprot_.
    /// </summary>
    public System.IAsyncResult send_Join(System.AsyncCallback callback, object state, long accountId, string deviceId, string token, string country, long timestamp, string language)
    {
      // The message name must match the name the server dispatches on. seqid_ is stamped as it
      // currently stands and is not changed here.
      oprot_.WriteMessageBegin(new TMessage("Join", TMessageType.Call, seqid_));
      Join_args args = new Join_args();
      args.AccountId = accountId;
      args.DeviceId = deviceId;
      args.Token = token;
      args.Country = country;
      args.Timestamp = timestamp;
      args.Language = language;
      // The args struct serialises itself field by field into oprot_, so every property must be
      // assigned before this call.
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Nothing may leave the transport until this flush. The callback, if given, runs when the
      // flush finishes, and the returned handle is what EndFlush later needs.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply and classifies it. A protocol-level exception is thrown as-is, a success is
    /// returned, a declared service error is thrown, and anything else becomes a MissingResult
    /// error.
    /// </summary>
    public Join_result recv_Join()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // The server can answer with an exception-typed message instead of a normal reply; its body
      // is a TApplicationException rather than a Join_result.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // The message end is consumed before throwing, so the input stream is positioned at the
        // start of the next message even when this call fails.
        iprot_.ReadMessageEnd();
        throw x;
      }
      Join_result result = new Join_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before the declared error, so a reply that somehow set both would be
      // returned as a success.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when the reply carried neither a success value nor the declared error, for example
      // when the server's reply struct is empty.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Join failed: unknown result");
    }

    /// <summary>
    /// Begin_Restore only forwards to send_Restore; the request is fully written and its flush
    /// started before this returns.
    /// </summary>
    public System.IAsyncResult Begin_Restore(System.AsyncCallback callback, object state, long accountId, string deviceId, string token, string country, long timestamp, string language, string a_ver, string bundleid)
    {
      return send_Restore(callback, state, accountId, deviceId, token, country, timestamp, language, a_ver, bundleid);
    }

    /// <summary>
    /// Completes a Restore call: it waits for the flush, then reads the reply synchronously on the
    /// calling thread.
    /// </summary>
    public Restore_result End_Restore(IAsyncResult asyncResult)
    {
      // EndFlush runs before the null check, so the handle passed in is handed to the transport
      // even when it is null.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_Restore();
    }

    /// <summary>
    /// Blocking form. It chains Begin and End with no callback, so it returns only after the reply
    /// is read; service errors and protocol exceptions from recv_Restore propagate to the caller.
    /// </summary>
    public vRestore Restore(long accountId, string deviceId, string token, string country, long timestamp, string language, string a_ver, string bundleid)
    {
      var asyncResult = Begin_Restore(null, null, accountId, deviceId, token, country, timestamp, language, a_ver, bundleid);
      var __result = End_Restore(asyncResult);
      return __result.Success;
    }

    /// <summary>
    /// Callback form. resultCallback is meant to be called exactly once, either from the
    /// flush-completion delegate below or from the error path after the try block, never from both.
    /// </summary>
    public void Restore(long accountId, string deviceId, string token, string country, long timestamp, string language, string a_ver, string bundleid, Action<vRestore, Exception> resultCallback)
    {
      // Captured by the delegate. It records that the completion path has already reported, so the
      // error path at the end does not invoke the callback a second time.
      bool callbacked = false;
      Restore_result result = null;
      Exception resultException = null;
      try
      {
        // Registration happens before the request is sent, so a replayer can know the handler and
        // result type even if sending throws.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(Restore_result));

        Begin_Restore(
          delegate(IAsyncResult ar)
          {
            // Set first, before anything that can throw, so the guard holds even if End_Restore or
            // the hook fails.
            callbacked = true;
            try
            {
              // Any failure while finishing the flush or reading the reply is captured instead of
              // thrown, because an exception here would escape on the transport's completion
              // thread.
              result = End_Restore(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            // The false flag matches every call in this class whose result carries a value; the
            // void-style calls pass true.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(Restore_result), result, false, resultException);

            // On failure the callback receives a null vRestore together with the exception, so
            // callers must check the exception before using the value.
            resultCallback((result == null) ? null : result.Success, resultException);
          },
          null, accountId, deviceId, token, country, timestamp, language, a_ver, bundleid);
      }
      catch (Exception e)
      {
        // Catches failures raised while registering or sending, and also an exception thrown by
        // resultCallback itself if the delegate ran synchronously inside BeginFlush. In that
        // second case callbacked is already true, so the callback is not repeated.
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }
    /// <summary>
    /// Same framing as send_Join with two extra string fields. The call name "Restore" and field
    /// order come from Restore_args, not from this parameter list.
    /// </summary>
    public System.IAsyncResult send_Restore(System.AsyncCallback callback, object state, long accountId, string deviceId, string token, string country, long timestamp, string language, string a_ver, string bundleid)
    {
      oprot_.WriteMessageBegin(new TMessage("Restore", TMessageType.Call, seqid_));
      Restore_args args = new Restore_args();
      args.AccountId = accountId;
      args.DeviceId = deviceId;
      args.Token = token;
      args.Country = country;
      args.Timestamp = timestamp;
      args.Language = language;
      args.A_ver = a_ver;
      args.Bundleid = bundleid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply classification as recv_Join, producing a Restore_result or throwing.
    /// </summary>
    public Restore_result recv_Restore()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Restore_result result = new Restore_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Restore failed: unknown result");
    }

    /// <summary>
    /// Leave takes no arguments; only the callback and state are passed through to the send step.
    /// </summary>
    public System.IAsyncResult Begin_Leave(System.AsyncCallback callback, object state)
    {
      return send_Leave(callback, state);
    }

    public Leave_result End_Leave(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_Leave();
    }

    /// <summary>
    /// Blocking form with no return value. Success is signalled only by the absence of an exception
    /// from End_Leave.
    /// </summary>
    public void Leave()
    {
      var asyncResult = Begin_Leave(null, null);
      End_Leave(asyncResult);
    }

    /// <summary>
    /// The callback receives only an exception, which is null on success. The once-only reporting
    /// rule is the same as in the Restore callback form.
    /// </summary>
    public void Leave(Action<Exception> resultCallback)
    {
      bool callbacked = false;
      Leave_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(Leave_result));

        Begin_Leave(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_Leave(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            // The true flag marks a call whose result has no success value to hand on.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(Leave_result), result, true, resultException);

            // A null argument here means the reply was read and carried no declared error.
            resultCallback(resultException);
          },
          null);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        resultCallback(resultException);
      }
    }
    public System.IAsyncResult send_Leave(System.AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("Leave", TMessageType.Call, seqid_));
      Leave_args args = new Leave_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Unlike value-returning calls, there is no success flag to test and no MissingResult case:
    /// any reply without the declared error counts as success.
    /// </summary>
    public Leave_result recv_Leave()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Leave_result result = new Leave_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // The declared service error is the only failure this method raises apart from a
      // protocol-level exception.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // The returned object has no payload of interest; callers use it only as proof the call
      // completed.
      return result;
    }

    public System.IAsyncResult Begin_SelectPlayer(System.AsyncCallback callback, object state, long playerId)
    {
      return send_SelectPlayer(callback, state, playerId);
    }

    public SelectPlayer_result End_SelectPlayer(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_SelectPlayer();
    }

    /// <summary>
    /// Returns the server's SelectPlayerResult for the given player id and blocks until the reply
    /// arrives.
    /// </summary>
    public SelectPlayerResult SelectPlayer(long playerId)
    {
      var asyncResult = Begin_SelectPlayer(null, null, playerId);
      var __result = End_SelectPlayer(asyncResult);
      return __result.Success;
    }

    public void SelectPlayer(long playerId, Action<SelectPlayerResult, Exception> resultCallback)
    {
      bool callbacked = false;
      SelectPlayer_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(SelectPlayer_result));

        Begin_SelectPlayer(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_SelectPlayer(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SelectPlayer_result), result, false, resultException);

            // On failure the callback gets a null SelectPlayerResult alongside the exception.
            resultCallback((result == null) ? null : result.Success, resultException);
          },
          null, playerId);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }
    public System.IAsyncResult send_SelectPlayer(System.AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("SelectPlayer", TMessageType.Call, seqid_));
      SelectPlayer_args args = new SelectPlayer_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads the SelectPlayer reply. A reply with neither success nor the declared error raises
    /// MissingResult rather than returning null.
    /// </summary>
    public SelectPlayer_result recv_SelectPlayer()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SelectPlayer_result result = new SelectPlayer_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SelectPlayer failed: unknown result");
    }

    public System.IAsyncResult Begin_CreatePlayer(System.AsyncCallback callback, object state, BodyType bodyType, string playerName)
    {
      return send_CreatePlayer(callback, state, bodyType, playerName);
    }

    public CreatePlayer_result End_CreatePlayer(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_CreatePlayer();
    }

    /// <summary>
    /// Sends the chosen body type and name and returns the vPlayer from the reply. An empty or
    /// rejected name surfaces only as whatever the server returns or throws.
    /// </summary>
    public vPlayer CreatePlayer(BodyType bodyType, string playerName)
    {
      var asyncResult = Begin_CreatePlayer(null, null, bodyType, playerName);
      var __result = End_CreatePlayer(asyncResult);
      return __result.Success;
    }

    /// <summary>
    /// Callback form of CreatePlayer. A failed create yields a null vPlayer plus the exception.
    /// </summary>
    public void CreatePlayer(BodyType bodyType, string playerName, Action<vPlayer, Exception> resultCallback)
    {
      bool callbacked = false;
      CreatePlayer_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(CreatePlayer_result));

        Begin_CreatePlayer(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_CreatePlayer(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(CreatePlayer_result), result, false, resultException);

            resultCallback((result == null) ? null : result.Success, resultException);
          },
          null, bodyType, playerName);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }
    /// <summary>
    /// The body type is an enum value written as an argument field; its numeric encoding is left to
    /// CreatePlayer_args.Write.
    /// </summary>
    public System.IAsyncResult send_CreatePlayer(System.AsyncCallback callback, object state, BodyType bodyType, string playerName)
    {
      oprot_.WriteMessageBegin(new TMessage("CreatePlayer", TMessageType.Call, seqid_));
      CreatePlayer_args args = new CreatePlayer_args();
      args.BodyType = bodyType;
      args.PlayerName = playerName;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public CreatePlayer_result recv_CreatePlayer()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CreatePlayer_result result = new CreatePlayer_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "CreatePlayer failed: unknown result");
    }

    public System.IAsyncResult Begin_FinishedTutorial(System.AsyncCallback callback, object state)
    {
      return send_FinishedTutorial(callback, state);
    }

    public FinishedTutorial_result End_FinishedTutorial(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_FinishedTutorial();
    }

    /// <summary>
    /// Blocking void call with no arguments. It completes only after the reply is read, so the
    /// caller knows the server has processed it.
    /// </summary>
    public void FinishedTutorial()
    {
      var asyncResult = Begin_FinishedTutorial(null, null);
      End_FinishedTutorial(asyncResult);
    }

    public void FinishedTutorial(Action<Exception> resultCallback)
    {
      bool callbacked = false;
      FinishedTutorial_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(FinishedTutorial_result));

        Begin_FinishedTutorial(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_FinishedTutorial(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(FinishedTutorial_result), result, true, resultException);

            resultCallback(resultException);
          },
          null);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        resultCallback(resultException);
      }
    }
    public System.IAsyncResult send_FinishedTutorial(System.AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("FinishedTutorial", TMessageType.Call, seqid_));
      FinishedTutorial_args args = new FinishedTutorial_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same void-style reading as recv_Leave: only the declared error or a protocol exception
    /// counts as failure.
    /// </summary>
    public FinishedTutorial_result recv_FinishedTutorial()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      FinishedTutorial_result result = new FinishedTutorial_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Starts a FinishedTutorials call for one TutorialCode. Each call carries a single code, so
    /// reporting several codes takes several calls.
    /// </summary>
    public System.IAsyncResult Begin_FinishedTutorials(System.AsyncCallback callback, object state, TutorialCode code)
    {
      return send_FinishedTutorials(callback, state, code);
    }

    public FinishedTutorials_result End_FinishedTutorials(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_FinishedTutorials();
    }

    /// <summary>
    /// Blocking form; completion without an exception is the only success signal.
    /// </summary>
    public void FinishedTutorials(TutorialCode code)
    {
      var asyncResult = Begin_FinishedTutorials(null, null, code);
      End_FinishedTutorials(asyncResult);
    }

    public void FinishedTutorials(TutorialCode code, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      FinishedTutorials_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(FinishedTutorials_result));

        Begin_FinishedTutorials(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_FinishedTutorials(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(FinishedTutorials_result), result, true, resultException);

            resultCallback(resultException);
          },
          null, code);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        resultCallback(resultException);
      }
    }
    public System.IAsyncResult send_FinishedTutorials(System.AsyncCallback callback, object state, TutorialCode code)
    {
      oprot_.WriteMessageBegin(new TMessage("FinishedTutorials", TMessageType.Call, seqid_));
      FinishedTutorials_args args = new FinishedTutorials_args();
      // The single argument field; the server learns which tutorial is meant only from this code.
      args.Code = code;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public FinishedTutorials_result recv_FinishedTutorials()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      FinishedTutorials_result result = new FinishedTutorials_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public System.IAsyncResult Begin_NameAutoGenerated(System.AsyncCallback callback, object state)
    {
      return send_NameAutoGenerated(callback, state);
    }

    public NameAutoGenerated_result End_NameAutoGenerated(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_NameAutoGenerated();
    }

    /// <summary>
    /// Blocking call that returns the string from the reply. A reply without a success value throws
    /// MissingResult rather than returning null.
    /// </summary>
    public string NameAutoGenerated()
    {
      var asyncResult = Begin_NameAutoGenerated(null, null);
      var __result = End_NameAutoGenerated(asyncResult);
      return __result.Success;
    }

    public void NameAutoGenerated(Action<string, Exception> resultCallback)
    {
      bool callbacked = false;
      NameAutoGenerated_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(NameAutoGenerated_result));

        Begin_NameAutoGenerated(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_NameAutoGenerated(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(NameAutoGenerated_result), result, false, resultException);

            // The string passed to the callback is null on any failure, so a null name must not be
            // taken for a valid reply.
            resultCallback((result == null) ? null : result.Success, resultException);
          },
          null);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        resultCallback((result == null) ? null : result.Success, resultException);
      }
    }
    public System.IAsyncResult send_NameAutoGenerated(System.AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("NameAutoGenerated", TMessageType.Call, seqid_));
      NameAutoGenerated_args args = new NameAutoGenerated_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public NameAutoGenerated_result recv_NameAutoGenerated()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      NameAutoGenerated_result result = new NameAutoGenerated_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "NameAutoGenerated failed: unknown result");
    }

    public System.IAsyncResult Begin_Ping(System.AsyncCallback callback, object state, DateTime time)
    {
      return send_Ping(callback, state, time);
    }

    public Ping_result End_Ping(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_Ping();
    }

    /// <summary>
    /// Sends a DateTime and returns the DateTime from the reply. Comparing the two is left to the
    /// caller.
    /// </summary>
    public DateTime Ping(DateTime time)
    {
      var asyncResult = Begin_Ping(null, null, time);
      var __result = End_Ping(asyncResult);
      return __result.Success;
    }

    public void Ping(DateTime time, Action<DateTime, Exception> resultCallback)
    {
      bool callbacked = false;
      Ping_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(Ping_result));

        Begin_Ping(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_Ping(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(Ping_result), result, false, resultException);

            // DateTime is a value type, so a failed call passes DateTime.MinValue (default)
            // instead of null; the exception argument is the only reliable failure signal.
            resultCallback((result == null) ? default(DateTime) : result.Success, resultException);
          },
          null, time);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        // Same default value on the error path, for a request that failed before the completion
        // delegate ran.
        resultCallback((result == null) ? default(DateTime) : result.Success, resultException);
      }
    }
    public System.IAsyncResult send_Ping(System.AsyncCallback callback, object state, DateTime time)
    {
      oprot_.WriteMessageBegin(new TMessage("Ping", TMessageType.Call, seqid_));
      Ping_args args = new Ping_args();
      // The DateTime is carried as an argument field; how it is encoded on the wire is decided by
      // Ping_args.Write.
      args.Time = time;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public Ping_result recv_Ping()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      Ping_result result = new Ping_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "Ping failed: unknown result");
    }

    public System.IAsyncResult Begin_SetPhoneNumber(System.AsyncCallback callback, object state, string phoneNumber)
    {
      return send_SetPhoneNumber(callback, state, phoneNumber);
    }

    public SetPhoneNumber_result End_SetPhoneNumber(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_SetPhoneNumber();
    }

    /// <summary>
    /// Blocking void call carrying one string; completion without an exception means the server
    /// accepted it.
    /// </summary>
    public void SetPhoneNumber(string phoneNumber)
    {
      var asyncResult = Begin_SetPhoneNumber(null, null, phoneNumber);
      End_SetPhoneNumber(asyncResult);
    }

    public void SetPhoneNumber(string phoneNumber, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      SetPhoneNumber_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(SetPhoneNumber_result));

        Begin_SetPhoneNumber(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_SetPhoneNumber(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SetPhoneNumber_result), result, true, resultException);

            resultCallback(resultException);
          },
          null, phoneNumber);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        resultCallback(resultException);
      }
    }
    public System.IAsyncResult send_SetPhoneNumber(System.AsyncCallback callback, object state, string phoneNumber)
    {
      oprot_.WriteMessageBegin(new TMessage("SetPhoneNumber", TMessageType.Call, seqid_));
      SetPhoneNumber_args args = new SetPhoneNumber_args();
      // The string is copied into the args struct unchanged; no format check happens on this side.
      args.PhoneNumber = phoneNumber;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SetPhoneNumber_result recv_SetPhoneNumber()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SetPhoneNumber_result result = new SetPhoneNumber_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    public System.IAsyncResult Begin_IsWithdrawalUser(System.AsyncCallback callback, object state, long accountId)
    {
      return send_IsWithdrawalUser(callback, state, accountId);
    }

    public IsWithdrawalUser_result End_IsWithdrawalUser(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_IsWithdrawalUser();
    }

    /// <summary>
    /// Blocking query for one account id. Unlike the callback form, a failure here throws instead
    /// of yielding false.
    /// </summary>
    public bool IsWithdrawalUser(long accountId)
    {
      var asyncResult = Begin_IsWithdrawalUser(null, null, accountId);
      var __result = End_IsWithdrawalUser(asyncResult);
      return __result.Success;
    }

    public void IsWithdrawalUser(long accountId, Action<bool, Exception> resultCallback)
    {
      bool callbacked = false;
      IsWithdrawalUser_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(IsWithdrawalUser_result));

        Begin_IsWithdrawalUser(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_IsWithdrawalUser(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(IsWithdrawalUser_result), result, false, resultException);

            // false is used on failure, which is also a legitimate answer, so callers must test
            // the exception to tell "not a withdrawal user" apart from "call failed".
            resultCallback((result == null) ? false : result.Success, resultException);
          },
          null, accountId);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        // The same false default applies when sending itself failed and the completion delegate
        // never reported.
        resultCallback((result == null) ? false : result.Success, resultException);
      }
    }
    public System.IAsyncResult send_IsWithdrawalUser(System.AsyncCallback callback, object state, long accountId)
    {
      oprot_.WriteMessageBegin(new TMessage("IsWithdrawalUser", TMessageType.Call, seqid_));
      IsWithdrawalUser_args args = new IsWithdrawalUser_args();
      args.AccountId = accountId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IsWithdrawalUser_result recv_IsWithdrawalUser()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      IsWithdrawalUser_result result = new IsWithdrawalUser_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "IsWithdrawalUser failed: unknown result");
    }

    /// <summary>
    /// Starts a Withdraw call for the given account id; only the write-and-flush step runs before
    /// this returns.
    /// </summary>
    public System.IAsyncResult Begin_Withdraw(System.AsyncCallback callback, object state, long accountId)
    {
      return send_Withdraw(callback, state, accountId);
    }

    /// <summary>
    /// Finishes the flush and reads the Withdraw reply. It relies on recv_Withdraw to classify that
    /// reply.
    /// </summary>
    public Withdraw_result End_Withdraw(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_Withdraw();
    }

    /// <summary>
    /// Blocking void form; the server's declared error or a protocol exception reaches the caller
    /// as a thrown exception.
    /// </summary>
    public void Withdraw(long accountId)
    {
      var asyncResult = Begin_Withdraw(null, null, accountId);
      End_Withdraw(asyncResult);
    }

    /// <summary>
    /// Callback form with the same once-only reporting as the other calls; the delegate receives
    /// null when the withdrawal reply carried no error.
    /// </summary>
    public void Withdraw(long accountId, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      Withdraw_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(Withdraw_result));

        Begin_Withdraw(
          delegate(IAsyncResult ar)
          {
            callbacked = true;
            try
            {
              result = End_Withdraw(ar);

            } catch (Exception exn) {
              resultException = exn;
            }

            // Passes true, like the other calls whose result carries no success value.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(Withdraw_result), result, true, resultException);

            resultCallback(resultException);
          },
          null, accountId);
      }
      catch (Exception e)
      {
        resultException = e;
      }

      // On successful sending request (resultException == null), the callback will be called from Thrift-worker thread.
      // Otherwise, it must not be called. Caller (MessageReceiver) will handle error state without callback,
      // so here we should call the callback to notify about the error state, only when resultException != null.
      if ((resultException != null) && (!callbacked))
      {
        // Reports a send-time failure, since in that case the completion delegate did not report
        // it.
        resultCallback(resultException);
      }
    }
  }

}
