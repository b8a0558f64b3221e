using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Groups four things: the service contract (Iface), the calling side (Client), the serving side
/// (Processor), and one args/result struct pair per method. On the wire a call is named by the
/// string given to TMessage, and Processor maps it back through the same strings. Renaming a method
/// on one side alone therefore breaks dispatch.
/// </summary>
public class ArenaRPC {
  /// <summary>
  /// Client implements this for callers, and Processor takes a handler implementing it on the
  /// serving side. Processor catches a Hwal2Exception from any of these methods and sends it back
  /// in the result's Ex field, where the calling side rethrows it.
  /// </summary>
  public interface Iface {
    vEnterArena EnterArena();
    int RequestDailyReward(int dailyAchievementId);
    vRewardArenaStreak GetRewardArenaStreak();
    vRewardArenaAccure GetRewardArenaAccure();
    /// <summary>
    /// passed, accure and local are sent as three separate bool fields, ids 3 to 5. Their meaning
    /// is left to the handler.
    /// </summary>
    List<vArenaRanking> GetRankings(int offset, int count, bool passed, bool accure, bool local);
    vRewardArenaRanking RequestRankReward();
    vRivalRankingInfo GetRivalRankingInfo();
    vArenaInfo GetArenaInfo();
    vArenaRankingInfo GetArenaRankingInfo();
    /// <summary>
    /// Note the parameter order differs from GetRankings: here local comes before weapon, and there
    /// is no accure.
    /// </summary>
    vWeaponRankingInfo GetWeaponRankings(int offset, int count, bool passed, bool local, ItemSubCategory weapon);
    List<vArenaRanking> GetNationalRankings(int offset, int count);
    List<vArenaRanking> GetNationalWeaponRankings(int offset, int count, ItemSubCategory weapon);
    vNationRankingInfo GetNationRankings(int offset, int count);
    List<vSurvivalRanking> GetSurvivalRankings(int offset, int count);
    vSurviveRanking GetSurviveRanking(int offset, int count);
  }

  /// <summary>
  /// Each call writes one Call message to oprot_. End_ then reads one reply from iprot_ on the
  /// calling thread. The recv_ methods never compare the reply's name or SeqID with the call, so
  /// replies are paired with calls only by order. A second call must not begin writing until the
  /// previous reply has been read.
  /// </summary>
  public class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;

