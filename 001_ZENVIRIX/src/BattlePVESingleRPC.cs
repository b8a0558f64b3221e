using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Holds the service contract (Iface), the calling side (Client), the dispatching side (Processor)
/// and one args/result struct pair per method. The method name strings in WriteMessageBegin and the
/// processMap_ keys must match exactly, or the server answers with UnknownMethod.
/// </summary>
public class BattlePVESingleRPC {
  public interface Iface {
    BattlePVESingleStage BattlePVESingleGetLastClearStage();
    BattlePVESingleChapter BattlePVESingleGetChapter(int chapterId);
    BattlePVESingleStartData BattlePVESingleStart(int chapterId, int stageId, List<int> buffItems, List<int> consumableItems);
    /// <summary>
    /// This is the only method without a return value. Its result struct carries just Ex, and the
    /// client still waits for and reads a reply.
    /// </summary>
    void BattlePVESingleReady(long battleId);
    BattlePVESingleResult BattlePVESingleEnd(long battleId, bool isWin, int remainHealth, int accuracyPercent, List<c_BattlePlayerParts> monsterParts, List<int> consumableItems, long wholeBattleTime);
    /// <summary>
    /// immediateCount is passed through unchecked. Any range rule for it is enforced on the
    /// implementing side, not in this file.
    /// </summary>
    BattlePVESingleImmediateResult BattlePVESingleImmediateEnd(int chapterId, int stageId, List<int> buffItems, int immediateCount);
    List<vt_PlayerItem> BattlePVESingleGetRewardChapter(int chapterId);
    vt_PlayerItem BattlePVESingleGetRewardPlayStage(int chapterId);
  }

  /// <summary>
  /// Client for all eight calls over one protocol pair. This class never assigns seqid_, so every
  /// request carries its initial value. recv_ methods do not compare sequence ids: each reply is
  /// taken to be the next message on iprot_. Calls therefore have to be completed one at a time and
  /// in order.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses the same protocol object for both reading and writing. The recorder and replay server
    /// are optional and may be null.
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
    /// _IsDisposed is set on every call, including Dispose(false). After any first call, later
    /// calls dispose nothing. Each protocol is cast to IDisposable, so a protocol that does not
    /// implement it throws here.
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
    /// Writes the request and starts the flush only. No reply is read until End_ is called.
    /// </summary>
    public IAsyncResult Begin_BattlePVESingleGetLastClearStage(AsyncCallback callback, object state)
    {
      return send_BattlePVESingleGetLastClearStage(callback, state);
    }

