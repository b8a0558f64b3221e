using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

public class SurvivalLobbyRpc
{
  /// <summary>
  /// 생존 로비
  /// </summary>
  public class Client : IDisposable, SurvivalLobbyRpc.Iface {
    public Client(Thrift.Protocol.TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler)
    {
    }

    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;
    protected Thrift.Protocol.TProtocol iprot_;
    protected Thrift.Protocol.TProtocol oprot_;
    protected int seqid_;

    public Thrift.Protocol.TProtocol InputProtocol
    {
      get { return iprot_; }
    }
    public Thrift.Protocol.TProtocol OutputProtocol
    {
      get { return oprot_; }
    }


    #region " IDisposable Support "
    private bool _IsDisposed;

    public void Dispose()
    {
      Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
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
      _IsDisposed = true;
    }
    #endregion

    //async (send-recv)
    public IAsyncResult Begin_GetDetailPage(AsyncCallback callback, object state)
    {
      return send_GetDetailPage(callback, state);
    }

    public GetDetailPage_result End_GetDetailPage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_GetDetailPage();
    }

    public vSurvivalDetailInfo GetDetailPage()
    {
      var asyncResult = this.Begin_GetDetailPage(null, null);
      return this.End_GetDetailPage(asyncResult).Success;
    }
            
    //async with callback
    public void GetDetailPage(Action<vSurvivalDetailInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetDetailPage_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GetDetailPage_result));
        }

        Begin_GetDetailPage(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_GetDetailPage(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(GetDetailPage_result), result, false, resultException);
            }
            resultCallback(result == null ? null : result.Success, resultException);
          },
          null
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_GetDetailPage(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetDetailPage", Thrift.Protocol.TMessageType.Call, seqid_));
      GetDetailPage_args args = new GetDetailPage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetDetailPage_result recv_GetDetailPage()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetDetailPage_result result = new GetDetailPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) { throw result.Ex; }
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetDetailPage failed: unknown result");
    }

//async (send-recv)
    public IAsyncResult Begin_GetRentGearInfo(AsyncCallback callback, object state)
    {
      return send_GetRentGearInfo(callback, state);
    }

    public GetRentGearInfo_result End_GetRentGearInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_GetRentGearInfo();
    }

    public vSurvivalRentGearInfo GetRentGearInfo()
    {
      var asyncResult = this.Begin_GetRentGearInfo(null, null);
      return this.End_GetRentGearInfo(asyncResult).Success;
    }
            
    //async with callback
    public void GetRentGearInfo(Action<vSurvivalRentGearInfo, Exception> resultCallback)
    {
      var callbacked = false;
      GetRentGearInfo_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GetRentGearInfo_result));
        }

        Begin_GetRentGearInfo(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_GetRentGearInfo(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(GetRentGearInfo_result), result, false, resultException);
            }
            resultCallback(result == null ? null : result.Success, resultException);
          },
          null
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_GetRentGearInfo(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetRentGearInfo", Thrift.Protocol.TMessageType.Call, seqid_));
      GetRentGearInfo_args args = new GetRentGearInfo_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetRentGearInfo_result recv_GetRentGearInfo()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetRentGearInfo_result result = new GetRentGearInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) { throw result.Ex; }
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetRentGearInfo failed: unknown result");
    }

