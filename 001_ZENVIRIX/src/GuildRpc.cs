using System;using System.Collections;using System.Collections.Generic;using System.Text;using Thrift;using Thrift.Collections;using System.Runtime.Serialization;using Thrift.Protocol;using Thrift.Transport;
#if !UNITY_WSA || UNITY_EDITOR
using System.Net.Sockets;
#endif
public partial class GuildRpc {
  public partial class Client : IDisposable, Iface {
    protected IPacketRecorder returnHooker_;
    protected IPacketReplayServer replayer_;
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : this(prot, prot, a_hooker, a_handler) {}
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler) {
      returnHooker_ = a_hooker;
      replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }
    protected TProtocol iprot_;
    protected TProtocol oprot_;
    protected int seqid_;
    public TProtocol InputProtocol { get { return iprot_; } }
    public TProtocol OutputProtocol { get { return oprot_; } }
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
          ((IDisposable)iprot_).Dispose();
          if (oprot_ != null)
          ((IDisposable)oprot_).Dispose();
        }
      }
      _IsDisposed = true;
    }
    #endregion
    
    public IAsyncResult Begin_EnterGuild(AsyncCallback callback, object state)
    {
      return send_EnterGuild(callback, state);
    }
    
    public EnterGuild_result End_EnterGuild(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_EnterGuild();
    }

    public GuildEntrance EnterGuild()
    {
      IAsyncResult asyncResult = Begin_EnterGuild(null, null);
      return End_EnterGuild(asyncResult).Success;
    }

    public void EnterGuild(Action<GuildEntrance, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.EnterGuild_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.EnterGuild_result));
        }
        Begin_EnterGuild(ar => {
          callbacked = true;
          try
          {
            result = End_EnterGuild(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.EnterGuild_result), result, false, resultException);
          }
          resultCallback(result == null ? null : result.Success, resultException);
        }, null);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_EnterGuild(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("EnterGuild", TMessageType.Call, seqid_));
      EnterGuild_args args = new EnterGuild_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public EnterGuild_result recv_EnterGuild()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      EnterGuild_result result = new EnterGuild_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "EnterGuild failed: unknown result");
    }                                             
    public IAsyncResult Begin_GetGuildList(AsyncCallback callback, object state, int offset, int count)
    {
      return send_GetGuildList(callback, state, offset, count);
    }
    
    public GetGuildList_result End_GetGuildList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_GetGuildList();
    }

    public List<vt_Guild> GetGuildList(int offset, int count)
    {
      IAsyncResult asyncResult = Begin_GetGuildList(null, null, offset, count);
      return End_GetGuildList(asyncResult).Success;
    }

    public void GetGuildList(int offset, int count, Action<List<vt_Guild>, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.GetGuildList_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.GetGuildList_result));
        }
        Begin_GetGuildList(ar => {
          callbacked = true;
          try
          {
            result = End_GetGuildList(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.GetGuildList_result), result, false, resultException);
          }
          resultCallback(result == null ? null : result.Success, resultException);
        }, null, offset, count);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_GetGuildList(AsyncCallback callback, object state, int offset, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("GetGuildList", TMessageType.Call, seqid_));
      GetGuildList_args args = new GetGuildList_args();
      args.Offset = offset;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public GetGuildList_result recv_GetGuildList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetGuildList_result result = new GetGuildList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetGuildList failed: unknown result");
    }                                             
    public IAsyncResult Begin_SubmitGuildMember(AsyncCallback callback, object state, int guildId)
    {
      return send_SubmitGuildMember(callback, state, guildId);
    }
    
    public SubmitGuildMember_result End_SubmitGuildMember(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_SubmitGuildMember();
    }

    public bool SubmitGuildMember(int guildId)
    {
      IAsyncResult asyncResult = Begin_SubmitGuildMember(null, null, guildId);
      return End_SubmitGuildMember(asyncResult).Success;
    }

    public void SubmitGuildMember(int guildId, Action<bool, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.SubmitGuildMember_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.SubmitGuildMember_result));
        }
        Begin_SubmitGuildMember(ar => {
          callbacked = true;
          try
          {
            result = End_SubmitGuildMember(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.SubmitGuildMember_result), result, false, resultException);
          }
          resultCallback(result == null ? false : result.Success, resultException);
        }, null, guildId);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? false : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_SubmitGuildMember(AsyncCallback callback, object state, int guildId)
    {
      oprot_.WriteMessageBegin(new TMessage("SubmitGuildMember", TMessageType.Call, seqid_));
      SubmitGuildMember_args args = new SubmitGuildMember_args();
      args.GuildId = guildId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public SubmitGuildMember_result recv_SubmitGuildMember()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SubmitGuildMember_result result = new SubmitGuildMember_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SubmitGuildMember failed: unknown result");
    }                                             
    public IAsyncResult Begin_SubmitGuildList(AsyncCallback callback, object state)
    {
      return send_SubmitGuildList(callback, state);
    }
    
    public SubmitGuildList_result End_SubmitGuildList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_SubmitGuildList();
    }

    public List<vt_Guild> SubmitGuildList()
    {
      IAsyncResult asyncResult = Begin_SubmitGuildList(null, null);
      return End_SubmitGuildList(asyncResult).Success;
    }

    public void SubmitGuildList(Action<List<vt_Guild>, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.SubmitGuildList_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.SubmitGuildList_result));
        }
        Begin_SubmitGuildList(ar => {
          callbacked = true;
          try
          {
            result = End_SubmitGuildList(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.SubmitGuildList_result), result, false, resultException);
          }
          resultCallback(result == null ? null : result.Success, resultException);
        }, null);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_SubmitGuildList(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("SubmitGuildList", TMessageType.Call, seqid_));
      SubmitGuildList_args args = new SubmitGuildList_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public SubmitGuildList_result recv_SubmitGuildList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SubmitGuildList_result result = new SubmitGuildList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SubmitGuildList failed: unknown result");
    }                                             
    public IAsyncResult Begin_CancelGuildMember(AsyncCallback callback, object state, int guildId)
    {
      return send_CancelGuildMember(callback, state, guildId);
    }
    
    public CancelGuildMember_result End_CancelGuildMember(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_CancelGuildMember();
    }

    public void CancelGuildMember(int guildId)
    {
      IAsyncResult asyncResult = Begin_CancelGuildMember(null, null, guildId);
      End_CancelGuildMember(asyncResult);
    }

    public void CancelGuildMember(int guildId, Action<Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.CancelGuildMember_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.CancelGuildMember_result));
        }
        Begin_CancelGuildMember(ar => {
          callbacked = true;
          try
          {
            result = End_CancelGuildMember(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.CancelGuildMember_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null, guildId);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }
          
    public IAsyncResult send_CancelGuildMember(AsyncCallback callback, object state, int guildId)
    {
      oprot_.WriteMessageBegin(new TMessage("CancelGuildMember", TMessageType.Call, seqid_));
      CancelGuildMember_args args = new CancelGuildMember_args();
      args.GuildId = guildId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public CancelGuildMember_result recv_CancelGuildMember()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      CancelGuildMember_result result = new CancelGuildMember_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }                                             
    public IAsyncResult Begin_FindGuildList(AsyncCallback callback, object state, string keyword)
    {
      return send_FindGuildList(callback, state, keyword);
    }
    
    public FindGuildList_result End_FindGuildList(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_FindGuildList();
    }

    public List<vt_Guild> FindGuildList(string keyword)
    {
      IAsyncResult asyncResult = Begin_FindGuildList(null, null, keyword);
      return End_FindGuildList(asyncResult).Success;
    }

    public void FindGuildList(string keyword, Action<List<vt_Guild>, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.FindGuildList_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.FindGuildList_result));
        }
        Begin_FindGuildList(ar => {
          callbacked = true;
          try
          {
            result = End_FindGuildList(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.FindGuildList_result), result, false, resultException);
          }
          resultCallback(result == null ? null : result.Success, resultException);
        }, null, keyword);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_FindGuildList(AsyncCallback callback, object state, string keyword)
    {
      oprot_.WriteMessageBegin(new TMessage("FindGuildList", TMessageType.Call, seqid_));
      FindGuildList_args args = new FindGuildList_args();
      args.Keyword = keyword;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public FindGuildList_result recv_FindGuildList()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      FindGuildList_result result = new FindGuildList_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "FindGuildList failed: unknown result");
    }                                             
    public IAsyncResult Begin_BuildGuild(AsyncCallback callback, object state, string guildName, int flagId, int joinType)
    {
      return send_BuildGuild(callback, state, guildName, flagId, joinType);
    }
    
    public BuildGuild_result End_BuildGuild(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_BuildGuild();
    }

    public vt_Guild BuildGuild(string guildName, int flagId, int joinType)
    {
      IAsyncResult asyncResult = Begin_BuildGuild(null, null, guildName, flagId, joinType);
      return End_BuildGuild(asyncResult).Success;
    }

    public void BuildGuild(string guildName, int flagId, int joinType, Action<vt_Guild, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.BuildGuild_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.BuildGuild_result));
        }
        Begin_BuildGuild(ar => {
          callbacked = true;
          try
          {
            result = End_BuildGuild(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.BuildGuild_result), result, false, resultException);
          }
          resultCallback(result == null ? null : result.Success, resultException);
        }, null, guildName, flagId, joinType);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_BuildGuild(AsyncCallback callback, object state, string guildName, int flagId, int joinType)
    {
      oprot_.WriteMessageBegin(new TMessage("BuildGuild", TMessageType.Call, seqid_));
      BuildGuild_args args = new BuildGuild_args();
      args.GuildName = guildName;
      args.FlagId = flagId;
      args.JoinType = joinType;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public BuildGuild_result recv_BuildGuild()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BuildGuild_result result = new BuildGuild_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "BuildGuild failed: unknown result");
    }                                             
    public IAsyncResult Begin_GetGuild(AsyncCallback callback, object state, int guildId)
    {
      return send_GetGuild(callback, state, guildId);
    }
    
    public GetGuild_result End_GetGuild(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_GetGuild();
    }

    public vt_Guild GetGuild(int guildId)
    {
      IAsyncResult asyncResult = Begin_GetGuild(null, null, guildId);
      return End_GetGuild(asyncResult).Success;
    }

    public void GetGuild(int guildId, Action<vt_Guild, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.GetGuild_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.GetGuild_result));
        }
        Begin_GetGuild(ar => {
          callbacked = true;
          try
          {
            result = End_GetGuild(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.GetGuild_result), result, false, resultException);
          }
          resultCallback(result == null ? null : result.Success, resultException);
        }, null, guildId);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_GetGuild(AsyncCallback callback, object state, int guildId)
    {
      oprot_.WriteMessageBegin(new TMessage("GetGuild", TMessageType.Call, seqid_));
      GetGuild_args args = new GetGuild_args();
      args.GuildId = guildId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public GetGuild_result recv_GetGuild()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetGuild_result result = new GetGuild_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetGuild failed: unknown result");
    }                                             
    public IAsyncResult Begin_GetGuildMembers(AsyncCallback callback, object state, int guildId, int offset, int count)
    {
      return send_GetGuildMembers(callback, state, guildId, offset, count);
    }
    
    public GetGuildMembers_result End_GetGuildMembers(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_GetGuildMembers();
    }

    public List<vt_GuildMember> GetGuildMembers(int guildId, int offset, int count)
    {
      IAsyncResult asyncResult = Begin_GetGuildMembers(null, null, guildId, offset, count);
      return End_GetGuildMembers(asyncResult).Success;
    }

    public void GetGuildMembers(int guildId, int offset, int count, Action<List<vt_GuildMember>, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.GetGuildMembers_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.GetGuildMembers_result));
        }
        Begin_GetGuildMembers(ar => {
          callbacked = true;
          try
          {
            result = End_GetGuildMembers(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.GetGuildMembers_result), result, false, resultException);
          }
          resultCallback(result == null ? null : result.Success, resultException);
        }, null, guildId, offset, count);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_GetGuildMembers(AsyncCallback callback, object state, int guildId, int offset, int count)
    {
      oprot_.WriteMessageBegin(new TMessage("GetGuildMembers", TMessageType.Call, seqid_));
      GetGuildMembers_args args = new GetGuildMembers_args();
      args.GuildId = guildId;
      args.Offset = offset;
      args.Count = count;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public GetGuildMembers_result recv_GetGuildMembers()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetGuildMembers_result result = new GetGuildMembers_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetGuildMembers failed: unknown result");
    }                                             
    public IAsyncResult Begin_GetGuildMember(AsyncCallback callback, object state, long playerId)
    {
      return send_GetGuildMember(callback, state, playerId);
    }
    
    public GetGuildMember_result End_GetGuildMember(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_GetGuildMember();
    }

    public vt_GuildMember GetGuildMember(long playerId)
    {
      IAsyncResult asyncResult = Begin_GetGuildMember(null, null, playerId);
      return End_GetGuildMember(asyncResult).Success;
    }

    public void GetGuildMember(long playerId, Action<vt_GuildMember, Exception> resultCallback)
    {
      bool callbacked = false;
      GuildRpc.GetGuildMember_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) 
        {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.GetGuildMember_result));
        }
        Begin_GetGuildMember(ar => {
          callbacked = true;
          try
          {
            result = End_GetGuildMember(ar);
          }
          catch(Exception ex)
          {
            resultException = ex;
          }

          if(returnHooker_ != null)
          {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.GetGuildMember_result), result, false, resultException);
          }
          resultCallback(result == null ? null : result.Success, resultException);
        }, null, playerId);

      } catch (Exception ex) {
        resultException = ex;
      }

      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }
          
    public IAsyncResult send_GetGuildMember(AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("GetGuildMember", TMessageType.Call, seqid_));
      GetGuildMember_args args = new GetGuildMember_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    
    public GetGuildMember_result recv_GetGuildMember()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetGuildMember_result result = new GetGuildMember_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetGuildMember failed: unknown result");
    }                                             
    public IAsyncResult Begin_UpdateGuildNotice(AsyncCallback callback, object state, string notice)
    {
      return send_UpdateGuildNotice(callback, state, notice);
    }
    
    public UpdateGuildNotice_result End_UpdateGuildNotice(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
      return null;
      return recv_UpdateGuildNotice();
    }

    public void UpdateGuildNotice(string notice)
    {
      IAsyncResult asyncResult = Begin_UpdateGuildNotice(null, null, notice);
      End_UpdateGuildNotice(asyncResult);
    }
  }
}
