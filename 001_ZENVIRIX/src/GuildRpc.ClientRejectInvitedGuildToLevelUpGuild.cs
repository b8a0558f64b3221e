/*
 * Client-side RPC calls for guild actions (rejecting an invite, changing the flag, leaving,
 * deactivating, attendance rewards, buffs and level-ups), written over the Thrift protocol. Each
 * operation is split into send_ (writes a Call message with a fresh args struct and starts an
 * async flush), Begin_ (forwards to send_), End_ (finishes the flush and reads the reply) and
 * recv_ (decodes the reply or throws). A blocking overload chains Begin_ and End_ directly, while
 * a callback overload wraps them, optionally registering with replayer_ and reporting to
 * returnHooker_. All calls share the oprot_/iprot_ protocol pair and seqid_, so a request's reply
 * must be read by recv_ before another message is read from iprot_.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


public partial class GuildRpc {
  public partial class Client : IDisposable, Iface {

    /// <summary>
    /// 길드 가입 거절
    /// </summary>
    /// <param name="guildId"></param>
    public void RejectInvitedGuild(int guildId, System.Action<Exception> resultCallback) {
      // Becomes true only after End_RejectInvitedGuild returns without throwing; here, unlike the
      // other callback overloads, a failing End_ leaves it false.
      bool callbacked = false;
      // Captured by the completion delegate, so it still holds the decoded reply (or null) when
      // the hook runs inside that delegate.
      GuildRpc.RejectInvitedGuild_result result = null;
      Exception resultException = null;
      // Set only when the outer try catches, i.e. when starting the request or registering the
      // replay handler throws; the fallback at the end is gated on this flag rather than on
      // resultException.
      bool sendFailed = false;

      try {
        // The replay handler is registered with the caller's callback and the expected result type
        // before the request is written, and only when replayer_ is set.
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.RejectInvitedGuild_result));
        }
        // The delegate runs when the flush started by send_ completes; it reads the reply through
        // End_, so the reply is decoded on whatever thread completes the flush.
        Begin_RejectInvitedGuild(delegate(IAsyncResult ar) {
          try {
            // Throws if the server sent an exception message or set the ex field; either is caught
            // below and passed to the callback instead of escaping the delegate.
            result = End_RejectInvitedGuild(ar);
            callbacked = true;
          } catch (Exception ex) {
            resultException = ex;
          }
          // The hook sees the result type, the decoded result (null on failure), true for this
          // void-returning call, and any exception, before the caller's callback runs.
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.RejectInvitedGuild_result), result, true, resultException);
          }
          // A null exception means success; this void call gives the caller no value beyond that.
          resultCallback(resultException);
        }, null
        , guildId );
      } catch (Exception ex) {
        // Reached when Begin_ or replay registration throws before the delegate can run, e.g. a
        // write failure on oprot_.
        resultException = ex;
        sendFailed = true;
      }
      // Makes sure the caller hears about a failed send; for example, if WriteMessageBegin throws,
      // sendFailed is true, callbacked is false, and the callback receives that exception once.
      if (sendFailed && !callbacked) {
        resultCallback(resultException);
      }
    }



    /// <summary>
    /// Writes one Call message named for the method, tagged with seqid_, whose only argument is the
    /// guild id, then starts flushing it.
    /// </summary>
    public IAsyncResult send_RejectInvitedGuild(AsyncCallback callback, object state, int guildId)
    {
      oprot_.WriteMessageBegin(new TMessage("RejectInvitedGuild", TMessageType.Call, seqid_));
      var args = new RejectInvitedGuild_args();
      args.GuildId = guildId;
      // The args struct serializes itself between WriteMessageBegin and WriteMessageEnd; the order
      // of these three writes frames the message.
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      // The returned handle is what End_ later hands to EndFlush; callback and state pass straight
      // through to the transport.
      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Reads exactly one reply message from iprot_; it must pair with a preceding send on the same
    /// connection.
    /// </summary>
    public GuildRpc.RejectInvitedGuild_result recv_RejectInvitedGuild()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // A server-side application error arrives as an Exception message instead of a result
      // struct; it is read, the message is closed, and it is thrown as TApplicationException.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        // The message end is read before throwing so the protocol is left positioned after this
        // reply.
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new RejectInvitedGuild_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // This void call has no success field, so a reply without ex is treated as success and the
      // empty result is returned.
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// 길드 아이콘 변경
    /// </summary>
    /// <param name="flagId"></param>
    public IAsyncResult Begin_ChangeGuildFlag(AsyncCallback callback, object state, int flagId)
    {
      // Only forwards to send_; no state is kept between Begin_ and End_ other than the returned
      // handle and the protocol objects.
      return send_ChangeGuildFlag( callback, state, flagId);
    }


    /// <summary>
    /// Completes the flush, then reads and decodes the reply; if the handle is null, no reply is
    /// read and null is returned.
    /// </summary>
    public GuildRpc.ChangeGuildFlag_result End_ChangeGuildFlag(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_ChangeGuildFlag();
    }


    /// <summary>
    /// 길드 아이콘 변경
    /// </summary>
    /// <param name="flagId"></param>
    public void ChangeGuildFlag(int flagId) {
      // Passing a null callback means nothing is notified on completion; the next line finishes
      // the call on the current thread.
      IAsyncResult asyncResult = Begin_ChangeGuildFlag(null, null, flagId);
      // The decoded result is discarded; failure surfaces only as an exception from End_ or recv_.
      End_ChangeGuildFlag(asyncResult);
    }
    /// <summary>
    /// 길드 아이콘 변경
    /// </summary>
    /// <param name="flagId"></param>
    public void ChangeGuildFlag(int flagId, System.Action<Exception> resultCallback) {
      // Here callbacked is set as soon as the delegate starts, so a failure inside End_ reaches
      // the caller only through the delegate's own callback call, not the fallback below.
      bool callbacked = false;
      GuildRpc.ChangeGuildFlag_result result = null;
      Exception resultException = null;

      // Everything that can fail before the delegate runs (replay registration, writing args,
      // starting the flush) is caught by this try.
      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.ChangeGuildFlag_result));
        }
        // The flag id is the only argument sent with this request.
        Begin_ChangeGuildFlag(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            // Any exception from reading the reply is kept and handed to the hook and the
            // callback.
            result = End_ChangeGuildFlag(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            // The bool argument is true here as in the other void-returning calls in this class.
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.ChangeGuildFlag_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null
        , flagId );
      } catch (Exception ex) {
        resultException = ex;
      }
      // The fallback is gated on a non-null exception and the delegate not having started, so a
      // failed send yields exactly one callback with the send's exception.
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }



    /// <summary>
    /// Builds a ChangeGuildFlag Call message carrying only the flag id and starts its flush.
    /// </summary>
    public IAsyncResult send_ChangeGuildFlag(AsyncCallback callback, object state, int flagId)
    {
      oprot_.WriteMessageBegin(new TMessage("ChangeGuildFlag", TMessageType.Call, seqid_));
      var args = new ChangeGuildFlag_args();
      args.FlagId = flagId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Same decoding as the other void calls: an Exception message or a set ex field throws;
    /// otherwise the empty result is returned.
    /// </summary>
    public GuildRpc.ChangeGuildFlag_result recv_ChangeGuildFlag()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new ChangeGuildFlag_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// 길드 탈퇴
    /// </summary>
    public IAsyncResult Begin_DropOutGuild(AsyncCallback callback, object state)
    {
      // This request has no arguments; only callback and state pass through.
      return send_DropOutGuild( callback, state);
    }


    /// <summary>
    /// Finishes the DropOutGuild flush and, given a non-null handle, reads its reply.
    /// </summary>
    public GuildRpc.DropOutGuild_result End_DropOutGuild(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_DropOutGuild();
    }


    /// <summary>
    /// 길드 탈퇴
    /// </summary>
    public void DropOutGuild() {
      // Blocking form: starts the send with no callback and immediately finishes it.
      IAsyncResult asyncResult = Begin_DropOutGuild(null, null);
      End_DropOutGuild(asyncResult);
    }
    /// <summary>
    /// 길드 탈퇴
    /// </summary>
    public void DropOutGuild(System.Action<Exception> resultCallback) {
      // Set at the start of the completion delegate, so the fallback below only fires when the
      // delegate never ran.
      bool callbacked = false;
      GuildRpc.DropOutGuild_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.DropOutGuild_result));
        }
        // No arguments follow the state parameter because the request carries none.
        Begin_DropOutGuild(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_DropOutGuild(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            // Reports the void DropOutGuild reply (or its failure) to the hook before the caller's
            // callback.
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.DropOutGuild_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null
        );
      } catch (Exception ex) {
        resultException = ex;
      }
      // For example, if BeginFlush throws, resultException is that exception and callbacked is
      // false, so the callback gets it once.
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }



    /// <summary>
    /// Writes an argument-less DropOutGuild Call message; the empty args struct is still written so
    /// the message body is well-formed.
    /// </summary>
    public IAsyncResult send_DropOutGuild(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("DropOutGuild", TMessageType.Call, seqid_));
      var args = new DropOutGuild_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Decodes the DropOutGuild reply: application errors and a set ex field throw, otherwise the
    /// result is returned.
    /// </summary>
    public GuildRpc.DropOutGuild_result recv_DropOutGuild()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new DropOutGuild_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// 길드 비활성화
    /// </summary>
    public IAsyncResult Begin_DeactivateGuild(AsyncCallback callback, object state)
    {
      // Argument-less request; Begin_ simply starts the send.
      return send_DeactivateGuild( callback, state);
    }


    /// <summary>
    /// Finishes the DeactivateGuild flush, then reads the reply when the handle is non-null.
    /// </summary>
    public GuildRpc.DeactivateGuild_result End_DeactivateGuild(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_DeactivateGuild();
    }


    /// <summary>
    /// 길드 비활성화
    /// </summary>
    public void DeactivateGuild() {
      // Synchronous path with no completion callback.
      IAsyncResult asyncResult = Begin_DeactivateGuild(null, null);
      End_DeactivateGuild(asyncResult);
    }
    /// <summary>
    /// 길드 비활성화
    /// </summary>
    public void DeactivateGuild(System.Action<Exception> resultCallback) {
      // Same callback wrapper shape as DropOutGuild: callbacked marks that the completion delegate
      // has started.
      bool callbacked = false;
      GuildRpc.DeactivateGuild_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.DeactivateGuild_result));
        }
        // Delegate reads the reply, informs the hook and then the caller, in that order.
        Begin_DeactivateGuild(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_DeactivateGuild(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.DeactivateGuild_result), result, true, resultException);
          }
          resultCallback(resultException);
        }, null
        );
      } catch (Exception ex) {
        resultException = ex;
      }
      // Covers the case where sending fails before any completion happens.
      if (resultException != null && !callbacked) {
        resultCallback(resultException);
      }
    }



    /// <summary>
    /// Writes an empty-argument DeactivateGuild Call message and starts flushing.
    /// </summary>
    public IAsyncResult send_DeactivateGuild(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("DeactivateGuild", TMessageType.Call, seqid_));
      var args = new DeactivateGuild_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Void-style decoding: no success field is checked.
    /// </summary>
    public GuildRpc.DeactivateGuild_result recv_DeactivateGuild()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new DeactivateGuild_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.ex) {
        throw result.Ex;
      }
      return result;
    }

    /// <summary>
    /// 출석보상 수령 상태
    /// </summary>
    public IAsyncResult Begin_GetAttedanceReward(AsyncCallback callback, object state)
    {
      // Starts the argument-less GetAttedanceReward request.
      return send_GetAttedanceReward( callback, state);
    }


    /// <summary>
    /// Returns the decoded GetAttedanceReward result, which recv_ only returns when its success
    /// field is set.
    /// </summary>
    public GuildRpc.GetAttedanceReward_result End_GetAttedanceReward(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_GetAttedanceReward();
    }


    /// <summary>
    /// 출석보상 수령 상태
    /// </summary>
    public GuildAttendanceRewardState GetAttedanceReward() {
      IAsyncResult asyncResult = Begin_GetAttedanceReward(null, null);
      // Unwraps the Success value from the reply; recv_ has already thrown if neither success nor
      // ex was set.
      return End_GetAttedanceReward(asyncResult).Success;
    }
    /// <summary>
    /// 출석보상 수령 상태
    /// </summary>
    public void GetAttedanceReward(System.Action<GuildAttendanceRewardState, Exception> resultCallback) {
      // Unlike the void calls, this wrapper passes a value to the callback, so it must produce one
      // even when there is no result.
      bool callbacked = false;
      GuildRpc.GetAttedanceReward_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.GetAttedanceReward_result));
        }
        Begin_GetAttedanceReward(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_GetAttedanceReward(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            // The bool argument is false for this and every other value-returning call in this
            // class.
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.GetAttedanceReward_result), result, false, resultException);
          }
          // When End_ threw, result is null and the callback gets
          // default(GuildAttendanceRewardState) with the exception; on success it gets Success and
          // a null exception.
          resultCallback(result == null ? default(GuildAttendanceRewardState) : result.Success, resultException);
        }, null
        );
      } catch (Exception ex) {
        resultException = ex;
      }
      if (resultException != null && !callbacked) {
        // On this fallback path the delegate never ran, so result is always null and the callback
        // receives the type's default value along with the send exception.
        resultCallback(result == null ? default(GuildAttendanceRewardState) : result.Success, resultException);
      }
    }



    /// <summary>
    /// Writes the argument-less GetAttedanceReward Call message and starts the flush.
    /// </summary>
    public IAsyncResult send_GetAttedanceReward(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("GetAttedanceReward", TMessageType.Call, seqid_));
      var args = new GetAttedanceReward_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Value-returning decode order: success wins first, then a set ex field is thrown, and a reply
    /// with neither becomes a MissingResult TApplicationException.
    /// </summary>
    public GuildRpc.GetAttedanceReward_result recv_GetAttedanceReward()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new GetAttedanceReward_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Checking success before ex means a reply with both set is treated as success.
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      // Reached when the reply struct carries neither field, e.g. an empty result.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetAttedanceReward failed: unknown result");
    }

    /// <summary>
    /// 출석보상 정보
    /// </summary>
    public IAsyncResult Begin_GetAttendanceRewardInfo(AsyncCallback callback, object state)
    {
      // Starts the argument-less GetAttendanceRewardInfo request.
      return send_GetAttendanceRewardInfo( callback, state);
    }


    /// <summary>
    /// Finishes the flush and returns the decoded reward-info reply for a non-null handle.
    /// </summary>
    public GuildRpc.GetAttendanceRewardInfo_result End_GetAttendanceRewardInfo(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_GetAttendanceRewardInfo();
    }


    /// <summary>
    /// 출석보상 정보
    /// </summary>
    public GuildAttendanceReward GetAttendanceRewardInfo() {
      IAsyncResult asyncResult = Begin_GetAttendanceRewardInfo(null, null);
      // Returns the Success object from the decoded reply.
      return End_GetAttendanceRewardInfo(asyncResult).Success;
    }
    /// <summary>
    /// 출석보상 정보
    /// </summary>
    public void GetAttendanceRewardInfo(System.Action<GuildAttendanceReward, Exception> resultCallback) {
      // Callback form of the reward-info call; the callback receives the reward object or null,
      // plus any exception.
      bool callbacked = false;
      GuildRpc.GetAttendanceRewardInfo_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.GetAttendanceRewardInfo_result));
        }
        Begin_GetAttendanceRewardInfo(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_GetAttendanceRewardInfo(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.GetAttendanceRewardInfo_result), result, false, resultException);
          }
          // A null result, from a failed End_, maps to a null reward for the callback.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null
        );
      } catch (Exception ex) {
        resultException = ex;
      }
      if (resultException != null && !callbacked) {
        // Fallback after a failed send: result is still null here, so the callback gets null and
        // the exception.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }



    public IAsyncResult send_GetAttendanceRewardInfo(AsyncCallback callback, object state)
    {
      // Writes an argument-less GetAttendanceRewardInfo Call message.
      oprot_.WriteMessageBegin(new TMessage("GetAttendanceRewardInfo", TMessageType.Call, seqid_));
      var args = new GetAttendanceRewardInfo_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Same success, then ex, then MissingResult order as the other value-returning calls.
    /// </summary>
    public GuildRpc.GetAttendanceRewardInfo_result recv_GetAttendanceRewardInfo()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new GetAttendanceRewardInfo_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetAttendanceRewardInfo failed: unknown result");
    }

    /// <summary>
    /// 길드원의 버프 선택
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffLevel"></param>
    public IAsyncResult Begin_SelectGuildBuff(AsyncCallback callback, object state, int buffType, int buffLevel)
    {
      // Both buff type and level are forwarded to send_ in the same order.
      return send_SelectGuildBuff( callback, state, buffType, buffLevel);
    }


    /// <summary>
    /// Finishes the SelectGuildBuff flush and decodes the member returned by the server.
    /// </summary>
    public GuildRpc.SelectGuildBuff_result End_SelectGuildBuff(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_SelectGuildBuff();
    }


    /// <summary>
    /// 길드원의 버프 선택
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffLevel"></param>
    public vt_GuildMember SelectGuildBuff(int buffType, int buffLevel) {
      IAsyncResult asyncResult = Begin_SelectGuildBuff(null, null, buffType, buffLevel);
      // Returns the updated guild member from the reply's Success field.
      return End_SelectGuildBuff(asyncResult).Success;
    }
    /// <summary>
    /// 길드원의 버프 선택
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffLevel"></param>
    public void SelectGuildBuff(int buffType, int buffLevel, System.Action<vt_GuildMember, Exception> resultCallback) {
      // Callback form; the callback receives a vt_GuildMember or null, plus any exception.
      bool callbacked = false;
      GuildRpc.SelectGuildBuff_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.SelectGuildBuff_result));
        }
        // Both ints follow the state argument, matching the Begin_ signature.
        Begin_SelectGuildBuff(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_SelectGuildBuff(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.SelectGuildBuff_result), result, false, resultException);
          }
          // A failed End_ leaves result null, so the member passed on is null.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null
        , buffType, buffLevel );
      } catch (Exception ex) {
        resultException = ex;
      }
      if (resultException != null && !callbacked) {
        // Only reached when the send itself failed, so the member is always null here.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }



    /// <summary>
    /// Writes a SelectGuildBuff Call message with buff type and buff level set on the args struct.
    /// </summary>
    public IAsyncResult send_SelectGuildBuff(AsyncCallback callback, object state, int buffType, int buffLevel)
    {
      oprot_.WriteMessageBegin(new TMessage("SelectGuildBuff", TMessageType.Call, seqid_));
      var args = new SelectGuildBuff_args();
      args.BuffType = buffType;
      args.BuffLevel = buffLevel;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Decodes the SelectGuildBuff reply: success returns, ex throws, neither throws MissingResult.
    /// </summary>
    public GuildRpc.SelectGuildBuff_result recv_SelectGuildBuff()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new SelectGuildBuff_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "SelectGuildBuff failed: unknown result");
    }

    /// <summary>
    /// 길드버프 강화
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffNextLevel"></param>
    public IAsyncResult Begin_EnableGuildBuff(AsyncCallback callback, object state, int buffType, int buffNextLevel)
    {
      // Forwards buff type and the next level to send_.
      return send_EnableGuildBuff( callback, state, buffType, buffNextLevel);
    }


    /// <summary>
    /// Finishes the EnableGuildBuff flush and decodes the returned guild.
    /// </summary>
    public GuildRpc.EnableGuildBuff_result End_EnableGuildBuff(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_EnableGuildBuff();
    }


    /// <summary>
    /// 길드버프 강화
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffNextLevel"></param>
    public vt_Guild EnableGuildBuff(int buffType, int buffNextLevel) {
      IAsyncResult asyncResult = Begin_EnableGuildBuff(null, null, buffType, buffNextLevel);
      // Returns the updated guild from the reply.
      return End_EnableGuildBuff(asyncResult).Success;
    }
    /// <summary>
    /// 길드버프 강화
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffNextLevel"></param>
    public void EnableGuildBuff(int buffType, int buffNextLevel, System.Action<vt_Guild, Exception> resultCallback) {
      // Callback form; the callback receives a vt_Guild or null and any exception.
      bool callbacked = false;
      GuildRpc.EnableGuildBuff_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.EnableGuildBuff_result));
        }
        Begin_EnableGuildBuff(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_EnableGuildBuff(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.EnableGuildBuff_result), result, false, resultException);
          }
          // On success the callback gets the guild and a null exception; on failure, null and the
          // exception.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null
        , buffType, buffNextLevel );
      } catch (Exception ex) {
        resultException = ex;
      }
      if (resultException != null && !callbacked) {
        // Fallback after a failed send: null guild plus the send exception.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }



    /// <summary>
    /// Writes an EnableGuildBuff Call message; the second field is named BuffNextLevel, unlike
    /// SelectGuildBuff's BuffLevel.
    /// </summary>
    public IAsyncResult send_EnableGuildBuff(AsyncCallback callback, object state, int buffType, int buffNextLevel)
    {
      oprot_.WriteMessageBegin(new TMessage("EnableGuildBuff", TMessageType.Call, seqid_));
      var args = new EnableGuildBuff_args();
      args.BuffType = buffType;
      args.BuffNextLevel = buffNextLevel;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Same three-way decode as the other value-returning calls.
    /// </summary>
    public GuildRpc.EnableGuildBuff_result recv_EnableGuildBuff()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new EnableGuildBuff_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "EnableGuildBuff failed: unknown result");
    }

    /// <summary>
    /// 임시로 만든 버프 강화
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffLevel"></param>
    public IAsyncResult Begin_EnchantGuildBuff(AsyncCallback callback, object state, int buffType, int buffLevel)
    {
      // Forwards buff type and level to send_.
      return send_EnchantGuildBuff( callback, state, buffType, buffLevel);
    }


    /// <summary>
    /// Finishes the EnchantGuildBuff flush and decodes the returned guild.
    /// </summary>
    public GuildRpc.EnchantGuildBuff_result End_EnchantGuildBuff(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_EnchantGuildBuff();
    }


    /// <summary>
    /// 임시로 만든 버프 강화
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffLevel"></param>
    public vt_Guild EnchantGuildBuff(int buffType, int buffLevel) {
      IAsyncResult asyncResult = Begin_EnchantGuildBuff(null, null, buffType, buffLevel);
      // Returns Success from the decoded reply.
      return End_EnchantGuildBuff(asyncResult).Success;
    }
    /// <summary>
    /// 임시로 만든 버프 강화
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffLevel"></param>
    public void EnchantGuildBuff(int buffType, int buffLevel, System.Action<vt_Guild, Exception> resultCallback) {
      // Callback form returning a vt_Guild; same flag and fallback rules as the other wrappers.
      bool callbacked = false;
      GuildRpc.EnchantGuildBuff_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.EnchantGuildBuff_result));
        }
        Begin_EnchantGuildBuff(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_EnchantGuildBuff(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.EnchantGuildBuff_result), result, false, resultException);
          }
          // A null result maps to a null guild for the callback.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null
        , buffType, buffLevel );
      } catch (Exception ex) {
        resultException = ex;
      }
      if (resultException != null && !callbacked) {
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }



    /// <summary>
    /// Writes an EnchantGuildBuff Call message with buff type and buff level.
    /// </summary>
    public IAsyncResult send_EnchantGuildBuff(AsyncCallback callback, object state, int buffType, int buffLevel)
    {
      oprot_.WriteMessageBegin(new TMessage("EnchantGuildBuff", TMessageType.Call, seqid_));
      var args = new EnchantGuildBuff_args();
      args.BuffType = buffType;
      args.BuffLevel = buffLevel;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Decodes EnchantGuildBuff: success returns, ex throws, otherwise MissingResult.
    /// </summary>
    public GuildRpc.EnchantGuildBuff_result recv_EnchantGuildBuff()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new EnchantGuildBuff_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "EnchantGuildBuff failed: unknown result");
    }

    /// <summary>
    /// 길드출석 레벨업
    /// </summary>
    /// <param name="nextLevel"></param>
    public IAsyncResult Begin_LevelUpGuildAttendance(AsyncCallback callback, object state, int nextLevel)
    {
      // Forwards the requested next level to send_.
      return send_LevelUpGuildAttendance( callback, state, nextLevel);
    }


    /// <summary>
    /// Finishes the LevelUpGuildAttendance flush and decodes the returned guild.
    /// </summary>
    public GuildRpc.LevelUpGuildAttendance_result End_LevelUpGuildAttendance(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_LevelUpGuildAttendance();
    }


    /// <summary>
    /// 길드출석 레벨업
    /// </summary>
    /// <param name="nextLevel"></param>
    public vt_Guild LevelUpGuildAttendance(int nextLevel) {
      IAsyncResult asyncResult = Begin_LevelUpGuildAttendance(null, null, nextLevel);
      // Returns the guild from the reply's Success field.
      return End_LevelUpGuildAttendance(asyncResult).Success;
    }
    /// <summary>
    /// 길드출석 레벨업
    /// </summary>
    /// <param name="nextLevel"></param>
    public void LevelUpGuildAttendance(int nextLevel, System.Action<vt_Guild, Exception> resultCallback) {
      // Callback form of the attendance level-up, handing back a vt_Guild or null.
      bool callbacked = false;
      GuildRpc.LevelUpGuildAttendance_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.LevelUpGuildAttendance_result));
        }
        Begin_LevelUpGuildAttendance(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_LevelUpGuildAttendance(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.LevelUpGuildAttendance_result), result, false, resultException);
          }
          // Hook first, then the caller, with the guild or null.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null
        , nextLevel );
      } catch (Exception ex) {
        resultException = ex;
      }
      if (resultException != null && !callbacked) {
        // Send-failure fallback: null guild with the exception.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }



    public IAsyncResult send_LevelUpGuildAttendance(AsyncCallback callback, object state, int nextLevel)
    {
      // The Call message name must match the method name that recv_ expects a reply for.
      oprot_.WriteMessageBegin(new TMessage("LevelUpGuildAttendance", TMessageType.Call, seqid_));
      var args = new LevelUpGuildAttendance_args();
      // NextLevel is the only argument.
      args.NextLevel = nextLevel;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }


    /// <summary>
    /// Decodes the attendance level-up reply in success, ex, MissingResult order.
    /// </summary>
    public GuildRpc.LevelUpGuildAttendance_result recv_LevelUpGuildAttendance()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new LevelUpGuildAttendance_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.__isset.success) {
        return result;
      }
      if (result.__isset.ex) {
        throw result.Ex;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "LevelUpGuildAttendance failed: unknown result");
    }

    /// <summary>
    /// 길드 레벨 업
    /// </summary>
    /// <param name="nextLevel"></param>
    public IAsyncResult Begin_LevelUpGuild(AsyncCallback callback, object state, int nextLevel)
    {
      // Forwards the requested next guild level to send_.
      return send_LevelUpGuild( callback, state, nextLevel);
    }


    /// <summary>
    /// Finishes the LevelUpGuild flush and, with a non-null handle, reads the reply.
    /// </summary>
    public GuildRpc.LevelUpGuild_result End_LevelUpGuild(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      if (asyncResult == null) return null;
      return recv_LevelUpGuild();
    }


    /// <summary>
    /// 길드 레벨 업
    /// </summary>
    /// <param name="nextLevel"></param>
    public vt_Guild LevelUpGuild(int nextLevel) {
      IAsyncResult asyncResult = Begin_LevelUpGuild(null, null, nextLevel);
      // Returns the guild from the decoded reply.
      return End_LevelUpGuild(asyncResult).Success;
    }
    /// <summary>
    /// 길드 레벨 업
    /// </summary>
    /// <param name="nextLevel"></param>
    public void LevelUpGuild(int nextLevel, System.Action<vt_Guild, Exception> resultCallback) {
      // Callback form of the guild level-up; same flag and fallback rules.
      bool callbacked = false;
      GuildRpc.LevelUpGuild_result result = null;
      Exception resultException = null;

      try {
        if (replayer_ != null) {
          replayer_.RegisterReplayHandler(resultCallback, typeof(GuildRpc.LevelUpGuild_result));
        }
        Begin_LevelUpGuild(delegate(IAsyncResult ar) {
          callbacked = true;
          try {
            result = End_LevelUpGuild(ar);
          } catch (Exception ex) {
            resultException = ex;
          }
          if (returnHooker_ != null) {
            returnHooker_.OnRecvResponseHooked(typeof(GuildRpc.LevelUpGuild_result), result, false, resultException);
          }
          // The guild or null is passed with any exception after the hook runs.
          resultCallback(result == null ? null : result.Success, resultException);
        }, null
        , nextLevel );
      } catch (Exception ex) {
        resultException = ex;
      }
      if (resultException != null && !callbacked) {
        // Only reached when sending failed, so result is null here.
        resultCallback(result == null ? null : result.Success, resultException);
      }
    }



    public IAsyncResult send_LevelUpGuild(AsyncCallback callback, object state, int nextLevel)
    {
      // Writes a LevelUpGuild Call message with the next level and starts flushing it; its reply
      // is decoded by recv_LevelUpGuild.
      oprot_.WriteMessageBegin(new TMessage("LevelUpGuild", TMessageType.Call, seqid_));
      var args = new LevelUpGuild_args();
      args.NextLevel = nextLevel;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();

      return oprot_.Transport.BeginFlush( callback, state);
    }

  }
}