//async (send-recv)
    public IAsyncResult Begin_SetCurRentGearSet(AsyncCallback callback, object state, int _setNo)
    {
      return send_SetCurRentGearSet(callback, state, _setNo);
    }

    public SetCurRentGearSet_result End_SetCurRentGearSet(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_SetCurRentGearSet();
    }

    public vSurvivalRentGearInfo SetCurRentGearSet(int _setNo)
    {
      var asyncResult = this.Begin_SetCurRentGearSet(null, null, _setNo);
      return this.End_SetCurRentGearSet(asyncResult).Success;
    }
            
    //async with callback
    public void SetCurRentGearSet(int _setNo, Action<vSurvivalRentGearInfo, Exception> resultCallback)
    {
      var callbacked = false;
      SetCurRentGearSet_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(SetCurRentGearSet_result));
        }

        Begin_SetCurRentGearSet(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_SetCurRentGearSet(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(SetCurRentGearSet_result), result, false, resultException);
            }
            resultCallback(result == null ? null : result.Success, resultException);
          },
          null,
          _setNo
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_SetCurRentGearSet(AsyncCallback callback, object state, int _setNo)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SetCurRentGearSet", Thrift.Protocol.TMessageType.Call, seqid_));
      SetCurRentGearSet_args args = new SetCurRentGearSet_args();
      args._setNo = _setNo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SetCurRentGearSet_result recv_SetCurRentGearSet()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SetCurRentGearSet_result result = new SetCurRentGearSet_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) { throw result.Ex; }
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "SetCurRentGearSet failed: unknown result");
    }

//async (send-recv)
    public IAsyncResult Begin_BuyRentGearSet(AsyncCallback callback, object state, int _setNo)
    {
      return send_BuyRentGearSet(callback, state, _setNo);
    }

    public BuyRentGearSet_result End_BuyRentGearSet(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_BuyRentGearSet();
    }

    public vSurvivalRentGearInfo BuyRentGearSet(int _setNo)
    {
      var asyncResult = this.Begin_BuyRentGearSet(null, null, _setNo);
      return this.End_BuyRentGearSet(asyncResult).Success;
    }
            
    //async with callback
    public void BuyRentGearSet(int _setNo, Action<vSurvivalRentGearInfo, Exception> resultCallback)
    {
      var callbacked = false;
      BuyRentGearSet_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(BuyRentGearSet_result));
        }

        Begin_BuyRentGearSet(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_BuyRentGearSet(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(BuyRentGearSet_result), result, false, resultException);
            }
            resultCallback(result == null ? null : result.Success, resultException);
          },
          null,
          _setNo
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BuyRentGearSet(AsyncCallback callback, object state, int _setNo)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BuyRentGearSet", Thrift.Protocol.TMessageType.Call, seqid_));
      BuyRentGearSet_args args = new BuyRentGearSet_args();
      args._setNo = _setNo;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BuyRentGearSet_result recv_BuyRentGearSet()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BuyRentGearSet_result result = new BuyRentGearSet_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) { throw result.Ex; }
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "BuyRentGearSet failed: unknown result");
    }

//async (send-recv)
    public IAsyncResult Begin_BuySurvivalAlterReweardOpen(AsyncCallback callback, object state, SurviveRewardType _rType)
    {
      return send_BuySurvivalAlterReweardOpen(callback, state, _rType);
    }

    public BuySurvivalAlterReweardOpen_result End_BuySurvivalAlterReweardOpen(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_BuySurvivalAlterReweardOpen();
    }

    public vSurviveRewardPage BuySurvivalAlterReweardOpen(SurviveRewardType _rType)
    {
      var asyncResult = this.Begin_BuySurvivalAlterReweardOpen(null, null, _rType);
      return this.End_BuySurvivalAlterReweardOpen(asyncResult).Success;
    }
            
    //async with callback
    public void BuySurvivalAlterReweardOpen(SurviveRewardType _rType, Action<vSurviveRewardPage, Exception> resultCallback)
    {
      var callbacked = false;
      BuySurvivalAlterReweardOpen_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(BuySurvivalAlterReweardOpen_result));
        }

        Begin_BuySurvivalAlterReweardOpen(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_BuySurvivalAlterReweardOpen(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(BuySurvivalAlterReweardOpen_result), result, false, resultException);
            }
            resultCallback(result == null ? null : result.Success, resultException);
          },
          null,
          _rType
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_BuySurvivalAlterReweardOpen(AsyncCallback callback, object state, SurviveRewardType _rType)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BuySurvivalAlterReweardOpen", Thrift.Protocol.TMessageType.Call, seqid_));
      BuySurvivalAlterReweardOpen_args args = new BuySurvivalAlterReweardOpen_args();
      args._rType = _rType;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public BuySurvivalAlterReweardOpen_result recv_BuySurvivalAlterReweardOpen()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BuySurvivalAlterReweardOpen_result result = new BuySurvivalAlterReweardOpen_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) { throw result.Ex; }
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "BuySurvivalAlterReweardOpen failed: unknown result");
    }

