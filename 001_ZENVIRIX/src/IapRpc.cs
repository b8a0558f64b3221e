/*
 * Implements both sides of a six-operation purchase service over Thrift: a client that encodes
 * calls and decodes replies, a processor that dispatches incoming calls to an Iface
 * implementation, and an args/result struct pair for each operation. On the client, each operation
 * runs send_ (write the call message and start a flush), then End_ (finish the flush and call
 * recv_), then recv_ (read the reply and return it or throw). Blocking and callback wrappers sit
 * on top of that path. The processor reads the method name, finds its handler in a map filled by
 * its constructor, decodes the args, calls Iface, and writes a Reply carrying either Success or a
 * Hwal2Exception. Each struct tracks which fields were assigned through Isset flags, and Write
 * sends only flagged fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Container that groups Client, Processor, Iface and the per-operation structs; it holds no state
/// of its own.
/// </summary>
public class IapRpc {
  /// <summary>
  /// Client side of the service. One instance shares one input and one output protocol across all
  /// calls and takes no lock. Each recv_ reads whatever reply comes next, so a call's send and
  /// receive should complete before another call writes on the same instance.
  /// </summary>
  public class Client : IDisposable, IapRpc.Iface {
    /// <summary>
    /// Optional recorder. When set, every callback-style call reports its decoded result or
    /// exception here before the caller's callback runs; the blocking forms never use it.
    /// </summary>
    protected IPacketRecorder returnHooker_;
    /// <summary>
    /// Optional replay server. When set, every callback-style call registers its callback and
    /// result type here before the request is written.
    /// </summary>
    protected IPacketReplayServer replayer_;
    protected TProtocol iprot_;
    protected TProtocol oprot_;
    /// <summary>
    /// Sequence id stamped on every outgoing call message. Nothing in this class assigns it, so it
    /// keeps its default of 0.
    /// </summary>
    protected int seqid_;

    /// <summary>
    /// Passes the same protocol for both directions, so reads and writes go through one object and
    /// one transport.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler)
    {
    }

    /// <summary>
    /// Stores the collaborators. A null hooker turns off recording and a null handler turns off
    /// replay registration; every call site checks for null first.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// Returns the protocol passed in; with the one-protocol constructor it is the same object as
    /// OutputProtocol.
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
    // IDisposable
    public void Dispose()
    {
      // Takes the explicit path, the only one that closes the protocols.
      Dispose(true);
    }

    /// <summary>
    /// Closes the protocols only when disposing is true and the object was not already disposed.
    /// The flag is set on every call, so a second Dispose does nothing. A Dispose(true) that
    /// follows Dispose(false) also leaves both protocols open.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!this._IsDisposed)
      {
        if (disposing)
        {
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
      this._IsDisposed = true;
    }

    private bool _IsDisposed;
    #endregion

    /// <summary>
    /// Starts the call by delegating to send_. The handle it returns comes from the output
    /// transport's BeginFlush and must be passed to End_IssueTransactionID.
    /// </summary>
    public IAsyncResult Begin_IssueTransactionID(AsyncCallback callback, object state, long accountId, long playerId, string marketCode, int productId, string marketProductId)
    {
      return send_IssueTransactionID(callback, state, accountId, playerId, marketCode, productId, marketProductId);
    }
    /// <summary>
    /// Finishes the flush first and only then reads the reply from the input protocol, so the reply
    /// is read after the request has gone out. A null handle returns null without reading; the
    /// callback wrapper turns a null result into the return type's default.
    /// </summary>
    public global::IapRpc.IssueTransactionID_result End_IssueTransactionID(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return asyncResult == null ? null : recv_IssueTransactionID();
    }

    /// <summary>
    /// Blocking form: begins with no callback and ends at once, waiting for the flush and then the
    /// reply. recv_ throws unless Success was flagged, so a returned value is the server's answer.
    /// A Hwal2Exception or TApplicationException is thrown to the caller.
    /// </summary>
    public long IssueTransactionID(long accountId, long playerId, string marketCode, int productId, string marketProductId)
    {
      IAsyncResult asyncResult = Begin_IssueTransactionID(null, null, accountId, playerId, marketCode, productId, marketProductId);
      return End_IssueTransactionID(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback gets the answer and a null exception on success, or 0 and the
    /// exception on failure. Errors raised while sending are caught and passed to the same callback
    /// instead of being thrown to the caller.
    /// </summary>
    public void IssueTransactionID(long accountId, long playerId, string marketCode, int productId, string marketProductId, Action<long, Exception> resultCallback)
    {
      // callbacked turns true once the flush callback is about to deliver, on success or failure.
      // The check after the try block uses it to tell whether a result was already delivered.
      var callbacked = false;
      global::IapRpc.IssueTransactionID_result result = null;
      Exception resultException = null;
      try
      {
        // Registration happens before anything is written, so the replay server knows the callback
        // and result type before any reply can exist.
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(global::IapRpc.IssueTransactionID_result));
        }

        // The delegate runs when the flush completes. If it runs on the calling thread before
        // Begin_ returns, callbacked is already true when the check after the try block runs.
        Begin_IssueTransactionID(
          delegate(IAsyncResult ar)
          {
            try
            {
              // End_ reads the reply. A server-side Hwal2Exception or TApplicationException is
              // thrown from recv_ and kept in resultException, leaving result null.
              result = End_IssueTransactionID(ar);
              callbacked = true;
            } catch (Exception ex)
            {
              resultException = ex;
            }

            // The recorder gets the same result and exception the caller will get, with false as
            // the third argument, before the caller's callback runs.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(global::IapRpc.IssueTransactionID_result),
                result, false, resultException);
            }

            // If resultCallback throws while the delegate is running inside Begin_, the outer
            // catch records that exception, but callbacked is already true, so the callback is not
            // called a second time.
            callbacked = true;
            resultCallback(result == null ? default(long) : result.Success, resultException);
          }, null, accountId, playerId, marketCode, productId, marketProductId);
      }
      catch (Exception ex)
      {
        // Reached when RegisterReplayHandler, writing the request or starting the flush throws, or
        // when an inline delegate's callback throws.
        resultException = ex;
      }

      // Send succeeds: resultException is null, so the method returns and the delegate delivers.
      // Writing throws before the delegate runs: callbacked is false, so the line below delivers 0
      // with the exception.
      if (resultException == null || callbacked)
      {
        return;
      }

      resultCallback(result == null ? default(long) : result.Success, resultException);
    }
    /// <summary>
    /// Writes one Call message named IssueTransactionID: a header carrying seqid_, then the args
    /// struct, then the message end. All five setters are used, so every field is flagged, but a
    /// null marketCode or marketProductId is still left out by Write. It then starts an
    /// asynchronous flush of the output transport and returns that handle.
    /// </summary>
    public IAsyncResult send_IssueTransactionID(AsyncCallback callback, object state, long accountId, long playerId, string marketCode, int productId, string marketProductId)
    {
      oprot_.WriteMessageBegin(new TMessage("IssueTransactionID", TMessageType.Call, seqid_));
      IssueTransactionID_args args = new IssueTransactionID_args();
      args.AccountId = accountId;
      args.PlayerId = playerId;
      args.MarketCode = marketCode;
      args.ProductId = productId;
      args.MarketProductId = marketProductId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads exactly one reply message. An Exception-type message is decoded as a
    /// TApplicationException, its message end is consumed so the stream stays aligned, and the
    /// exception is thrown. Otherwise the result struct decides: Success flagged returns the
    /// struct, Ex flagged throws the server's Hwal2Exception, and neither raises MissingResult. If
    /// both are flagged, Success wins because it is checked first.
    /// </summary>
    public global::IapRpc.IssueTransactionID_result recv_IssueTransactionID()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      global::IapRpc.IssueTransactionID_result result = new global::IapRpc.IssueTransactionID_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // An empty reply struct sets neither flag. That is what a server sends when its handler
      // returned null for a reference-typed answer.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Raised when the reply decodes but carries neither field, for example when the server had
      // no answer to write.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "IssueTransactionID failed: unknown result");
    }

    /// <summary>
    /// Same Begin/End pairing as IssueTransactionID; pass the returned handle to
    /// End_ConfirmTransaction.
    /// </summary>
    public IAsyncResult Begin_ConfirmTransaction(AsyncCallback callback, object state, Receipt receipt)
    {
      return send_ConfirmTransaction(callback, state, receipt);
    }
    /// <summary>
    /// Finishes the flush, then reads the reply; a null handle gives null without reading.
    /// </summary>
    public global::IapRpc.ConfirmTransaction_result End_ConfirmTransaction(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return asyncResult == null ? null : recv_ConfirmTransaction();
    }

    /// <summary>
    /// Blocking form: returns the decoded ShopResult or throws whatever recv_ throws.
    /// </summary>
    public ShopResult ConfirmTransaction(Receipt receipt)
    {
      IAsyncResult asyncResult = Begin_ConfirmTransaction(null, null, receipt);
      return End_ConfirmTransaction(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. On failure the callback gets default(ShopResult) and the exception; the steps
    /// and their order match the IssueTransactionID callback form.
    /// </summary>
    public void ConfirmTransaction(Receipt receipt, Action<ShopResult, Exception> resultCallback)
    {
      var callbacked = false;
      global::IapRpc.ConfirmTransaction_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers before sending, so a replayed answer can be matched to this callback and
          // result type.
          replayer_.RegisterReplayHandler(resultCallback, typeof(global::IapRpc.ConfirmTransaction_result));
        }

        Begin_ConfirmTransaction(
          delegate(IAsyncResult ar)
          {
            try
            {
              // A thrown reply error leaves result null, which turns into default(ShopResult)
              // below.
              result = End_ConfirmTransaction(ar);
              callbacked = true;
            } catch (Exception ex)
            {
              resultException = ex;
            }

            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(global::IapRpc.ConfirmTransaction_result),
                result, false, resultException);
            }

            // Marks delivery before calling back, so a throwing callback run inline is not called
            // again by the check after the try block.
            callbacked = true;
            resultCallback(result == null ? default(ShopResult) : result.Success, resultException);
          }, null, receipt);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Calls back here only if sending failed and the delegate never delivered.
      if (resultException == null || callbacked)
      {
        return;
      }

      resultCallback(result == null ? default(ShopResult) : result.Success, resultException);
    }
    /// <summary>
    /// Writes a ConfirmTransaction call carrying only field 1, the receipt. A null receipt is left
    /// out, and the server then passes null to its handler.
    /// </summary>
    public IAsyncResult send_ConfirmTransaction(AsyncCallback callback, object state, Receipt receipt)
    {
      oprot_.WriteMessageBegin(new TMessage("ConfirmTransaction", TMessageType.Call, seqid_));
      ConfirmTransaction_args args = new ConfirmTransaction_args();
      args.Receipt = receipt;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as recv_IssueTransactionID. A server handler that returned null ends
    /// here as MissingResult, because its empty reply sets neither flag.
    /// </summary>
    public global::IapRpc.ConfirmTransaction_result recv_ConfirmTransaction()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      global::IapRpc.ConfirmTransaction_result result = new global::IapRpc.ConfirmTransaction_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "ConfirmTransaction failed: unknown result");
    }

    /// <summary>
    /// Begins a CalcPaywallSig call; pass the handle to End_CalcPaywallSig.
    /// </summary>
    public IAsyncResult Begin_CalcPaywallSig(AsyncCallback callback, object state, string key, string sig)
    {
      return send_CalcPaywallSig(callback, state, key, sig);
    }
    /// <summary>
    /// Finishes the flush, then reads the reply; a null handle gives null without reading.
    /// </summary>
    public global::IapRpc.CalcPaywallSig_result End_CalcPaywallSig(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return asyncResult == null ? null : recv_CalcPaywallSig();
    }

    /// <summary>
    /// Blocking form: returns the server's string. An answer of null never comes back as null,
    /// because recv_ throws MissingResult in that case.
    /// </summary>
    public string CalcPaywallSig(string key, string sig)
    {
      IAsyncResult asyncResult = Begin_CalcPaywallSig(null, null, key, sig);
      return End_CalcPaywallSig(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. On failure the callback gets null and the exception.
    /// </summary>
    public void CalcPaywallSig(string key, string sig, Action<string, Exception> resultCallback)
    {
      var callbacked = false;
      global::IapRpc.CalcPaywallSig_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers before sending, as in the other callback forms.
          replayer_.RegisterReplayHandler(resultCallback, typeof(global::IapRpc.CalcPaywallSig_result));
        }

        Begin_CalcPaywallSig(
          delegate(IAsyncResult ar)
          {
            try
            {
              // A thrown reply error leaves result null, so null is reported below.
              result = End_CalcPaywallSig(ar);
              callbacked = true;
            } catch (Exception ex)
            {
              resultException = ex;
            }

            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(global::IapRpc.CalcPaywallSig_result),
                result, false, resultException);
            }

            // Marks delivery so the check after the try block does not call back a second time.
            callbacked = true;
            resultCallback(result == null ? default(string) : result.Success, resultException);
          }, null, key, sig);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Calls back only when sending failed before the delegate delivered.
      if (resultException == null || callbacked)
      {
        return;
      }

      resultCallback(result == null ? default(string) : result.Success, resultException);
    }
    /// <summary>
    /// Writes key as field 1 and sig as field 2. Each is left out when null, and the server then
    /// sees that argument as null.
    /// </summary>
    public IAsyncResult send_CalcPaywallSig(AsyncCallback callback, object state, string key, string sig)
    {
      oprot_.WriteMessageBegin(new TMessage("CalcPaywallSig", TMessageType.Call, seqid_));
      CalcPaywallSig_args args = new CalcPaywallSig_args();
      args.Key = key;
      args.Sig = sig;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as the other recv_ methods; only the result type and error text differ.
    /// </summary>
    public global::IapRpc.CalcPaywallSig_result recv_CalcPaywallSig()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      global::IapRpc.CalcPaywallSig_result result = new global::IapRpc.CalcPaywallSig_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "CalcPaywallSig failed: unknown result");
    }

    /// <summary>
    /// Begins a QueryThirdPartyIap call; pass the handle to End_QueryThirdPartyIap.
    /// </summary>
    public IAsyncResult Begin_QueryThirdPartyIap(AsyncCallback callback, object state, long tid)
    {
      return send_QueryThirdPartyIap(callback, state, tid);
    }
    /// <summary>
    /// Finishes the flush, then reads the reply; a null handle gives null without reading.
    /// </summary>
    public global::IapRpc.QueryThirdPartyIap_result End_QueryThirdPartyIap(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return asyncResult == null ? null : recv_QueryThirdPartyIap();
    }

    /// <summary>
    /// Blocking form: returns the decoded ShopResult or throws.
    /// </summary>
    public ShopResult QueryThirdPartyIap(long tid)
    {
      IAsyncResult asyncResult = Begin_QueryThirdPartyIap(null, null, tid);
      return End_QueryThirdPartyIap(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. On failure the callback gets default(ShopResult) and the exception.
    /// </summary>
    public void QueryThirdPartyIap(long tid, Action<ShopResult, Exception> resultCallback)
    {
      var callbacked = false;
      global::IapRpc.QueryThirdPartyIap_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers before sending, as in the other callback forms.
          replayer_.RegisterReplayHandler(resultCallback, typeof(global::IapRpc.QueryThirdPartyIap_result));
        }

        Begin_QueryThirdPartyIap(
          delegate(IAsyncResult ar)
          {
            try
            {
              // A thrown reply error leaves result null.
              result = End_QueryThirdPartyIap(ar);
              callbacked = true;
            } catch (Exception ex)
            {
              resultException = ex;
            }

            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(global::IapRpc.QueryThirdPartyIap_result),
                result, false, resultException);
            }

            // Marks delivery before calling back, so no second call happens after the try block.
            callbacked = true;
            resultCallback(result == null ? default(ShopResult) : result.Success, resultException);
          }, null, tid);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Calls back only when sending failed before the delegate delivered.
      if (resultException == null || callbacked)
      {
        return;
      }

      resultCallback(result == null ? default(ShopResult) : result.Success, resultException);
    }
    /// <summary>
    /// Writes tid as field 1. It is a long, so it is always sent, 0 included.
    /// </summary>
    public IAsyncResult send_QueryThirdPartyIap(AsyncCallback callback, object state, long tid)
    {
      oprot_.WriteMessageBegin(new TMessage("QueryThirdPartyIap", TMessageType.Call, seqid_));
      QueryThirdPartyIap_args args = new QueryThirdPartyIap_args();
      args.Tid = tid;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as the other recv_ methods.
    /// </summary>
    public global::IapRpc.QueryThirdPartyIap_result recv_QueryThirdPartyIap()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      global::IapRpc.QueryThirdPartyIap_result result = new global::IapRpc.QueryThirdPartyIap_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "QueryThirdPartyIap failed: unknown result");
    }

    /// <summary>
    /// Begins an IssueIapMaterial call; pass the handle to End_IssueIapMaterial.
    /// </summary>
    public IAsyncResult Begin_IssueIapMaterial(AsyncCallback callback, object state, string marketCode, int productId, string marketProductId)
    {
      return send_IssueIapMaterial(callback, state, marketCode, productId, marketProductId);
    }
    /// <summary>
    /// Finishes the flush, then reads the reply; a null handle gives null without reading.
    /// </summary>
    public global::IapRpc.IssueIapMaterial_result End_IssueIapMaterial(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return asyncResult == null ? null : recv_IssueIapMaterial();
    }

    /// <summary>
    /// Blocking form: returns the decoded IapMaterial or throws.
    /// </summary>
    public IapMaterial IssueIapMaterial(string marketCode, int productId, string marketProductId)
    {
      IAsyncResult asyncResult = Begin_IssueIapMaterial(null, null, marketCode, productId, marketProductId);
      return End_IssueIapMaterial(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. On failure the callback gets default(IapMaterial) and the exception.
    /// </summary>
    public void IssueIapMaterial(string marketCode, int productId, string marketProductId, Action<IapMaterial, Exception> resultCallback)
    {
      var callbacked = false;
      global::IapRpc.IssueIapMaterial_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers before sending, as in the other callback forms.
          replayer_.RegisterReplayHandler(resultCallback, typeof(global::IapRpc.IssueIapMaterial_result));
        }

        Begin_IssueIapMaterial(
          delegate(IAsyncResult ar)
          {
            try
            {
              // A thrown reply error leaves result null.
              result = End_IssueIapMaterial(ar);
              callbacked = true;
            } catch (Exception ex)
            {
              resultException = ex;
            }

            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(global::IapRpc.IssueIapMaterial_result),
                result, false, resultException);
            }

            // Marks delivery before calling back, so no second call happens after the try block.
            callbacked = true;
            resultCallback(result == null ? default(IapMaterial) : result.Success, resultException);
          }, null, marketCode, productId, marketProductId);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Calls back only when sending failed before the delegate delivered.
      if (resultException == null || callbacked)
      {
        return;
      }

      resultCallback(result == null ? default(IapMaterial) : result.Success, resultException);
    }
    /// <summary>
    /// Writes marketCode, productId and marketProductId as fields 1 to 3. These ids differ from the
    /// IssueTransactionID args, where marketCode is field 3. Null strings are left out.
    /// </summary>
    public IAsyncResult send_IssueIapMaterial(AsyncCallback callback, object state, string marketCode, int productId, string marketProductId)
    {
      oprot_.WriteMessageBegin(new TMessage("IssueIapMaterial", TMessageType.Call, seqid_));
      IssueIapMaterial_args args = new IssueIapMaterial_args();
      args.MarketCode = marketCode;
      args.ProductId = productId;
      args.MarketProductId = marketProductId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as the other recv_ methods.
    /// </summary>
    public global::IapRpc.IssueIapMaterial_result recv_IssueIapMaterial()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      global::IapRpc.IssueIapMaterial_result result = new global::IapRpc.IssueIapMaterial_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "IssueIapMaterial failed: unknown result");
    }

    /// <summary>
    /// Begins an IssueIapMaterialEx call; pass the handle to End_IssueIapMaterialEx.
    /// </summary>
    public IAsyncResult Begin_IssueIapMaterialEx(AsyncCallback callback, object state, string marketCode, int productId, string marketProductId, string authToken)
    {
      return send_IssueIapMaterialEx(callback, state, marketCode, productId, marketProductId, authToken);
    }
    /// <summary>
    /// Finishes the flush, then reads the reply; a null handle gives null without reading.
    /// </summary>
    public global::IapRpc.IssueIapMaterialEx_result End_IssueIapMaterialEx(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return asyncResult == null ? null : recv_IssueIapMaterialEx();
    }

    /// <summary>
    /// Blocking form: returns the decoded IapMaterial or throws.
    /// </summary>
    public IapMaterial IssueIapMaterialEx(string marketCode, int productId, string marketProductId, string authToken)
    {
      IAsyncResult asyncResult = Begin_IssueIapMaterialEx(null, null, marketCode, productId, marketProductId, authToken);
      return End_IssueIapMaterialEx(asyncResult).Success;
    }

    /// <summary>
    /// Callback form with an extra authToken. On failure the callback gets default(IapMaterial) and
    /// the exception.
    /// </summary>
    public void IssueIapMaterialEx(string marketCode, int productId, string marketProductId, string authToken, Action<IapMaterial, Exception> resultCallback)
    {
      var callbacked = false;
      global::IapRpc.IssueIapMaterialEx_result result = null;
      Exception resultException = null;
      try
      {
        if (replayer_ != null)
        {
          // Registers before sending, as in the other callback forms.
          replayer_.RegisterReplayHandler(resultCallback, typeof(global::IapRpc.IssueIapMaterialEx_result));
        }

        Begin_IssueIapMaterialEx(
          delegate(IAsyncResult ar)
          {
            try
            {
              // A thrown reply error leaves result null.
              result = End_IssueIapMaterialEx(ar);
              callbacked = true;
            } catch (Exception ex)
            {
              resultException = ex;
            }

            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(global::IapRpc.IssueIapMaterialEx_result),
                result, false, resultException);
            }

            // Marks delivery before calling back, so no second call happens after the try block.
            callbacked = true;
            resultCallback(result == null ? default(IapMaterial) : result.Success, resultException);
          }, null, marketCode, productId, marketProductId, authToken);
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      // Calls back only when sending failed before the delegate delivered.
      if (resultException == null || callbacked)
      {
        return;
      }

      resultCallback(result == null ? default(IapMaterial) : result.Success, resultException);
    }
    /// <summary>
    /// Writes the three IssueIapMaterial fields with the same ids, plus authToken as field 4. A
    /// null token is left out.
    /// </summary>
    public IAsyncResult send_IssueIapMaterialEx(AsyncCallback callback, object state, string marketCode, int productId, string marketProductId, string authToken)
    {
      oprot_.WriteMessageBegin(new TMessage("IssueIapMaterialEx", TMessageType.Call, seqid_));
      IssueIapMaterialEx_args args = new IssueIapMaterialEx_args();
      args.MarketCode = marketCode;
      args.ProductId = productId;
      args.MarketProductId = marketProductId;
      args.AuthToken = authToken;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as the other recv_ methods.
    /// </summary>
    public global::IapRpc.IssueIapMaterialEx_result recv_IssueIapMaterialEx()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      global::IapRpc.IssueIapMaterialEx_result result = new global::IapRpc.IssueIapMaterialEx_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "IssueIapMaterialEx failed: unknown result");
    }

  }
  /// <summary>
  /// Server side. It maps each method name to a handler, and each handler decodes the args, calls
  /// the Iface implementation and writes a Reply with the caller's sequence id.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// Registers all six handlers under the same names the Client writes in its send_ methods. Any
    /// other name is answered with UnknownMethod. The hook is optional and gets each decoded args
    /// struct.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["IssueTransactionID"] = IssueTransactionID_Process;
      processMap_["ConfirmTransaction"] = ConfirmTransaction_Process;
      processMap_["CalcPaywallSig"] = CalcPaywallSig_Process;
      processMap_["QueryThirdPartyIap"] = QueryThirdPartyIap_Process;
      processMap_["IssueIapMaterial"] = IssueIapMaterial_Process;
      processMap_["IssueIapMaterialEx"] = IssueIapMaterialEx_Process;
    }

    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    private Iface iface_;
    private IPacketRecorder ihook_;
    /// <summary>
    /// Keyed by message name with the default string comparer, so lookups are exact and
    /// case-sensitive.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles one incoming message. Returns true when the message was dispatched or answered as
    /// unknown, and false only when an IOException is thrown while reading or replying. Any other
    /// exception leaves this method without a reply being written.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot)
    {
      try
      {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // On a miss TryGetValue leaves fn null, which sends control down the unknown-method path.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unknown call's argument struct must still be read past, so the next message starts
          // at the right place in the input stream.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // Echoes the incoming name and sequence id; the client's recv_ turns this message into
          // the TApplicationException it throws.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        // The handler reads the rest of the message and writes and flushes its own reply.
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
    /// consumed even if the handler fails. The hook is called inside the try, so a Hwal2Exception
    /// from the hook is sent back as Ex just like one from the handler.
    /// </summary>
    public void IssueTransactionID_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      IssueTransactionID_args args = new IssueTransactionID_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      IssueTransactionID_result result = new IssueTransactionID_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Assigning Success flags it, so the reply carries field 1 even when the answer is 0.
        result.Success = iface_.IssueTransactionID(args.AccountId, args.PlayerId, args.MarketCode, args.ProductId, args.MarketProductId);
      } catch (Hwal2Exception ex) {
        // Success was never assigned on this path, so Write sends only field 2.
        result.Ex = ex;
      }
      // Uses the request's seqid; the flush sends the reply before Process returns.
      oprot.WriteMessageBegin(new TMessage("IssueTransactionID", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as IssueTransactionID_Process, with one Receipt argument.
    /// </summary>
    public void ConfirmTransaction_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      ConfirmTransaction_args args = new ConfirmTransaction_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ConfirmTransaction_result result = new ConfirmTransaction_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null ShopResult from the handler is flagged but not written. The client then sees
        // neither field and raises MissingResult.
        result.Success = iface_.ConfirmTransaction(args.Receipt);
      } catch (Hwal2Exception ex) {
        // Only Hwal2Exception becomes a reply; any other exception escapes without one.
        result.Ex = ex;
      }
      // Reply carries the caller's seqid and is flushed at once.
      oprot.WriteMessageBegin(new TMessage("ConfirmTransaction", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as IssueTransactionID_Process, with two string arguments that may arrive as null.
    /// </summary>
    public void CalcPaywallSig_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      CalcPaywallSig_args args = new CalcPaywallSig_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CalcPaywallSig_result result = new CalcPaywallSig_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null string answer is flagged but not written, so the client raises MissingResult.
        result.Success = iface_.CalcPaywallSig(args.Key, args.Sig);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("CalcPaywallSig", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as IssueTransactionID_Process, with one long argument.
    /// </summary>
    public void QueryThirdPartyIap_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      QueryThirdPartyIap_args args = new QueryThirdPartyIap_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      QueryThirdPartyIap_result result = new QueryThirdPartyIap_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null ShopResult here also reaches the client as MissingResult.
        result.Success = iface_.QueryThirdPartyIap(args.Tid);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("QueryThirdPartyIap", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as IssueTransactionID_Process, with three arguments.
    /// </summary>
    public void IssueIapMaterial_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      IssueIapMaterial_args args = new IssueIapMaterial_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      IssueIapMaterial_result result = new IssueIapMaterial_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null IapMaterial here also reaches the client as MissingResult.
        result.Success = iface_.IssueIapMaterial(args.MarketCode, args.ProductId, args.MarketProductId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("IssueIapMaterial", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as IssueIapMaterial_Process, plus the authToken argument.
    /// </summary>
    public void IssueIapMaterialEx_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      IssueIapMaterialEx_args args = new IssueIapMaterialEx_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      IssueIapMaterialEx_result result = new IssueIapMaterialEx_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null IapMaterial here also reaches the client as MissingResult.
        result.Success = iface_.IssueIapMaterialEx(args.MarketCode, args.ProductId, args.MarketProductId, args.AuthToken);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("IssueIapMaterialEx", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  /// <summary>
  /// Argument struct for IssueTransactionID with field ids 1 to 5. Both
  /// Client.send_IssueTransactionID and the processor use it, so these ids and types define the
  /// wire format for this call.
  /// </summary>
  [Serializable]
  public class IssueTransactionID_args : TBase
  {
    /// <summary>
    /// Backing fields hold the values; presence is tracked separately in __isset.
    /// </summary>
    private long _accountId;
    private long _playerId;
    private string _marketCode;
    private int _productId;
    private string _marketProductId;

    /// <summary>
    /// Each setter flags its field as present. Write checks only these flags, plus null for
    /// strings, so assigning 0 still sends the field while never assigning it leaves it out.
    /// </summary>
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

    public string MarketCode
    {
      get
      {
        return _marketCode;
      }
      set
      {
        __isset.marketCode = true;
        this._marketCode = value;
      }
    }

    public int ProductId
    {
      get
      {
        return _productId;
      }
      set
      {
        __isset.productId = true;
        this._productId = value;
      }
    }

    public string MarketProductId
    {
      get
      {
        return _marketProductId;
      }
      set
      {
        __isset.marketProductId = true;
        this._marketProductId = value;
      }
    }


    /// <summary>
    /// Public and mutable: clearing a flag after assignment stops the field from being written but
    /// keeps the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool accountId;
      public bool playerId;
      public bool marketCode;
      public bool productId;
      public bool marketProductId;
    }

    /// <summary>
    /// Reads fields until the Stop marker. A known id is accepted only with its expected type; a
    /// wrong type or unknown id is skipped. Fields that are not seen keep their defaults and unset
    /// flags. Example: a stream holding only id 1 as I64 7 leaves AccountId 7, PlayerId 0 and
    /// __isset.playerId false.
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
              MarketCode = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ProductId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              MarketProductId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, skipped ones included, to keep the protocol's field state
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the fields in id order, reusing one TField object for each. Value fields need only
    /// their flag; string fields are also skipped when null. The Stop marker ends the struct for
    /// the reader's loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IssueTransactionID_args");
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
      if (MarketCode != null && __isset.marketCode) {
        field.Name = "marketCode";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MarketCode);
        oprot.WriteFieldEnd();
      }
      if (__isset.productId) {
        field.Name = "productId";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ProductId);
        oprot.WriteFieldEnd();
      }
      if (MarketProductId != null && __isset.marketProductId) {
        field.Name = "marketProductId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MarketProductId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
  /// <summary>
  /// Reply struct for IssueTransactionID: id 1 holds the long answer and id 2 the Hwal2Exception.
  /// Through IPacketResponseGetter it also exposes the answer as a boxed object.
  /// </summary>
  [Serializable]
  public class IssueTransactionID_result : TBase, IPacketResponseGetter
  {
    private long _success;
    private global::Hwal2Exception _ex;

    public long Success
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

    public global::Hwal2Exception Ex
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
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Returns a boxed 0, the same default the callback wrapper reports when no result arrived.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(long);
    }

    /// <summary>
    /// Returns the stored value without checking __isset.success, so an unset answer reads as 0.
    /// </summary>
    public object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// Field 2 builds a new Hwal2Exception, which reads its own fields from the stream; setting Ex
    /// also flags it.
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
            if (field.Type == TType.I64) {
              Success = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new global::Hwal2Exception();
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
    /// Writes at most one field: Success when flagged, otherwise Ex when flagged and not null. If
    /// both are flagged only Success goes out; if neither is, the struct is empty and the client's
    /// recv_ raises MissingResult.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IssueTransactionID_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (__isset.success)
      {
        field.Name = "Success";
        field.Type = TType.I64;
        field.ID = 1;

        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Success);
        oprot.WriteFieldEnd();
      }
      else if (__isset.ex && this.Ex != null)
      {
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
  /// Argument struct for ConfirmTransaction with a single field, id 1, holding a nested Receipt
  /// struct that reads and writes itself.
  /// </summary>
  [Serializable]
  public class ConfirmTransaction_args : TBase
  {
    private Receipt _receipt;

    public Receipt Receipt
    {
      get
      {
        return _receipt;
      }
      set
      {
        __isset.receipt = true;
        this._receipt = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool receipt;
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
              // Creates a new Receipt for each field 1 it meets, so if the field repeats, the last
              // one is kept.
              Receipt = new Receipt();
              Receipt.Read(iprot);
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
      TStruct struc = new TStruct("ConfirmTransaction_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null Receipt is left out even when flagged; the server then decodes no field 1 and
      // passes null to ConfirmTransaction.
      if (Receipt != null && __isset.receipt) {
        field.Name = "receipt";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Receipt.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
  /// <summary>
  /// Reply struct for ConfirmTransaction: id 1 holds a nested ShopResult and id 2 the
  /// Hwal2Exception.
  /// </summary>
  [Serializable]
  public class ConfirmTransaction_result : TBase, IPacketResponseGetter
  {
    private ShopResult _success;
    private global::Hwal2Exception _ex;

    public ShopResult Success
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

    public global::Hwal2Exception Ex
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
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Returns default(ShopResult), the same value the callback wrapper reports when no result
    /// arrived.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(ShopResult);
    }

    /// <summary>
    /// Returns the stored reference whether or not the flag is set.
    /// </summary>
    public object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// Each struct field builds a new object and lets it read itself; mismatched types and unknown
    /// ids are skipped.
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
            if (field.Type == TType.Struct) {
              Success = new ShopResult();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new global::Hwal2Exception();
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
      TStruct struc = new TStruct("ConfirmTransaction_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Unlike the long result, the success branch also checks for null. A flagged null Success
      // writes no field, and because the else-if is then skipped, an Ex set alongside it is not
      // written either.
      if (__isset.success)
      {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;

          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      else if (__isset.ex && this.Ex != null)
      {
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
  /// Argument struct for CalcPaywallSig: key is id 1 and sig is id 2, both strings.
  /// </summary>
  [Serializable]
  public class CalcPaywallSig_args : TBase
  {
    private string _key;
    private string _sig;

    public string Key
    {
      get
      {
        return _key;
      }
      set
      {
        __isset.key = true;
        this._key = value;
      }
    }

    public string Sig
    {
      get
      {
        return _sig;
      }
      set
      {
        __isset.sig = true;
        this._sig = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool key;
      public bool sig;
    }

    /// <summary>
    /// Accepts only string-typed ids 1 and 2; anything else is skipped, and a missing argument
    /// stays null and unflagged.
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
            if (field.Type == TType.String) {
              Key = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Sig = iprot.ReadString();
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
    /// A null string is left out even when flagged. An empty string is not null, so it is still
    /// written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CalcPaywallSig_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Key != null && __isset.key) {
        field.Name = "key";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Key);
        oprot.WriteFieldEnd();
      }
      if (Sig != null && __isset.sig) {
        field.Name = "sig";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Sig);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
  /// <summary>
  /// Reply struct for CalcPaywallSig: id 1 holds the string answer and id 2 the Hwal2Exception.
  /// </summary>
  [Serializable]
  public class CalcPaywallSig_result : TBase, IPacketResponseGetter
  {
    private string _success;
    private global::Hwal2Exception _ex;

    public string Success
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

    public global::Hwal2Exception Ex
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
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Returns null, the default for a string answer.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(string);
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
            if (field.Type == TType.String) {
              Success = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new global::Hwal2Exception();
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
    /// A flagged null answer writes nothing. The client's recv_ then finds neither flag set and
    /// raises MissingResult rather than returning null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CalcPaywallSig_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (__isset.success)
      {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.String;
          field.ID = 1;

          oprot.WriteFieldBegin(field);
          oprot.WriteString(Success);
          oprot.WriteFieldEnd();
        }
      }
      else if (__isset.ex && this.Ex != null)
      {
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
  /// Argument struct for QueryThirdPartyIap with a single I64 field, tid, at id 1.
  /// </summary>
  [Serializable]
  public class QueryThirdPartyIap_args : TBase
  {
    private long _tid;

    public long Tid
    {
      get
      {
        return _tid;
      }
      set
      {
        __isset.tid = true;
        this._tid = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool tid;
    }

    /// <summary>
    /// Only an I64 at id 1 sets Tid; otherwise it stays 0 and unflagged.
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
            if (field.Type == TType.I64) {
              Tid = iprot.ReadI64();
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
      TStruct struc = new TStruct("QueryThirdPartyIap_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Being a value type, tid is written whenever it was assigned, 0 included.
      if (__isset.tid) {
        field.Name = "tid";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Tid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
  /// <summary>
  /// Reply struct for QueryThirdPartyIap, shaped like ConfirmTransaction_result: a ShopResult at id
  /// 1 and a Hwal2Exception at id 2.
  /// </summary>
  [Serializable]
  public class QueryThirdPartyIap_result : TBase, IPacketResponseGetter
  {
    private ShopResult _success;
    private global::Hwal2Exception _ex;

    public ShopResult Success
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

    public global::Hwal2Exception Ex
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
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return default(ShopResult);
    }

    public object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// Decodes the nested ShopResult or Hwal2Exception by creating each one and letting it read
    /// itself.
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
            if (field.Type == TType.Struct) {
              Success = new ShopResult();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new global::Hwal2Exception();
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
      TStruct struc = new TStruct("QueryThirdPartyIap_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // A flagged null Success writes no field and also blocks the Ex branch, so the struct goes
      // out empty.
      if (__isset.success)
      {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;

          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      else if (__isset.ex && this.Ex != null)
      {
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
  /// Argument struct for IssueIapMaterial: marketCode is id 1, productId id 2 and marketProductId
  /// id 3. The numbering differs from IssueTransactionID_args, so the two structs are not
  /// interchangeable on the wire.
  /// </summary>
  [Serializable]
  public class IssueIapMaterial_args : TBase
  {
    private string _marketCode;
    private int _productId;
    private string _marketProductId;

    public string MarketCode
    {
      get
      {
        return _marketCode;
      }
      set
      {
        __isset.marketCode = true;
        this._marketCode = value;
      }
    }

    public int ProductId
    {
      get
      {
        return _productId;
      }
      set
      {
        __isset.productId = true;
        this._productId = value;
      }
    }

    public string MarketProductId
    {
      get
      {
        return _marketProductId;
      }
      set
      {
        __isset.marketProductId = true;
        this._marketProductId = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool marketCode;
      public bool productId;
      public bool marketProductId;
    }

    /// <summary>
    /// Type checks per id are string, I32 and string; a field sent with another type is skipped.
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
            if (field.Type == TType.String) {
              MarketCode = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ProductId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              MarketProductId = iprot.ReadString();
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
    /// productId, an int, is written whenever assigned; the two strings are left out when null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IssueIapMaterial_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (MarketCode != null && __isset.marketCode) {
        field.Name = "marketCode";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MarketCode);
        oprot.WriteFieldEnd();
      }
      if (__isset.productId) {
        field.Name = "productId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ProductId);
        oprot.WriteFieldEnd();
      }
      if (MarketProductId != null && __isset.marketProductId) {
        field.Name = "marketProductId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MarketProductId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
  /// <summary>
  /// Reply struct for IssueIapMaterial: id 1 holds a nested IapMaterial and id 2 the
  /// Hwal2Exception.
  /// </summary>
  [Serializable]
  public class IssueIapMaterial_result : TBase, IPacketResponseGetter
  {
    private IapMaterial _success;
    private global::Hwal2Exception _ex;

    public IapMaterial Success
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

    public global::Hwal2Exception Ex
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
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    /// <summary>
    /// Returns default(IapMaterial), the value the callback wrapper reports when no result arrived.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(IapMaterial);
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
              Success = new IapMaterial();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new global::Hwal2Exception();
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
    /// Same rule as the other struct-valued results: a flagged null Success writes nothing and
    /// blocks Ex.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IssueIapMaterial_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (__isset.success)
      {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;

          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      else if (__isset.ex && this.Ex != null)
      {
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
  /// Argument struct for IssueIapMaterialEx: the same ids 1 to 3 as IssueIapMaterial_args plus
  /// authToken at id 4. A stream written by IssueIapMaterial_args would decode here with AuthToken
  /// unset.
  /// </summary>
  [Serializable]
  public class IssueIapMaterialEx_args : TBase
  {
    private string _marketCode;
    private int _productId;
    private string _marketProductId;
    private string _authToken;

    public string MarketCode
    {
      get
      {
        return _marketCode;
      }
      set
      {
        __isset.marketCode = true;
        this._marketCode = value;
      }
    }

    public int ProductId
    {
      get
      {
        return _productId;
      }
      set
      {
        __isset.productId = true;
        this._productId = value;
      }
    }

    public string MarketProductId
    {
      get
      {
        return _marketProductId;
      }
      set
      {
        __isset.marketProductId = true;
        this._marketProductId = value;
      }
    }

    public string AuthToken
    {
      get
      {
        return _authToken;
      }
      set
      {
        __isset.authToken = true;
        this._authToken = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool marketCode;
      public bool productId;
      public bool marketProductId;
      public bool authToken;
    }

    /// <summary>
    /// Id 4 must be a string to set AuthToken; otherwise it is skipped and the token stays null.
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
            if (field.Type == TType.String) {
              MarketCode = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ProductId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              MarketProductId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              AuthToken = iprot.ReadString();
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
      TStruct struc = new TStruct("IssueIapMaterialEx_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (MarketCode != null && __isset.marketCode) {
        field.Name = "marketCode";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MarketCode);
        oprot.WriteFieldEnd();
      }
      if (__isset.productId) {
        field.Name = "productId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ProductId);
        oprot.WriteFieldEnd();
      }
      if (MarketProductId != null && __isset.marketProductId) {
        field.Name = "marketProductId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MarketProductId);
        oprot.WriteFieldEnd();
      }
      // A null token is left out even when flagged, so the server's handler receives null.
      if (AuthToken != null && __isset.authToken) {
        field.Name = "authToken";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthToken);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }
  /// <summary>
  /// Reply struct for IssueIapMaterialEx, shaped like IssueIapMaterial_result.
  /// </summary>
  [Serializable]
  public class IssueIapMaterialEx_result : TBase, IPacketResponseGetter
  {
    private IapMaterial _success;
    private global::Hwal2Exception _ex;

    public IapMaterial Success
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

    public global::Hwal2Exception Ex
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
    [Serializable]
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public object GetSuccessTypeDefault()
    {
      return default(IapMaterial);
    }

    public object GetSuccess()
    {
      return _success;
    }

    /// <summary>
    /// Decodes the nested IapMaterial or Hwal2Exception by creating each one and letting it read
    /// itself.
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
            if (field.Type == TType.Struct) {
              Success = new IapMaterial();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Ex = new global::Hwal2Exception();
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
    /// A flagged null Success writes nothing and blocks Ex, so the client raises MissingResult.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IssueIapMaterialEx_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (__isset.success)
      {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;

          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      }
      else if (__isset.ex && this.Ex != null)
      {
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
  /// Contract that the processor calls and the Client also implements. An implementation reports a
  /// service error by throwing Hwal2Exception, which reaches the caller as Ex; other exceptions
  /// escape Processor.Process without a reply.
  /// </summary>
  public interface Iface {
    /// <summary>
    /// The answer travels as a long at result id 1. The blocking client form returns it, and the
    /// callback form reports 0 on failure.
    /// </summary>
    long IssueTransactionID(long accountId, long playerId, string marketCode, int productId, string marketProductId);
    /// <summary>
    /// Returning null is not passed through: the reply goes out empty and the client raises
    /// MissingResult.
    /// </summary>
    ShopResult ConfirmTransaction(Receipt receipt);
    /// <summary>
    /// A null string return is not written, so the client raises MissingResult instead of receiving
    /// null.
    /// </summary>
    string CalcPaywallSig(string key, string sig);
    /// <summary>
    /// Same null rule as ConfirmTransaction: returning null reaches the client as MissingResult.
    /// </summary>
    ShopResult QueryThirdPartyIap(long tid);
    /// <summary>
    /// Returning null reaches the client as MissingResult, as with the other struct-valued answers.
    /// </summary>
    IapMaterial IssueIapMaterial(string marketCode, int productId, string marketProductId);
    /// <summary>
    /// Takes the IssueIapMaterial arguments plus authToken, which arrives as null when the client
    /// left it unset or passed null.
    /// </summary>
    IapMaterial IssueIapMaterialEx(string marketCode, int productId, string marketProductId, string authToken);
  }

}
