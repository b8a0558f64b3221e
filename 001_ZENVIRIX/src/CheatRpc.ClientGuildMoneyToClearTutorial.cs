/*
 * Client-side calls for a set of server cheat commands: guild money, item enchant, special items,
 * stat and tutorial clearing, arena counters, character exp, rival ranking and time boxes. Each
 * command follows the same chain. A blocking or callback entry point calls Begin_, which calls
 * send_ to serialise the arguments into oprot_ and start an asynchronous flush. End_ then finishes
 * that flush and calls recv_ to decode the reply from iprot_. The methods share oprot_, iprot_,
 * seqid_, replayer_ and returnHooker_. Because recv_ reads whatever message comes next on iprot_,
 * each send must be followed by its own receive, in the order the requests were sent.
 */
using System;

using UnityEngine;

using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class CheatRpc {
  public partial class Client : IDisposable, Iface {

#region "SendCheatGuildMoney"
    /// <summary>
    /// Writes one SendCheatGuildMoney request onto oprot_: a Call header stamped with seqid_, then
    /// the args struct carrying moneyCount, then the message end. Nothing is pushed to the wire
    /// until BeginFlush, and the returned IAsyncResult belongs to that flush.
    /// </summary>
    public IAsyncResult send_SendCheatGuildMoney(AsyncCallback callback, object state, int moneyCount){
      // seqid_ is read here but not changed, so every request written by this file carries
      // whatever value the field holds at that moment.
      oprot_.WriteMessageBegin(new TMessage("SendCheatGuildMoney", TMessageType.Call, seqid_));
      SendCheatGuildMoney_args args = new SendCheatGuildMoney_args();
      args.MoneyCount = moneyCount;

      // The args struct writes its own field headers and stop marker, so the steps must run in
      // order: header, struct, message end, flush.
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // callback and state are passed to the transport unchanged; with a null callback the caller
      // has to wait for completion through EndFlush.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes the reply to SendCheatGuildMoney from iprot_. It takes the next message without
    /// comparing its name or sequence id to the request, so it must be called exactly once per
    /// send, in send order.
    /// </summary>
    public SendCheatGuildMoney_result recv_SendCheatGuildMoney(){
      TMessage msg = iprot_.ReadMessageBegin();
      // An Exception-typed message carries a TApplicationException in place of the result struct;
      // it is decoded and thrown to the caller.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // ReadMessageEnd runs before the throw so the input protocol is left past this message and
        // the next receive starts at a message boundary.
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatGuildMoney_result result = new SendCheatGuildMoney_result();
      // result.Read fills the struct from the reply body; its __isset flags record which optional
      // fields were actually present.
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A declared service exception arrives inside the result struct rather than as an Exception
      // message. For example, if the server fails the call, __isset.ex is true, result.Ex is
      // thrown, and no result object reaches the caller.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatItemEnchant"
    /// <summary>
    /// Thin alias of send_: the request is built and the flush started on the calling thread, and
    /// only the flush itself completes asynchronously.
    /// </summary>
    public IAsyncResult Begin_SendCheatItemEnchant(AsyncCallback callback, object state, int itemId, int level, int exp){
      return send_SendCheatItemEnchant(callback, state, itemId, level, exp);
    }

    /// <summary>
    /// Completes a SendCheatItemEnchant round trip by waiting for the flush started by Begin_ and
    /// then reading the reply through recv_.
    /// </summary>
    public SendCheatItemEnchant_result End_SendCheatItemEnchant(IAsyncResult asyncResult) {
      // The flush is ended before the null check. For a null asyncResult the method returns null
      // and reads no reply, leaving that reply unread on iprot_.
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      // The reply is read on whichever thread calls End_; in the callback overload, that is the
      // thread running the flush completion.
      return recv_SendCheatItemEnchant();
    }

    /// <summary>
    /// Blocking form: it passes no callback or state, then End_ waits for the flush and reads the
    /// reply. The result struct is discarded, so failures show up only as exceptions thrown by
    /// recv_.
    /// </summary>
    public void SendCheatItemEnchant(int itemId, int level, int exp){
      IAsyncResult asyncResult = Begin_SendCheatItemEnchant(null, null, itemId, level, exp);
      End_SendCheatItemEnchant(asyncResult);
    }

    /// <summary>
    /// Callback form: resultCallback receives null on success or the exception that stopped the
    /// call. The three locals are captured by the completion lambda, and callbacked is how the code
    /// after the try learns whether the lambda already ran.
    /// </summary>
    public void SendCheatItemEnchant(int itemId, int level, int exp, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatItemEnchant_result result = null;
      Exception resultException = null;
      try{
        // The replay handler is registered with the expected result type before the request is
        // written, so it is already in place however quickly the reply comes back.
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatItemEnchant_result));
        }
        // The lambda runs when the flush completes. If the transport completes synchronously, it
        // runs inside this call before Begin_ returns.
        Begin_SendCheatItemEnchant((ar) => {
          // This flag is set before anything that can throw. If an exception escapes the lambda
          // back through Begin_, the outer catch then sees the callback as already delivered and
          // does not report a second time.
          callbacked = true;
          try {
            // End_ both finishes the flush and reads the reply, so transport errors,
            // TApplicationException and the declared server exception all end up in
            // resultException.
            result = End_SendCheatItemEnchant(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          // The hook is told about every completed call, success or failure; result is still null
          // whenever End_ threw.
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatItemEnchant_result), result, true, resultException);
          }
          // Reached once per completion; a null argument tells the caller the command succeeded.
          resultCallback(resultException);

        }, null, itemId, level, exp);
      }
      catch (Exception e) {
        // Catches failures raised while registering or while writing and starting the request. It
        // also catches an exception thrown by resultCallback itself when the lambda ran
        // synchronously; in that case callbacked is true, so the check below does not pass that
        // exception to resultCallback a second time.
        resultException = e;
      }
      // An error is reported from this path only when the completion callback has not run.
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// The method name string in the header must match the server's name for this call. itemId,
    /// level and exp are copied into the args struct, and the struct writes them in its own field
    /// order.
    /// </summary>
    public IAsyncResult send_SendCheatItemEnchant(AsyncCallback callback, object state, int itemId, int level, int exp){
      oprot_.WriteMessageBegin(new TMessage("SendCheatItemEnchant", TMessageType.Call, seqid_));
      SendCheatItemEnchant_args args = new SendCheatItemEnchant_args();
      args.ItemId = itemId;
      args.Level = level;
      args.Exp = exp;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same decoding rules as the other receive methods: a protocol-level exception message is
    /// thrown as TApplicationException, and a set ex field is thrown as the declared exception.
    /// </summary>
    public SendCheatItemEnchant_result recv_SendCheatItemEnchant(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatItemEnchant_result result = new SendCheatItemEnchant_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Only the ex flag is checked, so a reply that sets no fields still returns a non-null
      // result with nothing set.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatSpecialItem"
    /// <summary>
    /// Starts SendCheatSpecialItem with itemId and value; callback and state go straight through to
    /// the transport flush.
    /// </summary>
    public IAsyncResult Begin_SendCheatSpecialItem(AsyncCallback callback, object state, int itemId, int value){
      return send_SendCheatSpecialItem(callback, state, itemId, value);
    }

    /// <summary>
    /// A null asyncResult returns null after the flush end and skips recv_, so no reply is
    /// consumed.
    /// </summary>
    public SendCheatSpecialItem_result End_SendCheatSpecialItem(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatSpecialItem();
    }

    /// <summary>
    /// Blocks until the reply is decoded; server-reported failures are thrown, not returned.
    /// </summary>
    public void SendCheatSpecialItem(int itemId, int value){
      IAsyncResult asyncResult = Begin_SendCheatSpecialItem(null, null, itemId, value);
      End_SendCheatSpecialItem(asyncResult);
    }

    /// <summary>
    /// Same single-report contract as the other callback overloads: resultCallback is called once
    /// per completion with null or the failure, and again from the check below only when the
    /// completion lambda never ran.
    /// </summary>
    public void SendCheatSpecialItem(int itemId, int value, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatSpecialItem_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatSpecialItem_result));
        }
        // Passes null as state; the lambda reads everything it needs from captured locals rather
        // than from ar.AsyncState.
        Begin_SendCheatSpecialItem((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatSpecialItem(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          // The hook receives the result type so it can tell this reply apart from the other
          // commands' replies.
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatSpecialItem_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null, itemId, value);
      }
      catch (Exception e) {
        resultException = e;
      }
      // This covers failures before the lambda ran, such as an exception from the replay handler
      // or from writing the request; BeginFlush never invoking the lambda in that case is what
      // keeps the report single.
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Arguments are copied into a fresh args struct on every call, so no request state is kept
    /// between calls apart from what oprot_ buffers.
    /// </summary>
    public IAsyncResult send_SendCheatSpecialItem(AsyncCallback callback, object state, int itemId, int value){
      oprot_.WriteMessageBegin(new TMessage("SendCheatSpecialItem", TMessageType.Call, seqid_));
      SendCheatSpecialItem_args args = new SendCheatSpecialItem_args();
      args.ItemId = itemId;
      args.Value = value;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// It must follow the flush of the matching send_, because it reads the next message off iprot_
    /// whatever that message is.
    /// </summary>
    public SendCheatSpecialItem_result recv_SendCheatSpecialItem(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatSpecialItem_result result = new SendCheatSpecialItem_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatClearStat"
    /// <summary>
    /// SendCheatClearStat takes no arguments; only the callback and state are passed on.
    /// </summary>
    public IAsyncResult Begin_SendCheatClearStat(AsyncCallback callback, object state){
      return send_SendCheatClearStat(callback, state);
    }

    public SendCheatClearStat_result End_SendCheatClearStat(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatClearStat();
    }

    public void SendCheatClearStat(){
      IAsyncResult asyncResult = Begin_SendCheatClearStat(null, null);
      End_SendCheatClearStat(asyncResult);
    }

    public void SendCheatClearStat(Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatClearStat_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatClearStat_result));
        }
        Begin_SendCheatClearStat((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatClearStat(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatClearStat_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null);
      }
      catch (Exception e) {
        resultException = e;
      }
      // When Begin_ fails before its flush completes, this is the only place the caller hears
      // about the failure.
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// An args struct with no fields is still written; a Thrift call body is always a struct, even
    /// when it is empty.
    /// </summary>
    public IAsyncResult send_SendCheatClearStat(AsyncCallback callback, object state){
      oprot_.WriteMessageBegin(new TMessage("SendCheatClearStat", TMessageType.Call, seqid_));
      SendCheatClearStat_args args = new SendCheatClearStat_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatClearStat_result recv_SendCheatClearStat(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatClearStat_result result = new SendCheatClearStat_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatArenaWinninStreak"
    /// <summary>
    /// Begins SendCheatArenaWinninStreak with a single count argument, which is forwarded
    /// unchanged.
    /// </summary>
    public IAsyncResult Begin_SendCheatArenaWinninStreak(AsyncCallback callback, object state, int count){
      return send_SendCheatArenaWinninStreak(callback, state, count);
    }

    public SendCheatArenaWinninStreak_result End_SendCheatArenaWinninStreak(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatArenaWinninStreak();
    }

    public void SendCheatArenaWinninStreak(int count){
      IAsyncResult asyncResult = Begin_SendCheatArenaWinninStreak(null, null, count);
      End_SendCheatArenaWinninStreak(asyncResult);
    }

    /// <summary>
    /// The replay handler is registered with SendCheatArenaWinninStreak_result as the key type,
    /// which must match the type passed to the hook in the lambda.
    /// </summary>
    public void SendCheatArenaWinninStreak(int count, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatArenaWinninStreak_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatArenaWinninStreak_result));
        }
        Begin_SendCheatArenaWinninStreak((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatArenaWinninStreak(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatArenaWinninStreak_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null, count);
      }
      catch (Exception e) {
        resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// count is written as the only field; the server reads it by field id, not by position.
    /// </summary>
    public IAsyncResult send_SendCheatArenaWinninStreak(AsyncCallback callback, object state, int count){
      oprot_.WriteMessageBegin(new TMessage("SendCheatArenaWinninStreak", TMessageType.Call, seqid_));
      SendCheatArenaWinninStreak_args args = new SendCheatArenaWinninStreak_args();
      args.Count = count;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatArenaWinninStreak_result recv_SendCheatArenaWinninStreak(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatArenaWinninStreak_result result = new SendCheatArenaWinninStreak_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatArenaWinCount"
    /// <summary>
    /// Begins SendCheatArenaWinCount; apart from the method name and result type, it behaves like
    /// the streak call above.
    /// </summary>
    public IAsyncResult Begin_SendCheatArenaWinCount(AsyncCallback callback, object state, int count){
      return send_SendCheatArenaWinCount(callback, state, count);
    }

    public SendCheatArenaWinCount_result End_SendCheatArenaWinCount(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatArenaWinCount();
    }

    public void SendCheatArenaWinCount(int count){
      IAsyncResult asyncResult = Begin_SendCheatArenaWinCount(null, null, count);
      End_SendCheatArenaWinCount(asyncResult);
    }

    /// <summary>
    /// If resultCallback is null, the first attempt to report, whether from the lambda or from the
    /// check at the end, throws a NullReferenceException.
    /// </summary>
    public void SendCheatArenaWinCount(int count, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatArenaWinCount_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatArenaWinCount_result));
        }
        // Any exception raised while building or writing the request escapes Begin_ synchronously
        // and is handled by the catch below.
        Begin_SendCheatArenaWinCount((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatArenaWinCount(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatArenaWinCount_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null, count);
      }
      catch (Exception e) {
        resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    public IAsyncResult send_SendCheatArenaWinCount(AsyncCallback callback, object state, int count){
      oprot_.WriteMessageBegin(new TMessage("SendCheatArenaWinCount", TMessageType.Call, seqid_));
      SendCheatArenaWinCount_args args = new SendCheatArenaWinCount_args();
      args.Count = count;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatArenaWinCount_result recv_SendCheatArenaWinCount(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatArenaWinCount_result result = new SendCheatArenaWinCount_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatCharacterExp"
    /// <summary>
    /// Begins SendCheatCharacterExp with count and returns the IAsyncResult of the flush, not of
    /// the server reply.
    /// </summary>
    public IAsyncResult Begin_SendCheatCharacterExp(AsyncCallback callback, object state, int count){
      return send_SendCheatCharacterExp(callback, state, count);
    }

    public SendCheatCharacterExp_result End_SendCheatCharacterExp(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatCharacterExp();
    }

    public void SendCheatCharacterExp(int count){
      IAsyncResult asyncResult = Begin_SendCheatCharacterExp(null, null, count);
      End_SendCheatCharacterExp(asyncResult);
    }

    public void SendCheatCharacterExp(int count, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatCharacterExp_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatCharacterExp_result));
        }
        // The request is fully written before the flush starts, so the lambda only ever sees a
        // finished write followed by a reply read.
        Begin_SendCheatCharacterExp((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatCharacterExp(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatCharacterExp_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null, count);
      }
      catch (Exception e) {
        resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    public IAsyncResult send_SendCheatCharacterExp(AsyncCallback callback, object state, int count){
      oprot_.WriteMessageBegin(new TMessage("SendCheatCharacterExp", TMessageType.Call, seqid_));
      SendCheatCharacterExp_args args = new SendCheatCharacterExp_args();
      args.Count = count;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatCharacterExp_result recv_SendCheatCharacterExp(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatCharacterExp_result result = new SendCheatCharacterExp_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatArenaToken"
    /// <summary>
    /// Begins SendCheatArenaToken; count travels unchanged from here to the args struct in send_.
    /// </summary>
    public IAsyncResult Begin_SendCheatArenaToken(AsyncCallback callback, object state, int count){
      return send_SendCheatArenaToken(callback, state, count);
    }

    public SendCheatArenaToken_result End_SendCheatArenaToken(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatArenaToken();
    }

    /// <summary>
    /// Blocks the calling thread through both the flush and the reply read; use the callback
    /// overload to avoid that.
    /// </summary>
    public void SendCheatArenaToken(int count){
      IAsyncResult asyncResult = Begin_SendCheatArenaToken(null, null, count);
      End_SendCheatArenaToken(asyncResult);
    }

    public void SendCheatArenaToken(int count, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatArenaToken_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatArenaToken_result));
        }
        Begin_SendCheatArenaToken((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatArenaToken(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatArenaToken_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null, count);
      }
      catch (Exception e) {
        resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    public IAsyncResult send_SendCheatArenaToken(AsyncCallback callback, object state, int count){
      oprot_.WriteMessageBegin(new TMessage("SendCheatArenaToken", TMessageType.Call, seqid_));
      SendCheatArenaToken_args args = new SendCheatArenaToken_args();
      args.Count = count;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatArenaToken_result recv_SendCheatArenaToken(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatArenaToken_result result = new SendCheatArenaToken_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatArenaTotalPoint"
    /// <summary>
    /// Begins SendCheatArenaTotalPoint; the argument is named point rather than count but is
    /// handled the same way.
    /// </summary>
    public IAsyncResult Begin_SendCheatArenaTotalPoint(AsyncCallback callback, object state, int point){
      return send_SendCheatArenaTotalPoint(callback, state, point);
    }

    public SendCheatArenaTotalPoint_result End_SendCheatArenaTotalPoint(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatArenaTotalPoint();
    }

    public void SendCheatArenaTotalPoint(int point){
      IAsyncResult asyncResult = Begin_SendCheatArenaTotalPoint(null, null, point);
      End_SendCheatArenaTotalPoint(asyncResult);
    }

    public void SendCheatArenaTotalPoint(int point, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatArenaTotalPoint_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatArenaTotalPoint_result));
        }
        // result is assigned inside the lambda and passed to the hook; it remains null when End_
        // throws.
        Begin_SendCheatArenaTotalPoint((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatArenaTotalPoint(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatArenaTotalPoint_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null, point);
      }
      catch (Exception e) {
        resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    public IAsyncResult send_SendCheatArenaTotalPoint(AsyncCallback callback, object state, int point){
      oprot_.WriteMessageBegin(new TMessage("SendCheatArenaTotalPoint", TMessageType.Call, seqid_));
      SendCheatArenaTotalPoint_args args = new SendCheatArenaTotalPoint_args();
      args.Point = point;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatArenaTotalPoint_result recv_SendCheatArenaTotalPoint(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatArenaTotalPoint_result result = new SendCheatArenaTotalPoint_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatRivalRankingResult"
    /// <summary>
    /// Begins SendCheatRivalRankingResult with a single rank value.
    /// </summary>
    public IAsyncResult Begin_SendCheatRivalRankingResult(AsyncCallback callback, object state, int rank){
      return send_SendCheatRivalRankingResult(callback, state, rank);
    }

    public SendCheatRivalRankingResult_result End_SendCheatRivalRankingResult(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatRivalRankingResult();
    }

    public void SendCheatRivalRankingResult(int rank){
      IAsyncResult asyncResult = Begin_SendCheatRivalRankingResult(null, null, rank);
      End_SendCheatRivalRankingResult(asyncResult);
    }

    public void SendCheatRivalRankingResult(int rank, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatRivalRankingResult_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatRivalRankingResult_result));
        }
        Begin_SendCheatRivalRankingResult((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatRivalRankingResult(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatRivalRankingResult_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null, rank);
      }
      catch (Exception e) {
        resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// rank is the only field written; the header still carries the method name and seqid_ like
    /// every other request.
    /// </summary>
    public IAsyncResult send_SendCheatRivalRankingResult(AsyncCallback callback, object state, int rank){
      oprot_.WriteMessageBegin(new TMessage("SendCheatRivalRankingResult", TMessageType.Call, seqid_));
      SendCheatRivalRankingResult_args args = new SendCheatRivalRankingResult_args();
      args.Rank = rank;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatRivalRankingResult_result recv_SendCheatRivalRankingResult(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatRivalRankingResult_result result = new SendCheatRivalRankingResult_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatTimeBoxCount"
    /// <summary>
    /// Begins SendCheatTimeBoxCount with two arguments, arena and star, which are forwarded in that
    /// order.
    /// </summary>
    public IAsyncResult Begin_SendCheatTimeBoxCount(AsyncCallback callback, object state, int arena, int star){
      return send_SendCheatTimeBoxCount(callback, state, arena, star);
    }

    public SendCheatTimeBoxCount_result End_SendCheatTimeBoxCount(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatTimeBoxCount();
    }

    public void SendCheatTimeBoxCount(int arena, int star){
      IAsyncResult asyncResult = Begin_SendCheatTimeBoxCount(null, null, arena, star);
      End_SendCheatTimeBoxCount(asyncResult);
    }

    public void SendCheatTimeBoxCount(int arena, int star, Action<Exception> resultCallback){
      bool callbacked = false;
      SendCheatTimeBoxCount_result result = null;
      Exception resultException = null;
      try{
        if(replayer_ != null){
          replayer_.RegisterReplayHandler(resultCallback, typeof(SendCheatTimeBoxCount_result));
        }
        Begin_SendCheatTimeBoxCount((ar) => {
          callbacked = true;
          try {
            result = End_SendCheatTimeBoxCount(ar);
          }
          catch (Exception e) {
            resultException = e;
          }
          if(returnHooker_ != null){
            returnHooker_.OnRecvResponseHooked(typeof(SendCheatTimeBoxCount_result), result, true, resultException);
          }
          resultCallback(resultException);

        }, null, arena, star);
      }
      catch (Exception e) {
        resultException = e;
      }
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Both arguments are set on the args struct before it is written; a field left unset would not
    /// be marked as set in the struct.
    /// </summary>
    public IAsyncResult send_SendCheatTimeBoxCount(AsyncCallback callback, object state, int arena, int star){
      oprot_.WriteMessageBegin(new TMessage("SendCheatTimeBoxCount", TMessageType.Call, seqid_));
      SendCheatTimeBoxCount_args args = new SendCheatTimeBoxCount_args();
      args.Arena = arena;
      args.Star = star;

      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SendCheatTimeBoxCount_result recv_SendCheatTimeBoxCount(){
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SendCheatTimeBoxCount_result result = new SendCheatTimeBoxCount_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

#endregion

#region "SendCheatClearTutorial"
    /// <summary>
    /// Begins SendCheatClearTutorial, which, like SendCheatClearStat, sends an empty args struct.
    /// </summary>
    public IAsyncResult Begin_SendCheatClearTutorial(AsyncCallback callback, object state){
      return send_SendCheatClearTutorial(callback, state);
    }

    /// <summary>
    /// Completes the tutorial-clearing call; a server-reported failure is thrown from recv_, and a
    /// null asyncResult returns null without reading a reply.
    /// </summary>
    public SendCheatClearTutorial_result End_SendCheatClearTutorial(IAsyncResult asyncResult) {
      oprot_.Transport.EndFlush(asyncResult);
      if(asyncResult == null) return null;
      return recv_SendCheatClearTutorial();
    }

    /// <summary>
    /// Blocking form with no arguments: it writes the request, waits for the flush, then reads and
    /// discards the reply.
    /// </summary>
    public void SendCheatClearTutorial(){
      IAsyncResult asyncResult = Begin_SendCheatClearTutorial(null, null);
      End_SendCheatClearTutorial(asyncResult);
    }
#endregion

  }
}