//async (send-recv)
    public IAsyncResult Begin_GetSkillPage(AsyncCallback callback, object state)
    {
      return send_GetSkillPage(callback, state);
    }

    public GetSkillPage_result End_GetSkillPage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_GetSkillPage();
    }

    public SkillPage GetSkillPage()
    {
      var asyncResult = this.Begin_GetSkillPage(null, null);
      return this.End_GetSkillPage(asyncResult).Success;
    }
            
    //async with callback
    public void GetSkillPage(Action<SkillPage, Exception> resultCallback)
    {
      var callbacked = false;
      GetSkillPage_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GetSkillPage_result));
        }

        Begin_GetSkillPage(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_GetSkillPage(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(GetSkillPage_result), result, false, resultException);
            }
            resultCallback(result == null ? null : result.Success, resultException);
          },
          null
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_GetSkillPage(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetSkillPage", Thrift.Protocol.TMessageType.Call, seqid_));
      GetSkillPage_args args = new GetSkillPage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetSkillPage_result recv_GetSkillPage()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetSkillPage_result result = new GetSkillPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) { throw result.Ex; }
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetSkillPage failed: unknown result");
    }

//async (send-recv)
    public IAsyncResult Begin_SaveSkillStat(AsyncCallback callback, object state, vt_StatOption _option)
    {
      return send_SaveSkillStat(callback, state, _option);
    }

    public SaveSkillStat_result End_SaveSkillStat(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_SaveSkillStat();
    }

    public void SaveSkillStat(vt_StatOption _option)
    {
      var asyncResult = this.Begin_SaveSkillStat(null, null, _option);
      this.End_SaveSkillStat(asyncResult);
    }
            
    //async with callback
    public void SaveSkillStat(vt_StatOption _option, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SaveSkillStat_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(SaveSkillStat_result));
        }

        Begin_SaveSkillStat(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_SaveSkillStat(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(SaveSkillStat_result), result, true, resultException);
            }
            resultCallback(resultException);
          },
          null,
          _option
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SaveSkillStat(AsyncCallback callback, object state, vt_StatOption _option)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SaveSkillStat", Thrift.Protocol.TMessageType.Call, seqid_));
      SaveSkillStat_args args = new SaveSkillStat_args();
      args._option = _option;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SaveSkillStat_result recv_SaveSkillStat()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SaveSkillStat_result result = new SaveSkillStat_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

//async (send-recv)
    public IAsyncResult Begin_SaveSkillStatPage(AsyncCallback callback, object state, SkillPage page)
    {
      return send_SaveSkillStatPage(callback, state, page);
    }

    public SaveSkillStatPage_result End_SaveSkillStatPage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_SaveSkillStatPage();
    }

    public SaveSkillPageResult SaveSkillStatPage(SkillPage page)
    {
      var asyncResult = this.Begin_SaveSkillStatPage(null, null, page);
      return this.End_SaveSkillStatPage(asyncResult).Success;
    }
            
    //async with callback
    public void SaveSkillStatPage(SkillPage page, Action<SaveSkillPageResult, Exception> resultCallback)
    {
      var callbacked = false;
      SaveSkillStatPage_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(SaveSkillStatPage_result));
        }

        Begin_SaveSkillStatPage(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_SaveSkillStatPage(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(SaveSkillStatPage_result), result, false, resultException);
            }
            resultCallback(result == null ? null : result.Success, resultException);
          },
          null,
          page
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
    
    public IAsyncResult send_SaveSkillStatPage(AsyncCallback callback, object state, SkillPage page)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SaveSkillStatPage", Thrift.Protocol.TMessageType.Call, seqid_));
      SaveSkillStatPage_args args = new SaveSkillStatPage_args();
      args.Page = page;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SaveSkillStatPage_result recv_SaveSkillStatPage()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SaveSkillStatPage_result result = new SaveSkillStatPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) { throw result.Ex; }
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "SaveSkillStatPage failed: unknown result");
    }

