/*
 * Carries seven skill-stat page operations over Thrift. Client turns each Iface call into a named
 * request message and decodes the reply. Processor reads a request on the receiving side,
 * dispatches it by message name to an Iface implementation and writes the reply. The nested _args
 * and _result classes serialize each call's parameters and outcome. On the client, each operation
 * runs send_ to write the message and start an asynchronous flush, then End_ to finish the flush
 * and call recv_, which reads the reply and throws for an exception message or an Ex field. Both
 * sides must agree on the message names and field IDs, so a change on one side must be made on the
 * other too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Groups the service contract, its client and server halves and the per-call message structs under
/// one outer class. Each call's types are therefore reached as SkillStatRpc.X_args and
/// SkillStatRpc.X_result.
/// </summary>
public class SkillStatRpc {
  /// <summary>
  /// Contract shared by both sides: Client implements it by sending requests, and Processor
  /// forwards decoded requests to an implementation of it. A return value travels in the result's
  /// Success field, while the void methods carry only a possible Ex.
  /// </summary>
  public interface Iface {
    SaveSkillPageResult SaveSkillStatPage(int pageIndex, SkillPage page);
    BuySkillPageResult BuySkillStatPage();
    void SelectSkillStatPage(int pageIndex);
    SkillBook EnterSkillStatPage();
    void SaveSkillStat(int pageIndex, vt_StatOption skill);
    void SetUsableSkillStat(int pageIndex, vt_StatOption skill);
    void ClearSkillStatPage(int pageIndex);
  }

  /// <summary>
  /// Client stub whose only state is the two protocols and the optional hooks, so every call on one
  /// instance writes to and reads from the same streams. recv_ does not compare the reply's name or
  /// sequence id with the request, so replies are matched to calls only by the order in which they
  /// are read.
  /// </summary>
  public class Client : IDisposable, Iface {
    /// <summary>
    /// Uses one protocol for both directions by passing prot as both input and output. The recorder
    /// and the replay handler are optional and stay null when omitted.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler)
    {
    }

    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      // Either hook may be null; the callback forms of each call test them before use, and the
      // blocking forms never touch them.
      returnHooker_ = a_hooker;
      replayer_ = a_handler;

      iprot_ = iprot;
      oprot_ = oprot;
    }
    /// <summary>
    /// Told about every reply in the callback forms, whether it succeeded or not, along with the
    /// result object and any exception captured.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// When present, each callback-form call registers its resultCallback and result type here
    /// before its request is written.
    /// </summary>
    protected IPacketReplayServer replayer_;

    public TProtocol InputProtocol
    {
      get { return iprot_; }
    }

    public TProtocol OutputProtocol
    {
      get { return oprot_; }
    }

    /// <summary>Disposes the object</summary>
    public void Dispose()
    {
      // Passes true so the protocols themselves are disposed, not only the flag set.
      Dispose(true);
    }


    /// <summary>
    /// Source of every reply read by the recv_ methods, shared by all calls made on this client.
    /// </summary>
    protected TProtocol iprot_;

    /// <summary>
    /// Target of every request written by the send_ methods; its Transport performs the flush that
    /// Begin_ starts and End_ completes.
    /// </summary>
    protected TProtocol oprot_;
    /// <summary>
    /// Written into the header of every outgoing request; the id in a reply is not checked on
    /// receipt.
    /// </summary>
    protected int seqid_;

    #region  IDisposable Support


    /// <summary>
    /// Guards Dispose(bool) so the protocols are disposed at most once per client.
    /// </summary>
    private bool _IsDisposed = false;

    /// <summary>Disposes the object, can be overloaded.</summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed) {
        if (disposing) {
          // Each protocol is checked on its own; with the single-protocol constructor both fields
          // hold the same object.
          if (iprot_ != null) {
            ((IDisposable)iprot_).Dispose();
          }

          if (oprot_ != null) {
            ((IDisposable)oprot_).Dispose();
          }
        }
      }
      // Set even when disposing is false, so a later Dispose(true) call no longer disposes the
      // protocols.
      _IsDisposed = true;
    }

    #endregion


    // Begin asynchronous SaveSkillStatPage call.
    public IAsyncResult Begin_SaveSkillStatPage(AsyncCallback callback, object state, int pageIndex, SkillPage page)
    {
      // Begin_ only writes the request and starts the flush; the reply is not read until End_ is
      // called.
      return send_SaveSkillStatPage(callback, state, pageIndex, page);
    }

    public SkillStatRpc.SaveSkillStatPage_result End_SaveSkillStatPage(IAsyncResult asyncResult)
    {
      // Completes the flush first so the whole request has been sent before the reply is read. A
      // transport failure during the flush surfaces here as an exception.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;

      // Blocks on iprot_ until the reply arrives, then returns the decoded result or throws
      // whatever the reply carried.
      return recv_SaveSkillStatPage();
    }


    // Synchronous version of SaveSkillStatPage call.
    public SaveSkillPageResult SaveSkillStatPage(int pageIndex, SkillPage page)
    {
      // Passing no callback turns the Begin/End pair into a blocking call: End_ waits on the flush
      // and then reads the reply on this thread.
      IAsyncResult asyncResult = Begin_SaveSkillStatPage(null, null, pageIndex, page);
      // A server-side Hwal2Exception or TApplicationException is thrown from End_ and reaches the
      // caller unchanged. On success the SaveSkillPageResult is unwrapped from Success.
      var result = End_SaveSkillStatPage(asyncResult).Success;
      return result;
    }



    // Async version of SaveSkillStatPage call.
    public void SaveSkillStatPage(int pageIndex, SkillPage page, Action<SaveSkillPageResult, Exception> resultCallback)
    {
      // Set by the completion lambda; the check at the end of the method uses it so resultCallback
      // is not called a second time.
      bool callbacked = false;
      SaveSkillStatPage_result result = null;
      Exception resultException = null;
      try
      {
        // Registration happens before the request is written. If it throws, nothing is sent and
        // the exception reaches the caller through resultCallback.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(SaveSkillStatPage_result));

        // The completion reads the reply, then reports to the recorder and to resultCallback, in
        // that order.
        Begin_SaveSkillStatPage((asyncResult_) => {
            callbacked = true;
            try {
              // Any failure from the flush, an exception message or a Hwal2Exception in the reply
              // is captured here rather than thrown, so the recorder and resultCallback still run.
              result = End_SaveSkillStatPage(asyncResult_);
            } catch (Exception ex) {
              resultException = ex;
            }

            // false marks a call that returns a value; the void calls further down pass true.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SaveSkillStatPage_result), result, false, resultException);

            // After a failure result is still null, so the caller receives null together with the
            // exception. After success the exception argument is null.
            resultCallback(result == null ? null : result.Success, resultException);
          }, null, pageIndex, page);
      }
      catch (Exception ex)
      {
        // Catches failures from registration or from writing and starting the flush. If the
        // completion already ran on this thread and resultCallback itself threw, that exception
        // also lands here, but callbacked is then true and no second callback follows.
        resultException = ex;
      }

      // Covers failures that happen before the completion callback has delivered anything, such as
      // an exception thrown while writing or flushing the request. The caller is then told through
      // the same callback instead of by a throw. callbacked is set once the completion runs.
      if (resultException != null && callbacked == false)
        resultCallback(result == null ? null : result.Success, resultException);
    }

    /// <summary>
    /// Writes a Call message named SaveSkillStatPage whose body is the args struct, then starts the
    /// flush. The name must match the key Processor registers, or the server answers with an
    /// UnknownMethod exception.
    /// </summary>
    public System.IAsyncResult send_SaveSkillStatPage(AsyncCallback callback, object state, int pageIndex, SkillPage page)
    {
      oprot_.WriteMessageBegin(new TMessage("SaveSkillStatPage", TMessageType.Call, seqid_));
      // Both fields are assigned through their properties, which also raise the isset flags that
      // Write checks. A null page is still left out by Write.
      SaveSkillStatPage_args args = new SaveSkillStatPage_args();
      args.PageIndex = pageIndex;
      args.Page = page;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Returns the transport's async handle; callback and state pass through unchanged to the
      // flush completion.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SaveSkillStatPage_result recv_SaveSkillStatPage()
    {
      // Only the message type is examined here; the reply's name and sequence id are not compared
      // with the request.
      TMessage msg = iprot_.ReadMessageBegin();
      // An Exception-type reply carries a TApplicationException instead of the result struct, such
      // as the UnknownMethod error Processor sends for a name it does not know.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // The message end is consumed before throwing so the stream is positioned after this
        // reply.
        iprot_.ReadMessageEnd();
        throw x;
      }
      SaveSkillStatPage_result result = new SaveSkillStatPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked before Ex, so a reply holding both counts as success.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when neither field arrived, for example when the server assigned a null Success,
      // whose Write then emits no field.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SaveSkillStatPage failed: unknown result");
    }

    // Begin asynchronous BuySkillStatPage call.
    public IAsyncResult Begin_BuySkillStatPage(AsyncCallback callback, object state)
    {
      // Carries no arguments beyond the async callback and state; the request body is an empty
      // struct.
      return send_BuySkillStatPage(callback, state);
    }

    public SkillStatRpc.BuySkillStatPage_result End_BuySkillStatPage(IAsyncResult asyncResult)
    {
      // Same order as End_SaveSkillStatPage: finish sending, then block reading the reply.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;

      return recv_BuySkillStatPage();
    }


    // Synchronous version of BuySkillStatPage call.
    public BuySkillPageResult BuySkillStatPage()
    {
      IAsyncResult asyncResult = Begin_BuySkillStatPage(null, null);
      // Unwraps the BuySkillPageResult; any failure has already been thrown from End_.
      var result = End_BuySkillStatPage(asyncResult).Success;
      return result;
    }



    // Async version of BuySkillStatPage call.
    public void BuySkillStatPage(Action<BuySkillPageResult, Exception> resultCallback)
    {
      bool callbacked = false;
      BuySkillStatPage_result result = null;
      Exception resultException = null;
      try
      {
        // As in the SaveSkillStatPage callback form, the handler is registered before anything is
        // written, and a failure here is reported through resultCallback.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(BuySkillStatPage_result));

        Begin_BuySkillStatPage((asyncResult_) => {
            callbacked = true;
            try {
              // Reply-reading failures are kept so that the recorder and the callback are still
              // told.
              result = End_BuySkillStatPage(asyncResult_);
            } catch (Exception ex) {
              resultException = ex;
            }

            // Value-returning call, so the recorder gets false.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(BuySkillStatPage_result), result, false, resultException);

            resultCallback(result == null ? null : result.Success, resultException);
          }, null);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Reports errors raised before the completion ran, such as a failed registration or write,
      // since the lambda never called resultCallback for them.
      if (resultException != null && callbacked == false)
        resultCallback(result == null ? null : result.Success, resultException);
    }

    public System.IAsyncResult send_BuySkillStatPage(AsyncCallback callback, object state)
    {
      // The body is BuySkillStatPage_args, which writes only a field stop.
      oprot_.WriteMessageBegin(new TMessage("BuySkillStatPage", TMessageType.Call, seqid_));
      BuySkillStatPage_args args = new BuySkillStatPage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BuySkillStatPage_result recv_BuySkillStatPage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BuySkillStatPage_result result = new BuySkillStatPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Same decoding order as recv_SaveSkillStatPage: exception message first, then Success, then
      // Ex, and MissingResult if neither field arrived.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BuySkillStatPage failed: unknown result");
    }

    // Begin asynchronous SelectSkillStatPage call.
    public IAsyncResult Begin_SelectSkillStatPage(AsyncCallback callback, object state, int pageIndex)
    {
      // pageIndex is the only argument carried.
      return send_SelectSkillStatPage(callback, state, pageIndex);
    }

    public SkillStatRpc.SelectSkillStatPage_result End_SelectSkillStatPage(IAsyncResult asyncResult)
    {
      // Finish sending before reading; the reply for this void call carries at most an Ex field.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;

      return recv_SelectSkillStatPage();
    }


    // Synchronous version of SelectSkillStatPage call.
    public void SelectSkillStatPage(int pageIndex)
    {
      // Void call: End_ runs only to read the reply and throw any server error, and its result is
      // discarded.
      IAsyncResult asyncResult = Begin_SelectSkillStatPage(null, null, pageIndex);
      End_SelectSkillStatPage(asyncResult);
    }



    // Async version of SelectSkillStatPage call.
    public void SelectSkillStatPage(int pageIndex, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      SelectSkillStatPage_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(SelectSkillStatPage_result));

        Begin_SelectSkillStatPage((asyncResult_) => {
            callbacked = true;
            try {
              // A void reply decodes into a result with no success field, so only a captured
              // exception matters to the callback.
              result = End_SelectSkillStatPage(asyncResult_);
            } catch (Exception ex) {
              resultException = ex;
            }

            // true marks a void call. The recorder still receives the result object, which is null
            // if reading the reply failed.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SelectSkillStatPage_result), result, true, resultException);

            // The callback gets only the exception, which is null when the server call succeeded.
            resultCallback(resultException);
          }, null, pageIndex);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Covers errors raised before the completion ran, as in the callback forms above.
      if (resultException != null && callbacked == false)
        resultCallback(resultException);
    }

    public System.IAsyncResult send_SelectSkillStatPage(AsyncCallback callback, object state, int pageIndex)
    {
      // The message name must equal the Processor's map key "SelectSkillStatPage".
      oprot_.WriteMessageBegin(new TMessage("SelectSkillStatPage", TMessageType.Call, seqid_));
      SelectSkillStatPage_args args = new SelectSkillStatPage_args();
      args.PageIndex = pageIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SelectSkillStatPage_result recv_SelectSkillStatPage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SelectSkillStatPage_result result = new SelectSkillStatPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // With no Ex field the call counts as succeeded. There is no Success check and no
      // MissingResult error for void calls.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    // Begin asynchronous EnterSkillStatPage call.
    public IAsyncResult Begin_EnterSkillStatPage(AsyncCallback callback, object state)
    {
      // No arguments; the request body is an empty EnterSkillStatPage_args struct.
      return send_EnterSkillStatPage(callback, state);
    }

    public SkillStatRpc.EnterSkillStatPage_result End_EnterSkillStatPage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;

      // Reads the reply that should carry the SkillBook.
      return recv_EnterSkillStatPage();
    }


    // Synchronous version of EnterSkillStatPage call.
    public SkillBook EnterSkillStatPage()
    {
      IAsyncResult asyncResult = Begin_EnterSkillStatPage(null, null);
      // Returns the SkillBook from the reply; a failed call throws from End_ before Success is
      // reached.
      var result = End_EnterSkillStatPage(asyncResult).Success;
      return result;
    }



    // Async version of EnterSkillStatPage call.
    public void EnterSkillStatPage(Action<SkillBook, Exception> resultCallback)
    {
      bool callbacked = false;
      EnterSkillStatPage_result result = null;
      Exception resultException = null;
      try
      {
        // Registered before the request is written, so a failure here is reported without anything
        // being sent.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(EnterSkillStatPage_result));

        Begin_EnterSkillStatPage((asyncResult_) => {
            callbacked = true;
            try {
              // Failures are captured so the recorder and callback still run.
              result = End_EnterSkillStatPage(asyncResult_);
            } catch (Exception ex) {
              resultException = ex;
            }

            // Value-returning call, so false is passed to the recorder.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(EnterSkillStatPage_result), result, false, resultException);

            // The SkillBook is handed over only when a result was decoded; otherwise the callback
            // gets null and the exception.
            resultCallback(result == null ? null : result.Success, resultException);
          }, null);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Reports errors raised before the completion ran, such as a failed write or flush start.
      if (resultException != null && callbacked == false)
        resultCallback(result == null ? null : result.Success, resultException);
    }

    public System.IAsyncResult send_EnterSkillStatPage(AsyncCallback callback, object state)
    {
      // The message name must equal the Processor's key "EnterSkillStatPage".
      oprot_.WriteMessageBegin(new TMessage("EnterSkillStatPage", TMessageType.Call, seqid_));
      EnterSkillStatPage_args args = new EnterSkillStatPage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public EnterSkillStatPage_result recv_EnterSkillStatPage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      EnterSkillStatPage_result result = new EnterSkillStatPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A reply without Success or Ex ends in a MissingResult exception below, as for the other
      // value-returning calls.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "EnterSkillStatPage failed: unknown result");
    }

    // Begin asynchronous SaveSkillStat call.
    public IAsyncResult Begin_SaveSkillStat(AsyncCallback callback, object state, int pageIndex, vt_StatOption skill)
    {
      // Sends the page index and the skill option; see SaveSkillStat_args.Write for how skill is
      // encoded.
      return send_SaveSkillStat(callback, state, pageIndex, skill);
    }

    public SkillStatRpc.SaveSkillStat_result End_SaveSkillStat(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;

      return recv_SaveSkillStat();
    }


    // Synchronous version of SaveSkillStat call.
    public void SaveSkillStat(int pageIndex, vt_StatOption skill)
    {
      IAsyncResult asyncResult = Begin_SaveSkillStat(null, null, pageIndex, skill);
      // Void call: End_ is used only to read the reply and rethrow any server error.
      End_SaveSkillStat(asyncResult);
    }



    // Async version of SaveSkillStat call.
    public void SaveSkillStat(int pageIndex, vt_StatOption skill, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      SaveSkillStat_result result = null;
      Exception resultException = null;
      try
      {
        // Registered before the request is written, like the other callback forms.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(SaveSkillStat_result));

        Begin_SaveSkillStat((asyncResult_) => {
            callbacked = true;
            try {
              // Captures any failure so the recorder and the callback still run.
              result = End_SaveSkillStat(asyncResult_);
            } catch (Exception ex) {
              resultException = ex;
            }

            // Void call, so true is passed to the recorder.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SaveSkillStat_result), result, true, resultException);

            resultCallback(resultException);
          }, null, pageIndex, skill);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Reports errors raised before the completion ran.
      if (resultException != null && callbacked == false)
        resultCallback(resultException);
    }

    public System.IAsyncResult send_SaveSkillStat(AsyncCallback callback, object state, int pageIndex, vt_StatOption skill)
    {
      // The message name must equal the Processor's key "SaveSkillStat".
      oprot_.WriteMessageBegin(new TMessage("SaveSkillStat", TMessageType.Call, seqid_));
      SaveSkillStat_args args = new SaveSkillStat_args();
      args.PageIndex = pageIndex;
      // Skill is later serialized by SaveSkillStat_args.Write into a binary blob rather than
      // written as a nested Thrift struct.
      args.Skill = skill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SaveSkillStat_result recv_SaveSkillStat()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SaveSkillStat_result result = new SaveSkillStat_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A reply without Ex counts as success for this void call.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    // Begin asynchronous SetUsableSkillStat call.
    public IAsyncResult Begin_SetUsableSkillStat(AsyncCallback callback, object state, int pageIndex, vt_StatOption skill)
    {
      // Same argument pair as SaveSkillStat, but sent under the SetUsableSkillStat message name.
      return send_SetUsableSkillStat(callback, state, pageIndex, skill);
    }

    public SkillStatRpc.SetUsableSkillStat_result End_SetUsableSkillStat(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;

      return recv_SetUsableSkillStat();
    }


    // Synchronous version of SetUsableSkillStat call.
    public void SetUsableSkillStat(int pageIndex, vt_StatOption skill)
    {
      IAsyncResult asyncResult = Begin_SetUsableSkillStat(null, null, pageIndex, skill);
      // Void call: End_ is used only to read the reply and rethrow any server error.
      End_SetUsableSkillStat(asyncResult);
    }



    // Async version of SetUsableSkillStat call.
    public void SetUsableSkillStat(int pageIndex, vt_StatOption skill, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      SetUsableSkillStat_result result = null;
      Exception resultException = null;
      try
      {
        // Registered before the request is written, like the other callback forms.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(SetUsableSkillStat_result));

        Begin_SetUsableSkillStat((asyncResult_) => {
            callbacked = true;
            try {
              // Captures any failure so the recorder and the callback still run.
              result = End_SetUsableSkillStat(asyncResult_);
            } catch (Exception ex) {
              resultException = ex;
            }

            // Void call, so true is passed to the recorder.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(SetUsableSkillStat_result), result, true, resultException);

            resultCallback(resultException);
          }, null, pageIndex, skill);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Reports errors raised before the completion ran.
      if (resultException != null && callbacked == false)
        resultCallback(resultException);
    }

    public System.IAsyncResult send_SetUsableSkillStat(AsyncCallback callback, object state, int pageIndex, vt_StatOption skill)
    {
      // The message name must equal the Processor's key "SetUsableSkillStat".
      oprot_.WriteMessageBegin(new TMessage("SetUsableSkillStat", TMessageType.Call, seqid_));
      SetUsableSkillStat_args args = new SetUsableSkillStat_args();
      args.PageIndex = pageIndex;
      // Encoded by SetUsableSkillStat_args.Write as a serialized binary blob, the same way as in
      // SaveSkillStat.
      args.Skill = skill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SetUsableSkillStat_result recv_SetUsableSkillStat()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SetUsableSkillStat_result result = new SetUsableSkillStat_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A reply without Ex counts as success for this void call.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    // Begin asynchronous ClearSkillStatPage call.
    public IAsyncResult Begin_ClearSkillStatPage(AsyncCallback callback, object state, int pageIndex)
    {
      // pageIndex is the only argument carried.
      return send_ClearSkillStatPage(callback, state, pageIndex);
    }

    public SkillStatRpc.ClearSkillStatPage_result End_ClearSkillStatPage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;

      return recv_ClearSkillStatPage();
    }


    // Synchronous version of ClearSkillStatPage call.
    public void ClearSkillStatPage(int pageIndex)
    {
      IAsyncResult asyncResult = Begin_ClearSkillStatPage(null, null, pageIndex);
      // Void call: End_ is used only to read the reply and rethrow any server error.
      End_ClearSkillStatPage(asyncResult);
    }



    // Async version of ClearSkillStatPage call.
    public void ClearSkillStatPage(int pageIndex, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      ClearSkillStatPage_result result = null;
      Exception resultException = null;
      try
      {
        // Registered before the request is written, like the other callback forms.
        if (replayer_ != null)
          replayer_.RegisterReplayHandler(resultCallback, typeof(ClearSkillStatPage_result));

        Begin_ClearSkillStatPage((asyncResult_) => {
            callbacked = true;
            try {
              // Captures any failure so the recorder and the callback still run.
              result = End_ClearSkillStatPage(asyncResult_);
            } catch (Exception ex) {
              resultException = ex;
            }

            // Void call, so true is passed to the recorder.
            if (returnHooker_ != null)
              returnHooker_.OnRecvResponseHooked(typeof(ClearSkillStatPage_result), result, true, resultException);

            resultCallback(resultException);
          }, null, pageIndex);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Reports errors raised before the completion ran.
      if (resultException != null && callbacked == false)
        resultCallback(resultException);
    }

    public System.IAsyncResult send_ClearSkillStatPage(AsyncCallback callback, object state, int pageIndex)
    {
      // The message name must equal the Processor's key "ClearSkillStatPage".
      oprot_.WriteMessageBegin(new TMessage("ClearSkillStatPage", TMessageType.Call, seqid_));
      ClearSkillStatPage_args args = new ClearSkillStatPage_args();
      args.PageIndex = pageIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public ClearSkillStatPage_result recv_ClearSkillStatPage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ClearSkillStatPage_result result = new ClearSkillStatPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A reply without Ex counts as success for this void call.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  /// <summary>
  /// Server side: decodes one request per Process call, routes it by message name to iface_ and
  /// writes the reply to oprot under the request's sequence id.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// Handler that does the real work; every Iface method is reached through it.
    /// </summary>
    private Iface iface_;
    /// <summary>
    /// Optional; when set, it is handed each decoded args struct before the handler runs.
    /// </summary>
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    /// <summary>
    /// Keyed by the exact message names the Client writes. A name that is not present falls to the
    /// UnknownMethod branch of Process.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public Processor(Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      // One entry per Iface method. Adding a method to the service needs a new entry here and a
      // matching name in the Client's send_ method.
      processMap_["SaveSkillStatPage"] = SaveSkillStatPage_Process;
      processMap_["BuySkillStatPage"] = BuySkillStatPage_Process;
      processMap_["SelectSkillStatPage"] = SelectSkillStatPage_Process;
      processMap_["EnterSkillStatPage"] = EnterSkillStatPage_Process;
      processMap_["SaveSkillStat"] = SaveSkillStat_Process;
      processMap_["SetUsableSkillStat"] = SetUsableSkillStat_Process;
      processMap_["ClearSkillStatPage"] = ClearSkillStatPage_Process;
    }

    /// <summary>
    /// Handles exactly one message. It returns false only when an IOException is thrown while
    /// reading, dispatching or replying; any other exception propagates to the caller.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot)
    {
      try
      {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null for an unknown name, which selects the error path below.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unknown call's argument struct is skipped and the message end consumed so the
          // input stream stays aligned for the next message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // The error reply reuses the request's name and sequence id; the client's recv_ sees the
          // Exception type and throws it as a TApplicationException.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          // Returns true because the message was consumed and answered, even though the call
          // itself failed.
          return true;
        }
        // The handler reads the rest of the message and writes the reply itself.
        fn(msg.SeqID, iprot, oprot);
      }
      catch (IOException)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads the args and the message end before calling the handler, so the input is fully
    /// consumed even if the handler fails.
    /// </summary>
    public void SaveSkillStatPage_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SaveSkillStatPage_args args = new SaveSkillStatPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SaveSkillStatPage_result result = new SaveSkillStatPage_result();
      try
      {
        // The recorder sees the decoded args before the handler runs. A Hwal2Exception thrown by
        // the recorder is reported to the client in the same way as a handler failure.
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);

        // Assigning Success raises its flag even if the handler returns null; Write then emits no
        // field and the client gets MissingResult.
        result.Success = iface_.SaveSkillStatPage(args.PageIndex, args.Page);
      }
      catch (Hwal2Exception ex)
      {
        // Only a Hwal2Exception is turned into a reply. Any other exception leaves this method
        // before a reply is written and propagates out of Process.
        result.Ex = ex;
      }
      // The reply carries the request's seqid and is sent whether the call succeeded or set Ex.
      oprot.WriteMessageBegin(new TMessage("SaveSkillStatPage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      // Flushed at once so the reply is sent before Process returns.
      oprot.Transport.Flush();
    }

    public void BuySkillStatPage_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      BuySkillStatPage_args args = new BuySkillStatPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BuySkillStatPage_result result = new BuySkillStatPage_result();
      try
      {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);

        // The BuySkillPageResult from the handler becomes field 1 of the reply; a thrown
        // Hwal2Exception becomes field 2.
        result.Success = iface_.BuySkillStatPage();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      // Reply name and seqid mirror the request.
      oprot.WriteMessageBegin(new TMessage("BuySkillStatPage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SelectSkillStatPage_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SelectSkillStatPage_args args = new SelectSkillStatPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SelectSkillStatPage_result result = new SelectSkillStatPage_result();
      try
      {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);

        // Void handler: nothing is stored on success, so the reply body is an empty struct unless
        // Ex is set.
        iface_.SelectSkillStatPage(args.PageIndex);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      // Reply name and seqid mirror the request.
      oprot.WriteMessageBegin(new TMessage("SelectSkillStatPage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void EnterSkillStatPage_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      EnterSkillStatPage_args args = new EnterSkillStatPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      EnterSkillStatPage_result result = new EnterSkillStatPage_result();
      try
      {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);

        // The returned SkillBook is stored in Success; a null return leaves the client with
        // MissingResult.
        result.Success = iface_.EnterSkillStatPage();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      // Reply name and seqid mirror the request.
      oprot.WriteMessageBegin(new TMessage("EnterSkillStatPage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SaveSkillStat_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SaveSkillStat_args args = new SaveSkillStat_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SaveSkillStat_result result = new SaveSkillStat_result();
      try
      {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);

        // Skill arrives already deserialized from its binary encoding by SaveSkillStat_args.Read.
        iface_.SaveSkillStat(args.PageIndex, args.Skill);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      // Reply name and seqid mirror the request.
      oprot.WriteMessageBegin(new TMessage("SaveSkillStat", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SetUsableSkillStat_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      SetUsableSkillStat_args args = new SetUsableSkillStat_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SetUsableSkillStat_result result = new SetUsableSkillStat_result();
      try
      {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);

        // Void handler: only a Hwal2Exception changes what the reply carries.
        iface_.SetUsableSkillStat(args.PageIndex, args.Skill);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      // Reply name and seqid mirror the request.
      oprot.WriteMessageBegin(new TMessage("SetUsableSkillStat", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void ClearSkillStatPage_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      ClearSkillStatPage_args args = new ClearSkillStatPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ClearSkillStatPage_result result = new ClearSkillStatPage_result();
      try
      {
        if (ihook_ != null)
          ihook_.OnRecvOnewayHooked(args);

        // Void handler: only a Hwal2Exception changes what the reply carries.
        iface_.ClearSkillStatPage(args.PageIndex);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      // Reply name and seqid mirror the request.
      oprot.WriteMessageBegin(new TMessage("ClearSkillStatPage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  #region Arguments & Results

  

  
  [Serializable]
  public partial class SaveSkillStatPage_args : TBase, TAbstractBase
  {
    private int _pageIndex;
    private SkillPage _page;

    /// <summary>
    /// Records which fields were assigned, through the setters or by Read. Write emits only flagged
    /// fields.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool pageIndex;
      public bool page;
    }

    public SaveSkillStatPage_args() {
    }

    public int PageIndex
    {
      get
      {
        return _pageIndex;
      }
      set
      {
        // Assigning any value, including 0, marks the field present, so 0 is sent as a real index.
        __isset.pageIndex = true;
        this._pageIndex = value;
      }
    }

    public SkillPage Page
    {
      get
      {
        return _page;
      }
      set
      {
        __isset.page = true;
        this._page = value;
      }
    }


    /// <summary>
    /// Reads fields until the Stop marker. Unknown IDs and fields with an unexpected wire type are
    /// skipped, leaving that property at its default and its flag clear; for example, a pageIndex
    /// sent as a string leaves PageIndex at 0 and __isset.pageIndex false.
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
              PageIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Page is assigned before it is filled, so its flag is raised as soon as field 2 is
              // seen, even if SkillPage.Read then throws.
              Page = new SkillPage();
              Page.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, skipped or not, so the protocol's per-field state stays
        // paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields 1 and 2 with the IDs Read expects; unassigned fields are left out rather than
    /// written as defaults.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SaveSkillStatPage_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.pageIndex) {
        field.Name = "pageIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PageIndex);
        oprot.WriteFieldEnd();
      }
      // Page needs both a value and its flag; setting Page to null raises the flag but writes
      // nothing.
      if (Page != null && __isset.page) {
        field.Name = "page";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Page.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct, which is what ends the reader's loop on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  
  [Serializable]
  public partial class SaveSkillStatPage_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private SaveSkillPageResult _success;
    private Hwal2Exception _ex;

    /// <summary>
    /// Tracks which outcome the reply carries; the client's recv_ checks success first, then ex.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public SaveSkillStatPage_result() {
    }

    /// <summary>
    /// IPacketResponseGetter members: the default is null because the success value is an object
    /// type, while the void results return 0.
    /// </summary>
    public object GetSuccessTypeDefault() { return null; }
    public object GetSuccess() { return _success; }
    public SaveSkillPageResult Success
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
              // Success is assigned before it is read into, which raises the success flag as soon
              // as field 1 is seen.
              Success = new SaveSkillPageResult();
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
    /// Writes at most one field. If success is flagged, Ex is not written even when set, which
    /// matches the client reading success first.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SaveSkillStatPage_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        // A flagged but null Success writes no field at all, which the client reports as
        // MissingResult.
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = TType.Struct;
          // Ex uses ID 2 in results that also have a Success field and ID 1 in the void results,
          // so each Read must match its own Write.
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
  public partial class BuySkillStatPage_args : TBase, TAbstractBase
  {

    public BuySkillStatPage_args() {
    }


    /// <summary>
    /// No fields are defined, so every incoming field is skipped; the loop still has to run to
    /// consume them up to the Stop marker.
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
    /// Only a field stop is written, making the request body an empty struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BuySkillStatPage_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  
  [Serializable]
  public partial class BuySkillStatPage_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private BuySkillPageResult _success;
    private Hwal2Exception _ex;

    /// <summary>
    /// Tracks which outcome the reply carries; the client checks success before ex.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public BuySkillStatPage_result() {
    }

    /// <summary>
    /// IPacketResponseGetter members; GetSuccess hands back the raw BuySkillPageResult, which may
    /// be null.
    /// </summary>
    public object GetSuccessTypeDefault() { return null; }
    public object GetSuccess() { return _success; }
    public BuySkillPageResult Success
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
              // Assigning before reading raises the success flag as soon as field 1 is seen.
              Success = new BuySkillPageResult();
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
    /// Same single-outcome rule as SaveSkillStatPage_result: success wins over ex, and a null
    /// flagged value writes nothing.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BuySkillStatPage_result");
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
      }
      else if (this.__isset.ex) {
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
  public partial class SelectSkillStatPage_args : TBase, TAbstractBase
  {
    private int _pageIndex;

    /// <summary>
    /// Only pageIndex can be flagged; a request written without it is read as page 0 with the flag
    /// clear.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool pageIndex;
    }

    public SelectSkillStatPage_args() {
    }

    public int PageIndex
    {
      get
      {
        return _pageIndex;
      }
      set
      {
        __isset.pageIndex = true;
        this._pageIndex = value;
      }
    }


    /// <summary>
    /// Field 1 must arrive as I32; any other type or ID is skipped.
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
              PageIndex = iprot.ReadI32();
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
    /// Omits pageIndex entirely unless it was assigned.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SelectSkillStatPage_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.pageIndex) {
        field.Name = "pageIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PageIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  
  [Serializable]
  public partial class SelectSkillStatPage_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    /// <summary>
    /// Only ex can be flagged; a reply struct without it means success.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ex;
    }

    public SelectSkillStatPage_result() {
    }

    /// <summary>
    /// Void call: there is no success value, so GetSuccess returns null and the default is 0.
    /// </summary>
    public object GetSuccessTypeDefault() { return 0; }
    public object GetSuccess() { return null; }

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
          // Ex is field 1 here because this result has no Success field.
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
      TStruct struc = new TStruct("SelectSkillStatPage_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Writes Ex only when flagged and non-null; a successful void call produces an empty struct,
      // which recv_ accepts as success.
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


  
  [Serializable]
  public partial class EnterSkillStatPage_args : TBase, TAbstractBase
  {

    public EnterSkillStatPage_args() {
    }


    /// <summary>
    /// Every field is skipped, since the call takes no arguments.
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
    /// Empty request body: just the field stop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EnterSkillStatPage_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  
  [Serializable]
  public partial class EnterSkillStatPage_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private SkillBook _success;
    private Hwal2Exception _ex;

    /// <summary>
    /// Tracks which outcome the reply carries; the client checks success before ex.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public EnterSkillStatPage_result() {
    }

    /// <summary>
    /// IPacketResponseGetter members; GetSuccess hands back the raw SkillBook, which may be null.
    /// </summary>
    public object GetSuccessTypeDefault() { return null; }
    public object GetSuccess() { return _success; }
    public SkillBook Success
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
              // Assigning before reading raises the success flag as soon as field 1 is seen.
              Success = new SkillBook();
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
      TStruct struc = new TStruct("EnterSkillStatPage_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Same single-outcome rule as the other value results: success wins over ex, and a null
      // flagged value writes nothing.
      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      else if (this.__isset.ex) {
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
  public partial class SaveSkillStat_args : TBase, TAbstractBase
  {
    private int _pageIndex;
    private vt_StatOption _skill;

    /// <summary>
    /// Tracks pageIndex and skill separately; each is sent only if assigned.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool pageIndex;
      public bool skill;
    }

    public SaveSkillStat_args() {
    }

    public int PageIndex
    {
      get
      {
        return _pageIndex;
      }
      set
      {
        __isset.pageIndex = true;
        this._pageIndex = value;
      }
    }

    public vt_StatOption Skill
    {
      get
      {
        return _skill;
      }
      set
      {
        __isset.skill = true;
        this._skill = value;
      }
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
              PageIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The skill is not read as a nested Thrift struct: a field tagged Struct is read as
              // a binary blob and handed to ThriftSerialization.Serializer, mirroring how Write
              // encodes it.
              Skill = ThriftSerialization.Serializer.Deserialize<vt_StatOption>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("SaveSkillStat_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Omits pageIndex entirely unless it was assigned.
      if (__isset.pageIndex) {
        field.Name = "pageIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PageIndex);
        oprot.WriteFieldEnd();
      }
      // Skill needs both a value and its flag, so a null Skill is left out.
      if (Skill != null && __isset.skill) {
        field.Name = "skill";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Skill is serialized to bytes and written as binary under a Struct type tag; Read on the
        // other side expects exactly this pairing.
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Skill));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  
  [Serializable]
  public partial class SaveSkillStat_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    /// <summary>
    /// Only ex can be flagged; a reply struct without it means success.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ex;
    }

    public SaveSkillStat_result() {
    }

    /// <summary>
    /// Void call: GetSuccess returns null and the default is 0.
    /// </summary>
    public object GetSuccessTypeDefault() { return 0; }
    public object GetSuccess() { return null; }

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
          // Ex is field 1 because this result has no Success field.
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
      TStruct struc = new TStruct("SaveSkillStat_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // A successful call leaves ex unflagged and writes an empty struct.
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


  
  [Serializable]
  public partial class SetUsableSkillStat_args : TBase, TAbstractBase
  {
    private int _pageIndex;
    private vt_StatOption _skill;

    /// <summary>
    /// Tracks pageIndex and skill separately; each is sent only if assigned.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool pageIndex;
      public bool skill;
    }

    public SetUsableSkillStat_args() {
    }

    public int PageIndex
    {
      get
      {
        return _pageIndex;
      }
      set
      {
        __isset.pageIndex = true;
        this._pageIndex = value;
      }
    }

    public vt_StatOption Skill
    {
      get
      {
        return _skill;
      }
      set
      {
        __isset.skill = true;
        this._skill = value;
      }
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
              PageIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Read as a serialized binary blob under a Struct tag, matching Write below.
              Skill = ThriftSerialization.Serializer.Deserialize<vt_StatOption>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("SetUsableSkillStat_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Omits pageIndex entirely unless it was assigned.
      if (__isset.pageIndex) {
        field.Name = "pageIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PageIndex);
        oprot.WriteFieldEnd();
      }
      // A null Skill is left out even when flagged.
      if (Skill != null && __isset.skill) {
        field.Name = "skill";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Encodes skill through ThriftSerialization.Serializer and writes the bytes as binary.
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Skill));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  
  [Serializable]
  public partial class SetUsableSkillStat_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    /// <summary>
    /// Only ex can be flagged; a reply struct without it means success.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ex;
    }

    public SetUsableSkillStat_result() {
    }

    /// <summary>
    /// Void call: GetSuccess returns null and the default is 0.
    /// </summary>
    public object GetSuccessTypeDefault() { return 0; }
    public object GetSuccess() { return null; }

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
            // Ex is field 1 because this result has no Success field.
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
      TStruct struc = new TStruct("SetUsableSkillStat_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // A successful call leaves ex unflagged and writes an empty struct.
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


  
  [Serializable]
  public partial class ClearSkillStatPage_args : TBase, TAbstractBase
  {
    private int _pageIndex;

    /// <summary>
    /// Only pageIndex can be flagged; an absent field is read as page 0 with the flag clear.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool pageIndex;
    }

    public ClearSkillStatPage_args() {
    }

    public int PageIndex
    {
      get
      {
        return _pageIndex;
      }
      set
      {
        __isset.pageIndex = true;
        this._pageIndex = value;
      }
    }


    /// <summary>
    /// Field 1 must arrive as I32; any other type or ID is skipped.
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
              PageIndex = iprot.ReadI32();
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
      TStruct struc = new TStruct("ClearSkillStatPage_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Omits pageIndex entirely unless it was assigned.
      if (__isset.pageIndex) {
        field.Name = "pageIndex";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PageIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  
  [Serializable]
  public partial class ClearSkillStatPage_result : TBase, TAbstractBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;

    /// <summary>
    /// Only ex can be flagged; a reply struct without it means success.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool ex;
    }

    public ClearSkillStatPage_result() {
    }

    /// <summary>
    /// Void call: GetSuccess returns null and the default is 0.
    /// </summary>
    public object GetSuccessTypeDefault() { return 0; }
    public object GetSuccess() { return null; }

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
            // Ex is field 1 because this result has no Success field.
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
      TStruct struc = new TStruct("ClearSkillStatPage_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Writes Ex only when flagged and non-null; otherwise the reply is an empty struct that the
      // client's recv_ treats as success.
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
      // The Stop marker ends the struct and the reader's loop on the client.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  #endregion

}
