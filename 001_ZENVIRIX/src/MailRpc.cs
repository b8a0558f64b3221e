/*
 * Implements both sides of a Thrift RPC service for mail and gifts, plus one args struct and one
 * result struct per operation to carry its fields over the wire. On the calling side, each
 * operation writes a Call message to the output protocol, flushes it, then reads the reply from
 * the input protocol; a server exception message or a set Ex field becomes a thrown exception. The
 * callback variants finish the call inside the flush callback and pass the outcome through
 * optional recorder and replay hooks before the caller's callback runs. On the serving side,
 * Process reads a message header, looks up the handler by method name, and the handler reads the
 * args, calls the Iface implementation, stores any Hwal2Exception in the result and writes a Reply
 * with the same sequence id. Every struct keeps one __isset flag per field, set by the property
 * setters, and Write emits only flagged fields.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

//packet name = MailRpc

public class MailRpc {
/// <summary>
/// Calling side of the service. Every operation X is built from two halves: send_X writes the call
/// and starts the flush, and recv_X reads the reply. Begin_X/End_X wrap those halves, the blocking
/// overload runs them back to back, and the callback overload runs End_X from the flush callback.
/// All calls share iprot_ and oprot_, and recv_X compares neither the reply's name nor its sequence
/// id, so replies are matched to calls only by their order on the stream. Nothing in this class
/// locks around those shared protocols.
/// </summary>
public class Client : System.IDisposable, MailRpc.Iface {
    /// <summary>
    /// Optional. When set, every callback-style call passes it the result type, the decoded result
    /// (or null), a flag for whether the operation returns nothing, and any exception, before the
    /// caller's callback runs.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// Optional. When set, every callback-style call registers the caller's callback and the
    /// expected result type with it before anything is sent.
    /// </summary>
    protected IPacketReplayServer replayer_;
    /// <summary>
    /// Uses one protocol object for both directions, so iprot_ and oprot_ end up as the same
    /// instance.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null)
      : this(prot, prot, a_hooker, a_handler)
    {
    }
    /// <summary>
    /// Takes separate input and output protocols; replies are read from iprot and calls are written
    /// to oprot. Either hook may be null, and every use of the hooks below checks for null first.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// Every recv_X reads its reply from this protocol.
    /// </summary>
    protected Thrift.Protocol.TProtocol iprot_;
    /// <summary>
    /// Every send_X writes its call to this protocol, and End_X finishes the flush through its
    /// Transport.
    /// </summary>
    protected Thrift.Protocol.TProtocol oprot_;
    /// <summary>
    /// Written as the sequence id in every outgoing call header. Nothing in this class assigns it,
    /// so it keeps its default value of 0.
    /// </summary>
    protected int seqid_;

    /// <summary>
    /// Exposes the protocol that replies are read from, which is the same object as OutputProtocol
    /// when the single-protocol constructor was used.
    /// </summary>
    public Thrift.Protocol.TProtocol InputProtocol
    {
      get { return iprot_; }
    }
    public Thrift.Protocol.TProtocol OutputProtocol
    {
      get { return oprot_; }
    }

    /// <summary>
    /// Set on the first Dispose call so that the protocols are disposed at most once through this
    /// client.
    /// </summary>
    private bool _IsDisposed;

    /// <summary>
    /// Always disposes the managed protocols. No finalizer is declared, so the false path of
    /// Dispose(bool) runs only if a subclass calls it.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }     

    /// <summary>
    /// Disposes both protocols when disposing is true. With the single-protocol constructor both
    /// fields hold the same object, so that object receives both Dispose calls.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // A second call skips the whole body because the flag is already set.
      if (!_IsDisposed)
      {
              if (disposing)
              {
                // Each protocol is cast to IDisposable. A null field is skipped, so a client built
                // with a null protocol can still be disposed.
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
      // Set even when disposing is false, so a later Dispose(true) will not dispose the protocols.
      _IsDisposed = true;
    }

    /// <summary>
    /// Starts a GetMails call. The returned IAsyncResult comes from the output transport's
    /// BeginFlush, and callback runs when that flush completes.
    /// </summary>
    public System.IAsyncResult Begin_GetMails(System.AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetMails(callback, state, offset, count);
    }

    /// <summary>
    /// Completes a GetMails call. It waits for the flush to finish, then reads and decodes the
    /// reply on the current thread. It therefore returns only after the server's reply has been
    /// read, or throws.
    /// </summary>
    public GetMails_result End_GetMails(System.IAsyncResult asyncResult)
    {
      // Must come before recv_GetMails: the request has to be fully flushed before a reply can be
      // read from iprot_.
      oprot_.Transport.EndFlush(asyncResult);
      // With a null async result no reply is read and the caller gets null instead of a result
      // object.
      if (asyncResult == null)
        return null;
      return recv_GetMails();
    }

    /// <summary>
    /// Blocking form: sends the request, then reads the reply on the caller's thread. It does not
    /// catch anything, so transport errors, TApplicationException and a server-side Hwal2Exception
    /// all reach the caller.
    /// </summary>
    public List<vt_Mail> GetMails(int offset, int count)
    {
      var asyncResult = Begin_GetMails(null, null, offset, count);
      // recv_GetMails returns only when the success field was present, and the result's Read
      // always sets a new list. A reply holding zero mails therefore gives an empty list, not
      // null.
      return End_GetMails(asyncResult).Success;
    }

    /// <summary>
    /// Non-blocking form: the outcome goes to resultCallback as (list, null) on success or (null,
    /// exception) on failure. This method itself does not throw for send or receive errors.
    /// </summary>
    public void GetMails(int offset, int count, System.Action<List<vt_Mail>, Exception> resultCallback)
    {
      // These three locals are captured by the lambda below, so the lambda and the code after
      // Begin_GetMails share them.
      bool callbacked = false;
      GetMails_result result = null;
      Exception resultException = null;

      try
      {
        // Registration happens before sending, so the replay handler already knows the callback
        // when the request goes out.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(GetMails_result));

        // The lambda is the flush callback. It runs when BeginFlush completes, which may be on
        // another thread or inline inside this call, depending on the transport.
        Begin_GetMails(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // The reply is read here, inside the flush callback, so the blocking read happens on
            // the thread that completes the flush.
            result = End_GetMails(ar);
            // Set once End_GetMails returns without throwing. A receive error lands in
            // resultException, and the flag is set below before resultCallback runs.
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Catches a failed EndFlush, a TApplicationException from the server, a MissingResult
            // error, or the Hwal2Exception that recv_GetMails rethrows from the result's Ex field.
            resultException = e;
          }
          // Passes false because GetMails returns a value; the void operations pass true. On
          // failure result is still null here.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(GetMails_result), result, false, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(result == null ? null : result.Success, resultException);
        }), null, offset, count);
      }
      catch(Exception e)
      {
        // Reached when registering with the replayer, writing the request or starting the flush
        // throws before the lambda has run.
        resultException = e;
      }

      // Catches failures thrown before or during Begin_GetMails, such as a write or flush error in
      // send_GetMails. callbacked turns true before the lambda calls resultCallback, so a callback
      // already made never reaches this branch.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes the full call to oprot_: message header, then the args struct, then message end. It
    /// then starts an asynchronous flush and returns its IAsyncResult without waiting.
    /// </summary>
    public System.IAsyncResult send_GetMails(System.AsyncCallback callback, object state, int offset, int count)
    {
        // The name "GetMails" must match the key registered in Processor's processMap_, or the
        // server answers with an UnknownMethod exception.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetMails", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetMails_args();
        
        // Assigning through the properties sets __isset.offset and __isset.count, and Write sends
        // only fields whose flags are set.
        args.Offset = offset;
        args.Count = count;
        
        // Serializes offset as field 1 and count as field 2, both as I32.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // With the blocking overload, callback and state are both null and End_GetMails waits on
        // the returned result instead.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply message from iprot_. A reply is returned only if its success field was set;
    /// every other outcome throws.
    /// </summary>
    public GetMails_result recv_GetMails()
    {
        // The header's name and sequence id are not checked; only its type is used, to tell an
        // exception reply from a normal one.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // An Exception-type message carries a TApplicationException instead of a result struct,
          // for example the UnknownMethod error written by Processor.Process.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message end is read before throwing so the input stream is left positioned at the
          // next message.
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetMails_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is tested first. The server's result Write emits at most one of success and ex,
        // so at most one of these flags is normally set.
        if (result.__isset.success)
        {
          return result;
        }
        // The Hwal2Exception decoded from field 2 is thrown as-is to the caller.
        if (result.__isset.ex) 
        {
          throw result.Ex;
        }
        // Reached when the reply had neither field. This happens, for example, when the server set
        // Success to null, because the result's Write then omits the field.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetMails failed: unknown result");
    }
    /// <summary>
    /// Starts a GetGifts call. The steps are the same as Begin_GetMails: the request is written to
    /// oprot_ and the flush is started with the given callback.
    /// </summary>
    public System.IAsyncResult Begin_GetGifts(System.AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetGifts(callback, state, offset, count);
    }

    /// <summary>
    /// Waits for the GetGifts flush, then reads and decodes the reply on the current thread.
    /// </summary>
    public GetGifts_result End_GetGifts(System.IAsyncResult asyncResult)
    {
      // The flush must complete before reading the reply from iprot_.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_GetGifts();
    }

    /// <summary>
    /// Blocking GetGifts. Exceptions from sending, from the server or from a missing result
    /// propagate to the caller.
    /// </summary>
    public List<vt_Gift> GetGifts(int offset, int count)
    {
      var asyncResult = Begin_GetGifts(null, null, offset, count);
      // A successful reply always carries a list built by GetGifts_result.Read, so this is never
      // null after a normal return.
      return End_GetGifts(asyncResult).Success;
    }

    /// <summary>
    /// Callback form of GetGifts. It delivers (gifts, null) on success and (null, exception) on
    /// failure, and its error handling is the same as the GetMails callback form.
    /// </summary>
    public void GetGifts(int offset, int count, System.Action<List<vt_Gift>, Exception> resultCallback)
    {
      // Shared with the flush callback lambda below.
      bool callbacked = false;
      GetGifts_result result = null;
      Exception resultException = null;

      try
      {
        // The callback and the GetGifts_result type are registered with the replayer before the
        // request is written.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(GetGifts_result));

        // Runs when the flush completes; it reads the reply, reports it to the recorder, then
        // calls resultCallback.
        Begin_GetGifts(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // Any exception here leaves result null, so the callback receives a null list.
            result = End_GetGifts(ar);
            // Set only when End_GetGifts returned without throwing; the assignment after the hook
            // covers the failure path.
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Holds the failure from flushing, reading or the server's Hwal2Exception, and is
            // passed to the recorder and the callback.
            resultException = e;
          }
          // false marks GetGifts as an operation that returns a value.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(GetGifts_result), result, false, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(result == null ? null : result.Success, resultException);
        }), null, offset, count);
      }
      catch(Exception e)
      {
        // Catches failures from the replayer registration or from writing and flushing the
        // request.
        resultException = e;
      }

      // Same rule as in GetMails: reached only when the request failed before the lambda called
      // resultCallback.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Builds the GetGifts call from offset and count and starts the flush.
    /// </summary>
    public System.IAsyncResult send_GetGifts(System.AsyncCallback callback, object state, int offset, int count)
    {
        // "GetGifts" is the lookup key on the serving side and must match processMap_.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGifts", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGifts_args();
        
        // Setting the properties turns on their isset flags; only flagged fields are written.
        args.Offset = offset;
        args.Count = count;
        
        // Offset goes out as I32 field 1 and count as I32 field 2.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Returns immediately; completion is observed through End_GetGifts.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes a GetGifts reply. It returns the result only when success is set, rethrows a server
    /// Hwal2Exception, and otherwise throws MissingResult.
    /// </summary>
    public GetGifts_result recv_GetGifts()
    {
        // Only the message type is inspected; name and sequence id are ignored.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // Exception-type replies hold a TApplicationException, which is read fully and then
          // thrown.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message is closed before throwing so the stream stays aligned.
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGifts_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success takes precedence when both flags are somehow set.
        if (result.__isset.success)
        {
          return result;
        }
        if (result.__isset.ex) 
        {
          // Server-side Hwal2Exception is surfaced to the caller unchanged.
          throw result.Ex;
        }
        // Neither field was present in the reply, for example because the server returned a null
        // list.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGifts failed: unknown result");
    }
    /// <summary>
    /// Starts a ReadMail call for one mail id.
    /// </summary>
    public System.IAsyncResult Begin_ReadMail(System.AsyncCallback callback, object state, long mailId)
    {
      return send_ReadMail(callback, state, mailId);
    }

    /// <summary>
    /// Waits for the flush and reads the ReadMail reply. The result has no success field, so it
    /// only carries an exception, if any.
    /// </summary>
    public ReadMail_result End_ReadMail(System.IAsyncResult asyncResult)
    {
      // The request must be fully flushed before reading.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_ReadMail();
    }

    /// <summary>
    /// Blocking ReadMail. Success is signalled by returning without an exception.
    /// </summary>
    public void ReadMail(long mailId)
    {
      var asyncResult = Begin_ReadMail(null, null, mailId);
      // The returned result is discarded; only a thrown exception matters to this caller.
      End_ReadMail(asyncResult);
      return;
    }

    /// <summary>
    /// Callback form of ReadMail. resultCallback receives null on success or the exception on
    /// failure.
    /// </summary>
    public void ReadMail(long mailId, System.Action<Exception> resultCallback)
    {
      // Captured by the lambda and checked after Begin_ReadMail to decide whether the callback
      // still has to be called.
      bool callbacked = false;
      ReadMail_result result = null;
      Exception resultException = null;

      try
      {
        // The callback is registered with the replayer before the request goes out.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(ReadMail_result));

        // The flush callback reads the ReadMail reply and reports its outcome.
        Begin_ReadMail(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // A normal return means the server raised no Hwal2Exception.
            result = End_ReadMail(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Captures flush, protocol and server errors for the recorder and the callback.
            resultException = e;
          }
          // true marks ReadMail as an operation with no return value; result is the
          // ReadMail_result object or null.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(ReadMail_result), result, true, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(resultException);
        }), null, mailId);
      }
      catch(Exception e)
      {
        // Catches failures raised before or while starting the flush.
        resultException = e;
      }

      // Reached when sending fails before the lambda has called resultCallback.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(resultException);
      }
    }


    /// <summary>
    /// Writes a ReadMail call carrying the single mail id.
    /// </summary>
    public System.IAsyncResult send_ReadMail(System.AsyncCallback callback, object state, long mailId)
    {
        // Message name must match the "ReadMail" entry in processMap_.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ReadMail", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ReadMail_args();
        
        // Sets __isset.mailId so the id is written as I64 field 1.
        args.MailId = mailId;
        
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Starts the flush; the callback runs on completion.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads a ReadMail reply. Since the operation returns nothing, a reply without an ex field
    /// counts as success; there is no MissingResult case.
    /// </summary>
    public ReadMail_result recv_ReadMail()
    {
        // Only the message type is checked.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // An Exception-type message becomes a thrown TApplicationException after the message end
          // is consumed.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ReadMail_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The only failure carried inside the result is a server-side Hwal2Exception.
        if (result.__isset.ex) 
        {
          throw result.Ex;
        }
        // An empty result struct means success.
        return result;
    }
    /// <summary>
    /// Starts a WriteMail call with account id, player id, title and contents.
    /// </summary>
    public System.IAsyncResult Begin_WriteMail(System.AsyncCallback callback, object state, long accountId, long playerId, string title, string contents)
    {
      return send_WriteMail(callback, state, accountId, playerId, title, contents);
    }

    /// <summary>
    /// Waits for the WriteMail flush, then reads the reply.
    /// </summary>
    public WriteMail_result End_WriteMail(System.IAsyncResult asyncResult)
    {
      // Flush completion is required before reading from iprot_.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_WriteMail();
    }

    /// <summary>
    /// Blocking WriteMail; returns normally on success and throws on any failure.
    /// </summary>
    public void WriteMail(long accountId, long playerId, string title, string contents)
    {
      var asyncResult = Begin_WriteMail(null, null, accountId, playerId, title, contents);
      // The result object carries nothing useful on success and is dropped.
      End_WriteMail(asyncResult);
      return;
    }

    /// <summary>
    /// Callback form of WriteMail. resultCallback gets null on success or the exception.
    /// </summary>
    public void WriteMail(long accountId, long playerId, string title, string contents, System.Action<Exception> resultCallback)
    {
      // Shared between this method and the flush callback lambda.
      bool callbacked = false;
      WriteMail_result result = null;
      Exception resultException = null;

      try
      {
        // The replay handler is registered before the call is written.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(WriteMail_result));

        // Invoked when the flush completes; it reads the reply and then notifies the recorder and
        // the caller.
        Begin_WriteMail(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // Throws if the server sent an Hwal2Exception or an exception message.
            result = End_WriteMail(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Any failure is kept to be passed to the recorder and to resultCallback.
            resultException = e;
          }
          // true tells the recorder that WriteMail has no return value.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(WriteMail_result), result, true, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(resultException);
        }), null, accountId, playerId, title, contents);
      }
      catch(Exception e)
      {
        // Catches errors raised while registering, writing or starting the flush.
        resultException = e;
      }

      // Calls resultCallback only for a failure that happened before the lambda reached its own
      // call.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(resultException);
      }
    }


    /// <summary>
    /// Writes a WriteMail call. The two ids are always sent; title and contents are sent only when
    /// they are non-null.
    /// </summary>
    public System.IAsyncResult send_WriteMail(System.AsyncCallback callback, object state, long accountId, long playerId, string title, string contents)
    {
        // "WriteMail" must match the Processor's dispatch key.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("WriteMail", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new WriteMail_args();
        
        args.AccountId = accountId;
        args.PlayerId = playerId;
        // A null title still sets its isset flag, but WriteMail_args.Write also requires a
        // non-null value, so the field is omitted and the server sees it as unset.
        args.Title = title;
        args.Contents = contents;
        
        // Fields go out as I64 ids 1 and 2, then strings 3 and 4.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Starts the flush; End_WriteMail or the callback completes the call.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads a WriteMail reply. A server Hwal2Exception is rethrown; otherwise the empty result is
    /// returned.
    /// </summary>
    public WriteMail_result recv_WriteMail()
    {
        // The reply header is used only to detect an exception message.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // The TApplicationException is read and the message closed before it is thrown.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new WriteMail_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The only in-band failure for this operation is the Hwal2Exception field.
        if (result.__isset.ex) 
        {
          throw result.Ex;
        }
        return result;
    }
    /// <summary>
    /// Starts a WriteMail2 call that takes a name in place of the two ids used by WriteMail.
    /// </summary>
    public System.IAsyncResult Begin_WriteMail2(System.AsyncCallback callback, object state, string name, string title, string contents)
    {
      return send_WriteMail2(callback, state, name, title, contents);
    }

    /// <summary>
    /// Finishes the WriteMail2 flush and reads the reply.
    /// </summary>
    public WriteMail2_result End_WriteMail2(System.IAsyncResult asyncResult)
    {
      // Reading may start only after the request is flushed.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_WriteMail2();
    }

    /// <summary>
    /// Blocking WriteMail2; throws on failure and otherwise returns nothing.
    /// </summary>
    public void WriteMail2(string name, string title, string contents)
    {
      var asyncResult = Begin_WriteMail2(null, null, name, title, contents);
      End_WriteMail2(asyncResult);
      return;
    }

    /// <summary>
    /// Callback form of WriteMail2; null is passed to resultCallback on success.
    /// </summary>
    public void WriteMail2(string name, string title, string contents, System.Action<Exception> resultCallback)
    {
      // Captured by the completion lambda so both paths see the same state.
      bool callbacked = false;
      WriteMail2_result result = null;
      Exception resultException = null;

      try
      {
        // The replayer learns of the callback and the WriteMail2_result type before sending.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(WriteMail2_result));

        // The completion lambda performs the receive on the flush-completing thread.
        Begin_WriteMail2(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // Returns normally only when the reply carried no exception.
            result = End_WriteMail2(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // The failure is kept for the recorder and for resultCallback.
            resultException = e;
          }
          // true marks WriteMail2 as returning nothing.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(WriteMail2_result), result, true, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(resultException);
        }), null, name, title, contents);
      }
      catch(Exception e)
      {
        // Failures raised before the lambda runs land here.
        resultException = e;
      }

      // The callback is called here only when the lambda has not yet reached its own call.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(resultException);
      }
    }


    /// <summary>
    /// Writes a WriteMail2 call with three string fields, each omitted when null.
    /// </summary>
    public System.IAsyncResult send_WriteMail2(System.AsyncCallback callback, object state, string name, string title, string contents)
    {
        // Dispatch name on the serving side is "WriteMail2".
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("WriteMail2", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new WriteMail2_args();
        
        // Name is string field 1. If it is null it is not written even though its flag is set.
        args.Name = name;
        args.Title = title;
        args.Contents = contents;
        
        // Writes name, title and contents as string fields 1 to 3.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Starts the asynchronous flush.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes a WriteMail2 reply; the result holds only an optional exception.
    /// </summary>
    public WriteMail2_result recv_WriteMail2()
    {
        // Name and sequence id of the reply are not checked.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // An exception message is turned into a thrown TApplicationException after being fully
          // read.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new WriteMail2_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A server-side Hwal2Exception is rethrown to the caller.
        if (result.__isset.ex) 
        {
          throw result.Ex;
        }
        return result;
    }
    /// <summary>
    /// Starts a DeleteMail call for one mail id.
    /// </summary>
    public System.IAsyncResult Begin_DeleteMail(System.AsyncCallback callback, object state, long mailId)
    {
      return send_DeleteMail(callback, state, mailId);
    }

    /// <summary>
    /// Completes the DeleteMail flush and reads its reply.
    /// </summary>
    public DeleteMail_result End_DeleteMail(System.IAsyncResult asyncResult)
    {
      // The flush must finish before the reply is read.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_DeleteMail();
    }

    /// <summary>
    /// Blocking DeleteMail; success means no exception was thrown.
    /// </summary>
    public void DeleteMail(long mailId)
    {
      var asyncResult = Begin_DeleteMail(null, null, mailId);
      End_DeleteMail(asyncResult);
      return;
    }

    /// <summary>
    /// Callback form of DeleteMail; resultCallback receives the exception, or null on success.
    /// </summary>
    public void DeleteMail(long mailId, System.Action<Exception> resultCallback)
    {
      // State shared with the lambda passed to Begin_DeleteMail.
      bool callbacked = false;
      DeleteMail_result result = null;
      Exception resultException = null;

      try
      {
        // Registered with the replayer before the request is written.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(DeleteMail_result));

        // Runs after the flush completes and finishes the call there.
        Begin_DeleteMail(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // Throws on a server Hwal2Exception or an exception reply.
            result = End_DeleteMail(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Kept so that both the recorder and resultCallback see the same failure.
            resultException = e;
          }
          // true because DeleteMail has no return value.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(DeleteMail_result), result, true, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(resultException);
        }), null, mailId);
      }
      catch(Exception e)
      {
        // Catches send-side failures raised before the lambda could run.
        resultException = e;
      }

      // Calls back only for a send-side failure that the lambda has not already reported.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(resultException);
      }
    }


    /// <summary>
    /// Writes a DeleteMail call with the mail id as I64 field 1.
    /// </summary>
    public System.IAsyncResult send_DeleteMail(System.AsyncCallback callback, object state, long mailId)
    {
        // Must match the "DeleteMail" key in processMap_.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("DeleteMail", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new DeleteMail_args();
        
        // Sets the isset flag so the id is written.
        args.MailId = mailId;
        
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flush completion is observed by End_DeleteMail.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes a DeleteMail reply; the empty result means success.
    /// </summary>
    public DeleteMail_result recv_DeleteMail()
    {
        // Only the message type is inspected.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // An exception message is read and closed, then thrown.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new DeleteMail_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The server's Hwal2Exception, if present, is rethrown.
        if (result.__isset.ex) 
        {
          throw result.Ex;
        }
        return result;
    }
    /// <summary>
    /// Starts a SendGift call carrying recipient ids, text, item id, item count and gift type.
    /// </summary>
    public System.IAsyncResult Begin_SendGift(System.AsyncCallback callback, object state, long accountId, long playerId, string title, string contents, int itemId, int itemCount, GiftType giftType)
    {
      return send_SendGift(callback, state, accountId, playerId, title, contents, itemId, itemCount, giftType);
    }

    /// <summary>
    /// Finishes the SendGift flush and reads the reply.
    /// </summary>
    public SendGift_result End_SendGift(System.IAsyncResult asyncResult)
    {
      // The request must be flushed before reading.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_SendGift();
    }

    /// <summary>
    /// Blocking SendGift; returns normally only if the server raised nothing.
    /// </summary>
    public void SendGift(long accountId, long playerId, string title, string contents, int itemId, int itemCount, GiftType giftType)
    {
      var asyncResult = Begin_SendGift(null, null, accountId, playerId, title, contents, itemId, itemCount, giftType);
      End_SendGift(asyncResult);
      return;
    }

    /// <summary>
    /// Callback form of SendGift; resultCallback gets null on success or the exception.
    /// </summary>
    public void SendGift(long accountId, long playerId, string title, string contents, int itemId, int itemCount, GiftType giftType, System.Action<Exception> resultCallback)
    {
      // Captured by the completion lambda below.
      bool callbacked = false;
      SendGift_result result = null;
      Exception resultException = null;

      try
      {
        // The replayer is told about the callback and result type before sending.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendGift_result));

        // Completion lambda: receive, record, then notify the caller.
        Begin_SendGift(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // A normal return means the gift was accepted without an Hwal2Exception.
            result = End_SendGift(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Holds any failure for the recorder and the callback.
            resultException = e;
          }
          // true marks SendGift as returning no value.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(SendGift_result), result, true, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(resultException);
        }), null, accountId, playerId, title, contents, itemId, itemCount, giftType);
      }
      catch(Exception e)
      {
        // Catches failures in registration, writing or starting the flush.
        resultException = e;
      }

      // Reports an early failure only if the lambda has not already called back.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(resultException);
      }
    }


    /// <summary>
    /// Writes a SendGift call with seven fields. Null strings and a zero GiftType are left out of
    /// the wire message by SendGift_args.Write.
    /// </summary>
    public System.IAsyncResult send_SendGift(System.AsyncCallback callback, object state, long accountId, long playerId, string title, string contents, int itemId, int itemCount, GiftType giftType)
    {
        // Must match the "SendGift" entry in processMap_.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SendGift", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new SendGift_args();
        
        args.AccountId = accountId;
        args.PlayerId = playerId;
        args.Title = title;
        // Title and contents are written only when non-null.
        args.Contents = contents;
        args.ItemId = itemId;
        args.ItemCount = itemCount;
        // A GiftType whose value is 0 is not written, so the server reads it back as the default
        // value with its isset flag off.
        args.GiftType = giftType;
        
        // Writes ids as I64, text as strings, item id and count as I32, and the gift type as a
        // binary blob under field 7.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Starts the flush and returns its async result.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes a SendGift reply, rethrowing a server Hwal2Exception.
    /// </summary>
    public SendGift_result recv_SendGift()
    {
        // Only the message type is used from the header.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // The TApplicationException is read and the message closed before throwing.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new SendGift_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // An ex field signals a server-side failure.
        if (result.__isset.ex) 
        {
          throw result.Ex;
        }
        return result;
    }
    /// <summary>
    /// Starts a ReceiveGift call for one gift id.
    /// </summary>
    public System.IAsyncResult Begin_ReceiveGift(System.AsyncCallback callback, object state, long giftId)
    {
      return send_ReceiveGift(callback, state, giftId);
    }

    /// <summary>
    /// Finishes the ReceiveGift flush and reads the reply, which carries a list of vt_PlayerItem on
    /// success.
    /// </summary>
    public ReceiveGift_result End_ReceiveGift(System.IAsyncResult asyncResult)
    {
      // The flush must complete before reading.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_ReceiveGift();
    }

    /// <summary>
    /// Blocking ReceiveGift; it returns the item list from the reply or throws.
    /// </summary>
    public List<vt_PlayerItem> ReceiveGift(long giftId)
    {
      var asyncResult = Begin_ReceiveGift(null, null, giftId);
      // recv_ReceiveGift returns only with success set, and Read always builds a new list, so a
      // normal return gives a non-null list.
      return End_ReceiveGift(asyncResult).Success;
    }

    /// <summary>
    /// Callback form of ReceiveGift; it delivers (items, null) or (null, exception).
    /// </summary>
    public void ReceiveGift(long giftId, System.Action<List<vt_PlayerItem>, Exception> resultCallback)
    {
      // Shared state between this method and the flush callback.
      bool callbacked = false;
      ReceiveGift_result result = null;
      Exception resultException = null;

      try
      {
        // The replay handler is registered before the request leaves.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(ReceiveGift_result));

        // The flush callback reads the reply and hands the items to resultCallback.
        Begin_ReceiveGift(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // Throws on server or protocol errors, leaving result null.
            result = End_ReceiveGift(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Kept for the recorder and the caller's callback.
            resultException = e;
          }
          // false marks ReceiveGift as returning a value.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(ReceiveGift_result), result, false, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(result == null ? null : result.Success, resultException);
        }), null, giftId);
      }
      catch(Exception e)
      {
        // Catches failures from before the lambda could run.
        resultException = e;
      }

      // Calls back with (null, exception) only when the lambda has not done so.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes a ReceiveGift call with the gift id as I64 field 1.
    /// </summary>
    public System.IAsyncResult send_ReceiveGift(System.AsyncCallback callback, object state, long giftId)
    {
        // Dispatch name on the serving side is "ReceiveGift".
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ReceiveGift", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ReceiveGift_args();
        
        // The setter marks the field so it is serialized.
        args.GiftId = giftId;
        
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Starts the flush; End_ReceiveGift reads the reply.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes a ReceiveGift reply. It returns the result when success is set, rethrows ex, and
    /// otherwise throws MissingResult.
    /// </summary>
    public ReceiveGift_result recv_ReceiveGift()
    {
        // The header is used only to recognise an exception message.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // An exception message is read and closed, then thrown.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ReceiveGift_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success wins if both flags were set.
        if (result.__isset.success)
        {
          return result;
        }
        if (result.__isset.ex) 
        {
          // Rethrows the server's Hwal2Exception.
          throw result.Ex;
        }
        // Neither field was present, for example when the server returned a null list.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "ReceiveGift failed: unknown result");
    }
    /// <summary>
    /// Starts a DeleteMultiMails call with a tab kind and an only-read flag.
    /// </summary>
    public System.IAsyncResult Begin_DeleteMultiMails(System.AsyncCallback callback, object state, int tabKind, bool onlyRead)
    {
      return send_DeleteMultiMails(callback, state, tabKind, onlyRead);
    }

    /// <summary>
    /// Completes the DeleteMultiMails flush and reads the reply.
    /// </summary>
    public DeleteMultiMails_result End_DeleteMultiMails(System.IAsyncResult asyncResult)
    {
      // The request must be flushed before reading.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_DeleteMultiMails();
    }

    /// <summary>
    /// Blocking DeleteMultiMails; success is the absence of an exception.
    /// </summary>
    public void DeleteMultiMails(int tabKind, bool onlyRead)
    {
      var asyncResult = Begin_DeleteMultiMails(null, null, tabKind, onlyRead);
      End_DeleteMultiMails(asyncResult);
      return;
    }

    /// <summary>
    /// Callback form of DeleteMultiMails; resultCallback gets null on success or the exception.
    /// </summary>
    public void DeleteMultiMails(int tabKind, bool onlyRead, System.Action<Exception> resultCallback)
    {
      // Captured by the flush callback.
      bool callbacked = false;
      DeleteMultiMails_result result = null;
      Exception resultException = null;

      try
      {
        // Registers with the replayer before sending.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(DeleteMultiMails_result));

        // The completion lambda receives the reply and reports the outcome.
        Begin_DeleteMultiMails(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // Returns normally when the server raised nothing.
            result = End_DeleteMultiMails(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Failures are passed on to the recorder and the callback.
            resultException = e;
          }
          // true because DeleteMultiMails returns nothing.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(DeleteMultiMails_result), result, true, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(resultException);
        }), null, tabKind, onlyRead);
      }
      catch(Exception e)
      {
        // Catches errors raised before the lambda ran.
        resultException = e;
      }

      // Reports an early failure only when the lambda has not already called back.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(resultException);
      }
    }


    /// <summary>
    /// Writes a DeleteMultiMails call: tabKind as I32 field 1 and onlyRead as Bool field 2.
    /// </summary>
    public System.IAsyncResult send_DeleteMultiMails(System.AsyncCallback callback, object state, int tabKind, bool onlyRead)
    {
        // Must match the Processor's "DeleteMultiMails" key.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("DeleteMultiMails", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new DeleteMultiMails_args();
        
        // Both setters mark their fields, so both are always written, including a tabKind of 0 or
        // an onlyRead of false.
        args.TabKind = tabKind;
        args.OnlyRead = onlyRead;
        
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Starts the flush.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes a DeleteMultiMails reply; a missing ex field means success.
    /// </summary>
    public DeleteMultiMails_result recv_DeleteMultiMails()
    {
        // Only the message type is checked.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // An exception message is read, closed and thrown.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new DeleteMultiMails_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Rethrows a server-side Hwal2Exception.
        if (result.__isset.ex) 
        {
          throw result.Ex;
        }
        return result;
    }
    /// <summary>
    /// Starts a ReceiveAllGifts call, which takes no arguments.
    /// </summary>
    public System.IAsyncResult Begin_ReceiveAllGifts(System.AsyncCallback callback, object state)
    {
      return send_ReceiveAllGifts(callback, state);
    }

    /// <summary>
    /// Finishes the ReceiveAllGifts flush and reads the reply.
    /// </summary>
    public ReceiveAllGifts_result End_ReceiveAllGifts(System.IAsyncResult asyncResult)
    {
      // The flush must finish before the reply is read.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_ReceiveAllGifts();
    }

    /// <summary>
    /// Blocking ReceiveAllGifts; it returns the item list or throws.
    /// </summary>
    public List<vt_PlayerItem> ReceiveAllGifts()
    {
      var asyncResult = Begin_ReceiveAllGifts(null, null);
      // A normal return always carries a list built by ReceiveAllGifts_result.Read, which may be
      // empty.
      return End_ReceiveAllGifts(asyncResult).Success;
    }

    /// <summary>
    /// Callback form of ReceiveAllGifts; it delivers (items, null) or (null, exception).
    /// </summary>
    public void ReceiveAllGifts(System.Action<List<vt_PlayerItem>, Exception> resultCallback)
    {
      // State shared with the completion lambda.
      bool callbacked = false;
      ReceiveAllGifts_result result = null;
      Exception resultException = null;

      try
      {
        // The replayer registration happens before sending.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(ReceiveAllGifts_result));

        // There are no arguments after the null state, since the operation takes none.
        Begin_ReceiveAllGifts(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // Throws on server or protocol failure and leaves result null.
            result = End_ReceiveAllGifts(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // Passed to both the recorder and resultCallback.
            resultException = e;
          }
          // false because ReceiveAllGifts returns a list.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(ReceiveAllGifts_result), result, false, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(result == null ? null : result.Success, resultException);
        }), null);
      }
      catch(Exception e)
      {
        // Catches send-side failures.
        resultException = e;
      }

      // Calls back only for failures the lambda has not already reported.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes a ReceiveAllGifts call. The args struct has no fields, so only the struct framing and
    /// a field stop are sent.
    /// </summary>
    public System.IAsyncResult send_ReceiveAllGifts(System.AsyncCallback callback, object state)
    {
        // Must match "ReceiveAllGifts" in processMap_.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ReceiveAllGifts", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ReceiveAllGifts_args();
        
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Starts the flush and returns its async result.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes a ReceiveAllGifts reply with the same success, ex and MissingResult order as the
    /// other list-returning calls.
    /// </summary>
    public ReceiveAllGifts_result recv_ReceiveAllGifts()
    {
        // The header is used only to detect an exception message.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // An exception message is read and the message closed before throwing.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ReceiveAllGifts_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Checked before ex, so success takes precedence.
        if (result.__isset.success)
        {
          return result;
        }
        if (result.__isset.ex) 
        {
          // Rethrows the server's Hwal2Exception.
          throw result.Ex;
        }
        // Raised when the reply had neither a list nor an exception.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "ReceiveAllGifts failed: unknown result");
    }
    /// <summary>
    /// Starts a CheckUser call that looks up by nickName.
    /// </summary>
    public System.IAsyncResult Begin_CheckUser(System.AsyncCallback callback, object state, string nickName)
    {
      return send_CheckUser(callback, state, nickName);
    }

    /// <summary>
    /// Finishes the CheckUser flush and reads the reply, which carries a single vt_Player.
    /// </summary>
    public CheckUser_result End_CheckUser(System.IAsyncResult asyncResult)
    {
      // The flush must complete before the reply is read.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_CheckUser();
    }

    /// <summary>
    /// Blocking CheckUser; it returns the player from the reply or throws.
    /// </summary>
    public vt_Player CheckUser(string nickName)
    {
      var asyncResult = Begin_CheckUser(null, null, nickName);
      // Success is only reached when the success field was present in the reply.
      return End_CheckUser(asyncResult).Success;
    }

    /// <summary>
    /// Callback form of CheckUser; it delivers (player, null) or (null, exception).
    /// </summary>
    public void CheckUser(string nickName, System.Action<vt_Player, Exception> resultCallback)
    {
      // Captured by the completion lambda.
      bool callbacked = false;
      CheckUser_result result = null;
      Exception resultException = null;

      try
      {
        // The replay handler is registered before the request is written.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheckUser_result));

        // The completion lambda reads the reply and forwards the player.
        Begin_CheckUser(new AsyncCallback((IAsyncResult ar) =>
        {
          try
          {
            // Throws on a server Hwal2Exception, an exception message or a missing result.
            result = End_CheckUser(ar);
            callbacked = true;
          }        
          catch(Exception e)
          {
            // The failure is kept for the recorder and the callback.
            resultException = e;
          }
          // false because CheckUser returns a value.
          if(returnHooker_ != null)
            returnHooker_.OnRecvResponseHooked(typeof(CheckUser_result), result, false, resultException);
          callbacked = true;
          // Call 'resultCallback' here even when exception occurred.
          resultCallback(result == null ? null : result.Success, resultException);
        }), null, nickName);
      }
      catch(Exception e)
      {
        // Catches failures from registration, writing or starting the flush.
        resultException = e;
      }

      // Calls back only for failures the lambda has not already reported.
      if(resultException != null && callbacked == false)
      {
        // Call resultCallback only if it was not called.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }


    /// <summary>
    /// Writes a CheckUser call with nickName as string field 1; a null nickName is not written.
    /// </summary>
    public System.IAsyncResult send_CheckUser(System.AsyncCallback callback, object state, string nickName)
    {
        // Must match the "CheckUser" key in processMap_.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("CheckUser", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new CheckUser_args();
        
        // Marks the field as set; CheckUser_args.Write additionally requires a non-null value.
        args.NickName = nickName;
        
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Starts the flush.
        return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes a CheckUser reply. It returns the result only when success was set, rethrows ex, and
    /// otherwise throws MissingResult.
    /// </summary>
    public CheckUser_result recv_CheckUser()
    {
        // Only the message type is consulted.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // An exception message is read, closed and thrown.
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new CheckUser_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A set success flag means a vt_Player was decoded from field 1.
        if (result.__isset.success)
        {
          return result;
        }
        if (result.__isset.ex) 
        {
          // Rethrows the server's Hwal2Exception.
          throw result.Ex;
        }
        // Neither field came back, which happens when the server's Success was null.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "CheckUser failed: unknown result");
    }
  }
  /// <summary>
  /// Serving side of the service. It reads one incoming call per Process invocation, dispatches it
  /// by method name through processMap_, and writes exactly one reply message for each known method
  /// that completes normally or with an Hwal2Exception.
  /// </summary>
  public class Processor : Thrift.TProcessor
  {
    /// <summary>
    /// Implementation that each handler calls with the decoded arguments.
    /// </summary>
    private Iface iface_;
    /// <summary>
    /// Optional recorder; when set, each handler passes it the decoded args before calling iface_.
    /// </summary>
    private IPacketRecorder ihook_;

    /// <summary>
    /// Shape shared by all handlers: the call's sequence id plus the protocols to read args from
    /// and write the reply to.
    /// </summary>
    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);

    /// <summary>
    /// Maps each method name from the message header to its handler. It is protected, so a subclass
    /// can add or replace entries.
    /// </summary>
    protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Registers all eleven handlers. The keys must equal the message names the Client writes in
    /// send_X.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      
      // Each key here pairs with the matching name string in the Client's send method.
      processMap_["GetMails"] = GetMails_Process;
      processMap_["GetGifts"] = GetGifts_Process;
      processMap_["ReadMail"] = ReadMail_Process;
      processMap_["WriteMail"] = WriteMail_Process;
      processMap_["WriteMail2"] = WriteMail2_Process;
      processMap_["DeleteMail"] = DeleteMail_Process;
      processMap_["SendGift"] = SendGift_Process;
      processMap_["ReceiveGift"] = ReceiveGift_Process;
      processMap_["DeleteMultiMails"] = DeleteMultiMails_Process;
      processMap_["ReceiveAllGifts"] = ReceiveAllGifts_Process;
      processMap_["CheckUser"] = CheckUser_Process;
      
    }

    /// <summary>
    /// Handles one incoming message. It returns false only when an IOException occurs; any other
    /// exception, including one from iface_ that is not an Hwal2Exception, propagates to the
    /// caller.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try
      {
        // Reads the message header, whose Name selects the handler and whose SeqID is echoed in
        // the reply.
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();

        ProcessFunction fn;
        // TryGetValue leaves fn null when the name is not registered.
        processMap_.TryGetValue(msg.Name, out fn);
        
        if (fn == null)
        {
          // The unread args struct is skipped so the stream is positioned correctly for the next
          // message.
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          // The unknown name is included in the error text returned to the caller.
          var x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // Replies with an Exception-type message under the same name and SeqID, which the
          // Client's recv_X turns into a thrown TApplicationException.
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          // Flushed right away because no handler will run for this message.
          oprot.Transport.Flush();
          // Returns true so the connection is kept for further messages.
          return true;
        }
        // The handler reads the rest of the message and writes and flushes its own reply.
        fn(msg.SeqID, iprot, oprot); 
      }
      catch (System.IO.IOException)
      {
        // An IOException is taken to mean the connection cannot continue, and false tells the
        // caller to stop.
        return false;
      }
      return true;
    }

    /// <summary>
    /// Handles a GetMails call: it reads offset and count, calls iface_.GetMails and replies with
    /// either the list or the Hwal2Exception.
    /// </summary>
    public void GetMails_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      GetMails_args args = new GetMails_args();
      // Reads the args; unknown or mistyped fields are skipped by GetMails_args.Read.
      args.Read(iprot);
      // The call message is closed before the implementation runs, so the input stream is already
      // at the next message.
      iprot.ReadMessageEnd();
      GetMails_result result = new GetMails_result();
      try
      {
        // The hook runs inside the try, so an Hwal2Exception thrown by the hook is sent back to
        // the caller like one from iface_.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Success is assigned only on a normal return. If iface_ returns null, the result's Write
        // emits no field and the Client reports MissingResult.
        result.Success = iface_.GetMails(args.Offset, args.Count);
      }
      catch (Hwal2Exception ex)
      {
        // Only Hwal2Exception is turned into a reply. Any other exception leaves this method
        // before a reply is written.
        result.Ex = ex;
      }
      // The Reply header carries the caller's seqid.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetMails", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      // Each reply is flushed on its own, right after it is written.
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a GetGifts call in the same way as GetMails, returning a list of vt_Gift.
    /// </summary>
    public void GetGifts_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      GetGifts_args args = new GetGifts_args();
      // Reads offset and count from the call.
      args.Read(iprot);
      // The input message is finished before any work is done.
      iprot.ReadMessageEnd();
      GetGifts_result result = new GetGifts_result();
      try
      {
        // The recorder sees the decoded args before the implementation is called.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // A null list from iface_ results in a reply with no field set.
        result.Success = iface_.GetGifts(args.Offset, args.Count);
      }
      catch (Hwal2Exception ex)
      {
        // The server-side error is stored in the result as field 2.
        result.Ex = ex;
      }
      // Reply under the same method name and sequence id.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGifts", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a ReadMail call. The reply is an empty struct on success, or holds the
    /// Hwal2Exception.
    /// </summary>
    public void ReadMail_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      ReadMail_args args = new ReadMail_args();
      // Decodes the mail id; if it is absent, MailId stays 0 with its flag off.
      args.Read(iprot);
      // Finishes reading the call before the implementation runs.
      iprot.ReadMessageEnd();
      ReadMail_result result = new ReadMail_result();
      try
      {
        // The hook is called before iface_.ReadMail.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // The operation returns nothing, so nothing is stored in the result on success.
        iface_.ReadMail(args.MailId);
      }
      catch (Hwal2Exception ex)
      {
        // Sets Ex, and with it the ex flag, so the result's Write emits field 1.
        result.Ex = ex;
      }
      // The Reply header echoes the caller's seqid.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ReadMail", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a WriteMail call, passing the four decoded fields to iface_.WriteMail.
    /// </summary>
    public void WriteMail_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      WriteMail_args args = new WriteMail_args();
      // Title or contents absent from the message are passed on as null.
      args.Read(iprot);
      // Closes the incoming message.
      iprot.ReadMessageEnd();
      WriteMail_result result = new WriteMail_result();
      try
      {
        // The recorder receives the args object before the implementation runs.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Any field not sent by the caller reaches the implementation with its default value.
        iface_.WriteMail(args.AccountId, args.PlayerId, args.Title, args.Contents);
      }
      catch (Hwal2Exception ex)
      {
        // The error is sent back in field 1 of the result.
        result.Ex = ex;
      }
      // Reply with the same name and sequence id.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("WriteMail", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a WriteMail2 call, passing name, title and contents to iface_.WriteMail2.
    /// </summary>
    public void WriteMail2_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      WriteMail2_args args = new WriteMail2_args();
      // Strings not present in the message stay null.
      args.Read(iprot);
      // Closes the incoming message before processing.
      iprot.ReadMessageEnd();
      WriteMail2_result result = new WriteMail2_result();
      try
      {
        // Hook call before the implementation.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // No return value is recorded on success.
        iface_.WriteMail2(args.Name, args.Title, args.Contents);
      }
      catch (Hwal2Exception ex)
      {
        // Stored as field 1 of the reply.
        result.Ex = ex;
      }
      // Reply header echoes seqid.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("WriteMail2", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a DeleteMail call for one mail id.
    /// </summary>
    public void DeleteMail_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      DeleteMail_args args = new DeleteMail_args();
      // Decodes the I64 mail id.
      args.Read(iprot);
      // Closes the incoming message.
      iprot.ReadMessageEnd();
      DeleteMail_result result = new DeleteMail_result();
      try
      {
        // Recorder sees the args first.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // No result value on success; the reply is an empty struct.
        iface_.DeleteMail(args.MailId);
      }
      catch (Hwal2Exception ex)
      {
        // Hwal2Exception goes back in field 1.
        result.Ex = ex;
      }
      // Reply carries the caller's sequence id.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("DeleteMail", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a SendGift call, passing all seven decoded fields to iface_.SendGift.
    /// </summary>
    public void SendGift_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SendGift_args args = new SendGift_args();
      // A gift type of 0 is not sent by the Client, so GiftType stays at its default here in that
      // case.
      args.Read(iprot);
      // Closes the incoming message.
      iprot.ReadMessageEnd();
      SendGift_result result = new SendGift_result();
      try
      {
        // Hook call precedes the implementation.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // Unset fields arrive as default values: 0 for numbers, null for strings.
        iface_.SendGift(args.AccountId, args.PlayerId, args.Title, args.Contents, args.ItemId, args.ItemCount, args.GiftType);
      }
      catch (Hwal2Exception ex)
      {
        // The error is returned in field 1.
        result.Ex = ex;
      }
      // Reply with the caller's seqid.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendGift", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a ReceiveGift call and replies with the resulting list of vt_PlayerItem or the
    /// Hwal2Exception.
    /// </summary>
    public void ReceiveGift_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      ReceiveGift_args args = new ReceiveGift_args();
      // Decodes the gift id.
      args.Read(iprot);
      // Closes the incoming message.
      iprot.ReadMessageEnd();
      ReceiveGift_result result = new ReceiveGift_result();
      try
      {
        // The recorder is given the args before the implementation runs.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // A null list from iface_ is sent as a reply with no field, which the Client reports as
        // MissingResult.
        result.Success = iface_.ReceiveGift(args.GiftId);
      }
      catch (Hwal2Exception ex)
      {
        // Stored as field 2 of the reply.
        result.Ex = ex;
      }
      // Reply header echoes seqid.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ReceiveGift", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a DeleteMultiMails call with a tab kind and an only-read flag.
    /// </summary>
    public void DeleteMultiMails_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      DeleteMultiMails_args args = new DeleteMultiMails_args();
      // Decodes tabKind as I32 and onlyRead as Bool.
      args.Read(iprot);
      // Closes the incoming message.
      iprot.ReadMessageEnd();
      DeleteMultiMails_result result = new DeleteMultiMails_result();
      try
      {
        // Recorder call before the implementation.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // No return value; success is an empty reply struct.
        iface_.DeleteMultiMails(args.TabKind, args.OnlyRead);
      }
      catch (Hwal2Exception ex)
      {
        // The error is returned in field 1.
        result.Ex = ex;
      }
      // Reply under the same name and sequence id.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("DeleteMultiMails", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a ReceiveAllGifts call, which has no arguments, and replies with the item list.
    /// </summary>
    public void ReceiveAllGifts_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      ReceiveAllGifts_args args = new ReceiveAllGifts_args();
      // Reads the empty args struct, skipping any fields that happen to be present.
      args.Read(iprot);
      // Closes the incoming message.
      iprot.ReadMessageEnd();
      ReceiveAllGifts_result result = new ReceiveAllGifts_result();
      try
      {
        // The recorder still receives the empty args object.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // A null list from iface_ leads to a reply with no field.
        result.Success = iface_.ReceiveAllGifts();
      }
      catch (Hwal2Exception ex)
      {
        // Stored as field 2 of the reply.
        result.Ex = ex;
      }
      // Reply carries the caller's seqid.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ReceiveAllGifts", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
    /// <summary>
    /// Handles a CheckUser call and replies with the vt_Player or the Hwal2Exception.
    /// </summary>
    public void CheckUser_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      CheckUser_args args = new CheckUser_args();
      // A nickName missing from the message stays null.
      args.Read(iprot);
      // Closes the incoming message.
      iprot.ReadMessageEnd();
      CheckUser_result result = new CheckUser_result();
      try
      {
        // Recorder sees the args first.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }
        // A null player from iface_ is not written, and the Client then reports MissingResult.
        result.Success = iface_.CheckUser(args.NickName);
      }
      catch (Hwal2Exception ex)
      {
        // The error is returned in field 2.
        result.Ex = ex;
      }
      // Reply header echoes seqid.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("CheckUser", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }
  }

  /// <summary>
  /// Wire form of the GetMails arguments: offset as I32 field 1 and count as I32 field 2.
  /// </summary>
  public class GetMails_args : TBase
  {
    private int _offset;
    private int _count;

    /// <summary>
    /// One flag per field, recording whether it was assigned locally or read from the wire. Write
    /// consults these flags.
    /// </summary>
    public struct Isset {
      public bool offset;
      public bool count;
    }

    /// <summary>
    /// Public and mutable; clearing a flag makes Write skip that field even though its value is
    /// kept.
    /// </summary>
    public Isset __isset;

    public GetMails_args() {
    }

    public int Offset {
      get {
        return _offset;
      }
      // Every assignment, including one of 0, marks the field as set.
      set {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count {
      get {
        return _count;
      }
      set {
        __isset.count = true;
        this._count = value;
      }
    }

    /// <summary>
    /// Reads fields until a Stop marker. Fields are matched by ID, not by order, and an unknown ID
    /// or an ID with an unexpected type is skipped, so that field keeps its default and its flag
    /// stays off.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop field ends the struct; there is nothing to read after it except the struct end.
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
          // Unknown field IDs are skipped, so a sender that adds fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes only flagged fields, followed by the mandatory field stop. A single TField instance
    /// is reused for every field header.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetMails_args");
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
  /// Wire form of the GetMails reply: field 1 is the list of vt_Mail, field 2 the Hwal2Exception.
  /// The IPacketResponseGetter members expose the success value as an object.
  /// </summary>
  public class GetMails_result : TBase, IPacketResponseGetter
  {
    /// <summary>
    /// Null until Success is assigned or read from the wire.
    /// </summary>
    private List<vt_Mail> _success;
    private Hwal2Exception _ex;
    /// <summary>
    /// Tracks which of the two outcomes is present; the Client checks success first, then ex.
    /// </summary>
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public Isset __isset;

    public GetMails_result() {
    }

    /// <summary>
    /// Returns null, the default for this operation's reference-typed result.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return (null);
    }

    /// <summary>
    /// Returns the raw list, or null when no success value has been set.
    /// </summary>
    public object GetSuccess() {
      return _success;
    }

    public List<vt_Mail> Success {
      get {
        return _success;
      }
      // Assigning null still sets the flag, but Write then emits no field.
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

    /// <summary>
    /// Reads the list in field 1 or the exception in field 2; anything else is skipped.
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
            if (field.Type == TType.List) {
              // A fresh list is created even for a zero-length wire list, so a successful read
              // never leaves Success null.
              Success = new List<vt_Mail>();
              TList _list80 = iprot.ReadListBegin();
              // Each element is read as one binary blob and deserialized with
              // ThriftSerialization.Serializer. A header count of 3, for example, means three
              // ReadBinary calls.
              for( int _i81 = 0; _i81 < _list80.Count; ++_i81)
              {
                vt_Mail _elem82 = default(vt_Mail);
                _elem82 = ThriftSerialization.Serializer.Deserialize<vt_Mail>(iprot.ReadBinary());
                Success.Add(_elem82);
              }
              iprot.ReadListEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The Hwal2Exception reads its own struct body from the protocol.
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
    /// Writes success if it is flagged and otherwise ex. At most one field is emitted, and a
    /// flagged but null value emits nothing.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetMails_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.success) {
        // With Success flagged but null, no field is written at all, and the Client reports
        // MissingResult.
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // The list header declares element type Struct and the element count; each element then
          // follows as one serialized binary blob, which is the layout Read expects.
          oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
          foreach (vt_Mail _iter85 in Success)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter85));
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
      } else if (__isset.ex) {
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
  /// Wire form of the GetGifts arguments, laid out like GetMails_args: offset as I32 field 1 and
  /// count as I32 field 2.
  /// </summary>
  public class GetGifts_args : TBase
  {
    private int _offset;
    private int _count;

    /// <summary>
    /// Per-field set flags consulted by Write.
    /// </summary>
    public struct Isset {
      public bool offset;
      public bool count;
    }

    public Isset __isset;

    public GetGifts_args() {
    }

    public int Offset {
      get {
        return _offset;
      }
      // Assigning any value, 0 included, marks offset as set.
      set {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count {
      get {
        return _count;
      }
      set {
        __isset.count = true;
        this._count = value;
      }
    }

    /// <summary>
    /// Reads fields by ID until Stop, skipping unknown or mistyped ones.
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

    /// <summary>
    /// Emits offset and count only when flagged, then the field stop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetGifts_args");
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
  /// Wire form of the GetGifts reply: field 1 is the list of vt_Gift, field 2 the Hwal2Exception.
  /// </summary>
  public class GetGifts_result : TBase, IPacketResponseGetter
  {
    private List<vt_Gift> _success;
    private Hwal2Exception _ex;
    /// <summary>
    /// Flags for the two mutually exclusive outcomes.
    /// </summary>
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public Isset __isset;

    public GetGifts_result() {
    }

    /// <summary>
    /// The default success value is null because the result is a list.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return (null);
    }

    /// <summary>
    /// The raw gift list, or null when none was set.
    /// </summary>
    public object GetSuccess() {
      return _success;
    }

    public List<vt_Gift> Success {
      get {
        return _success;
      }
      // Marks success as present even when the value is null.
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

    /// <summary>
    /// Decodes either the gift list or the exception.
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
            if (field.Type == TType.List) {
              // Always a new list on a successful read, even when it is empty.
              Success = new List<vt_Gift>();
              TList _list86 = iprot.ReadListBegin();
              for( int _i87 = 0; _i87 < _list86.Count; ++_i87)
              {
                vt_Gift _elem88 = default(vt_Gift);
                // Each gift arrives as a binary blob decoded by ThriftSerialization.Serializer.
                _elem88 = ThriftSerialization.Serializer.Deserialize<vt_Gift>(iprot.ReadBinary());
                Success.Add(_elem88);
              }
              iprot.ReadListEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The exception decodes its own struct.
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
    /// Writes the list if success is flagged and otherwise the exception; a flagged null writes
    /// nothing.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetGifts_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // Element type Struct and count in the header, then one binary blob per gift.
          oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
          foreach (vt_Gift _iter91 in Success)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter91));
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
      } else if (__isset.ex) {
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
  /// Wire form of the ReadMail arguments: the mail id as I64 field 1.
  /// </summary>
  public class ReadMail_args : TBase
  {
    private long _mailId;

    /// <summary>
    /// A single flag for the single field.
    /// </summary>
    public struct Isset {
      public bool mailId;
    }

    public Isset __isset;

    public ReadMail_args() {
    }

    public long MailId {
      get {
        return _mailId;
      }
      // Marks the id as set, even for 0.
      set {
        __isset.mailId = true;
        this._mailId = value;
      }
    }

    /// <summary>
    /// Reads the I64 mail id from field 1 and skips everything else.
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
              MailId = iprot.ReadI64();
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
    /// Writes field 1 only when flagged, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ReadMail_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.mailId) {
        field.Name = "mailId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MailId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the ReadMail reply. There is no success field, only an optional Hwal2Exception in
  /// field 1.
  /// </summary>
  public class ReadMail_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public struct Isset {
      public bool ex;
    }

    public Isset __isset;

    public ReadMail_result() {
    }

    /// <summary>
    /// Returns 0 as the default for an operation that has no return value.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return 0;
    }

    /// <summary>
    /// Always null, since there is no success value.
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
    /// Reads the optional exception from field 1.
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
    /// Writes the exception when it is flagged and non-null; otherwise the struct is empty, which
    /// the Client treats as success.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ReadMail_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.ex) {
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
  /// Wire form of the WriteMail arguments: account id and player id as I64 fields 1 and 2, title
  /// and contents as string fields 3 and 4.
  /// </summary>
  public class WriteMail_args : TBase
  {
    private long _accountId;
    private long _playerId;
    private string _title;
    private string _contents;

    /// <summary>
    /// One set flag per field, consulted by Write.
    /// </summary>
    public struct Isset {
      public bool accountId;
      public bool playerId;
      public bool title;
      public bool contents;
    }

    public Isset __isset;

    public WriteMail_args() {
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

    public long PlayerId {
      get {
        return _playerId;
      }
      set {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public string Title {
      get {
        return _title;
      }
      // Assigning null still sets the flag; Write checks the value as well.
      set {
        __isset.title = true;
        this._title = value;
      }
    }

    public string Contents {
      get {
        return _contents;
      }
      set {
        __isset.contents = true;
        this._contents = value;
      }
    }

    /// <summary>
    /// Decodes the four fields by ID and skips unknown or mistyped ones, which then keep their
    /// defaults.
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
          case 2:
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Title = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Contents = iprot.ReadString();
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
    /// Writes both ids when flagged. Each string is written only if it is both flagged and
    /// non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("WriteMail_args");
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
      // Both conditions must hold, so a flagged null title is simply left out.
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Contents != null && __isset.contents) {
        field.Name = "contents";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Contents);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the WriteMail reply, holding only an optional Hwal2Exception in field 1.
  /// </summary>
  public class WriteMail_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public struct Isset {
      public bool ex;
    }

    public Isset __isset;

    public WriteMail_result() {
    }

    /// <summary>
    /// The default for a void operation is 0.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return 0;
    }

    /// <summary>
    /// Always null; there is no success value.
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
    /// Reads the optional exception in field 1.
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
    /// Emits the exception only when it is flagged and non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("WriteMail_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.ex) {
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
  /// Wire form of the WriteMail2 arguments: name, title and contents as string fields 1 to 3.
  /// </summary>
  public class WriteMail2_args : TBase
  {
    private string _name;
    private string _title;
    private string _contents;

    /// <summary>
    /// Set flags for the three strings.
    /// </summary>
    public struct Isset {
      public bool name;
      public bool title;
      public bool contents;
    }

    public Isset __isset;

    public WriteMail2_args() {
    }

    public string Name {
      get {
        return _name;
      }
      // Marks name as set, even when the value is null.
      set {
        __isset.name = true;
        this._name = value;
      }
    }

    public string Title {
      get {
        return _title;
      }
      set {
        __isset.title = true;
        this._title = value;
      }
    }

    public string Contents {
      get {
        return _contents;
      }
      set {
        __isset.contents = true;
        this._contents = value;
      }
    }

    /// <summary>
    /// Reads each string by ID and skips everything else.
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
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Title = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Contents = iprot.ReadString();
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
    /// Each string is written only when it is flagged and non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("WriteMail2_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Contents != null && __isset.contents) {
        field.Name = "contents";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Contents);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the WriteMail2 reply, with an optional Hwal2Exception in field 1.
  /// </summary>
  public class WriteMail2_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public struct Isset {
      public bool ex;
    }

    public Isset __isset;

    public WriteMail2_result() {
    }

    /// <summary>
    /// Default of 0 for an operation with no return value.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return 0;
    }

    /// <summary>
    /// Always null for this result.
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
    /// Reads the exception, if any.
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
    /// The exception is written only when flagged and non-null; otherwise the struct is empty.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("WriteMail2_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.ex) {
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
  /// Wire form of the DeleteMail arguments: the mail id as I64 field 1.
  /// </summary>
  public class DeleteMail_args : TBase
  {
    private long _mailId;

    public struct Isset {
      public bool mailId;
    }

    public Isset __isset;

    public DeleteMail_args() {
    }

    public long MailId {
      get {
        return _mailId;
      }
      // Flags the id as set on every assignment.
      set {
        __isset.mailId = true;
        this._mailId = value;
      }
    }

    /// <summary>
    /// Reads field 1 as I64 and skips other fields.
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
              MailId = iprot.ReadI64();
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
    /// Writes the id only if flagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DeleteMail_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.mailId) {
        field.Name = "mailId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MailId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the DeleteMail reply, with an optional Hwal2Exception in field 1.
  /// </summary>
  public class DeleteMail_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public struct Isset {
      public bool ex;
    }

    public Isset __isset;

    public DeleteMail_result() {
    }

    /// <summary>
    /// Default of 0 for a void operation.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return 0;
    }

    /// <summary>
    /// No success value exists for this result.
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
    /// Reads the optional exception.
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
    /// An empty struct is written when no exception is flagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DeleteMail_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.ex) {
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
  /// Wire form of the SendGift arguments. Fields 1 to 6 are ids, text, item id and count, and field
  /// 7 is the gift type carried as a serialized blob.
  /// </summary>
  public class SendGift_args : TBase
  {
    private long _accountId;
    private long _playerId;
    private string _title;
    private string _contents;
    private int _itemId;
    private int _itemCount;
    private GiftType _giftType;

    /// <summary>
    /// Seven set flags, one per field.
    /// </summary>
    public struct Isset {
      public bool accountId;
      public bool playerId;
      public bool title;
      public bool contents;
      public bool itemId;
      public bool itemCount;
      public bool giftType;
    }

    public Isset __isset;

    public SendGift_args() {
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

    public long PlayerId {
      get {
        return _playerId;
      }
      set {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public string Title {
      get {
        return _title;
      }
      set {
        __isset.title = true;
        this._title = value;
      }
    }

    public string Contents {
      get {
        return _contents;
      }
      set {
        __isset.contents = true;
        this._contents = value;
      }
    }

    public int ItemId {
      get {
        return _itemId;
      }
      set {
        __isset.itemId = true;
        this._itemId = value;
      }
    }

    public int ItemCount {
      get {
        return _itemCount;
      }
      set {
        __isset.itemCount = true;
        this._itemCount = value;
      }
    }

    public GiftType GiftType {
      get {
        return _giftType;
      }
      // Marks the gift type as set even for the zero value; Write still omits a zero value.
      set {
        __isset.giftType = true;
        this._giftType = value;
      }
    }

    /// <summary>
    /// Decodes all seven fields by ID and skips unknown or mistyped ones.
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
          case 2:
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Title = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Contents = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ItemId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              ItemCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // The gift type is expected under field type Struct but is read as a binary blob and
            // deserialized with ThriftSerialization.Serializer, matching how Write sends it.
            if (field.Type == TType.Struct) {
              GiftType = ThriftSerialization.Serializer.Deserialize<GiftType>(iprot.ReadBinary());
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
    /// Writes ids and item numbers when flagged. Strings need a non-null value, and the gift type
    /// needs a value other than 0.
    /// </summary>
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
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Contents != null && __isset.contents) {
        field.Name = "contents";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Contents);
        oprot.WriteFieldEnd();
      }
      if (__isset.itemId) {
        field.Name = "itemId";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemId);
        oprot.WriteFieldEnd();
      }
      if (__isset.itemCount) {
        field.Name = "itemCount";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ItemCount);
        oprot.WriteFieldEnd();
      }
      // A GiftType whose underlying value is 0 is not sent even when flagged, so the receiver
      // leaves it at its default.
      if (GiftType != 0 && __isset.giftType) {
        field.Name = "giftType";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // The enum is boxed to object before serializing, and the bytes are sent with WriteBinary
        // under the Struct field type.
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize((object)GiftType));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the SendGift reply, with an optional Hwal2Exception in field 1.
  /// </summary>
  public class SendGift_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public struct Isset {
      public bool ex;
    }

    public Isset __isset;

    public SendGift_result() {
    }

    /// <summary>
    /// Default of 0 for a void operation.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return 0;
    }

    /// <summary>
    /// Always null; SendGift returns nothing.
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
    /// Reads the optional exception in field 1.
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
    /// Writes the exception when it is flagged and non-null, and an empty struct otherwise.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SendGift_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.ex) {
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
  /// Wire form of the ReceiveGift arguments: the gift id as I64 field 1.
  /// </summary>
  public class ReceiveGift_args : TBase
  {
    private long _giftId;

    public struct Isset {
      public bool giftId;
    }

    public Isset __isset;

    public ReceiveGift_args() {
    }

    public long GiftId {
      get {
        return _giftId;
      }
      // Flags the id on every assignment.
      set {
        __isset.giftId = true;
        this._giftId = value;
      }
    }

    /// <summary>
    /// Reads the I64 gift id and skips any other field.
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
              GiftId = iprot.ReadI64();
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
    /// Writes the id only when flagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ReceiveGift_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.giftId) {
        field.Name = "giftId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(GiftId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the ReceiveGift reply: field 1 is the list of vt_PlayerItem, field 2 the
  /// Hwal2Exception.
  /// </summary>
  public class ReceiveGift_result : TBase, IPacketResponseGetter
  {
    private List<vt_PlayerItem> _success;
    private Hwal2Exception _ex;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public Isset __isset;

    public ReceiveGift_result() {
    }

    /// <summary>
    /// The default is null because the result is a list.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return (null);
    }

    /// <summary>
    /// The raw item list or null.
    /// </summary>
    public object GetSuccess() {
      return _success;
    }

    public List<vt_PlayerItem> Success {
      get {
        return _success;
      }
      // Marks success present even for a null list.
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

    /// <summary>
    /// Decodes either the item list or the exception.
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
            if (field.Type == TType.List) {
              // A new list is created for every successful read, so an empty wire list gives an
              // empty list.
              Success = new List<vt_PlayerItem>();
              TList _list92 = iprot.ReadListBegin();
              for( int _i93 = 0; _i93 < _list92.Count; ++_i93)
              {
                vt_PlayerItem _elem94 = default(vt_PlayerItem);
                // Each item is one binary blob decoded by ThriftSerialization.Serializer.
                _elem94 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                Success.Add(_elem94);
              }
              iprot.ReadListEnd();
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
    /// Writes the list if flagged and otherwise the exception, and nothing for a flagged null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ReceiveGift_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // The header gives element type Struct and the item count, followed by one blob per
          // item.
          oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
          foreach (vt_PlayerItem _iter97 in Success)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter97));
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
      } else if (__isset.ex) {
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
  /// Wire form of the DeleteMultiMails arguments: tabKind as I32 field 1 and onlyRead as Bool field
  /// 2.
  /// </summary>
  public class DeleteMultiMails_args : TBase
  {
    private int _tabKind;
    private bool _onlyRead;

    /// <summary>
    /// Set flags for the two fields.
    /// </summary>
    public struct Isset {
      public bool tabKind;
      public bool onlyRead;
    }

    public Isset __isset;

    public DeleteMultiMails_args() {
    }

    public int TabKind {
      get {
        return _tabKind;
      }
      set {
        __isset.tabKind = true;
        this._tabKind = value;
      }
    }

    public bool OnlyRead {
      get {
        return _onlyRead;
      }
      // Setting false still marks the flag, so false is sent explicitly.
      set {
        __isset.onlyRead = true;
        this._onlyRead = value;
      }
    }

    /// <summary>
    /// Reads tabKind and onlyRead by ID and skips everything else.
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
            if (field.Type == TType.I32) {
              TabKind = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A Bool is expected for field 2; any other type is skipped and OnlyRead stays false
            // with its flag off.
            if (field.Type == TType.Bool) {
              OnlyRead = iprot.ReadBool();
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
    /// Writes each field when flagged, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DeleteMultiMails_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.tabKind) {
        field.Name = "tabKind";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TabKind);
        oprot.WriteFieldEnd();
      }
      if (__isset.onlyRead) {
        field.Name = "onlyRead";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(OnlyRead);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the DeleteMultiMails reply, with an optional Hwal2Exception in field 1.
  /// </summary>
  public class DeleteMultiMails_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public struct Isset {
      public bool ex;
    }

    public Isset __isset;

    public DeleteMultiMails_result() {
    }

    /// <summary>
    /// Default of 0 for a void operation.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return 0;
    }

    /// <summary>
    /// Always null here.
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
    /// Reads the optional exception.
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
    /// An empty struct is written when no exception is flagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DeleteMultiMails_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.ex) {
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
  /// Wire form of the ReceiveAllGifts arguments. It has no fields, so only struct framing crosses
  /// the wire.
  /// </summary>
  public class ReceiveAllGifts_args : TBase
  {

    public ReceiveAllGifts_args() {
    }

    /// <summary>
    /// Skips every field it encounters until the Stop marker.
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes just the struct begin, the field stop and the struct end.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ReceiveAllGifts_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the ReceiveAllGifts reply: field 1 is the list of vt_PlayerItem, field 2 the
  /// Hwal2Exception.
  /// </summary>
  public class ReceiveAllGifts_result : TBase, IPacketResponseGetter
  {
    private List<vt_PlayerItem> _success;
    private Hwal2Exception _ex;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public Isset __isset;

    public ReceiveAllGifts_result() {
    }

    /// <summary>
    /// The default is null for the list result.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return (null);
    }

    /// <summary>
    /// The raw item list or null.
    /// </summary>
    public object GetSuccess() {
      return _success;
    }

    public List<vt_PlayerItem> Success {
      get {
        return _success;
      }
      // Marks success even when the value is null.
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

    /// <summary>
    /// Decodes either the item list or the exception.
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
            if (field.Type == TType.List) {
              // Always a new list on a successful read.
              Success = new List<vt_PlayerItem>();
              TList _list98 = iprot.ReadListBegin();
              for( int _i99 = 0; _i99 < _list98.Count; ++_i99)
              {
                vt_PlayerItem _elem100 = default(vt_PlayerItem);
                // Each element is one binary blob deserialized into vt_PlayerItem.
                _elem100 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                Success.Add(_elem100);
              }
              iprot.ReadListEnd();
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
    /// Writes the list if flagged and otherwise the exception, emitting at most one field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ReceiveAllGifts_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // Element type Struct and the count in the header, then one blob per item.
          oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
          foreach (vt_PlayerItem _iter103 in Success)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter103));
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
      } else if (__isset.ex) {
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
  /// Wire form of the CheckUser arguments: nickName as string field 1.
  /// </summary>
  public class CheckUser_args : TBase
  {
    private string _nickName;

    public struct Isset {
      public bool nickName;
    }

    public Isset __isset;

    public CheckUser_args() {
    }

    public string NickName {
      get {
        return _nickName;
      }
      // Marks the field as set, even for null.
      set {
        __isset.nickName = true;
        this._nickName = value;
      }
    }

    /// <summary>
    /// Reads the nickName string and skips any other field.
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
              NickName = iprot.ReadString();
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
    /// Writes nickName only if it is flagged and non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CheckUser_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (NickName != null && __isset.nickName) {
        field.Name = "nickName";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NickName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Wire form of the CheckUser reply: field 1 is a vt_Player, field 2 the Hwal2Exception.
  /// </summary>
  public class CheckUser_result : TBase, IPacketResponseGetter
  {
    private vt_Player _success;
    private Hwal2Exception _ex;
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public Isset __isset;

    public CheckUser_result() {
    }

    /// <summary>
    /// The default is null for the reference-typed player.
    /// </summary>
    public object GetSuccessTypeDefault() {
      return (null);
    }

    /// <summary>
    /// Returns the decoded player or null.
    /// </summary>
    public object GetSuccess() {
      return _success;
    }

    public vt_Player Success {
      get {
        return _success;
      }
      // Marks success present even for null.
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

    /// <summary>
    /// Decodes the player or the exception.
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
              // The player is expected under field type Struct but is read as one binary blob and
              // deserialized with ThriftSerialization.Serializer.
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
    /// Writes the player if flagged and non-null, otherwise the exception; a flagged null player
    /// produces an empty struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CheckUser_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if(__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // The player is serialized to bytes and written with WriteBinary under field type
          // Struct, which is the form Read expects.
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Success));
          oprot.WriteFieldEnd();
        }
      } else if (__isset.ex) {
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
  /// The service contract. The Client implements it by sending calls over the protocols, and the
  /// Processor forwards each decoded call to an implementation of it. The Processor turns an
  /// Hwal2Exception thrown by an implementation into an error reply.
  /// </summary>
  public interface Iface {
    /// <summary>
    /// A null return reaches the caller as a MissingResult error, because the reply then carries no
    /// field.
    /// </summary>
    List<vt_Mail> GetMails(int offset, int count);

    List<vt_Gift> GetGifts(int offset, int count);

    /// <summary>
    /// Reports failure only by throwing; the Processor sends back only Hwal2Exception.
    /// </summary>
    void ReadMail(long mailId);

    void WriteMail(long accountId, long playerId, string title, string contents);

    void WriteMail2(string name, string title, string contents);

    void DeleteMail(long mailId);

    /// <summary>
    /// A GiftType with value 0 sent by the Client arrives here as the default value.
    /// </summary>
    void SendGift(long accountId, long playerId, string title, string contents, int itemId, int itemCount, GiftType giftType);

    List<vt_PlayerItem> ReceiveGift(long giftId);

    void DeleteMultiMails(int tabKind, bool onlyRead);

    List<vt_PlayerItem> ReceiveAllGifts();

    /// <summary>
    /// Returning null makes the Client see a MissingResult error instead of a null player.
    /// </summary>
    vt_Player CheckUser(string nickName);

  }
  
}