    /// <summary>
    /// Completes the flush, then blocks reading the reply from iprot_. It returns null when
    /// asyncResult is null, and callers that read .Success must expect that.
    /// </summary>
    public BattlePVESingleGetLastClearStage_result End_BattlePVESingleGetLastClearStage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattlePVESingleGetLastClearStage();
    }

    /// <summary>
    /// Synchronous form. recv_ throws for an application exception, for a returned Hwal2Exception,
    /// and for a missing result. A value returned here therefore always came from a reply with
    /// success flagged.
    /// </summary>
    public BattlePVESingleStage BattlePVESingleGetLastClearStage()
    {
      var asyncResult = Begin_BattlePVESingleGetLastClearStage(null, null);
      return End_BattlePVESingleGetLastClearStage(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback runs once on the paths shown: either inside the completion
    /// lambda, or afterwards from the check at the end. The second happens only when Begin_ failed
    /// before the lambda ran.
    /// </summary>
    public void BattlePVESingleGetLastClearStage(Action<BattlePVESingleStage, Exception> resultCallback)
    {
      var callbacked = false;
      BattlePVESingleGetLastClearStage_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replay handler is registered before the request is written, so it is already in
        // place when a replayed response for this result type is delivered.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattlePVESingleGetLastClearStage_result));
        }
        
        Begin_BattlePVESingleGetLastClearStage(
          (ar) => {
            // Set before End_ runs, so the check after the try block does not report the same
            // failure a second time.
            callbacked = true;
            try
            {
              result = End_BattlePVESingleGetLastClearStage(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The recorder sees every completion, including failures where result is null and
            // resultException is set. The false argument is passed by every value-returning call.
            // Only BattlePVESingleReady passes true.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattlePVESingleGetLastClearStage_result), result, false, resultException);
            }
          
            // When End_ threw, result is null and the callback receives null together with the
            // exception. A successful call passes the exception as null.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Handles failures raised before the lambda ran, such as an error while writing the request.
      // If the lambda already ran, it has reported the outcome and this branch is skipped.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Writes a Call message named after the method, followed by the args struct. The name must
    /// equal the Processor's processMap_ key for this method.
    /// </summary>
    public IAsyncResult send_BattlePVESingleGetLastClearStage(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("BattlePVESingleGetLastClearStage", TMessageType.Call, seqid_));
      BattlePVESingleGetLastClearStage_args args = new BattlePVESingleGetLastClearStage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Check order matters. A protocol-level Exception message comes first, then success, then Ex,
    /// and only then the MissingResult error. ReadMessageEnd is called before throwing so the input
    /// stream is left at the start of the next message.
    /// </summary>
    public BattlePVESingleGetLastClearStage_result recv_BattlePVESingleGetLastClearStage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattlePVESingleGetLastClearStage_result result = new BattlePVESingleGetLastClearStage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // success is tested before ex, so a reply with both flags set is treated as a success.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when the reply carried neither field. One case is a server handler returning null:
      // its result Write drops a null Success, so the client sees an empty result.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattlePVESingleGetLastClearStage failed: unknown result");
    }

    /// <summary>
    /// Same Begin/End/callback/send/recv pattern as above, with chapterId as the only argument.
    /// </summary>
    public IAsyncResult Begin_BattlePVESingleGetChapter(AsyncCallback callback, object state, int chapterId)
    {
      return send_BattlePVESingleGetChapter(callback, state, chapterId);
    }

    public BattlePVESingleGetChapter_result End_BattlePVESingleGetChapter(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattlePVESingleGetChapter();
    }

    public BattlePVESingleChapter BattlePVESingleGetChapter(int chapterId)
    {
      var asyncResult = Begin_BattlePVESingleGetChapter(null, null, chapterId);
      return End_BattlePVESingleGetChapter(asyncResult).Success;
    }

    public void BattlePVESingleGetChapter(int chapterId, Action<BattlePVESingleChapter, Exception> resultCallback)
    {
      var callbacked = false;
      BattlePVESingleGetChapter_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattlePVESingleGetChapter_result));
        }
        
        Begin_BattlePVESingleGetChapter(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattlePVESingleGetChapter(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattlePVESingleGetChapter_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, chapterId);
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
    
    public IAsyncResult send_BattlePVESingleGetChapter(AsyncCallback callback, object state, int chapterId)
    {
      oprot_.WriteMessageBegin(new TMessage("BattlePVESingleGetChapter", TMessageType.Call, seqid_));
      BattlePVESingleGetChapter_args args = new BattlePVESingleGetChapter_args();
      // Assigned through the property so the presence flag is raised. Without the flag, args.Write
      // would omit chapterId and the server would read 0.
      args.ChapterId = chapterId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattlePVESingleGetChapter_result recv_BattlePVESingleGetChapter()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattlePVESingleGetChapter_result result = new BattlePVESingleGetChapter_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattlePVESingleGetChapter failed: unknown result");
    }

    /// <summary>
    /// Same pattern, with two id values and two int lists.
    /// </summary>
    public IAsyncResult Begin_BattlePVESingleStart(AsyncCallback callback, object state, int chapterId, int stageId, List<int> buffItems, List<int> consumableItems)
    {
      return send_BattlePVESingleStart(callback, state, chapterId, stageId, buffItems, consumableItems);
    }

    public BattlePVESingleStart_result End_BattlePVESingleStart(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattlePVESingleStart();
    }

    public BattlePVESingleStartData BattlePVESingleStart(int chapterId, int stageId, List<int> buffItems, List<int> consumableItems)
    {
      var asyncResult = Begin_BattlePVESingleStart(null, null, chapterId, stageId, buffItems, consumableItems);
      return End_BattlePVESingleStart(asyncResult).Success;
    }

    public void BattlePVESingleStart(int chapterId, int stageId, List<int> buffItems, List<int> consumableItems, Action<BattlePVESingleStartData, Exception> resultCallback)
    {
      var callbacked = false;
      BattlePVESingleStart_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattlePVESingleStart_result));
        }
        
        Begin_BattlePVESingleStart(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattlePVESingleStart(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattlePVESingleStart_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, chapterId, stageId, buffItems, consumableItems);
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
    
    public IAsyncResult send_BattlePVESingleStart(AsyncCallback callback, object state, int chapterId, int stageId, List<int> buffItems, List<int> consumableItems)
    {
      oprot_.WriteMessageBegin(new TMessage("BattlePVESingleStart", TMessageType.Call, seqid_));
      BattlePVESingleStart_args args = new BattlePVESingleStart_args();
      args.ChapterId = chapterId;
      args.StageId = stageId;
      // A null list is still flagged but is dropped by args.Write. The server then receives a null
      // list rather than an empty one.
      args.BuffItems = buffItems;
      args.ConsumableItems = consumableItems;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattlePVESingleStart_result recv_BattlePVESingleStart()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattlePVESingleStart_result result = new BattlePVESingleStart_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattlePVESingleStart failed: unknown result");
    }

    /// <summary>
    /// Same pattern, but the operation returns nothing to the caller.
    /// </summary>
    public IAsyncResult Begin_BattlePVESingleReady(AsyncCallback callback, object state, long battleId)
    {
      return send_BattlePVESingleReady(callback, state, battleId);
    }

    public BattlePVESingleReady_result End_BattlePVESingleReady(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattlePVESingleReady();
    }

    public void BattlePVESingleReady(long battleId)
    {
      var asyncResult = Begin_BattlePVESingleReady(null, null, battleId);
      // The result is discarded. This call exists only to surface a server exception, which recv_
      // throws.
      End_BattlePVESingleReady(asyncResult);
    }

    public void BattlePVESingleReady(long battleId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      BattlePVESingleReady_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattlePVESingleReady_result));
        }
        
        Begin_BattlePVESingleReady(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattlePVESingleReady(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              // true marks this as the call with no success value. Every other call in this class
              // passes false.
              this.returnHooker_.OnRecvResponseHooked(typeof(BattlePVESingleReady_result), result, true, resultException);
            }
          
            // The callback receives only the exception, which is null when the call succeeded.
            resultCallback(resultException);
            return;
          }, 
          null, battleId);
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
    
    public IAsyncResult send_BattlePVESingleReady(AsyncCallback callback, object state, long battleId)
    {
      oprot_.WriteMessageBegin(new TMessage("BattlePVESingleReady", TMessageType.Call, seqid_));
      BattlePVESingleReady_args args = new BattlePVESingleReady_args();
      args.BattleId = battleId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattlePVESingleReady_result recv_BattlePVESingleReady()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattlePVESingleReady_result result = new BattlePVESingleReady_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // There is no success field to test. An empty reply counts as success, and the result is
      // returned without a MissingResult check.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Same pattern, with seven arguments covering the outcome of the battle.
    /// </summary>
    public IAsyncResult Begin_BattlePVESingleEnd(AsyncCallback callback, object state, long battleId, bool isWin, int remainHealth, int accuracyPercent, List<c_BattlePlayerParts> monsterParts, List<int> consumableItems, long wholeBattleTime)
    {
      return send_BattlePVESingleEnd(callback, state, battleId, isWin, remainHealth, accuracyPercent, monsterParts, consumableItems, wholeBattleTime);
    }

    public BattlePVESingleEnd_result End_BattlePVESingleEnd(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattlePVESingleEnd();
    }

    public BattlePVESingleResult BattlePVESingleEnd(long battleId, bool isWin, int remainHealth, int accuracyPercent, List<c_BattlePlayerParts> monsterParts, List<int> consumableItems, long wholeBattleTime)
    {
      var asyncResult = Begin_BattlePVESingleEnd(null, null, battleId, isWin, remainHealth, accuracyPercent, monsterParts, consumableItems, wholeBattleTime);
      return End_BattlePVESingleEnd(asyncResult).Success;
    }

    public void BattlePVESingleEnd(long battleId, bool isWin, int remainHealth, int accuracyPercent, List<c_BattlePlayerParts> monsterParts, List<int> consumableItems, long wholeBattleTime, Action<BattlePVESingleResult, Exception> resultCallback)
    {
      var callbacked = false;
      BattlePVESingleEnd_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattlePVESingleEnd_result));
        }
        
        Begin_BattlePVESingleEnd(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattlePVESingleEnd(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattlePVESingleEnd_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, battleId, isWin, remainHealth, accuracyPercent, monsterParts, consumableItems, wholeBattleTime);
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
    
    public IAsyncResult send_BattlePVESingleEnd(AsyncCallback callback, object state, long battleId, bool isWin, int remainHealth, int accuracyPercent, List<c_BattlePlayerParts> monsterParts, List<int> consumableItems, long wholeBattleTime)
    {
      oprot_.WriteMessageBegin(new TMessage("BattlePVESingleEnd", TMessageType.Call, seqid_));
      BattlePVESingleEnd_args args = new BattlePVESingleEnd_args();
      args.BattleId = battleId;
      args.IsWin = isWin;
      args.RemainHealth = remainHealth;
      args.AccuracyPercent = accuracyPercent;
      // MonsterParts and ConsumableItems follow the null rule above: flagged but null means the
      // field is omitted.
      args.MonsterParts = monsterParts;
      args.ConsumableItems = consumableItems;
      // wholeBattleTime is 64-bit on the wire. Its unit is not fixed by this code.
      args.WholeBattleTime = wholeBattleTime;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattlePVESingleEnd_result recv_BattlePVESingleEnd()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattlePVESingleEnd_result result = new BattlePVESingleEnd_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattlePVESingleEnd failed: unknown result");
    }

    /// <summary>
    /// Same pattern, with immediateCount in place of the consumable list.
    /// </summary>
    public IAsyncResult Begin_BattlePVESingleImmediateEnd(AsyncCallback callback, object state, int chapterId, int stageId, List<int> buffItems, int immediateCount)
    {
      return send_BattlePVESingleImmediateEnd(callback, state, chapterId, stageId, buffItems, immediateCount);
    }

    public BattlePVESingleImmediateEnd_result End_BattlePVESingleImmediateEnd(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattlePVESingleImmediateEnd();
    }

    public BattlePVESingleImmediateResult BattlePVESingleImmediateEnd(int chapterId, int stageId, List<int> buffItems, int immediateCount)
    {
      var asyncResult = Begin_BattlePVESingleImmediateEnd(null, null, chapterId, stageId, buffItems, immediateCount);
      return End_BattlePVESingleImmediateEnd(asyncResult).Success;
    }

    public void BattlePVESingleImmediateEnd(int chapterId, int stageId, List<int> buffItems, int immediateCount, Action<BattlePVESingleImmediateResult, Exception> resultCallback)
    {
      var callbacked = false;
      BattlePVESingleImmediateEnd_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattlePVESingleImmediateEnd_result));
        }
        
        Begin_BattlePVESingleImmediateEnd(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattlePVESingleImmediateEnd(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattlePVESingleImmediateEnd_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, chapterId, stageId, buffItems, immediateCount);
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
    
    public IAsyncResult send_BattlePVESingleImmediateEnd(AsyncCallback callback, object state, int chapterId, int stageId, List<int> buffItems, int immediateCount)
    {
      oprot_.WriteMessageBegin(new TMessage("BattlePVESingleImmediateEnd", TMessageType.Call, seqid_));
      BattlePVESingleImmediateEnd_args args = new BattlePVESingleImmediateEnd_args();
      args.ChapterId = chapterId;
      args.StageId = stageId;
      args.BuffItems = buffItems;
      args.ImmediateCount = immediateCount;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattlePVESingleImmediateEnd_result recv_BattlePVESingleImmediateEnd()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattlePVESingleImmediateEnd_result result = new BattlePVESingleImmediateEnd_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattlePVESingleImmediateEnd failed: unknown result");
    }

    /// <summary>
    /// Same pattern. The success value is a list, and each item travels as a serialized blob.
    /// </summary>
    public IAsyncResult Begin_BattlePVESingleGetRewardChapter(AsyncCallback callback, object state, int chapterId)
    {
      return send_BattlePVESingleGetRewardChapter(callback, state, chapterId);
    }

    public BattlePVESingleGetRewardChapter_result End_BattlePVESingleGetRewardChapter(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattlePVESingleGetRewardChapter();
    }

    public List<vt_PlayerItem> BattlePVESingleGetRewardChapter(int chapterId)
    {
      var asyncResult = Begin_BattlePVESingleGetRewardChapter(null, null, chapterId);
      return End_BattlePVESingleGetRewardChapter(asyncResult).Success;
    }

    public void BattlePVESingleGetRewardChapter(int chapterId, Action<List<vt_PlayerItem>, Exception> resultCallback)
    {
      var callbacked = false;
      BattlePVESingleGetRewardChapter_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattlePVESingleGetRewardChapter_result));
        }
        
        Begin_BattlePVESingleGetRewardChapter(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattlePVESingleGetRewardChapter(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattlePVESingleGetRewardChapter_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, chapterId);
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
    
    public IAsyncResult send_BattlePVESingleGetRewardChapter(AsyncCallback callback, object state, int chapterId)
    {
      oprot_.WriteMessageBegin(new TMessage("BattlePVESingleGetRewardChapter", TMessageType.Call, seqid_));
      BattlePVESingleGetRewardChapter_args args = new BattlePVESingleGetRewardChapter_args();
      args.ChapterId = chapterId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattlePVESingleGetRewardChapter_result recv_BattlePVESingleGetRewardChapter()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattlePVESingleGetRewardChapter_result result = new BattlePVESingleGetRewardChapter_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattlePVESingleGetRewardChapter failed: unknown result");
    }

    /// <summary>
    /// Same pattern. The success value is a single item carried as a serialized blob.
    /// </summary>
    public IAsyncResult Begin_BattlePVESingleGetRewardPlayStage(AsyncCallback callback, object state, int chapterId)
    {
      return send_BattlePVESingleGetRewardPlayStage(callback, state, chapterId);
    }

    public BattlePVESingleGetRewardPlayStage_result End_BattlePVESingleGetRewardPlayStage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_BattlePVESingleGetRewardPlayStage();
    }

    public vt_PlayerItem BattlePVESingleGetRewardPlayStage(int chapterId)
    {
      var asyncResult = Begin_BattlePVESingleGetRewardPlayStage(null, null, chapterId);
      return End_BattlePVESingleGetRewardPlayStage(asyncResult).Success;
    }

    public void BattlePVESingleGetRewardPlayStage(int chapterId, Action<vt_PlayerItem, Exception> resultCallback)
    {
      var callbacked = false;
      BattlePVESingleGetRewardPlayStage_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(BattlePVESingleGetRewardPlayStage_result));
        }
        
        Begin_BattlePVESingleGetRewardPlayStage(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_BattlePVESingleGetRewardPlayStage(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(BattlePVESingleGetRewardPlayStage_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, chapterId);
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
    
    public IAsyncResult send_BattlePVESingleGetRewardPlayStage(AsyncCallback callback, object state, int chapterId)
    {
      oprot_.WriteMessageBegin(new TMessage("BattlePVESingleGetRewardPlayStage", TMessageType.Call, seqid_));
      BattlePVESingleGetRewardPlayStage_args args = new BattlePVESingleGetRewardPlayStage_args();
      args.ChapterId = chapterId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BattlePVESingleGetRewardPlayStage_result recv_BattlePVESingleGetRewardPlayStage()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BattlePVESingleGetRewardPlayStage_result result = new BattlePVESingleGetRewardPlayStage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BattlePVESingleGetRewardPlayStage failed: unknown result");
    }

  }
  /// <summary>
  /// Server-side dispatch. Each incoming message name is looked up in processMap_ and handled by
  /// the matching _Process method, which replies with the same name and sequence id.
  /// </summary>
  public class Processor : TProcessor {
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["BattlePVESingleGetLastClearStage"] = BattlePVESingleGetLastClearStage_Process;
      processMap_["BattlePVESingleGetChapter"] = BattlePVESingleGetChapter_Process;
      processMap_["BattlePVESingleStart"] = BattlePVESingleStart_Process;
      processMap_["BattlePVESingleReady"] = BattlePVESingleReady_Process;
      processMap_["BattlePVESingleEnd"] = BattlePVESingleEnd_Process;
      processMap_["BattlePVESingleImmediateEnd"] = BattlePVESingleImmediateEnd_Process;
      processMap_["BattlePVESingleGetRewardChapter"] = BattlePVESingleGetRewardChapter_Process;
      processMap_["BattlePVESingleGetRewardPlayStage"] = BattlePVESingleGetRewardPlayStage_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns false only on IOException, which signals the transport is gone. Any other exception
    /// thrown during dispatch propagates to the caller, and no reply is written.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null for an unknown name. The null check below relies on that.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread args struct and message end are consumed before replying. Without this, the
          // next Process call would start reading in the middle of this message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reply reuses the incoming name and sequence id, so the client's recv_ reads
          // it as an Exception-type message.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Args are fully read and the message closed before the handler runs. Only a Hwal2Exception is
    /// turned into result.Ex. Any other exception leaves the method before a reply is written, and
    /// the client is left waiting.
    /// </summary>
    public void BattlePVESingleGetLastClearStage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattlePVESingleGetLastClearStage_args args = new BattlePVESingleGetLastClearStage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattlePVESingleGetLastClearStage_result result = new BattlePVESingleGetLastClearStage_result();
      try {
        if (this.ihook_ != null)
        {
          // The recorder runs inside the try block. A Hwal2Exception thrown by the recorder
          // becomes the reply's Ex, and the handler is not called.
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null return still flags Success, but result.Write omits a null value. The client then
        // raises MissingResult.
        result.Success = iface_.BattlePVESingleGetLastClearStage();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // Reply messages reuse the request's seqid. The flush makes the reply leave before the next
      // request is read.
      oprot.WriteMessageBegin(new TMessage("BattlePVESingleGetLastClearStage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattlePVESingleGetChapter_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattlePVESingleGetChapter_args args = new BattlePVESingleGetChapter_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattlePVESingleGetChapter_result result = new BattlePVESingleGetChapter_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Fields absent from the request arrive as their defaults (0 here), because args.Read
        // leaves them unset rather than failing.
        result.Success = iface_.BattlePVESingleGetChapter(args.ChapterId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattlePVESingleGetChapter", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattlePVESingleStart_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattlePVESingleStart_args args = new BattlePVESingleStart_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattlePVESingleStart_result result = new BattlePVESingleStart_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Lists missing from the request are passed to the handler as null, not as empty lists.
        result.Success = iface_.BattlePVESingleStart(args.ChapterId, args.StageId, args.BuffItems, args.ConsumableItems);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattlePVESingleStart", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattlePVESingleReady_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattlePVESingleReady_args args = new BattlePVESingleReady_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattlePVESingleReady_result result = new BattlePVESingleReady_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // The reply is sent even on success. It is then an empty result struct, which the client
        // treats as success.
        iface_.BattlePVESingleReady(args.BattleId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattlePVESingleReady", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattlePVESingleEnd_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattlePVESingleEnd_args args = new BattlePVESingleEnd_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattlePVESingleEnd_result result = new BattlePVESingleEnd_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // MonsterParts elements have already been decoded from blobs by args.Read before the
        // handler sees them.
        result.Success = iface_.BattlePVESingleEnd(args.BattleId, args.IsWin, args.RemainHealth, args.AccuracyPercent, args.MonsterParts, args.ConsumableItems, args.WholeBattleTime);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattlePVESingleEnd", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattlePVESingleImmediateEnd_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattlePVESingleImmediateEnd_args args = new BattlePVESingleImmediateEnd_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattlePVESingleImmediateEnd_result result = new BattlePVESingleImmediateEnd_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BattlePVESingleImmediateEnd(args.ChapterId, args.StageId, args.BuffItems, args.ImmediateCount);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattlePVESingleImmediateEnd", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattlePVESingleGetRewardChapter_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattlePVESingleGetRewardChapter_args args = new BattlePVESingleGetRewardChapter_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattlePVESingleGetRewardChapter_result result = new BattlePVESingleGetRewardChapter_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BattlePVESingleGetRewardChapter(args.ChapterId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattlePVESingleGetRewardChapter", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BattlePVESingleGetRewardPlayStage_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      BattlePVESingleGetRewardPlayStage_args args = new BattlePVESingleGetRewardPlayStage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BattlePVESingleGetRewardPlayStage_result result = new BattlePVESingleGetRewardPlayStage_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BattlePVESingleGetRewardPlayStage(args.ChapterId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("BattlePVESingleGetRewardPlayStage", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// No fields. Read skips everything up to the Stop marker, and Write emits only the marker.
  /// </summary>
  [Serializable]
  public class BattlePVESingleGetLastClearStage_args : TBase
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
      TStruct struc = new TStruct("BattlePVESingleGetLastClearStage_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Result wrapper. Field 1 is the success value and field 2 is the service exception.
  /// </summary>
  [Serializable]
  public class BattlePVESingleGetLastClearStage_result : TBase, IPacketResponseGetter
  {
    private BattlePVESingleStage _success;
    private Hwal2Exception _ex;

    public BattlePVESingleStage Success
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
    /// null is the default for a success value of reference type. BattlePVESingleReady_result
    /// returns 0 instead.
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
              Success = new BattlePVESingleStage();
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
      TStruct struc = new TStruct("BattlePVESingleGetLastClearStage_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // At most one field is written, and success wins when both flags are set. A flagged but null
      // value writes nothing, which produces an empty result that the client reports as
      // MissingResult.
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
  /// Only field IDs are matched on read. The lowercase name written here does not affect decoding.
  /// </summary>
  [Serializable]
  public class BattlePVESingleGetChapter_args : TBase
  {
    private int _chapterId;

    public int ChapterId
    {
      get
      {
        return _chapterId;
      }
      set
      {
        __isset.chapterId = true;
        this._chapterId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool chapterId;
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
              ChapterId = iprot.ReadI32();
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
      TStruct struc = new TStruct("BattlePVESingleGetChapter_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.chapterId) {
        field.Name = "chapterId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChapterId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class BattlePVESingleGetChapter_result : TBase, IPacketResponseGetter
  {
    private BattlePVESingleChapter _success;
    private Hwal2Exception _ex;

    public BattlePVESingleChapter Success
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
              Success = new BattlePVESingleChapter();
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
      TStruct struc = new TStruct("BattlePVESingleGetChapter_result");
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
  /// IDs 1 to 4 must match BattlePVESingleStart_args on both ends. A reordered or renumbered field
  /// is skipped by the reader, not reported.
  /// </summary>
  [Serializable]
  public class BattlePVESingleStart_args : TBase
  {
    private int _chapterId;
    private int _stageId;
    private List<int> _buffItems;
    private List<int> _consumableItems;

    public int ChapterId
    {
      get
      {
        return _chapterId;
      }
      set
      {
        __isset.chapterId = true;
        this._chapterId = value;
      }
    }

    public int StageId
    {
      get
      {
        return _stageId;
      }
      set
      {
        __isset.stageId = true;
        this._stageId = value;
      }
    }

    public List<int> BuffItems
    {
      get
      {
        return _buffItems;
      }
      set
      {
        __isset.buffItems = true;
        this._buffItems = value;
      }
    }

    public List<int> ConsumableItems
    {
      get
      {
        return _consumableItems;
      }
      set
      {
        __isset.consumableItems = true;
        this._consumableItems = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool chapterId;
      public bool stageId;
      public bool buffItems;
      public bool consumableItems;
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
              ChapterId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              StageId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A fresh list is created for each read, and it is non-null even when the wire
                // list is empty.
                BuffItems = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  int _elem1;
                  _elem1 = iprot.ReadI32();
                  BuffItems.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                ConsumableItems = new List<int>();
                TList _list2 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
                {
                  int _elem2;
                  _elem2 = iprot.ReadI32();
                  ConsumableItems.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("BattlePVESingleStart_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.chapterId) {
        field.Name = "chapterId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChapterId);
        oprot.WriteFieldEnd();
      }
      if (__isset.stageId) {
        field.Name = "stageId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StageId);
        oprot.WriteFieldEnd();
      }
      // An omitted list and an empty list decode differently: omitted leaves BuffItems null, while
      // empty gives a zero-length list.
      if (BuffItems != null && __isset.buffItems) {
        field.Name = "buffItems";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BuffItems.Count));
          foreach (int _iter3 in BuffItems)
          {
            oprot.WriteI32(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ConsumableItems != null && __isset.consumableItems) {
        field.Name = "consumableItems";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, ConsumableItems.Count));
          foreach (int _iter4 in ConsumableItems)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class BattlePVESingleStart_result : TBase, IPacketResponseGetter
  {
    private BattlePVESingleStartData _success;
    private Hwal2Exception _ex;

    public BattlePVESingleStartData Success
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
              Success = new BattlePVESingleStartData();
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
      TStruct struc = new TStruct("BattlePVESingleStart_result");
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

  [Serializable]
  public class BattlePVESingleReady_args : TBase
  {
    private long _battleId;

    public long BattleId
    {
      get
      {
        return _battleId;
      }
      set
      {
        __isset.battleId = true;
        this._battleId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool battleId;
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
              BattleId = iprot.ReadI64();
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
      TStruct struc = new TStruct("BattlePVESingleReady_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.battleId) {
        field.Name = "battleId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(BattleId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Carries only Ex, and it sits at ID 1, not at ID 2 as in the other result structs. Readers of
  /// this type must not assume the shared layout.
  /// </summary>
  [Serializable]
  public class BattlePVESingleReady_result : TBase, IPacketResponseGetter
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
    /// Returns a boxed int 0, unlike the other results, whose default success value is null.
    /// </summary>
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
      TStruct struc = new TStruct("BattlePVESingleReady_result");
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
  /// IDs 1 to 7 follow the argument order of BattlePVESingleEnd. The reader matches on these IDs,
  /// so adding a field needs a new ID rather than a reused one.
  /// </summary>
  [Serializable]
  public class BattlePVESingleEnd_args : TBase
  {
    private long _battleId;
    private bool _isWin;
    private int _remainHealth;
    private int _accuracyPercent;
    private List<c_BattlePlayerParts> _monsterParts;
    private List<int> _consumableItems;
    private long _wholeBattleTime;

    public long BattleId
    {
      get
      {
        return _battleId;
      }
      set
      {
        __isset.battleId = true;
        this._battleId = value;
      }
    }

    public bool IsWin
    {
      get
      {
        return _isWin;
      }
      set
      {
        __isset.isWin = true;
        this._isWin = value;
      }
    }

    public int RemainHealth
    {
      get
      {
        return _remainHealth;
      }
      set
      {
        __isset.remainHealth = true;
        this._remainHealth = value;
      }
    }

    public int AccuracyPercent
    {
      get
      {
        return _accuracyPercent;
      }
      set
      {
        __isset.accuracyPercent = true;
        this._accuracyPercent = value;
      }
    }

    public List<c_BattlePlayerParts> MonsterParts
    {
      get
      {
        return _monsterParts;
      }
      set
      {
        __isset.monsterParts = true;
        this._monsterParts = value;
      }
    }

    public List<int> ConsumableItems
    {
      get
      {
        return _consumableItems;
      }
      set
      {
        __isset.consumableItems = true;
        this._consumableItems = value;
      }
    }

    public long WholeBattleTime
    {
      get
      {
        return _wholeBattleTime;
      }
      set
      {
        __isset.wholeBattleTime = true;
        this._wholeBattleTime = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool battleId;
      public bool isWin;
      public bool remainHealth;
      public bool accuracyPercent;
      public bool monsterParts;
      public bool consumableItems;
      public bool wholeBattleTime;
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
              BattleId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              IsWin = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              RemainHealth = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              AccuracyPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                MonsterParts = new List<c_BattlePlayerParts>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  c_BattlePlayerParts _elem5;
                  // Each part is decoded from one binary blob by ThriftSerialization.Serializer.
                  // This pairs with the Serialize call in Write below.
                  _elem5 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerParts>(iprot.ReadBinary());
                  MonsterParts.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                ConsumableItems = new List<int>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i6 = 0; _i6 < _list6.Count; ++_i6)
                {
                  int _elem6;
                  _elem6 = iprot.ReadI32();
                  ConsumableItems.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              WholeBattleTime = iprot.ReadI64();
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
      TStruct struc = new TStruct("BattlePVESingleEnd_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.battleId) {
        field.Name = "battleId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(BattleId);
        oprot.WriteFieldEnd();
      }
      if (__isset.isWin) {
        field.Name = "isWin";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsWin);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainHealth) {
        field.Name = "remainHealth";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainHealth);
        oprot.WriteFieldEnd();
      }
      if (__isset.accuracyPercent) {
        field.Name = "accuracyPercent";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AccuracyPercent);
        oprot.WriteFieldEnd();
      }
      if (MonsterParts != null && __isset.monsterParts) {
        field.Name = "monsterParts";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MonsterParts.Count));
          foreach (c_BattlePlayerParts _iter7 in MonsterParts)
          {
            // Each part goes out as one serialized blob. Changing this encoding requires the same
            // change in Read above.
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter7));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ConsumableItems != null && __isset.consumableItems) {
        field.Name = "consumableItems";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, ConsumableItems.Count));
          foreach (int _iter8 in ConsumableItems)
          {
            oprot.WriteI32(_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeBattleTime) {
        field.Name = "wholeBattleTime";
        field.Type = TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(WholeBattleTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class BattlePVESingleEnd_result : TBase, IPacketResponseGetter
  {
    private BattlePVESingleResult _success;
    private Hwal2Exception _ex;

    public BattlePVESingleResult Success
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
              Success = new BattlePVESingleResult();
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
      TStruct struc = new TStruct("BattlePVESingleEnd_result");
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

  [Serializable]
  public class BattlePVESingleImmediateEnd_args : TBase
  {
    private int _chapterId;
    private int _stageId;
    private List<int> _buffItems;
    /// <summary>
    /// A 32-bit count sent under ID 4. It is not checked here and is forwarded as received.
    /// </summary>
    private int _immediateCount;

    public int ChapterId
    {
      get
      {
        return _chapterId;
      }
      set
      {
        __isset.chapterId = true;
        this._chapterId = value;
      }
    }

    public int StageId
    {
      get
      {
        return _stageId;
      }
      set
      {
        __isset.stageId = true;
        this._stageId = value;
      }
    }

    public List<int> BuffItems
    {
      get
      {
        return _buffItems;
      }
      set
      {
        __isset.buffItems = true;
        this._buffItems = value;
      }
    }

    public int ImmediateCount
    {
      get
      {
        return _immediateCount;
      }
      set
      {
        __isset.immediateCount = true;
        this._immediateCount = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool chapterId;
      public bool stageId;
      public bool buffItems;
      public bool immediateCount;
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
              ChapterId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              StageId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier BuffItems. Elements keep wire order.
                BuffItems = new List<int>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list9.Count; ++_i9)
                {
                  int _elem9;
                  _elem9 = iprot.ReadI32();
                  BuffItems.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ImmediateCount = iprot.ReadI32();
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
      TStruct struc = new TStruct("BattlePVESingleImmediateEnd_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.chapterId) {
        field.Name = "chapterId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChapterId);
        oprot.WriteFieldEnd();
      }
      if (__isset.stageId) {
        field.Name = "stageId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StageId);
        oprot.WriteFieldEnd();
      }
      if (BuffItems != null && __isset.buffItems) {
        field.Name = "buffItems";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BuffItems.Count));
          foreach (int _iter10 in BuffItems)
          {
            oprot.WriteI32(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.immediateCount) {
        field.Name = "immediateCount";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ImmediateCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class BattlePVESingleImmediateEnd_result : TBase, IPacketResponseGetter
  {
    private BattlePVESingleImmediateResult _success;
    private Hwal2Exception _ex;

    public BattlePVESingleImmediateResult Success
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
              Success = new BattlePVESingleImmediateResult();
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
      TStruct struc = new TStruct("BattlePVESingleImmediateEnd_result");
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

  [Serializable]
  public class BattlePVESingleGetRewardChapter_args : TBase
  {
    private int _chapterId;

    public int ChapterId
    {
      get
      {
        return _chapterId;
      }
      set
      {
        __isset.chapterId = true;
        this._chapterId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool chapterId;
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
              ChapterId = iprot.ReadI32();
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
      TStruct struc = new TStruct("BattlePVESingleGetRewardChapter_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.chapterId) {
        field.Name = "chapterId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChapterId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// The success value is a list whose items are each stored as one serialized blob.
  /// </summary>
  [Serializable]
  public class BattlePVESingleGetRewardChapter_result : TBase, IPacketResponseGetter
  {
    private List<vt_PlayerItem> _success;
    private Hwal2Exception _ex;

    public List<vt_PlayerItem> Success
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
                // An empty wire list yields an empty, non-null Success with its flag set. A client
                // therefore gets an empty list, not MissingResult.
                Success = new List<vt_PlayerItem>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list11.Count; ++_i11)
                {
                  vt_PlayerItem _elem11;
                  _elem11 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                  Success.Add(_elem11);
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
      TStruct struc = new TStruct("BattlePVESingleGetRewardChapter_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The count is taken from Success before writing. The list must not change during
            // Write.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vt_PlayerItem _iter12 in Success)
            {
              oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter12));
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

  [Serializable]
  public class BattlePVESingleGetRewardPlayStage_args : TBase
  {
    private int _chapterId;

    public int ChapterId
    {
      get
      {
        return _chapterId;
      }
      set
      {
        __isset.chapterId = true;
        this._chapterId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool chapterId;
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
              ChapterId = iprot.ReadI32();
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
      TStruct struc = new TStruct("BattlePVESingleGetRewardPlayStage_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.chapterId) {
        field.Name = "chapterId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChapterId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// The success value is a single item stored as one serialized blob.
  /// </summary>
  [Serializable]
  public class BattlePVESingleGetRewardPlayStage_result : TBase, IPacketResponseGetter
  {
    private vt_PlayerItem _success;
    private Hwal2Exception _ex;

    public vt_PlayerItem Success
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
              // The field is accepted only when tagged Struct, but its body is read as one binary
              // blob decoded by ThriftSerialization.Serializer. It must match the WriteBinary call
              // in Write below.
              Success = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("BattlePVESingleGetRewardPlayStage_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // Written as a single blob under a Struct-typed field header. The reader above expects
          // exactly this form.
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

}
