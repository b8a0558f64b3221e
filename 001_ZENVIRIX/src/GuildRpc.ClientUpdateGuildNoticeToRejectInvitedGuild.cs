/*
 * Sends guild-management requests over Thrift protocols and reads their replies. Each operation
 * has a send_ method that writes a named Call message and starts flushing the transport, and a
 * recv_ method that reads the reply and throws any error it carries. Begin_/End_ wrappers pair
 * these two methods. Blocking overloads call Begin_ with no callback and then End_ at once, while
 * callback overloads run End_ in the flush-completion delegate and pass the outcome to the caller.
 * All methods share oprot_, iprot_, seqid_ and the optional replayer_ and returnHooker_. recv_
 * methods read whichever message comes next on iprot_ without checking its name or sequence id, so
 * replies must be read in the order their calls were sent.
 */
#define Trace

using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class GuildRpc {
  public partial class Client : IDisposable, Iface {
    /// <summary>
    /// Non-blocking form: resultCallback gets null on success or the exception that ended the call.
    /// It is invoked from the completion delegate, or from the check at the end if the send failed
    /// before that delegate started.
    /// </summary>
    public void UpdateGuildNotice(string notice, Action<Exception> resultCallback) {
      // Set as the first step of the completion delegate, so the final check can tell whether the
      // caller was already notified.
      bool callbacked = false;
      // Kept only so the hook can see the decoded reply; the caller's callback for this call
      // receives no value.
      UpdateGuildNotice_result result = null;
      Exception resultException = null;
      try {
        // With a replayer present, the callback is registered against the result type before
        // anything is sent; the request is still sent below either way.
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(UpdateGuildNotice_result));
        }
        // The anonymous delegate is the completion callback; the null after it is the async state,
        // and notice is the call's only argument.
        Begin_UpdateGuildNotice(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            // Any exception from finishing the call is captured here so it reaches the hook and
            // the callback instead of escaping the delegate.
            result = End_UpdateGuildNotice(ar);
          } catch(Exception e) {
            resultException = e;
          }
          // The hook sees the result (null if End_ threw) and the exception before the caller
          // does. The third argument is true in the overloads whose callback takes no value and
          // false in the two that return a list.
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(UpdateGuildNotice_result), result, true, resultException);
          }
          // A null argument here means the reply arrived with neither a server exception nor the
          // ex field set.
          resultCallback(resultException);
        },
          null, 
          notice);
      }
      catch(Exception e) {
        // Catches failures raised before the delegate runs, for example while registering with the
        // replayer or while writing and starting the flush.
        resultException = e;
      }
      // Reports a failure caught on the outer path through the same callback. A call whose
      // completion ran is skipped here.
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Builds one Call message named UpdateGuildNotice, tagged with the current seqid_, whose body
    /// is the args struct holding notice. seqid_ is read but not changed here.
    /// </summary>
    public IAsyncResult send_UpdateGuildNotice(AsyncCallback callback, object state, string notice)
    {
      oprot_.WriteMessageBegin(new TMessage("UpdateGuildNotice", TMessageType.Call, seqid_));
      UpdateGuildNotice_args args = new UpdateGuildNotice_args();
      args.Notice = notice;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // callback and state go straight to BeginFlush, so callback fires when the written bytes are
      // flushed, not when a reply arrives; the reply is read afterwards by End_.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads the reply for this call from iprot_. A message of type Exception holds a
    /// TApplicationException from the server side of the framework.
    /// </summary>
    public UpdateGuildNotice_result recv_UpdateGuildNotice()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // The message end is consumed before throwing, so iprot_ is left at a message boundary for
        // the next reply.
        iprot_.ReadMessageEnd();
        throw x;
      }
      UpdateGuildNotice_result result = new UpdateGuildNotice_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // The service's declared error travels as the ex field of the result struct and is rethrown
      // when set. Otherwise the call has no return value, and the struct is returned only for End_
      // and the hook.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Only starts the send; the reply is read later by End_UpdateGuildIntroduce.
    /// </summary>
    public IAsyncResult Begin_UpdateGuildIntroduce(AsyncCallback callback, object state, string introduce)
    {
      return send_UpdateGuildIntroduce(callback, state, introduce);
    }

    public UpdateGuildIntroduce_result End_UpdateGuildIntroduce(IAsyncResult asyncResult)
    {
      // Completes the flush started in send_; a transport failure during the flush surfaces here,
      // before any reply is read.
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_UpdateGuildIntroduce();
    }

    /// <summary>
    /// Blocking form: with no callback, End_ runs at once. It returns after the reply is read or
    /// throws the reply's error.
    /// </summary>
    public void UpdateGuildIntroduce(string introduce)
    {
      var asyncResult = Begin_UpdateGuildIntroduce(null, null, introduce);
      End_UpdateGuildIntroduce(asyncResult);
    }

    /// <summary>
    /// Same flow as the UpdateGuildNotice callback overload, with introduce as the only argument.
    /// </summary>
    public void UpdateGuildIntroduce(string introduce, Action<Exception> resultCallback) {
      bool callbacked = false;
      UpdateGuildIntroduce_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(UpdateGuildIntroduce_result));
        }
        // The delegate runs once the flush completes; End_ then reads the reply from iprot_.
        Begin_UpdateGuildIntroduce(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_UpdateGuildIntroduce(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(UpdateGuildIntroduce_result), result, true, resultException);
          }
          resultCallback(resultException);
        },
          null, 
          introduce);
      }
      catch(Exception e) {
        // Reached when registering or sending fails; the callback is invoked below only if the
        // delegate has not started.
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// The server dispatches on the message name, so UpdateGuildIntroduce and its args struct must
    /// stay paired with the service definition.
    /// </summary>
    public IAsyncResult send_UpdateGuildIntroduce(AsyncCallback callback, object state, string introduce)
    {
      oprot_.WriteMessageBegin(new TMessage("UpdateGuildIntroduce", TMessageType.Call, seqid_));
      UpdateGuildIntroduce_args args = new UpdateGuildIntroduce_args();
      args.Introduce = introduce;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as recv_UpdateGuildNotice: a framework exception or a set ex field is
    /// thrown, otherwise the result struct is returned.
    /// </summary>
    public UpdateGuildIntroduce_result recv_UpdateGuildIntroduce()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      UpdateGuildIntroduce_result result = new UpdateGuildIntroduce_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// joinType is forwarded without any check; any range rules for it are up to the receiving
    /// side.
    /// </summary>
    public IAsyncResult Begin_ChangeGuildJoinType(AsyncCallback callback, object state, int joinType)
    {
      return send_ChangeGuildJoinType(callback, state, joinType);
    }

    /// <summary>
    /// The flush is ended first so a send failure is reported before any attempt to read a reply.
    /// </summary>
    public ChangeGuildJoinType_result End_ChangeGuildJoinType(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_ChangeGuildJoinType();
    }

    /// <summary>
    /// Blocks until the reply is read; on success there is nothing to return.
    /// </summary>
    public void ChangeGuildJoinType(int joinType)
    {
      var asyncResult = Begin_ChangeGuildJoinType(null, null, joinType);
      End_ChangeGuildJoinType(asyncResult);
    }

    /// <summary>
    /// resultCallback receives only an exception or null, as in the other calls without a return
    /// value.
    /// </summary>
    public void ChangeGuildJoinType(int joinType, Action<Exception> resultCallback) {
      bool callbacked = false;
      ChangeGuildJoinType_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(ChangeGuildJoinType_result));
        }
        Begin_ChangeGuildJoinType(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            // Errors from the flush, a server TApplicationException or the ex field all arrive
            // here as the caught exception.
            result = End_ChangeGuildJoinType(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(ChangeGuildJoinType_result), result, true, resultException);
          }
          resultCallback(resultException);
        },
          null, 
          joinType);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// joinType is stored in ChangeGuildJoinType_args and written as that struct's field inside the
    /// Call message.
    /// </summary>
    public IAsyncResult send_ChangeGuildJoinType(AsyncCallback callback, object state, int joinType)
    {
      oprot_.WriteMessageBegin(new TMessage("ChangeGuildJoinType", TMessageType.Call, seqid_));
      ChangeGuildJoinType_args args = new ChangeGuildJoinType_args();
      args.JoinType = joinType;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// The message's sequence id is not compared with seqid_, so this reads whatever reply comes
    /// next.
    /// </summary>
    public ChangeGuildJoinType_result recv_ChangeGuildJoinType()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ChangeGuildJoinType_result result = new ChangeGuildJoinType_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// playerId is a long here, while the invited-guild calls further down take an int guildId.
    /// </summary>
    public IAsyncResult Begin_BanishGuildMember(AsyncCallback callback, object state, long playerId)
    {
      return send_BanishGuildMember(callback, state, playerId);
    }

    /// <summary>
    /// Ends the flush and then reads the BanishGuildMember reply.
    /// </summary>
    public BanishGuildMember_result End_BanishGuildMember(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_BanishGuildMember();
    }

    /// <summary>
    /// Blocking form; a declared ex from the server is rethrown to the caller by recv_.
    /// </summary>
    public void BanishGuildMember(long playerId)
    {
      var asyncResult = Begin_BanishGuildMember(null, null, playerId);
      End_BanishGuildMember(asyncResult);
    }

    /// <summary>
    /// Same callback flow as the other calls without a return value, with playerId as the argument.
    /// </summary>
    public void BanishGuildMember(long playerId, Action<Exception> resultCallback) {
      bool callbacked = false;
      BanishGuildMember_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(BanishGuildMember_result));
        }
        Begin_BanishGuildMember(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_BanishGuildMember(ar);
          } catch(Exception e) {
            resultException = e;
          }
          // The hook is told about the outcome even when End_ threw, with result null in that
          // case.
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(BanishGuildMember_result), result, true, resultException);
          }
          resultCallback(resultException);
        },
          null, 
          playerId);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the BanishGuildMember call with playerId as the single field of its args struct.
    /// </summary>
    public IAsyncResult send_BanishGuildMember(AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("BanishGuildMember", TMessageType.Call, seqid_));
      BanishGuildMember_args args = new BanishGuildMember_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// A reply with neither an exception message nor ex set counts as success.
    /// </summary>
    public BanishGuildMember_result recv_BanishGuildMember()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      BanishGuildMember_result result = new BanishGuildMember_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Passes playerId and grade through unchanged; both go into one args struct.
    /// </summary>
    public IAsyncResult Begin_ChangeMemberGrade(AsyncCallback callback, object state, long playerId, int grade)
    {
      return send_ChangeMemberGrade(callback, state, playerId, grade);
    }

    public ChangeMemberGrade_result End_ChangeMemberGrade(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      // The reply is read only after the flush has completed.
      return recv_ChangeMemberGrade();
    }

    /// <summary>
    /// Blocks for the reply; success returns nothing, errors are thrown.
    /// </summary>
    public void ChangeMemberGrade(long playerId, int grade)
    {
      var asyncResult = Begin_ChangeMemberGrade(null, null, playerId, grade);
      End_ChangeMemberGrade(asyncResult);
    }

    /// <summary>
    /// Callback overload for a two-argument call; both arguments follow the null state in the same
    /// order as in the blocking form.
    /// </summary>
    public void ChangeMemberGrade(long playerId, int grade, Action<Exception> resultCallback) {
      bool callbacked = false;
      ChangeMemberGrade_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(ChangeMemberGrade_result));
        }
        Begin_ChangeMemberGrade(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_ChangeMemberGrade(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(ChangeMemberGrade_result), result, true, resultException);
          }
          // Invoked from the completion delegate with null on success.
          resultCallback(resultException);
        },
          null, 
          playerId,
          grade);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Both fields are set on the args struct before it is written, so the server receives them in
    /// one message.
    /// </summary>
    public IAsyncResult send_ChangeMemberGrade(AsyncCallback callback, object state, long playerId, int grade)
    {
      oprot_.WriteMessageBegin(new TMessage("ChangeMemberGrade", TMessageType.Call, seqid_));
      ChangeMemberGrade_args args = new ChangeMemberGrade_args();
      args.PlayerId = playerId;
      args.Grade = grade;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply rules as the other calls without a return value.
    /// </summary>
    public ChangeMemberGrade_result recv_ChangeMemberGrade()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      ChangeMemberGrade_result result = new ChangeMemberGrade_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Takes no call arguments; only the completion callback and state are passed along.
    /// </summary>
    public IAsyncResult Begin_GetRequestedMembers(AsyncCallback callback, object state)
    {
      return send_GetRequestedMembers(callback, state);
    }

    /// <summary>
    /// Ends the flush and reads the GetRequestedMembers reply.
    /// </summary>
    public GetRequestedMembers_result End_GetRequestedMembers(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_GetRequestedMembers();
    }

    /// <summary>
    /// Returns the Success list of the result; recv_ has already thrown unless success was set.
    /// </summary>
    public List<vt_Profile> GetRequestedMembers()
    {
      var asyncResult = Begin_GetRequestedMembers(null, null);
      return End_GetRequestedMembers(asyncResult).Success;
    }

    /// <summary>
    /// resultCallback gets the list with a null exception on success, or a null list with the
    /// exception on failure.
    /// </summary>
    public void GetRequestedMembers(Action<List<vt_Profile>, Exception> resultCallback) {
      bool callbacked = false;
      GetRequestedMembers_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GetRequestedMembers_result));
        }
        Begin_GetRequestedMembers(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_GetRequestedMembers(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            // false here, where the callback also receives a value, unlike the calls that return
            // nothing.
            returnHooker_.OnRecvResponseHooked(typeof(GetRequestedMembers_result), result, false, resultException);
          }
          // result stays null when End_ threw, so the callback then gets a null list along with
          // the exception.
          resultCallback(result == null ? null : result.Success, resultException);
        },
          null);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        // The delegate has not started on this path, so result is still null and only the
        // exception carries information.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }

    public IAsyncResult send_GetRequestedMembers(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetRequestedMembers", TMessageType.Call, seqid_));
      // The args struct has no fields but is still written, so the message body is a well-formed
      // empty struct.
      GetRequestedMembers_args args = new GetRequestedMembers_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Unlike the calls without a return value, a reply must carry success or ex.
    /// </summary>
    public GetRequestedMembers_result recv_GetRequestedMembers()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      GetRequestedMembers_result result = new GetRequestedMembers_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // success is checked first, so a reply that sets both fields returns the list and ignores
      // ex.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // A reply that sets neither field is treated as a failure with type MissingResult rather
      // than returning an empty result.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetRequestedMembers failed: unknown result");
    }

    /// <summary>
    /// Starts the AcceptGuildMember send for playerId.
    /// </summary>
    public IAsyncResult Begin_AcceptGuildMember(AsyncCallback callback, object state, long playerId)
    {
      return send_AcceptGuildMember(callback, state, playerId);
    }

    public AcceptGuildMember_result End_AcceptGuildMember(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      // Reads the reply after the flush completes.
      return recv_AcceptGuildMember();
    }

    /// <summary>
    /// Blocking form; returns once the reply is read without error.
    /// </summary>
    public void AcceptGuildMember(long playerId)
    {
      var asyncResult = Begin_AcceptGuildMember(null, null, playerId);
      End_AcceptGuildMember(asyncResult);
    }

    /// <summary>
    /// Callback overload with playerId as the only argument.
    /// </summary>
    public void AcceptGuildMember(long playerId, Action<Exception> resultCallback) {
      bool callbacked = false;
      AcceptGuildMember_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(AcceptGuildMember_result));
        }
        Begin_AcceptGuildMember(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_AcceptGuildMember(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            // true marks this as one of the overloads whose callback takes no value.
            returnHooker_.OnRecvResponseHooked(typeof(AcceptGuildMember_result), result, true, resultException);
          }
          resultCallback(resultException);
        },
          null, 
          playerId);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the AcceptGuildMember call with playerId in its args struct.
    /// </summary>
    public IAsyncResult send_AcceptGuildMember(AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("AcceptGuildMember", TMessageType.Call, seqid_));
      AcceptGuildMember_args args = new AcceptGuildMember_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// The declared ex is thrown; otherwise the result is returned with nothing else to read.
    /// </summary>
    public AcceptGuildMember_result recv_AcceptGuildMember()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AcceptGuildMember_result result = new AcceptGuildMember_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Starts the RejectGuildMember send for playerId.
    /// </summary>
    public IAsyncResult Begin_RejectGuildMember(AsyncCallback callback, object state, long playerId)
    {
      return send_RejectGuildMember(callback, state, playerId);
    }

    public RejectGuildMember_result End_RejectGuildMember(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_RejectGuildMember();
    }

    /// <summary>
    /// Blocks for the reply; errors are thrown to the caller.
    /// </summary>
    public void RejectGuildMember(long playerId)
    {
      var asyncResult = Begin_RejectGuildMember(null, null, playerId);
      End_RejectGuildMember(asyncResult);
    }

    /// <summary>
    /// Callback overload; resultCallback is called once with null or the exception.
    /// </summary>
    public void RejectGuildMember(long playerId, Action<Exception> resultCallback) {
      bool callbacked = false;
      RejectGuildMember_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(RejectGuildMember_result));
        }
        Begin_RejectGuildMember(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_RejectGuildMember(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(RejectGuildMember_result), result, true, resultException);
          }
          resultCallback(resultException);
        },
          null, 
          playerId);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// playerId is the only field written for this call.
    /// </summary>
    public IAsyncResult send_RejectGuildMember(AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("RejectGuildMember", TMessageType.Call, seqid_));
      RejectGuildMember_args args = new RejectGuildMember_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply handling as AcceptGuildMember.
    /// </summary>
    public RejectGuildMember_result recv_RejectGuildMember()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      RejectGuildMember_result result = new RejectGuildMember_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// name is forwarded as the search text; no trimming or length check is done here.
    /// </summary>
    public IAsyncResult Begin_SearchGuildMember(AsyncCallback callback, object state, string name)
    {
      return send_SearchGuildMember(callback, state, name);
    }

    public SearchGuildMember_result End_SearchGuildMember(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_SearchGuildMember();
    }

    /// <summary>
    /// Returns the Success list; recv_ has already thrown if the reply set neither success nor ex.
    /// </summary>
    public List<vt_Profile> SearchGuildMember(string name)
    {
      var asyncResult = Begin_SearchGuildMember(null, null, name);
      return End_SearchGuildMember(asyncResult).Success;
    }

    /// <summary>
    /// Mirrors the GetRequestedMembers callback overload, with the list passed as the first
    /// callback argument.
    /// </summary>
    public void SearchGuildMember(string name, Action<List<vt_Profile>, Exception> resultCallback) {
      bool callbacked = false;
      SearchGuildMember_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(SearchGuildMember_result));
        }
        Begin_SearchGuildMember(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_SearchGuildMember(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(SearchGuildMember_result), result, false, resultException);
          }
          // A null result after an exception gives the caller a null list.
          resultCallback(result == null ? null : result.Success, resultException);
        },
          null, 
          name);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }

    /// <summary>
    /// The search text goes into SearchGuildMember_args as its Name field.
    /// </summary>
    public IAsyncResult send_SearchGuildMember(AsyncCallback callback, object state, string name)
    {
      oprot_.WriteMessageBegin(new TMessage("SearchGuildMember", TMessageType.Call, seqid_));
      SearchGuildMember_args args = new SearchGuildMember_args();
      args.Name = name;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// The same success-then-ex order as recv_GetRequestedMembers applies, ending with
    /// MissingResult when neither field is set.
    /// </summary>
    public SearchGuildMember_result recv_SearchGuildMember()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      SearchGuildMember_result result = new SearchGuildMember_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SearchGuildMember failed: unknown result");
    }

    /// <summary>
    /// Starts the InviteGuildMember send for playerId.
    /// </summary>
    public IAsyncResult Begin_InviteGuildMember(AsyncCallback callback, object state, long playerId)
    {
      return send_InviteGuildMember(callback, state, playerId);
    }

    public InviteGuildMember_result End_InviteGuildMember(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_InviteGuildMember();
    }

    /// <summary>
    /// Blocks for the reply; there is no return value.
    /// </summary>
    public void InviteGuildMember(long playerId)
    {
      var asyncResult = Begin_InviteGuildMember(null, null, playerId);
      End_InviteGuildMember(asyncResult);
    }

    /// <summary>
    /// Callback overload with the same single-notification rule as the other calls.
    /// </summary>
    public void InviteGuildMember(long playerId, Action<Exception> resultCallback) {
      bool callbacked = false;
      InviteGuildMember_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(InviteGuildMember_result));
        }
        Begin_InviteGuildMember(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_InviteGuildMember(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(InviteGuildMember_result), result, true, resultException);
          }
          resultCallback(resultException);
        },
          null, 
          playerId);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the InviteGuildMember call with playerId in its args struct.
    /// </summary>
    public IAsyncResult send_InviteGuildMember(AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("InviteGuildMember", TMessageType.Call, seqid_));
      InviteGuildMember_args args = new InviteGuildMember_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Throws a framework exception or the declared ex; otherwise returns the result.
    /// </summary>
    public InviteGuildMember_result recv_InviteGuildMember()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      InviteGuildMember_result result = new InviteGuildMember_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// guildId is an int here, unlike the long playerId used by the member calls.
    /// </summary>
    public IAsyncResult Begin_AcceptInvitedGuild(AsyncCallback callback, object state, int guildId)
    {
      return send_AcceptInvitedGuild(callback, state, guildId);
    }

    public AcceptInvitedGuild_result End_AcceptInvitedGuild(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_AcceptInvitedGuild();
    }

    /// <summary>
    /// Blocks until the server answers the AcceptInvitedGuild request.
    /// </summary>
    public void AcceptInvitedGuild(int guildId)
    {
      var asyncResult = Begin_AcceptInvitedGuild(null, null, guildId);
      End_AcceptInvitedGuild(asyncResult);
    }

    /// <summary>
    /// Callback overload keyed on guildId, with the same flow as the other calls without a return
    /// value.
    /// </summary>
    public void AcceptInvitedGuild(int guildId, Action<Exception> resultCallback) {
      bool callbacked = false;
      AcceptInvitedGuild_result result = null;
      Exception resultException = null;
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(AcceptInvitedGuild_result));
        }
        Begin_AcceptInvitedGuild(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_AcceptInvitedGuild(ar);
          } catch(Exception e) {
            resultException = e;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(AcceptInvitedGuild_result), result, true, resultException);
          }
          resultCallback(resultException);
        },
          null, 
          guildId);
      }
      catch(Exception e) {
        resultException = e;
      }
      if (resultException != null && callbacked == false) {
        resultCallback(resultException);
      }
    }

    /// <summary>
    /// Writes the AcceptInvitedGuild call with guildId in its args struct.
    /// </summary>
    public IAsyncResult send_AcceptInvitedGuild(AsyncCallback callback, object state, int guildId)
    {
      oprot_.WriteMessageBegin(new TMessage("AcceptInvitedGuild", TMessageType.Call, seqid_));
      AcceptInvitedGuild_args args = new AcceptInvitedGuild_args();
      args.GuildId = guildId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same reply rules as the other calls without a return value.
    /// </summary>
    public AcceptInvitedGuild_result recv_AcceptInvitedGuild()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      AcceptInvitedGuild_result result = new AcceptInvitedGuild_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// Starts the RejectInvitedGuild send; End_RejectInvitedGuild reads the reply.
    /// </summary>
    public IAsyncResult Begin_RejectInvitedGuild(AsyncCallback callback, object state, int guildId)
    {
      return send_RejectInvitedGuild(callback, state, guildId);
    }

    /// <summary>
    /// Ends the flush and then reads the RejectInvitedGuild reply, which throws on a server error.
    /// </summary>
    public RejectInvitedGuild_result End_RejectInvitedGuild(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null)
        return null;
      return recv_RejectInvitedGuild();
    }

    /// <summary>
    /// Blocking form: starts the send with no callback and waits for the reply at once.
    /// </summary>
    public void RejectInvitedGuild(int guildId)
    {
      var asyncResult = Begin_RejectInvitedGuild(null, null, guildId);
      End_RejectInvitedGuild(asyncResult);
    }
  }
}