//async (send-recv)
    public IAsyncResult Begin_SetUsableSkillStat(AsyncCallback callback, object state, vt_StatOption skill)
    {
      return send_SetUsableSkillStat(callback, state, skill);
    }

    public SetUsableSkillStat_result End_SetUsableSkillStat(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_SetUsableSkillStat();
    }

    public void SetUsableSkillStat(vt_StatOption skill)
    {
      var asyncResult = this.Begin_SetUsableSkillStat(null, null, skill);
      this.End_SetUsableSkillStat(asyncResult);
    }
            
    //async with callback
    public void SetUsableSkillStat(vt_StatOption skill, Action<Exception> resultCallback)
    {
      var callbacked = false;
      SetUsableSkillStat_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(SetUsableSkillStat_result));
        }

        Begin_SetUsableSkillStat(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_SetUsableSkillStat(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(SetUsableSkillStat_result), result, true, resultException);
            }
            resultCallback(resultException);
          },
          null,
          skill
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_SetUsableSkillStat(AsyncCallback callback, object state, vt_StatOption skill)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SetUsableSkillStat", Thrift.Protocol.TMessageType.Call, seqid_));
      SetUsableSkillStat_args args = new SetUsableSkillStat_args();
      args.Skill = skill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public SetUsableSkillStat_result recv_SetUsableSkillStat()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SetUsableSkillStat_result result = new SetUsableSkillStat_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

//async (send-recv)
    public IAsyncResult Begin_ClearSkillStatPage(AsyncCallback callback, object state)
    {
      return send_ClearSkillStatPage(callback, state);
    }

    public ClearSkillStatPage_result End_ClearSkillStatPage(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_ClearSkillStatPage();
    }

    public void ClearSkillStatPage()
    {
      var asyncResult = this.Begin_ClearSkillStatPage(null, null);
      this.End_ClearSkillStatPage(asyncResult);
    }
            
    //async with callback
    public void ClearSkillStatPage(Action<Exception> resultCallback)
    {
      var callbacked = false;
      ClearSkillStatPage_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(ClearSkillStatPage_result));
        }

        Begin_ClearSkillStatPage(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_ClearSkillStatPage(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(ClearSkillStatPage_result), result, true, resultException);
            }
            resultCallback(resultException);
          },
          null
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_ClearSkillStatPage(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ClearSkillStatPage", Thrift.Protocol.TMessageType.Call, seqid_));
      ClearSkillStatPage_args args = new ClearSkillStatPage_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public ClearSkillStatPage_result recv_ClearSkillStatPage()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ClearSkillStatPage_result result = new ClearSkillStatPage_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

//async (send-recv)
    public IAsyncResult Begin_RecvReward(AsyncCallback callback, object state, int type, int rewardId)
    {
      return send_RecvReward(callback, state, type, rewardId);
    }

    public RecvReward_result End_RecvReward(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_RecvReward();
    }

    public void RecvReward(int type, int rewardId)
    {
      var asyncResult = this.Begin_RecvReward(null, null, type, rewardId);
      this.End_RecvReward(asyncResult);
    }
            
    //async with callback
    public void RecvReward(int type, int rewardId, Action<Exception> resultCallback)
    {
      var callbacked = false;
      RecvReward_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(RecvReward_result));
        }

        Begin_RecvReward(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_RecvReward(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(RecvReward_result), result, true, resultException);
            }
            resultCallback(resultException);
          },
          null,
          type,
          rewardId
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_RecvReward(AsyncCallback callback, object state, int type, int rewardId)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("RecvReward", Thrift.Protocol.TMessageType.Call, seqid_));
      RecvReward_args args = new RecvReward_args();
      args.Type = type;
      args.RewardId = rewardId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public RecvReward_result recv_RecvReward()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      RecvReward_result result = new RecvReward_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

