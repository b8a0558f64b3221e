/*
 * Carries a set of cheat commands over Thrift in both directions. The Client half writes a call,
 * flushes it asynchronously and later reads the reply. The Processor half reads incoming calls,
 * looks up a handler by method name, runs it against a CheatRpc.Iface implementation and writes
 * back a reply. On the client, each command follows the same chain: the callback overload calls
 * Begin_, which calls send_ to write the message and start the flush. The completion lambda then
 * calls End_, which finishes the flush and calls recv_ to read the reply and raise any error. All
 * commands share oprot_, iprot_ and seqid_, and the optional replayer_, returnHooker_ and ihook_
 * observe traffic without changing it.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class CheatRpc {
  public partial class Client : IDisposable, CheatRpc.Iface {
    /// <summary>
    /// Callback form: resultCallback gets null on success, or the exception from sending or from
    /// reading the reply. Unlike the overloads below, a begin failure is kept in its own variable,
    /// beginException, so an error caught inside the completion lambda never reaches the check
    /// after the try.
    /// </summary>
    public void SendCheatClearTutorial(System.Action<System.Exception> resultCallback)
    {
      // callbacked turns true only after End_ has returned a result inside the completion lambda.
      // The check after the try uses it together with beginException to decide whether a failure
      // still has to be reported here.
      bool callbacked = false;
      CheatRpc.SendCheatClearTutorial_result result = null;
      // Set only inside the completion lambda, from End_; it goes to the hook and to
      // resultCallback, never to the check after the try.
      System.Exception resultException = null;
      // Holds a synchronous failure from RegisterReplayHandler or Begin_, for example a transport
      // error while send_ writes the call.
      System.Exception beginException = null;
      try {
        // The replayer is told about the callback and the result type before anything is sent, so
        // it stays registered even if Begin_ then throws.
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatClearTutorial_result));
        }

        // Begin_ hands the lambda to the transport as the flush completion callback; the lambda
        // then runs End_, which completes the flush and reads the reply.
        Begin_SendCheatClearTutorial((asyncResult) => {
          try {
            // End_ throws a TApplicationException for a protocol-level error from the server, or
            // the declared ex when the reply sets it.
            result = End_SendCheatClearTutorial(asyncResult);
            callbacked = true;
          }
          catch (System.Exception e) {
            resultException = e;
          }

          // The hook receives the result type, the result (null if End_ threw), true, and the
          // exception, all before the caller's own callback runs.
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatClearTutorial_result), result, true, resultException);
          }

          // A null argument is the only success signal, because the result of this void command is
          // not passed on.
          resultCallback.Invoke(resultException);
          return;
        }, null);

      }
      catch (System.Exception e) {
        beginException = e;
      }

      // Example: if BeginFlush throws before starting, the lambda has not run, callbacked is still
      // false, and resultCallback receives beginException here.
      if (beginException != null && !callbacked) {
        resultCallback.Invoke(beginException);
      }
    }

    /// <summary>
    /// Writes one Call message named after the command, with the client's current seqid_ and an
    /// empty args struct, then starts an asynchronous flush. callback and state go straight to
    /// BeginFlush. seqid_ is only read here, never changed.
    /// </summary>
    public IAsyncResult send_SendCheatClearTutorial(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatClearTutorial", TMessageType.Call, seqid_));
      CheatRpc.SendCheatClearTutorial_args args = new CheatRpc.SendCheatClearTutorial_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads one reply from iprot_. An Exception message is decoded as a TApplicationException, its
    /// message end is consumed so the stream stays aligned, and then it is thrown. Otherwise the
    /// result struct is read, and if the server set its ex field, that declared exception is
    /// thrown. A normal return therefore means the command succeeded.
    /// </summary>
    public CheatRpc.SendCheatClearTutorial_result recv_SendCheatClearTutorial()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatClearTutorial_result result = new CheatRpc.SendCheatClearTutorial_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Begin_ only forwards to send_, so the message is fully written before this returns and only
    /// the flush runs asynchronously.
    /// </summary>
    public IAsyncResult Begin_SendCheatBotMatching(AsyncCallback callback, object state, bool on, bool mirror, long targetplayer, string aicontrol, string aiaccuracy)
    {
      return send_SendCheatBotMatching(callback, state, on, mirror, targetplayer, aicontrol, aiaccuracy);
    }

    /// <summary>
    /// Completes the flush started by Begin_, then reads the reply through recv_, whose exceptions
    /// propagate. A null asyncResult returns null after EndFlush without reading any reply.
    /// </summary>
    public CheatRpc.SendCheatBotMatching_result End_SendCheatBotMatching(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {return null;}

      return recv_SendCheatBotMatching();
    }

    /// <summary>
    /// Blocking form: with no callback, Begin_ starts the flush and End_ at once waits for it and
    /// for the reply. A server error surfaces here as a thrown exception, and the result is
    /// discarded.
    /// </summary>
    public void SendCheatBotMatching(bool on, bool mirror, long targetplayer, string aicontrol, string aiaccuracy)
    {
      IAsyncResult _result = Begin_SendCheatBotMatching(null, null, on, mirror, targetplayer, aicontrol, aiaccuracy);
      End_SendCheatBotMatching(_result);
    }

    /// <summary>
    /// Callback form. Here callbacked is set on entry to the completion lambda, before End_, and
    /// the lambda and the outer catch share resultException. Once the lambda has started, the check
    /// after the try does not call resultCallback again.
    /// </summary>
    public void SendCheatBotMatching(bool on, bool mirror, long targetplayer, string aicontrol, string aiaccuracy, System.Action<System.Exception> resultCallback)
    {
      bool callbacked = false;
      CheatRpc.SendCheatBotMatching_result result = null;
      System.Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatBotMatching_result));
        }

        Begin_SendCheatBotMatching((asyncResult) => {
          // Set first, so any outcome of the lambda, success or failure, counts as already
          // reported to the check after the try.
          callbacked = true;
          try {
            result = End_SendCheatBotMatching(asyncResult);
          }
          catch (System.Exception e) {
            resultException = e;
          }

          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatBotMatching_result), result, true, resultException);
          }

          resultCallback.Invoke(resultException);
          return;
        }, null, on, mirror, targetplayer, aicontrol, aiaccuracy);

      }
      catch (System.Exception e) {
        // Reached when RegisterReplayHandler, a write in send_ or BeginFlush throws. callbacked
        // stays false unless the lambda has already run.
        resultException = e;
      }

      // Example: if args.Write throws on a closed transport, the lambda never runs, callbacked is
      // false, and resultCallback receives that exception here.
      if (resultException != null && !callbacked) {
        resultCallback.Invoke(resultException);
      }
    }

    /// <summary>
    /// The five parameters are copied into the args struct as given; aicontrol and aiaccuracy may
    /// be null, and args.Write decides how such a field is encoded.
    /// </summary>
    public IAsyncResult send_SendCheatBotMatching(AsyncCallback callback, object state, bool on, bool mirror, long targetplayer, string aicontrol, string aiaccuracy)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatBotMatching", TMessageType.Call, seqid_));
      CheatRpc.SendCheatBotMatching_args args = new CheatRpc.SendCheatBotMatching_args();
      args.On = on;
      args.Mirror = mirror;
      args.Targetplayer = targetplayer;
      args.Aicontrol = aicontrol;
      args.Aiaccuracy = aiaccuracy;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as recv_SendCheatClearTutorial. Callers use the result only to learn
    /// whether the server reported an error.
    /// </summary>
    public CheatRpc.SendCheatBotMatching_result recv_SendCheatBotMatching()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatBotMatching_result result = new CheatRpc.SendCheatBotMatching_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// point goes unchanged into the args struct; the client makes no range check on it.
    /// </summary>
    public IAsyncResult Begin_SendCheatOptionPoint(AsyncCallback callback, object state, int point)
    {
      return send_SendCheatOptionPoint(callback, state, point);
    }

    /// <summary>
    /// The reply is read only after the flush of the call has completed; with a null asyncResult no
    /// reply is read.
    /// </summary>
    public CheatRpc.SendCheatOptionPoint_result End_SendCheatOptionPoint(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {return null;}

      return recv_SendCheatOptionPoint();
    }

    /// <summary>
    /// Blocks until the reply is read; a declared ex or a TApplicationException from the server is
    /// thrown to the caller.
    /// </summary>
    public void SendCheatOptionPoint(int point)
    {
      IAsyncResult _result = Begin_SendCheatOptionPoint(null, null, point);
      End_SendCheatOptionPoint(_result);
    }

    /// <summary>
    /// Same callback contract as SendCheatBotMatching: resultCallback gets null on success, or the
    /// exception from sending or receiving.
    /// </summary>
    public void SendCheatOptionPoint(int point, System.Action<System.Exception> resultCallback)
    {
      bool callbacked = false;
      CheatRpc.SendCheatOptionPoint_result result = null;
      System.Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatOptionPoint_result));
        }

        Begin_SendCheatOptionPoint((asyncResult) => {
          callbacked = true;
          try {
            result = End_SendCheatOptionPoint(asyncResult);
          }
          catch (System.Exception e) {
            resultException = e;
          }

          // Called whether End_ succeeded or threw; on failure, result is still null.
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatOptionPoint_result), result, true, resultException);
          }

          resultCallback.Invoke(resultException);
          return;
        }, null, point);

      }
      catch (System.Exception e) {
        resultException = e;
      }

      if (resultException != null && !callbacked) {
        resultCallback.Invoke(resultException);
      }
    }

    /// <summary>
    /// Writes the single point field into the args struct, then starts the flush exactly as the
    /// other send_ methods do.
    /// </summary>
    public IAsyncResult send_SendCheatOptionPoint(AsyncCallback callback, object state, int point)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatOptionPoint", TMessageType.Call, seqid_));
      CheatRpc.SendCheatOptionPoint_args args = new CheatRpc.SendCheatOptionPoint_args();
      args.Point = point;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Throws the server's TApplicationException or the declared ex; otherwise it returns the read
    /// result.
    /// </summary>
    public CheatRpc.SendCheatOptionPoint_result recv_SendCheatOptionPoint()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatOptionPoint_result result = new CheatRpc.SendCheatOptionPoint_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Takes no command arguments; callback and state are passed through to send_ and then to
    /// BeginFlush.
    /// </summary>
    public IAsyncResult Begin_SendCheatClearInven(AsyncCallback callback, object state)
    {
      return send_SendCheatClearInven(callback, state);
    }

    public CheatRpc.SendCheatClearInven_result End_SendCheatClearInven(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {return null;}

      return recv_SendCheatClearInven();
    }

    /// <summary>
    /// Blocking form with no arguments; errors propagate as exceptions.
    /// </summary>
    public void SendCheatClearInven()
    {
      IAsyncResult _result = Begin_SendCheatClearInven(null, null);
      End_SendCheatClearInven(_result);
    }

    /// <summary>
    /// Callback form; a synchronous failure before the lambda starts is reported by the check after
    /// the try.
    /// </summary>
    public void SendCheatClearInven(System.Action<System.Exception> resultCallback)
    {
      bool callbacked = false;
      CheatRpc.SendCheatClearInven_result result = null;
      System.Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatClearInven_result));
        }

        Begin_SendCheatClearInven((asyncResult) => {
          callbacked = true;
          try {
            result = End_SendCheatClearInven(asyncResult);
          }
          catch (System.Exception e) {
            resultException = e;
          }

          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatClearInven_result), result, true, resultException);
          }

          resultCallback.Invoke(resultException);
          return;
        }, null);

      }
      catch (System.Exception e) {
        resultException = e;
      }

      if (resultException != null && !callbacked) {
        resultCallback.Invoke(resultException);
      }
    }

    /// <summary>
    /// The args struct has no fields set, so the message carries only the command name and the
    /// sequence id.
    /// </summary>
    public IAsyncResult send_SendCheatClearInven(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatClearInven", TMessageType.Call, seqid_));
      CheatRpc.SendCheatClearInven_args args = new CheatRpc.SendCheatClearInven_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Consumes the message end before throwing a TApplicationException, so the next read starts on
    /// a fresh message.
    /// </summary>
    public CheatRpc.SendCheatClearInven_result recv_SendCheatClearInven()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatClearInven_result result = new CheatRpc.SendCheatClearInven_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Forwards point to send_; the call is fully written before this returns.
    /// </summary>
    public IAsyncResult Begin_SendCheatAggroPoint(AsyncCallback callback, object state, int point)
    {
      return send_SendCheatAggroPoint(callback, state, point);
    }

    /// <summary>
    /// EndFlush comes first, then the blocking read of the reply through recv_.
    /// </summary>
    public CheatRpc.SendCheatAggroPoint_result End_SendCheatAggroPoint(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {return null;}

      return recv_SendCheatAggroPoint();
    }

    /// <summary>
    /// Blocking form; the read result is discarded, so only a thrown exception signals failure.
    /// </summary>
    public void SendCheatAggroPoint(int point)
    {
      IAsyncResult _result = Begin_SendCheatAggroPoint(null, null, point);
      End_SendCheatAggroPoint(_result);
    }

    /// <summary>
    /// Callback form. resultException is shared by the lambda and the outer catch, and callbacked
    /// stops a second report once the lambda has started.
    /// </summary>
    public void SendCheatAggroPoint(int point, System.Action<System.Exception> resultCallback)
    {
      bool callbacked = false;
      CheatRpc.SendCheatAggroPoint_result result = null;
      System.Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(CheatRpc.SendCheatAggroPoint_result));
        }

        Begin_SendCheatAggroPoint((asyncResult) => {
          callbacked = true;
          try {
            result = End_SendCheatAggroPoint(asyncResult);
          }
          catch (System.Exception e) {
            resultException = e;
          }

          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(CheatRpc.SendCheatAggroPoint_result), result, true, resultException);
          }

          resultCallback.Invoke(resultException);
          return;
        }, null, point);

      }
      catch (System.Exception e) {
        resultException = e;
      }

      if (resultException != null && !callbacked) {
        resultCallback.Invoke(resultException);
      }
    }

    /// <summary>
    /// Writes point into the args struct and starts the asynchronous flush with the caller's
    /// callback and state.
    /// </summary>
    public IAsyncResult send_SendCheatAggroPoint(AsyncCallback callback, object state, int point)
    {
      oprot_.WriteMessageBegin(new TMessage("SendCheatAggroPoint", TMessageType.Call, seqid_));
      CheatRpc.SendCheatAggroPoint_args args = new CheatRpc.SendCheatAggroPoint_args();
      args.Point = point;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same decoding as the other recv_ methods: first an Exception-type message, then the declared
    /// ex, then a normal return.
    /// </summary>
    public CheatRpc.SendCheatAggroPoint_result recv_SendCheatAggroPoint()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CheatRpc.SendCheatAggroPoint_result result = new CheatRpc.SendCheatAggroPoint_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

  }
  public partial class Processor : TProcessor {
    /// <summary>
    /// The implementation that carries out each command; every handler calls into it after reading
    /// the arguments and passing them to the hook.
    /// </summary>
    private CheatRpc.Iface iface_;
    /// <summary>
    /// Optional; when null, handlers skip the hook call and only run the command.
    /// </summary>
    private IPacketRecorder ihook_;
    /// <summary>
    /// Maps the method name from an incoming message header to its handler. A key must equal the
    /// name the client writes, e.g. "SendCheatAggroPoint", or the call is answered as an unknown
    /// method.
    /// </summary>
    protected Dictionary<string, CheatRpc.Processor.ProcessFunction> processMap_ = new Dictionary<string, CheatRpc.Processor.ProcessFunction>();
    /// <summary>
    /// Registers 26 method names, each with the handler of the same name plus "_Process". a_hook
    /// defaults to null.
    /// </summary>
    public Processor(CheatRpc.Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["SendCheatItem"] = SendCheatItem_Process;
      processMap_["SendCheatGoods"] = SendCheatGoods_Process;
      processMap_["SendCheatArenaPoint"] = SendCheatArenaPoint_Process;
      processMap_["SendCheatChangeLevel"] = SendCheatChangeLevel_Process;
      processMap_["SendCheatOpenStage"] = SendCheatOpenStage_Process;
      processMap_["SendCheatCloseStage"] = SendCheatCloseStage_Process;
      processMap_["SendCheatResetAccount"] = SendCheatResetAccount_Process;
      processMap_["SendCheatTestMatching"] = SendCheatTestMatching_Process;
      processMap_["SendCheatClearStage"] = SendCheatClearStage_Process;
      processMap_["SendCheatGuildExp"] = SendCheatGuildExp_Process;
      processMap_["SendCheatGuildMoney"] = SendCheatGuildMoney_Process;
      processMap_["SendCheatItemEnchant"] = SendCheatItemEnchant_Process;
      processMap_["SendCheatSpecialItem"] = SendCheatSpecialItem_Process;
      processMap_["SendCheatClearStat"] = SendCheatClearStat_Process;
      processMap_["SendCheatArenaWinninStreak"] = SendCheatArenaWinninStreak_Process;
      processMap_["SendCheatArenaWinCount"] = SendCheatArenaWinCount_Process;
      processMap_["SendCheatCharacterExp"] = SendCheatCharacterExp_Process;
      processMap_["SendCheatArenaToken"] = SendCheatArenaToken_Process;
      processMap_["SendCheatArenaTotalPoint"] = SendCheatArenaTotalPoint_Process;
      processMap_["SendCheatRivalRankingResult"] = SendCheatRivalRankingResult_Process;
      processMap_["SendCheatTimeBoxCount"] = SendCheatTimeBoxCount_Process;
      processMap_["SendCheatClearTutorial"] = SendCheatClearTutorial_Process;
      processMap_["SendCheatBotMatching"] = SendCheatBotMatching_Process;
      processMap_["SendCheatOptionPoint"] = SendCheatOptionPoint_Process;
      processMap_["SendCheatClearInven"] = SendCheatClearInven_Process;
      processMap_["SendCheatAggroPoint"] = SendCheatAggroPoint_Process;
    }

    /// <summary>
    /// Handles one incoming message: it reads the header, finds the handler by name and runs it,
    /// and the handler writes the reply. It returns false only on an IOException, which the caller
    /// can take as the end of the connection; other exceptions propagate.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot)
    {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        CheatRpc.Processor.ProcessFunction fn = null;
        processMap_.TryGetValue(msg.Name, out fn);
        // Unknown name: the arguments are still read past, so the input stream stays aligned for
        // the next message.
        if (fn == null) {
          // Skips the whole argument struct without decoding it, since no args type is known for
          // this name.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // The error reply reuses the incoming name and SeqID, so the client can match it to its
          // call; the client's recv_ throws it as a TApplicationException.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        // The handler reads its own arguments, calls iface_ and writes and flushes its own reply.
        fn(msg.SeqID, iprot, oprot);
      }
      catch (System.IO.IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Pattern shared by every handler: read the args and end the message, pass the args to ihook_,
    /// call iface_, then always write a Reply carrying the caller's seqid.
    /// </summary>
    public void SendCheatItem_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatItem_args args = new CheatRpc.SendCheatItem_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatItem_result result = new CheatRpc.SendCheatItem_result();
      try {
        // The hook is called inside the try, so a Hwal2Exception it throws is also returned to the
        // client as result.Ex and the command is not run.
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatItem(args.ItemList);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply is written on success and on a caught error alike; on success result.Ex stays
      // unset, so the client's recv_ returns normally.
      oprot.WriteMessageBegin(new TMessage("SendCheatItem", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Reads the Goods field and passes it to iface_; the reply has the same shape as in
    /// SendCheatItem_Process.
    /// </summary>
    public void SendCheatGoods_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatGoods_args args = new CheatRpc.SendCheatGoods_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatGoods_result result = new CheatRpc.SendCheatGoods_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatGoods(args.Goods);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatGoods", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes ArenaPoint through unchanged; no range check is made here.
    /// </summary>
    public void SendCheatArenaPoint_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatArenaPoint_args args = new CheatRpc.SendCheatArenaPoint_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatArenaPoint_result result = new CheatRpc.SendCheatArenaPoint_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatArenaPoint(args.ArenaPoint);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatArenaPoint", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes Level to iface_; any bounds are left to the implementation.
    /// </summary>
    public void SendCheatChangeLevel_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatChangeLevel_args args = new CheatRpc.SendCheatChangeLevel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatChangeLevel_result result = new CheatRpc.SendCheatChangeLevel_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatChangeLevel(args.Level);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatChangeLevel", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The args struct is still read so the message is consumed, even though iface_ gets no
    /// arguments.
    /// </summary>
    public void SendCheatOpenStage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatOpenStage_args args = new CheatRpc.SendCheatOpenStage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatOpenStage_result result = new CheatRpc.SendCheatOpenStage_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatOpenStage();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatOpenStage", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Like SendCheatOpenStage_Process, it reads an argument-less struct and calls iface_ with no
    /// arguments.
    /// </summary>
    public void SendCheatCloseStage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatCloseStage_args args = new CheatRpc.SendCheatCloseStage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatCloseStage_result result = new CheatRpc.SendCheatCloseStage_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatCloseStage();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatCloseStage", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// iface_ gets no arguments; a Hwal2Exception it throws becomes the reply's ex.
    /// </summary>
    public void SendCheatResetAccount_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatResetAccount_args args = new CheatRpc.SendCheatResetAccount_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatResetAccount_result result = new CheatRpc.SendCheatResetAccount_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatResetAccount();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatResetAccount", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes the single On flag to iface_.
    /// </summary>
    public void SendCheatTestMatching_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatTestMatching_args args = new CheatRpc.SendCheatTestMatching_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatTestMatching_result result = new CheatRpc.SendCheatTestMatching_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatTestMatching(args.On);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatTestMatching", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes Chapter, Stage and ClearRank in that order; the order must match the CheatRpc.Iface
    /// signature.
    /// </summary>
    public void SendCheatClearStage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatClearStage_args args = new CheatRpc.SendCheatClearStage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatClearStage_result result = new CheatRpc.SendCheatClearStage_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatClearStage(args.Chapter, args.Stage, args.ClearRank);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatClearStage", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes Level, then Exp, to iface_.
    /// </summary>
    public void SendCheatGuildExp_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatGuildExp_args args = new CheatRpc.SendCheatGuildExp_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatGuildExp_result result = new CheatRpc.SendCheatGuildExp_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatGuildExp(args.Level, args.Exp);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatGuildExp", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes MoneyCount to iface_ and replies with an empty result unless a Hwal2Exception is
    /// caught.
    /// </summary>
    public void SendCheatGuildMoney_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatGuildMoney_args args = new CheatRpc.SendCheatGuildMoney_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatGuildMoney_result result = new CheatRpc.SendCheatGuildMoney_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatGuildMoney(args.MoneyCount);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatGuildMoney", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes ItemId, Level and Exp in that order to iface_.
    /// </summary>
    public void SendCheatItemEnchant_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatItemEnchant_args args = new CheatRpc.SendCheatItemEnchant_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatItemEnchant_result result = new CheatRpc.SendCheatItemEnchant_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatItemEnchant(args.ItemId, args.Level, args.Exp);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatItemEnchant", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes ItemId and Value to iface_; the reply carries ex only when a Hwal2Exception was
    /// caught.
    /// </summary>
    public void SendCheatSpecialItem_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      CheatRpc.SendCheatSpecialItem_args args = new CheatRpc.SendCheatSpecialItem_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      CheatRpc.SendCheatSpecialItem_result result = new CheatRpc.SendCheatSpecialItem_result();
      try {
        if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
        }

        iface_.SendCheatSpecialItem(args.ItemId, args.Value);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("SendCheatSpecialItem", TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }
}