    /// <summary>
    /// Uses the same protocol object for reading and writing. Both hooks default to null, which
    /// turns recording and replay off.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {
    }
    /// <summary>
    /// Either hook may be null, and every use below is guarded by a null check.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      this.returnHooker_ = a_hooker;
      this.replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    protected TProtocol iprot_;
    protected TProtocol oprot_;
    /// <summary>
    /// Written into every Call header. Nothing in this class changes it, and no reply is checked
    /// against it.
    /// </summary>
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
    /// Releases both protocols when reached through Dispose(). The casts assume each protocol
    /// implements IDisposable.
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
    /// Only writes the request and starts the flush. The reply is read later, in End_.
    /// </summary>
    public IAsyncResult Begin_EnterArena(AsyncCallback callback, object state)
    {
      return send_EnterArena(callback, state);
    }

    /// <summary>
    /// Completes the flush, then blocks while recv_ reads the reply. Null is returned only when
    /// asyncResult is null. Otherwise the result comes back with Success set, or an exception is
    /// thrown.
    /// </summary>
    public EnterArena_result End_EnterArena(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_EnterArena();
    }

    /// <summary>
    /// Blocking form. Exceptions from recv_ reach the caller unchanged: TApplicationException for
    /// protocol-level errors, and the server's Hwal2Exception otherwise.
    /// </summary>
    public vEnterArena EnterArena()
    {
      var asyncResult = Begin_EnterArena(null, null);
      return End_EnterArena(asyncResult).Success;
    }

    /// <summary>
    /// Callback form. resultCallback runs once per call in one of two ways. It runs from the flush
    /// completion, with the result or with the exception End_ threw. Or it runs from the check at
    /// the bottom, when Begin_ throws before the completion ran. No exception from End_ escapes
    /// this method.
    /// </summary>
    public void EnterArena(Action<vEnterArena, Exception> resultCallback)
    {
      var callbacked = false;
      EnterArena_result result = null;
      Exception resultException = null;
      try
      {
        
        // The replay handler is registered before the request is sent, keyed by the result type,
        // and receives the same callback.
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(EnterArena_result));
        }
        
        Begin_EnterArena(
          (ar) => {
            // Set first, so the fallback call at the bottom is skipped once this lambda has
            // started.
            callbacked = true;
            try
            {
              result = End_EnterArena(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            // The recorder sees the result, or null on failure, together with the exception,
            // before the caller's callback runs.
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(EnterArena_result), result, false, resultException);
            }
          
            // On failure the callback gets null together with the exception, so it should check
            // the exception before using the value.
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      // Reached only when the request could not be written or flushed. callbacked prevents a
      // second call to resultCallback if the completion already ran.
      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    /// <summary>
    /// Framing is a message header with the method name and seqid_, then the args struct, then the
    /// message end. BeginFlush then sends everything buffered. A call with no arguments still sends
    /// an empty args struct.
    /// </summary>
    public IAsyncResult send_EnterArena(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("EnterArena", TMessageType.Call, seqid_));
      EnterArena_args args = new EnterArena_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads a reply and ends in one of four outcomes. An Exception message is thrown as
    /// TApplicationException. A result with success is returned. A result with ex rethrows the
    /// server's Hwal2Exception. A result with neither throws MissingResult.
    /// </summary>
    public EnterArena_result recv_EnterArena()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // The exception body must be read and the message ended before throwing, so the next reply
      // starts at a message boundary.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      EnterArena_result result = new EnterArena_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // success is tested before ex, so a reply that carries both returns normally.
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when the reply names no field this client knows, for example when every field was
      // skipped by Read.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "EnterArena failed: unknown result");
    }

    public IAsyncResult Begin_RequestDailyReward(AsyncCallback callback, object state, int dailyAchievementId)
    {
      return send_RequestDailyReward(callback, state, dailyAchievementId);
    }

    public RequestDailyReward_result End_RequestDailyReward(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_RequestDailyReward();
    }

    /// <summary>
    /// The result is an int, so once a reply is read Success has no null case.
    /// </summary>
    public int RequestDailyReward(int dailyAchievementId)
    {
      var asyncResult = Begin_RequestDailyReward(null, null, dailyAchievementId);
      return End_RequestDailyReward(asyncResult).Success;
    }

    /// <summary>
    /// The failure value handed to the callback is default(int), which is 0. A callback cannot tell
    /// a failed call from a real 0 without checking the exception argument.
    /// </summary>
    public void RequestDailyReward(int dailyAchievementId, Action<int, Exception> resultCallback)
    {
      var callbacked = false;
      RequestDailyReward_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(RequestDailyReward_result));
        }
        
        Begin_RequestDailyReward(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_RequestDailyReward(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(RequestDailyReward_result), result, false, resultException);
            }
          
            // result stays null whenever End_ threw, which selects default(int) here.
            resultCallback(result == null ? default(int) : result.Success, resultException);
            return;
          }, 
          null, dailyAchievementId);
      }
      catch(Exception e)
      {
        resultException = e;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? default(int) : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_RequestDailyReward(AsyncCallback callback, object state, int dailyAchievementId)
    {
      oprot_.WriteMessageBegin(new TMessage("RequestDailyReward", TMessageType.Call, seqid_));
      RequestDailyReward_args args = new RequestDailyReward_args();
      // The setter raises the flag, so dailyAchievementId is always sent, even when it is 0.
      args.DailyAchievementId = dailyAchievementId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public RequestDailyReward_result recv_RequestDailyReward()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      RequestDailyReward_result result = new RequestDailyReward_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        // A server-side Hwal2Exception comes back as field 2 and is thrown here as that same
        // object.
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "RequestDailyReward failed: unknown result");
    }

    public IAsyncResult Begin_GetRewardArenaStreak(AsyncCallback callback, object state)
    {
      return send_GetRewardArenaStreak(callback, state);
    }

    public GetRewardArenaStreak_result End_GetRewardArenaStreak(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetRewardArenaStreak();
    }

    /// <summary>
    /// Throws NullReferenceException if End_ returns null, which can only happen for a null
    /// asyncResult.
    /// </summary>
    public vRewardArenaStreak GetRewardArenaStreak()
    {
      var asyncResult = Begin_GetRewardArenaStreak(null, null);
      return End_GetRewardArenaStreak(asyncResult).Success;
    }

    /// <summary>
    /// Same flow as the EnterArena callback form. Only the result type and the method name differ.
    /// </summary>
    public void GetRewardArenaStreak(Action<vRewardArenaStreak, Exception> resultCallback)
    {
      var callbacked = false;
      GetRewardArenaStreak_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetRewardArenaStreak_result));
        }
        
        Begin_GetRewardArenaStreak(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetRewardArenaStreak(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetRewardArenaStreak_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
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
    
    public IAsyncResult send_GetRewardArenaStreak(AsyncCallback callback, object state)
    {
      // The method name string must match the key registered in Processor's constructor.
      oprot_.WriteMessageBegin(new TMessage("GetRewardArenaStreak", TMessageType.Call, seqid_));
      GetRewardArenaStreak_args args = new GetRewardArenaStreak_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetRewardArenaStreak_result recv_GetRewardArenaStreak()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetRewardArenaStreak_result result = new GetRewardArenaStreak_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Thrown when the reply carries neither success nor ex.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetRewardArenaStreak failed: unknown result");
    }

    public IAsyncResult Begin_GetRewardArenaAccure(AsyncCallback callback, object state)
    {
      return send_GetRewardArenaAccure(callback, state);
    }

    public GetRewardArenaAccure_result End_GetRewardArenaAccure(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetRewardArenaAccure();
    }

    public vRewardArenaAccure GetRewardArenaAccure()
    {
      var asyncResult = Begin_GetRewardArenaAccure(null, null);
      return End_GetRewardArenaAccure(asyncResult).Success;
    }

    /// <summary>
    /// Same callback flow as EnterArena. The callback gets null on any failure.
    /// </summary>
    public void GetRewardArenaAccure(Action<vRewardArenaAccure, Exception> resultCallback)
    {
      var callbacked = false;
      GetRewardArenaAccure_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetRewardArenaAccure_result));
        }
        
        Begin_GetRewardArenaAccure(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetRewardArenaAccure(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetRewardArenaAccure_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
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
    
    public IAsyncResult send_GetRewardArenaAccure(AsyncCallback callback, object state)
    {
      // Sends an empty args struct, which is only a Stop marker.
      oprot_.WriteMessageBegin(new TMessage("GetRewardArenaAccure", TMessageType.Call, seqid_));
      GetRewardArenaAccure_args args = new GetRewardArenaAccure_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetRewardArenaAccure_result recv_GetRewardArenaAccure()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetRewardArenaAccure_result result = new GetRewardArenaAccure_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetRewardArenaAccure failed: unknown result");
    }

    public IAsyncResult Begin_GetRankings(AsyncCallback callback, object state, int offset, int count, bool passed, bool accure, bool local)
    {
      return send_GetRankings(callback, state, offset, count, passed, accure, local);
    }

    public GetRankings_result End_GetRankings(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetRankings();
    }

    /// <summary>
    /// offset and count are forwarded without any range check here. Any limits are applied by the
    /// handler, if at all.
    /// </summary>
    public List<vArenaRanking> GetRankings(int offset, int count, bool passed, bool accure, bool local)
    {
      var asyncResult = Begin_GetRankings(null, null, offset, count, passed, accure, local);
      return End_GetRankings(asyncResult).Success;
    }

    /// <summary>
    /// Arguments come first and the callback last. The same five values go to Begin_ and then to
    /// the args struct.
    /// </summary>
    public void GetRankings(int offset, int count, bool passed, bool accure, bool local, Action<List<vArenaRanking>, Exception> resultCallback)
    {
      var callbacked = false;
      GetRankings_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetRankings_result));
        }
        
        Begin_GetRankings(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetRankings(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetRankings_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count, passed, accure, local);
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
    
    public IAsyncResult send_GetRankings(AsyncCallback callback, object state, int offset, int count, bool passed, bool accure, bool local)
    {
      // The header uses the fixed name GetRankings, and the argument values go only into the args
      // struct.
      oprot_.WriteMessageBegin(new TMessage("GetRankings", TMessageType.Call, seqid_));
      GetRankings_args args = new GetRankings_args();
      // Each setter raises its flag, so all five fields are always sent, including 0 and false.
      // From this client the handler never sees them as absent.
      args.Offset = offset;
      args.Count = count;
      args.Passed = passed;
      args.Accure = accure;
      args.Local = local;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetRankings_result recv_GetRankings()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetRankings_result result = new GetRankings_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        // Success may be an empty list. It is null only if the server flagged success but wrote no
        // list, and in that case this line is never reached.
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetRankings failed: unknown result");
    }

    public IAsyncResult Begin_RequestRankReward(AsyncCallback callback, object state)
    {
      return send_RequestRankReward(callback, state);
    }

    public RequestRankReward_result End_RequestRankReward(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_RequestRankReward();
    }

    /// <summary>
    /// Takes no arguments, so any reward choice is made on the serving side.
    /// </summary>
    public vRewardArenaRanking RequestRankReward()
    {
      var asyncResult = Begin_RequestRankReward(null, null);
      return End_RequestRankReward(asyncResult).Success;
    }

    public void RequestRankReward(Action<vRewardArenaRanking, Exception> resultCallback)
    {
      var callbacked = false;
      RequestRankReward_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(RequestRankReward_result));
        }
        
        Begin_RequestRankReward(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_RequestRankReward(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(RequestRankReward_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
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
    
    public IAsyncResult send_RequestRankReward(AsyncCallback callback, object state)
    {
      // Argument-less call, framed like EnterArena.
      oprot_.WriteMessageBegin(new TMessage("RequestRankReward", TMessageType.Call, seqid_));
      RequestRankReward_args args = new RequestRankReward_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public RequestRankReward_result recv_RequestRankReward()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      RequestRankReward_result result = new RequestRankReward_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "RequestRankReward failed: unknown result");
    }

    public IAsyncResult Begin_GetRivalRankingInfo(AsyncCallback callback, object state)
    {
      return send_GetRivalRankingInfo(callback, state);
    }

    public GetRivalRankingInfo_result End_GetRivalRankingInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetRivalRankingInfo();
    }

    /// <summary>
    /// Blocking form. Exceptions propagate, and the value is the struct read from field 1.
    /// </summary>
    public vRivalRankingInfo GetRivalRankingInfo()
    {
      var asyncResult = Begin_GetRivalRankingInfo(null, null);
      return End_GetRivalRankingInfo(asyncResult).Success;
    }

    public void GetRivalRankingInfo(Action<vRivalRankingInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetRivalRankingInfo_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetRivalRankingInfo_result));
        }
        
        Begin_GetRivalRankingInfo(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetRivalRankingInfo(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetRivalRankingInfo_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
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
    
    public IAsyncResult send_GetRivalRankingInfo(AsyncCallback callback, object state)
    {
      // Message name and args struct name differ only by the _args suffix. Only the message name
      // is used for dispatch.
      oprot_.WriteMessageBegin(new TMessage("GetRivalRankingInfo", TMessageType.Call, seqid_));
      GetRivalRankingInfo_args args = new GetRivalRankingInfo_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetRivalRankingInfo_result recv_GetRivalRankingInfo()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetRivalRankingInfo_result result = new GetRivalRankingInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetRivalRankingInfo failed: unknown result");
    }

    public IAsyncResult Begin_GetArenaInfo(AsyncCallback callback, object state)
    {
      return send_GetArenaInfo(callback, state);
    }

    public GetArenaInfo_result End_GetArenaInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetArenaInfo();
    }

    /// <summary>
    /// Blocking form of GetArenaInfo. It does not retry on failure.
    /// </summary>
    public vArenaInfo GetArenaInfo()
    {
      var asyncResult = Begin_GetArenaInfo(null, null);
      return End_GetArenaInfo(asyncResult).Success;
    }

    public void GetArenaInfo(Action<vArenaInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetArenaInfo_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetArenaInfo_result));
        }
        
        Begin_GetArenaInfo(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetArenaInfo(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetArenaInfo_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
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
    
    public IAsyncResult send_GetArenaInfo(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetArenaInfo", TMessageType.Call, seqid_));
      GetArenaInfo_args args = new GetArenaInfo_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetArenaInfo_result recv_GetArenaInfo()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetArenaInfo_result result = new GetArenaInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetArenaInfo failed: unknown result");
    }

    public IAsyncResult Begin_GetArenaRankingInfo(AsyncCallback callback, object state)
    {
      return send_GetArenaRankingInfo(callback, state);
    }

    public GetArenaRankingInfo_result End_GetArenaRankingInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetArenaRankingInfo();
    }

    /// <summary>
    /// Blocking form. A MissingResult TApplicationException means the reply had no readable field.
    /// </summary>
    public vArenaRankingInfo GetArenaRankingInfo()
    {
      var asyncResult = Begin_GetArenaRankingInfo(null, null);
      return End_GetArenaRankingInfo(asyncResult).Success;
    }

    public void GetArenaRankingInfo(Action<vArenaRankingInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetArenaRankingInfo_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetArenaRankingInfo_result));
        }
        
        Begin_GetArenaRankingInfo(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetArenaRankingInfo(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetArenaRankingInfo_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null);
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
    
    public IAsyncResult send_GetArenaRankingInfo(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetArenaRankingInfo", TMessageType.Call, seqid_));
      GetArenaRankingInfo_args args = new GetArenaRankingInfo_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetArenaRankingInfo_result recv_GetArenaRankingInfo()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetArenaRankingInfo_result result = new GetArenaRankingInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetArenaRankingInfo failed: unknown result");
    }

    public IAsyncResult Begin_GetWeaponRankings(AsyncCallback callback, object state, int offset, int count, bool passed, bool local, ItemSubCategory weapon)
    {
      return send_GetWeaponRankings(callback, state, offset, count, passed, local, weapon);
    }

    public GetWeaponRankings_result End_GetWeaponRankings(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetWeaponRankings();
    }

    /// <summary>
    /// weapon is passed through as an ItemSubCategory value and is serialized separately inside the
    /// args struct.
    /// </summary>
    public vWeaponRankingInfo GetWeaponRankings(int offset, int count, bool passed, bool local, ItemSubCategory weapon)
    {
      var asyncResult = Begin_GetWeaponRankings(null, null, offset, count, passed, local, weapon);
      return End_GetWeaponRankings(asyncResult).Success;
    }

    /// <summary>
    /// The callback is the last parameter, after weapon. The lambda forwards the same five values
    /// to Begin_.
    /// </summary>
    public void GetWeaponRankings(int offset, int count, bool passed, bool local, ItemSubCategory weapon, Action<vWeaponRankingInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetWeaponRankings_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetWeaponRankings_result));
        }
        
        Begin_GetWeaponRankings(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetWeaponRankings(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetWeaponRankings_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count, passed, local, weapon);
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
    
    public IAsyncResult send_GetWeaponRankings(AsyncCallback callback, object state, int offset, int count, bool passed, bool local, ItemSubCategory weapon)
    {
      oprot_.WriteMessageBegin(new TMessage("GetWeaponRankings", TMessageType.Call, seqid_));
      GetWeaponRankings_args args = new GetWeaponRankings_args();
      args.Offset = offset;
      args.Count = count;
      args.Passed = passed;
      args.Local = local;
      // Weapon is sent as binary from ThriftSerialization, not through the protocol's own struct
      // writer.
      args.Weapon = weapon;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetWeaponRankings_result recv_GetWeaponRankings()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetWeaponRankings_result result = new GetWeaponRankings_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetWeaponRankings failed: unknown result");
    }

    public IAsyncResult Begin_GetNationalRankings(AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetNationalRankings(callback, state, offset, count);
    }

    public GetNationalRankings_result End_GetNationalRankings(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetNationalRankings();
    }

    /// <summary>
    /// Returns a list. On a successful reply it may be empty but not null.
    /// </summary>
    public List<vArenaRanking> GetNationalRankings(int offset, int count)
    {
      var asyncResult = Begin_GetNationalRankings(null, null, offset, count);
      return End_GetNationalRankings(asyncResult).Success;
    }

    public void GetNationalRankings(int offset, int count, Action<List<vArenaRanking>, Exception> resultCallback)
    {
      var callbacked = false;
      GetNationalRankings_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetNationalRankings_result));
        }
        
        Begin_GetNationalRankings(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetNationalRankings(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetNationalRankings_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count);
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
    
    public IAsyncResult send_GetNationalRankings(AsyncCallback callback, object state, int offset, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("GetNationalRankings", TMessageType.Call, seqid_));
      GetNationalRankings_args args = new GetNationalRankings_args();
      // Both fields are always flagged and therefore always sent.
      args.Offset = offset;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetNationalRankings_result recv_GetNationalRankings()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetNationalRankings_result result = new GetNationalRankings_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetNationalRankings failed: unknown result");
    }

    public IAsyncResult Begin_GetNationalWeaponRankings(AsyncCallback callback, object state, int offset, int count, ItemSubCategory weapon)
    {
      return send_GetNationalWeaponRankings(callback, state, offset, count, weapon);
    }

    public GetNationalWeaponRankings_result End_GetNationalWeaponRankings(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetNationalWeaponRankings();
    }

    /// <summary>
    /// Same wire result shape as GetNationalRankings, a list of vArenaRanking. Only the args add
    /// weapon.
    /// </summary>
    public List<vArenaRanking> GetNationalWeaponRankings(int offset, int count, ItemSubCategory weapon)
    {
      var asyncResult = Begin_GetNationalWeaponRankings(null, null, offset, count, weapon);
      return End_GetNationalWeaponRankings(asyncResult).Success;
    }

    public void GetNationalWeaponRankings(int offset, int count, ItemSubCategory weapon, Action<List<vArenaRanking>, Exception> resultCallback)
    {
      var callbacked = false;
      GetNationalWeaponRankings_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetNationalWeaponRankings_result));
        }
        
        Begin_GetNationalWeaponRankings(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetNationalWeaponRankings(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetNationalWeaponRankings_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count, weapon);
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
    
    public IAsyncResult send_GetNationalWeaponRankings(AsyncCallback callback, object state, int offset, int count, ItemSubCategory weapon)
    {
      oprot_.WriteMessageBegin(new TMessage("GetNationalWeaponRankings", TMessageType.Call, seqid_));
      GetNationalWeaponRankings_args args = new GetNationalWeaponRankings_args();
      args.Offset = offset;
      args.Count = count;
      // Weapon goes in as field id 3 here, not 5 as in GetWeaponRankings.
      args.Weapon = weapon;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetNationalWeaponRankings_result recv_GetNationalWeaponRankings()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetNationalWeaponRankings_result result = new GetNationalWeaponRankings_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetNationalWeaponRankings failed: unknown result");
    }

    public IAsyncResult Begin_GetNationRankings(AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetNationRankings(callback, state, offset, count);
    }

    public GetNationRankings_result End_GetNationRankings(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetNationRankings();
    }

    /// <summary>
    /// Returns a single vNationRankingInfo struct rather than a list, unlike GetNationalRankings.
    /// </summary>
    public vNationRankingInfo GetNationRankings(int offset, int count)
    {
      var asyncResult = Begin_GetNationRankings(null, null, offset, count);
      return End_GetNationRankings(asyncResult).Success;
    }

    public void GetNationRankings(int offset, int count, Action<vNationRankingInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetNationRankings_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetNationRankings_result));
        }
        
        Begin_GetNationRankings(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetNationRankings(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetNationRankings_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count);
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
    
    public IAsyncResult send_GetNationRankings(AsyncCallback callback, object state, int offset, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("GetNationRankings", TMessageType.Call, seqid_));
      GetNationRankings_args args = new GetNationRankings_args();
      args.Offset = offset;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetNationRankings_result recv_GetNationRankings()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetNationRankings_result result = new GetNationRankings_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetNationRankings failed: unknown result");
    }

    public IAsyncResult Begin_GetSurvivalRankings(AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetSurvivalRankings(callback, state, offset, count);
    }

    public GetSurvivalRankings_result End_GetSurvivalRankings(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetSurvivalRankings();
    }

    /// <summary>
    /// Returns a list of vSurvivalRanking. GetSurviveRanking below returns a single
    /// vSurviveRanking; the two are separate methods with separate result types.
    /// </summary>
    public List<vSurvivalRanking> GetSurvivalRankings(int offset, int count)
    {
      var asyncResult = Begin_GetSurvivalRankings(null, null, offset, count);
      return End_GetSurvivalRankings(asyncResult).Success;
    }

    public void GetSurvivalRankings(int offset, int count, Action<List<vSurvivalRanking>, Exception> resultCallback)
    {
      var callbacked = false;
      GetSurvivalRankings_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetSurvivalRankings_result));
        }
        
        Begin_GetSurvivalRankings(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetSurvivalRankings(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetSurvivalRankings_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count);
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
    
    public IAsyncResult send_GetSurvivalRankings(AsyncCallback callback, object state, int offset, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("GetSurvivalRankings", TMessageType.Call, seqid_));
      GetSurvivalRankings_args args = new GetSurvivalRankings_args();
      args.Offset = offset;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetSurvivalRankings_result recv_GetSurvivalRankings()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetSurvivalRankings_result result = new GetSurvivalRankings_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetSurvivalRankings failed: unknown result");
    }

    public IAsyncResult Begin_GetSurviveRanking(AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetSurviveRanking(callback, state, offset, count);
    }

    public GetSurviveRanking_result End_GetSurviveRanking(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) {
        return null;
      }

      return recv_GetSurviveRanking();
    }

    /// <summary>
    /// Takes the same offset and count as GetSurvivalRankings but returns one struct.
    /// </summary>
    public vSurviveRanking GetSurviveRanking(int offset, int count)
    {
      var asyncResult = Begin_GetSurviveRanking(null, null, offset, count);
      return End_GetSurviveRanking(asyncResult).Success;
    }

    public void GetSurviveRanking(int offset, int count, Action<vSurviveRanking, Exception> resultCallback)
    {
      var callbacked = false;
      GetSurviveRanking_result result = null;
      Exception resultException = null;
      try
      {
        
        if (this.replayer_ != null)
        {
          this.replayer_.RegisterReplayHandler(resultCallback, typeof(GetSurviveRanking_result));
        }
        
        Begin_GetSurviveRanking(
          (ar) => {
            callbacked = true;
            try
            {
              result = End_GetSurviveRanking(ar);
            }
            catch (Exception e)
            {
              resultException = e;
            }
          
            if (this.returnHooker_ != null)
            {
              this.returnHooker_.OnRecvResponseHooked(typeof(GetSurviveRanking_result), result, false, resultException);
            }
          
            resultCallback(result == null ? null : result.Success, resultException);
            return;
          }, 
          null, offset, count);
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
    
    public IAsyncResult send_GetSurviveRanking(AsyncCallback callback, object state, int offset, int count)
    {
      // The message name differs from GetSurvivalRankings by only a few letters. A mismatch with
      // the Processor key is answered with UnknownMethod.
      oprot_.WriteMessageBegin(new TMessage("GetSurviveRanking", TMessageType.Call, seqid_));
      GetSurviveRanking_args args = new GetSurviveRanking_args();
      args.Offset = offset;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetSurviveRanking_result recv_GetSurviveRanking()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetSurviveRanking_result result = new GetSurviveRanking_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success)
      {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetSurviveRanking failed: unknown result");
    }

  }
  /// <summary>
  /// Serving side. Process reads one message header, finds the matching _Process function by name,
  /// and that function reads the args, calls iface_, and writes exactly one Reply with the caller's
  /// SeqID.
  /// </summary>
  public class Processor : TProcessor {
    /// <summary>
    /// a_hook may be null, which disables recording. Every name the Client sends must be registered
    /// below under the identical string.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null) {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["EnterArena"] = EnterArena_Process;
      processMap_["RequestDailyReward"] = RequestDailyReward_Process;
      processMap_["GetRewardArenaStreak"] = GetRewardArenaStreak_Process;
      processMap_["GetRewardArenaAccure"] = GetRewardArenaAccure_Process;
      processMap_["GetRankings"] = GetRankings_Process;
      processMap_["RequestRankReward"] = RequestRankReward_Process;
      processMap_["GetRivalRankingInfo"] = GetRivalRankingInfo_Process;
      processMap_["GetArenaInfo"] = GetArenaInfo_Process;
      processMap_["GetArenaRankingInfo"] = GetArenaRankingInfo_Process;
      processMap_["GetWeaponRankings"] = GetWeaponRankings_Process;
      processMap_["GetNationalRankings"] = GetNationalRankings_Process;
      processMap_["GetNationalWeaponRankings"] = GetNationalWeaponRankings_Process;
      processMap_["GetNationRankings"] = GetNationRankings_Process;
      processMap_["GetSurvivalRankings"] = GetSurvivalRankings_Process;
      processMap_["GetSurviveRanking"] = GetSurviveRanking_Process;
    }

    private Iface iface_;
    private IPacketRecorder ihook_;
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
    /// <summary>
    /// Filled only in the constructor. Process reads from it, and nothing in this class changes it
    /// afterwards.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles one message per call. Returns false only on IOException, which ends serving this
    /// connection. An unknown method still returns true after its error reply is sent. Any other
    /// exception from a handler leaves this method.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // fn stays null when the name is not registered.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread args must be skipped and the message ended before replying. Otherwise the
          // next Process call would start reading in the middle of this payload.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
          // The error reuses the incoming name and SeqID, so the caller's recv_ reads it as a
          // TApplicationException.
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          // Flushed at once, because the caller blocks until this reply arrives.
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
    /// Args are read and the incoming message is ended before the handler runs, so the input stream
    /// sits at the next message boundary.
    /// </summary>
    public void EnterArena_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      EnterArena_args args = new EnterArena_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      EnterArena_result result = new EnterArena_result();
      try {
        // The recorder sees the decoded args before the handler.
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.EnterArena();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // Echoes the incoming seqid. The client does not check it, but other Thrift callers may.
      oprot.WriteMessageBegin(new TMessage("EnterArena", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      // Each reply is flushed by itself. The client reads it synchronously in End_.
      oprot.Transport.Flush();
    }

    public void RequestDailyReward_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      RequestDailyReward_args args = new RequestDailyReward_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      RequestDailyReward_result result = new RequestDailyReward_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // If the caller omitted field 1, DailyAchievementId is still 0, because Read leaves
        // unflagged fields at their defaults.
        result.Success = iface_.RequestDailyReward(args.DailyAchievementId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("RequestDailyReward", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetRewardArenaStreak_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetRewardArenaStreak_args args = new GetRewardArenaStreak_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetRewardArenaStreak_result result = new GetRewardArenaStreak_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null return is accepted here. The result's Write then sends neither field, and the
        // caller gets MissingResult.
        result.Success = iface_.GetRewardArenaStreak();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetRewardArenaStreak", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetRewardArenaAccure_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetRewardArenaAccure_args args = new GetRewardArenaAccure_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetRewardArenaAccure_result result = new GetRewardArenaAccure_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetRewardArenaAccure();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetRewardArenaAccure", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetRankings_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetRankings_args args = new GetRankings_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetRankings_result result = new GetRankings_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Unsent fields arrive here as 0 or false, which is indistinguishable from values actually
        // sent as 0 or false.
        result.Success = iface_.GetRankings(args.Offset, args.Count, args.Passed, args.Accure, args.Local);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetRankings", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void RequestRankReward_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      RequestRankReward_args args = new RequestRankReward_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      RequestRankReward_result result = new RequestRankReward_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.RequestRankReward();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("RequestRankReward", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetRivalRankingInfo_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetRivalRankingInfo_args args = new GetRivalRankingInfo_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetRivalRankingInfo_result result = new GetRivalRankingInfo_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetRivalRankingInfo();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetRivalRankingInfo", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetArenaInfo_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetArenaInfo_args args = new GetArenaInfo_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetArenaInfo_result result = new GetArenaInfo_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetArenaInfo();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetArenaInfo", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetArenaRankingInfo_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetArenaRankingInfo_args args = new GetArenaRankingInfo_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetArenaRankingInfo_result result = new GetArenaRankingInfo_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetArenaRankingInfo();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetArenaRankingInfo", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetWeaponRankings_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetWeaponRankings_args args = new GetWeaponRankings_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetWeaponRankings_result result = new GetWeaponRankings_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // args.Weapon is the default ItemSubCategory value when field 5 was missing or had another
        // type.
        result.Success = iface_.GetWeaponRankings(args.Offset, args.Count, args.Passed, args.Local, args.Weapon);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetWeaponRankings", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetNationalRankings_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetNationalRankings_args args = new GetNationalRankings_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetNationalRankings_result result = new GetNationalRankings_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetNationalRankings(args.Offset, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetNationalRankings", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetNationalWeaponRankings_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetNationalWeaponRankings_args args = new GetNationalWeaponRankings_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetNationalWeaponRankings_result result = new GetNationalWeaponRankings_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // Weapon is read from field id 3 in these args.
        result.Success = iface_.GetNationalWeaponRankings(args.Offset, args.Count, args.Weapon);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetNationalWeaponRankings", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetNationRankings_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetNationRankings_args args = new GetNationRankings_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetNationRankings_result result = new GetNationRankings_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetNationRankings(args.Offset, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetNationRankings", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetSurvivalRankings_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetSurvivalRankings_args args = new GetSurvivalRankings_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetSurvivalRankings_result result = new GetSurvivalRankings_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        // A null list from the handler reaches the caller as MissingResult, the same as for struct
        // results.
        result.Success = iface_.GetSurvivalRankings(args.Offset, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetSurvivalRankings", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetSurviveRanking_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      GetSurviveRanking_args args = new GetSurviveRanking_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetSurviveRanking_result result = new GetSurviveRanking_result();
      try {
        if (this.ihook_ != null)
        {
          this.ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetSurviveRanking(args.Offset, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new TMessage("GetSurviveRanking", TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }

  /// <summary>
  /// Argument-less call. Write sends only the Stop marker, and Read skips any fields a peer sends.
  /// </summary>
  [Serializable]
  public class EnterArena_args : TBase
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
          // Every field id is unknown here and is skipped, so extra fields from a newer peer are
          // harmless.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EnterArena_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Reply body. Field 1 holds the handler's return value and field 2 holds a Hwal2Exception. Write
  /// sends at most one of them.
  /// </summary>
  [Serializable]
  public class EnterArena_result : TBase, IPacketResponseGetter
  {
    private vEnterArena _success;
    private Hwal2Exception _ex;

    public vEnterArena Success
    {
      get
      {
        return _success;
      }
      set
      {
        // Assigning null still raises the flag.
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
    /// Used through IPacketResponseGetter. null is the empty value for a struct result.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return null;
    }

    /// <summary>
    /// Returns the stored value whether or not the flag is set.
    /// </summary>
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
              // A fresh object is created for each read, so no values carry over from an earlier
              // reply.
              Success = new vEnterArena();
              Success.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The exception arrives as a struct and is rebuilt locally. The client later throws
              // this object.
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
      TStruct struc = new TStruct("EnterArena_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // success takes priority over ex. When success is flagged but Success is null, neither field
      // is written, and the reader sees an empty result.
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
  /// Single optional argument, field id 1, type i32.
  /// </summary>
  [Serializable]
  public class RequestDailyReward_args : TBase
  {
    private int _dailyAchievementId;

    public int DailyAchievementId
    {
      get
      {
        return _dailyAchievementId;
      }
      set
      {
        __isset.dailyAchievementId = true;
        this._dailyAchievementId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool dailyAchievementId;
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
            // A type mismatch on id 1 is skipped and leaves the flag false, so DailyAchievementId
            // stays 0.
            if (field.Type == TType.I32) {
              DailyAchievementId = iprot.ReadI32();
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
      TStruct struc = new TStruct("RequestDailyReward_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Not sent unless the setter ran. Client's send_ always runs it.
      if (__isset.dailyAchievementId) {
        field.Name = "dailyAchievementId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DailyAchievementId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Same envelope as EnterArena_result, but Success is a value type.
  /// </summary>
  [Serializable]
  public class RequestDailyReward_result : TBase, IPacketResponseGetter
  {
    private int _success;
    private Hwal2Exception _ex;

    public int Success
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
    /// default(int), which is 0, boxed because the interface returns object.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return default(int);
    }

    public object GetSuccess()
    {
      // Boxes the int. Returns 0 when no reply value was read.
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
            if (field.Type == TType.I32) {
              // Setting Success also flags it, so even a 0 read from the wire counts as a success.
              Success = iprot.ReadI32();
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
      TStruct struc = new TStruct("RequestDailyReward_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // No null check is needed for an int. A flagged Success is written even when it is 0.
      if (this.__isset.success) {
        field.Name = "Success";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Success);
        oprot.WriteFieldEnd();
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
  /// Empty args. The wire form is a bare Stop marker.
  /// </summary>
  [Serializable]
  public class GetRewardArenaStreak_args : TBase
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
      TStruct struc = new TStruct("GetRewardArenaStreak_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Envelope for a vRewardArenaStreak result, laid out like EnterArena_result.
  /// </summary>
  [Serializable]
  public class GetRewardArenaStreak_result : TBase, IPacketResponseGetter
  {
    private vRewardArenaStreak _success;
    private Hwal2Exception _ex;

    public vRewardArenaStreak Success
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
              // Replaces any previous value. Fields missing from the nested struct keep that
              // struct's defaults.
              Success = new vRewardArenaStreak();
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
      TStruct struc = new TStruct("GetRewardArenaStreak_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Only the first flagged field is written. A handler that set both sends only Success.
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
  /// Empty args, identical in shape to GetRewardArenaStreak_args except for the struct name.
  /// </summary>
  [Serializable]
  public class GetRewardArenaAccure_args : TBase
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
      TStruct struc = new TStruct("GetRewardArenaAccure_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Envelope for vRewardArenaAccure.
  /// </summary>
  [Serializable]
  public class GetRewardArenaAccure_result : TBase, IPacketResponseGetter
  {
    private vRewardArenaAccure _success;
    private Hwal2Exception _ex;

    public vRewardArenaAccure Success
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
              Success = new vRewardArenaAccure();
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
      TStruct struc = new TStruct("GetRewardArenaAccure_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // A null Success with the success flag set results in an empty reply body.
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
  /// Five optional fields. Ids 1 and 2 are i32 and ids 3 to 5 are bool, and these id/type pairs
  /// must match on both ends.
  /// </summary>
  [Serializable]
  public class GetRankings_args : TBase
  {
    private int _offset;
    private int _count;
    private bool _passed;
    private bool _accure;
    private bool _local;

    public int Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public bool Passed
    {
      get
      {
        return _passed;
      }
      set
      {
        __isset.passed = true;
        this._passed = value;
      }
    }

    public bool Accure
    {
      get
      {
        return _accure;
      }
      set
      {
        __isset.accure = true;
        this._accure = value;
      }
    }

    public bool Local
    {
      get
      {
        return _local;
      }
      set
      {
        __isset.local = true;
        this._local = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool offset;
      public bool count;
      public bool passed;
      public bool accure;
      public bool local;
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
          case 3:
            // A field whose id matches but whose type is not Bool is skipped, and Passed keeps
            // false.
            if (field.Type == TType.Bool) {
              Passed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Accure = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              Local = iprot.ReadBool();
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
      TStruct struc = new TStruct("GetRankings_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Each field is written only if flagged. A receiver that skips a field sees the same thing
      // as one that was never sent.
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
      if (__isset.passed) {
        field.Name = "passed";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Passed);
        oprot.WriteFieldEnd();
      }
      if (__isset.accure) {
        field.Name = "accure";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Accure);
        oprot.WriteFieldEnd();
      }
      if (__isset.local) {
        field.Name = "local";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Local);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Envelope for a list result. An empty list and a missing list are different cases on the wire.
  /// </summary>
  [Serializable]
  public class GetRankings_result : TBase, IPacketResponseGetter
  {
    private List<vArenaRanking> _success;
    private Hwal2Exception _ex;

    public List<vArenaRanking> Success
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
                // The list is created before reading its elements, so a zero-length list gives an
                // empty, non-null Success. If the field is absent, Success stays null and the flag
                // stays false.
                Success = new List<vArenaRanking>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header, and each element is read in wire
                // order.
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  vArenaRanking _elem1;
                  _elem1 = new vArenaRanking();
                  _elem1.Read(iprot);
                  Success.Add(_elem1);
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
      TStruct struc = new TStruct("GetRankings_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The header count is taken from Success.Count. The list must not change while it is
            // being written, or the header will not match the elements.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vArenaRanking _iter2 in Success)
            {
              _iter2.Write(oprot);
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

  /// <summary>
  /// Empty args, a bare Stop marker on the wire.
  /// </summary>
  [Serializable]
  public class RequestRankReward_args : TBase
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
      TStruct struc = new TStruct("RequestRankReward_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Envelope for vRewardArenaRanking, with the same field ids as the other struct results.
  /// </summary>
  [Serializable]
  public class RequestRankReward_result : TBase, IPacketResponseGetter
  {
    private vRewardArenaRanking _success;
    private Hwal2Exception _ex;

    public vRewardArenaRanking Success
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
              // The nested Read consumes the whole sub-struct, including its own Stop marker.
              Success = new vRewardArenaRanking();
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
      TStruct struc = new TStruct("RequestRankReward_result");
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
  /// Empty args.
  /// </summary>
  [Serializable]
  public class GetRivalRankingInfo_args : TBase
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
      TStruct struc = new TStruct("GetRivalRankingInfo_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Envelope for vRivalRankingInfo.
  /// </summary>
  [Serializable]
  public class GetRivalRankingInfo_result : TBase, IPacketResponseGetter
  {
    private vRivalRankingInfo _success;
    private Hwal2Exception _ex;

    public vRivalRankingInfo Success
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
              Success = new vRivalRankingInfo();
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
      TStruct struc = new TStruct("GetRivalRankingInfo_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // Same write rule as the other envelopes: success first, and nulls are not written.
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
  /// Empty args.
  /// </summary>
  [Serializable]
  public class GetArenaInfo_args : TBase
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
      TStruct struc = new TStruct("GetArenaInfo_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Envelope for vArenaInfo.
  /// </summary>
  [Serializable]
  public class GetArenaInfo_result : TBase, IPacketResponseGetter
  {
    private vArenaInfo _success;
    private Hwal2Exception _ex;

    public vArenaInfo Success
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
              Success = new vArenaInfo();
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
      TStruct struc = new TStruct("GetArenaInfo_result");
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
  /// Empty args.
  /// </summary>
  [Serializable]
  public class GetArenaRankingInfo_args : TBase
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
      TStruct struc = new TStruct("GetArenaRankingInfo_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Envelope for vArenaRankingInfo.
  /// </summary>
  [Serializable]
  public class GetArenaRankingInfo_result : TBase, IPacketResponseGetter
  {
    private vArenaRankingInfo _success;
    private Hwal2Exception _ex;

    public vArenaRankingInfo Success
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
              Success = new vArenaRankingInfo();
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
      TStruct struc = new TStruct("GetArenaRankingInfo_result");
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
  /// Five optional fields. Unlike GetRankings_args, id 4 is local and id 5 is weapon.
  /// </summary>
  [Serializable]
  public class GetWeaponRankings_args : TBase
  {
    private int _offset;
    private int _count;
    private bool _passed;
    private bool _local;
    private ItemSubCategory _weapon;

    public int Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public bool Passed
    {
      get
      {
        return _passed;
      }
      set
      {
        __isset.passed = true;
        this._passed = value;
      }
    }

    public bool Local
    {
      get
      {
        return _local;
      }
      set
      {
        __isset.local = true;
        this._local = value;
      }
    }

    public ItemSubCategory Weapon
    {
      get
      {
        return _weapon;
      }
      set
      {
        __isset.weapon = true;
        this._weapon = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool offset;
      public bool count;
      public bool passed;
      public bool local;
      public bool weapon;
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
          case 3:
            if (field.Type == TType.Bool) {
              Passed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Local = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // The wire marks field 5 as Struct, but its payload is read as binary and decoded by
              // ThriftSerialization. Both ends must use the same ItemSubCategory layout, or
              // decoding fails.
              Weapon = ThriftSerialization.Serializer.Deserialize<ItemSubCategory>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("GetWeaponRankings_args");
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
      if (__isset.passed) {
        field.Name = "passed";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Passed);
        oprot.WriteFieldEnd();
      }
      if (__isset.local) {
        field.Name = "local";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Local);
        oprot.WriteFieldEnd();
      }
      // weapon is written only when flagged and not null. The tag says Struct, while the bytes
      // come from WriteBinary, matching what Read expects.
      if (Weapon != null && __isset.weapon) {
        field.Name = "weapon";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Weapon));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// Envelope for vWeaponRankingInfo, a single struct, not a list.
  /// </summary>
  [Serializable]
  public class GetWeaponRankings_result : TBase, IPacketResponseGetter
  {
    private vWeaponRankingInfo _success;
    private Hwal2Exception _ex;

    public vWeaponRankingInfo Success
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
              Success = new vWeaponRankingInfo();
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
      TStruct struc = new TStruct("GetWeaponRankings_result");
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
  /// Two i32 fields, offset with id 1 and count with id 2.
  /// </summary>
  [Serializable]
  public class GetNationalRankings_args : TBase
  {
    private int _offset;
    private int _count;

    public int Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool offset;
      public bool count;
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetNationalRankings_args");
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
  /// List envelope for vArenaRanking, the same layout as GetRankings_result.
  /// </summary>
  [Serializable]
  public class GetNationalRankings_result : TBase, IPacketResponseGetter
  {
    private List<vArenaRanking> _success;
    private Hwal2Exception _ex;

    public List<vArenaRanking> Success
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
                // Zero elements give an empty, non-null list. An absent field leaves Success null.
                Success = new List<vArenaRanking>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
                {
                  vArenaRanking _elem3;
                  _elem3 = new vArenaRanking();
                  _elem3.Read(iprot);
                  Success.Add(_elem3);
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
      TStruct struc = new TStruct("GetNationalRankings_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The element type is recorded as Struct in the list header, and Read relies on every
            // element being a vArenaRanking.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vArenaRanking _iter4 in Success)
            {
              _iter4.Write(oprot);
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

  /// <summary>
  /// Weapon has id 3 here, not 5 as in GetWeaponRankings_args. Field ids are per struct.
  /// </summary>
  [Serializable]
  public class GetNationalWeaponRankings_args : TBase
  {
    private int _offset;
    private int _count;
    private ItemSubCategory _weapon;

    public int Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public ItemSubCategory Weapon
    {
      get
      {
        return _weapon;
      }
      set
      {
        __isset.weapon = true;
        this._weapon = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool offset;
      public bool count;
      public bool weapon;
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
          case 3:
            if (field.Type == TType.Struct) {
              // Same binary-in-Struct encoding as GetWeaponRankings_args. A non-Struct type on id
              // 3 is skipped, and Weapon keeps its default.
              Weapon = ThriftSerialization.Serializer.Deserialize<ItemSubCategory>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("GetNationalWeaponRankings_args");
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
      // Sent only when flagged and not null, through the same Serialize call Read reverses.
      if (Weapon != null && __isset.weapon) {
        field.Name = "weapon";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Weapon));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  /// <summary>
  /// List envelope for vArenaRanking. Readers treat it like GetNationalRankings_result.
  /// </summary>
  [Serializable]
  public class GetNationalWeaponRankings_result : TBase, IPacketResponseGetter
  {
    private List<vArenaRanking> _success;
    private Hwal2Exception _ex;

    public List<vArenaRanking> Success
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
                Success = new List<vArenaRanking>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  vArenaRanking _elem5;
                  _elem5 = new vArenaRanking();
                  _elem5.Read(iprot);
                  Success.Add(_elem5);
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
      TStruct struc = new TStruct("GetNationalWeaponRankings_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vArenaRanking _iter6 in Success)
            {
              _iter6.Write(oprot);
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

  /// <summary>
  /// Two i32 fields, matching the other offset/count args.
  /// </summary>
  [Serializable]
  public class GetNationRankings_args : TBase
  {
    private int _offset;
    private int _count;

    public int Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool offset;
      public bool count;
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetNationRankings_args");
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
  /// Envelope for a single vNationRankingInfo.
  /// </summary>
  [Serializable]
  public class GetNationRankings_result : TBase, IPacketResponseGetter
  {
    private vNationRankingInfo _success;
    private Hwal2Exception _ex;

    public vNationRankingInfo Success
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
              Success = new vNationRankingInfo();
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
      TStruct struc = new TStruct("GetNationRankings_result");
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
  /// Two i32 fields for GetSurvivalRankings.
  /// </summary>
  [Serializable]
  public class GetSurvivalRankings_args : TBase
  {
    private int _offset;
    private int _count;

    public int Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool offset;
      public bool count;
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetSurvivalRankings_args");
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
  /// List envelope for vSurvivalRanking.
  /// </summary>
  [Serializable]
  public class GetSurvivalRankings_result : TBase, IPacketResponseGetter
  {
    private List<vSurvivalRanking> _success;
    private Hwal2Exception _ex;

    public List<vSurvivalRanking> Success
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
                // A new list is created before the header is read, so an empty wire list still
                // sets Success and the flag.
                Success = new List<vSurvivalRanking>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list7.Count; ++_i7)
                {
                  vSurvivalRanking _elem7;
                  _elem7 = new vSurvivalRanking();
                  _elem7.Read(iprot);
                  Success.Add(_elem7);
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
      TStruct struc = new TStruct("GetSurvivalRankings_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The header count must equal the number of elements written below.
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (vSurvivalRanking _iter8 in Success)
            {
              _iter8.Write(oprot);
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

  /// <summary>
  /// Same two fields as GetSurvivalRankings_args, in a separate struct with its own name.
  /// </summary>
  [Serializable]
  public class GetSurviveRanking_args : TBase
  {
    private int _offset;
    private int _count;

    public int Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool offset;
      public bool count;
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetSurviveRanking_args");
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
  /// Envelope for a single vSurviveRanking.
  /// </summary>
  [Serializable]
  public class GetSurviveRanking_result : TBase, IPacketResponseGetter
  {
    private vSurviveRanking _success;
    private Hwal2Exception _ex;

    public vSurviveRanking Success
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
              Success = new vSurviveRanking();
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
      TStruct struc = new TStruct("GetSurviveRanking_result");
      oprot.WriteStructBegin(struc);
      TField field = new TField();

      // A flagged but null Success writes no field. The caller then throws MissingResult for
      // GetSurviveRanking.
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

}