//async (send-recv)
    public IAsyncResult Begin_MatchRequest(AsyncCallback callback, object state, List<int> consumableItems)
    {
      return send_MatchRequest(callback, state, consumableItems);
    }

    public MatchRequest_result End_MatchRequest(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_MatchRequest();
    }

    public void MatchRequest(List<int> consumableItems)
    {
      var asyncResult = this.Begin_MatchRequest(null, null, consumableItems);
      this.End_MatchRequest(asyncResult);
    }
            
    //async with callback
    public void MatchRequest(List<int> consumableItems, Action<Exception> resultCallback)
    {
      var callbacked = false;
      MatchRequest_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(MatchRequest_result));
        }

        Begin_MatchRequest(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_MatchRequest(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(MatchRequest_result), result, true, resultException);
            }
            resultCallback(resultException);
          },
          null,
          consumableItems
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_MatchRequest(AsyncCallback callback, object state, List<int> consumableItems)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("MatchRequest", Thrift.Protocol.TMessageType.Call, seqid_));
      MatchRequest_args args = new MatchRequest_args();
      args.ConsumableItems = consumableItems;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public MatchRequest_result recv_MatchRequest()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      MatchRequest_result result = new MatchRequest_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

//async (send-recv)
    public IAsyncResult Begin_MatchRequestCancel(AsyncCallback callback, object state)
    {
      return send_MatchRequestCancel(callback, state);
    }

    public MatchRequestCancel_result End_MatchRequestCancel(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_MatchRequestCancel();
    }

    public void MatchRequestCancel()
    {
      var asyncResult = this.Begin_MatchRequestCancel(null, null);
      this.End_MatchRequestCancel(asyncResult);
    }
            
    //async with callback
    public void MatchRequestCancel(Action<Exception> resultCallback)
    {
      var callbacked = false;
      MatchRequestCancel_result result = null;
      Exception resultException = null;

      try
      {
        if (replayer_ != null)
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(MatchRequestCancel_result));
        }

        Begin_MatchRequestCancel(
          (ar) =>
          {
            callbacked = true;
            try
            {
              result = End_MatchRequestCancel(ar);
            }
            catch (Exception ex)
            {
              resultException = ex;
            }

            if (returnHooker_ != null)
            {
              returnHooker_.OnRecvResponseHooked(typeof(MatchRequestCancel_result), result, true, resultException);
            }
            resultCallback(resultException);
          },
          null
        );
      }
      catch (Exception ex)
      {
        resultException = ex;
      }

      if (resultException != null && !callbacked)
      {
        resultCallback(resultException);
      }
    }
    
    public IAsyncResult send_MatchRequestCancel(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("MatchRequestCancel", Thrift.Protocol.TMessageType.Call, seqid_));
      MatchRequestCancel_args args = new MatchRequestCancel_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public MatchRequestCancel_result recv_MatchRequestCancel()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      MatchRequestCancel_result result = new MatchRequestCancel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) { throw result.Ex; }
      return result;
    }

  }
  public class Processor : Thrift.TProcessor {
    public Processor(SurvivalLobbyRpc.Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;
      ihook_ = a_hook;
      processMap_["GetDetailPage"] = GetDetailPage_Process;
      processMap_["GetRentGearInfo"] = GetRentGearInfo_Process;
      processMap_["SetCurRentGearSet"] = SetCurRentGearSet_Process;
      processMap_["BuyRentGearSet"] = BuyRentGearSet_Process;
      processMap_["BuySurvivalAlterReweardOpen"] = BuySurvivalAlterReweardOpen_Process;
      processMap_["GetSkillPage"] = GetSkillPage_Process;
      processMap_["SaveSkillStat"] = SaveSkillStat_Process;
      processMap_["SaveSkillStatPage"] = SaveSkillStatPage_Process;
      processMap_["SetUsableSkillStat"] = SetUsableSkillStat_Process;
      processMap_["ClearSkillStatPage"] = ClearSkillStatPage_Process;
      processMap_["RecvReward"] = RecvReward_Process;
      processMap_["MatchRequest"] = MatchRequest_Process;
      processMap_["MatchRequestCancel"] = MatchRequestCancel_Process;
    }

    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    private SurvivalLobbyRpc.Iface iface_;
    private IPacketRecorder ihook_;
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try
      {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          oprot.Transport.Flush();
          return true;
        }
        fn(msg.SeqID, iprot, oprot);
      }
      catch (IOException)
      {
        return false;
      }
      return true;
    }

    public void GetDetailPage_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      GetDetailPage_args args = new GetDetailPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetDetailPage_result result = new GetDetailPage_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetDetailPage();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetDetailPage", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetRentGearInfo_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      GetRentGearInfo_args args = new GetRentGearInfo_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetRentGearInfo_result result = new GetRentGearInfo_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetRentGearInfo();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetRentGearInfo", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SetCurRentGearSet_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SetCurRentGearSet_args args = new SetCurRentGearSet_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SetCurRentGearSet_result result = new SetCurRentGearSet_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SetCurRentGearSet(args._setNo);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SetCurRentGearSet", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BuyRentGearSet_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      BuyRentGearSet_args args = new BuyRentGearSet_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BuyRentGearSet_result result = new BuyRentGearSet_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BuyRentGearSet(args._setNo);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("BuyRentGearSet", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void BuySurvivalAlterReweardOpen_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      BuySurvivalAlterReweardOpen_args args = new BuySurvivalAlterReweardOpen_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      BuySurvivalAlterReweardOpen_result result = new BuySurvivalAlterReweardOpen_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BuySurvivalAlterReweardOpen(args._rType);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("BuySurvivalAlterReweardOpen", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void GetSkillPage_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      GetSkillPage_args args = new GetSkillPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      GetSkillPage_result result = new GetSkillPage_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetSkillPage();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetSkillPage", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SaveSkillStat_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SaveSkillStat_args args = new SaveSkillStat_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SaveSkillStat_result result = new SaveSkillStat_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SaveSkillStat(args._option);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SaveSkillStat", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SaveSkillStatPage_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SaveSkillStatPage_args args = new SaveSkillStatPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SaveSkillStatPage_result result = new SaveSkillStatPage_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SaveSkillStatPage(args.Page);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SaveSkillStatPage", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void SetUsableSkillStat_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      SetUsableSkillStat_args args = new SetUsableSkillStat_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      SetUsableSkillStat_result result = new SetUsableSkillStat_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.SetUsableSkillStat(args.Skill);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SetUsableSkillStat", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void ClearSkillStatPage_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      ClearSkillStatPage_args args = new ClearSkillStatPage_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      ClearSkillStatPage_result result = new ClearSkillStatPage_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.ClearSkillStatPage();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ClearSkillStatPage", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void RecvReward_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      RecvReward_args args = new RecvReward_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      RecvReward_result result = new RecvReward_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.RecvReward(args.Type, args.RewardId);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("RecvReward", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void MatchRequest_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      MatchRequest_args args = new MatchRequest_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      MatchRequest_result result = new MatchRequest_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.MatchRequest(args.ConsumableItems);
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("MatchRequest", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    public void MatchRequestCancel_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      MatchRequestCancel_args args = new MatchRequestCancel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      MatchRequestCancel_result result = new MatchRequestCancel_result();
      try
      {
        if (ihook_ != null)
        {
          ihook_.OnRecvOnewayHooked(args);
        }
        iface_.MatchRequestCancel();
      }
      catch (Hwal2Exception ex)
      {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("MatchRequestCancel", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class GetDetailPage_args : Thrift.Protocol.TBase
  {
    public GetDetailPage_args() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDetailPage_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class GetDetailPage_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public GetDetailPage_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }
    public object GetSuccess()
    {
      return _success;
    }

    private vSurvivalDetailInfo _success;
    public vSurvivalDetailInfo Success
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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new vSurvivalDetailInfo();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDetailPage_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class GetRentGearInfo_args : Thrift.Protocol.TBase
  {
    public GetRentGearInfo_args() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetRentGearInfo_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class GetRentGearInfo_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public GetRentGearInfo_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }
    public object GetSuccess()
    {
      return _success;
    }

    private vSurvivalRentGearInfo _success;
    public vSurvivalRentGearInfo Success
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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new vSurvivalRentGearInfo();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetRentGearInfo_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SetCurRentGearSet_args : Thrift.Protocol.TBase
  {
    public SetCurRentGearSet_args() {
    }

    private int __setNo;
    public int _setNo
    {
      get
      {
        return __setNo;
      }
      set
      {
        __isset._setNo = true;
        this.__setNo = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool _setNo;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              _setNo = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetCurRentGearSet_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset._setNo) {
        field.Name = "_setNo";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(_setNo);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SetCurRentGearSet_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public SetCurRentGearSet_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }
    public object GetSuccess()
    {
      return _success;
    }

    private vSurvivalRentGearInfo _success;
    public vSurvivalRentGearInfo Success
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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new vSurvivalRentGearInfo();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetCurRentGearSet_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class BuyRentGearSet_args : Thrift.Protocol.TBase
  {
    public BuyRentGearSet_args() {
    }

    private int __setNo;
    public int _setNo
    {
      get
      {
        return __setNo;
      }
      set
      {
        __isset._setNo = true;
        this.__setNo = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool _setNo;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              _setNo = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BuyRentGearSet_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset._setNo) {
        field.Name = "_setNo";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(_setNo);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class BuyRentGearSet_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public BuyRentGearSet_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }
    public object GetSuccess()
    {
      return _success;
    }

    private vSurvivalRentGearInfo _success;
    public vSurvivalRentGearInfo Success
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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new vSurvivalRentGearInfo();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BuyRentGearSet_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class BuySurvivalAlterReweardOpen_args : Thrift.Protocol.TBase
  {
    public BuySurvivalAlterReweardOpen_args() {
    }

    private SurviveRewardType __rType;
    public SurviveRewardType _rType
    {
      get
      {
        return __rType;
      }
      set
      {
        __isset._rType = true;
        this.__rType = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool _rType;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              _rType = ThriftSerialization.Serializer.Deserialize<SurviveRewardType>(iprot.ReadBinary());
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BuySurvivalAlterReweardOpen_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (_rType != 0) {
        if (__isset._rType) {
          field.Name = "_rType";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_rType));
          oprot.WriteFieldEnd();
        }
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class BuySurvivalAlterReweardOpen_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public BuySurvivalAlterReweardOpen_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }
    public object GetSuccess()
    {
      return _success;
    }

    private vSurviveRewardPage _success;
    public vSurviveRewardPage Success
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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new vSurviveRewardPage();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BuySurvivalAlterReweardOpen_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class GetSkillPage_args : Thrift.Protocol.TBase
  {
    public GetSkillPage_args() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSkillPage_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class GetSkillPage_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public GetSkillPage_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }
    public object GetSuccess()
    {
      return _success;
    }

    private SkillPage _success;
    public SkillPage Success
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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new SkillPage();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSkillPage_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SaveSkillStat_args : Thrift.Protocol.TBase
  {
    public SaveSkillStat_args() {
    }

    private vt_StatOption __option;
    public vt_StatOption _option
    {
      get
      {
        return __option;
      }
      set
      {
        __isset._option = true;
        this.__option = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool _option;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              _option = ThriftSerialization.Serializer.Deserialize<vt_StatOption>(iprot.ReadBinary());
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SaveSkillStat_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (_option != null && __isset._option) {
        field.Name = "_option";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_option));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SaveSkillStat_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public SaveSkillStat_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return 0;
    }
    public object GetSuccess()
    {
      return null;
    }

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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SaveSkillStat_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SaveSkillStatPage_args : Thrift.Protocol.TBase
  {
    public SaveSkillStatPage_args() {
    }

    private SkillPage _page;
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


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool page;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Page = new SkillPage();
              Page.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SaveSkillStatPage_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Page != null && __isset.page) {
        field.Name = "page";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Page.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SaveSkillStatPage_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public SaveSkillStatPage_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return null;
    }
    public object GetSuccess()
    {
      return _success;
    }

    private SaveSkillPageResult _success;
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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool success;
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new SaveSkillPageResult();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SaveSkillStatPage_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.success) {
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
      } else if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SetUsableSkillStat_args : Thrift.Protocol.TBase
  {
    public SetUsableSkillStat_args() {
    }

    private vt_StatOption _skill;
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


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool skill;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Skill = ThriftSerialization.Serializer.Deserialize<vt_StatOption>(iprot.ReadBinary());
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetUsableSkillStat_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Skill != null && __isset.skill) {
        field.Name = "skill";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Skill));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SetUsableSkillStat_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public SetUsableSkillStat_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return 0;
    }
    public object GetSuccess()
    {
      return null;
    }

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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetUsableSkillStat_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class ClearSkillStatPage_args : Thrift.Protocol.TBase
  {
    public ClearSkillStatPage_args() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ClearSkillStatPage_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class ClearSkillStatPage_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public ClearSkillStatPage_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return 0;
    }
    public object GetSuccess()
    {
      return null;
    }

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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ClearSkillStatPage_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class RecvReward_args : Thrift.Protocol.TBase
  {
    public RecvReward_args() {
    }

    private int _type;
    public int Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    private int _rewardId;
    public int RewardId
    {
      get
      {
        return _rewardId;
      }
      set
      {
        __isset.rewardId = true;
        this._rewardId = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool type;
      public bool rewardId;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Type = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RewardId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RecvReward_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.rewardId) {
        field.Name = "rewardId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RewardId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class RecvReward_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public RecvReward_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return 0;
    }
    public object GetSuccess()
    {
      return null;
    }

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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RecvReward_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MatchRequest_args : Thrift.Protocol.TBase
  {
    public MatchRequest_args() {
    }

    private List<int> _consumableItems;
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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool consumableItems;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                ConsumableItems = new List<int>();
                Thrift.Protocol.TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  int _elem14;
                  _elem14 = iprot.ReadI32();
                  ConsumableItems.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MatchRequest_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (ConsumableItems != null && __isset.consumableItems) {
        field.Name = "consumableItems";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, ConsumableItems.Count));
          foreach (int _iter15 in ConsumableItems)
          {
            oprot.WriteI32(_iter15);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MatchRequest_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public MatchRequest_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return 0;
    }
    public object GetSuccess()
    {
      return null;
    }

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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MatchRequest_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MatchRequestCancel_args : Thrift.Protocol.TBase
  {
    public MatchRequestCancel_args() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MatchRequestCancel_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MatchRequestCancel_result : Thrift.Protocol.TBase, IPacketResponseGetter
  {
    public MatchRequestCancel_result() {
    }

    public object GetSuccessTypeDefault()
    {
      return 0;
    }
    public object GetSuccess()
    {
      return null;
    }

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
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool ex;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      for (;;)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ex = new Hwal2Exception();
              Ex.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MatchRequestCancel_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.__isset.ex) {
        if (Ex != null) {
          field.Name = "Ex";
          field.Type = Thrift.Protocol.TType.Struct;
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

  public interface Iface {
    vSurvivalDetailInfo GetDetailPage();
    vSurvivalRentGearInfo GetRentGearInfo();
    vSurvivalRentGearInfo SetCurRentGearSet(int _setNo);
    vSurvivalRentGearInfo BuyRentGearSet(int _setNo);
    vSurviveRewardPage BuySurvivalAlterReweardOpen(SurviveRewardType _rType);
    SkillPage GetSkillPage();
    void SaveSkillStat(vt_StatOption _option);
    SaveSkillPageResult SaveSkillStatPage(SkillPage page);
    void SetUsableSkillStat(vt_StatOption skill);
    void ClearSkillStatPage();
    void RecvReward(int type, int rewardId);
    void MatchRequest(List<int> consumableItems);
    void MatchRequestCancel();
  }

}
