/*
 * Serves the server side of a guild RPC service over Thrift. Each _Process method decodes one
 * call's arguments from the input protocol and lets the optional ihook_ observe them. It then
 * forwards them to the service implementation in iface_ and writes a Reply message on the output
 * protocol. ihook_ and iface_ are fields shared by every method and set elsewhere in the partial
 * Processor. A Hwal2Exception from the hook or handler goes back in the result's Ex field rather
 * than escaping, except in GetGuildRankingInfo_Process, which has no catch. No method calls
 * ReadMessageBegin, so the caller must read the message header and pass its seqid in before
 * calling.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


using Hwal2;


public partial class GuildRpc {

    public partial class Processor : Thrift.TProcessor {

    /// <summary>
    /// Handles CancelGuildMember by passing the decoded GuildId to the handler. The handler returns
    /// nothing, so a successful reply carries an empty result and a failed one carries only Ex.
    /// </summary>
    public void CancelGuildMember_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      CancelGuildMember_args args = new CancelGuildMember_args();
      // Decodes the request body into args; this must come before ReadMessageEnd, which closes the
      // incoming message.
      args.Read (iprot);
      // Finishes consuming the incoming message before any handler code runs, so a failing handler
      // never leaves the request half read on the input protocol.
      iprot.ReadMessageEnd ();
      // The result is created before the try so the catch block has somewhere to store the
      // exception, and so the same write path below serves both success and Hwal2Exception.
      CancelGuildMember_result result = new CancelGuildMember_result();
      try {
        // The hook is optional and sees the decoded arguments before the service does. Because it
        // runs inside the try, a Hwal2Exception from the hook skips the handler and reaches the
        // client exactly like a handler error.
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        // If this throws, nothing has been written to oprot yet, so the reply below still goes out
        // as one whole message.
        iface_.CancelGuildMember(args.GuildId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      // The reply reuses the incoming seqid and the method name so the client can match it to its
      // pending request.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("CancelGuildMember", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      // Flushing pushes the buffered reply onto the transport; without it the client could wait on
      // bytes still held in a buffer.
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes Keyword to the handler and stores its return value in Success.
    /// </summary>
    public void FindGuildList_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      FindGuildList_args args = new FindGuildList_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      FindGuildList_result result = new FindGuildList_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        // The assignment happens only if the handler returns normally; on a Hwal2Exception,
        // Success is never set and the reply carries Ex alone.
        result.Success = iface_.FindGuildList(args.Keyword);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("FindGuildList", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Forwards GuildName, FlagId and JoinType positionally in that order. Reordering the handler's
    /// parameters would need this call changed to match, since the compiler only catches it when
    /// the types differ.
    /// </summary>
    public void BuildGuild_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      BuildGuild_args args = new BuildGuild_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      BuildGuild_result result = new BuildGuild_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.BuildGuild(args.GuildName, args.FlagId, args.JoinType);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("BuildGuild", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Looks up a guild by GuildId and returns the handler's value in Success.
    /// </summary>
    public void GetGuild_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GetGuild_args args = new GetGuild_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GetGuild_result result = new GetGuild_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetGuild(args.GuildId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGuild", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Forwards GuildId with Offset and Count unchanged. Checks on the paging window, such as a
    /// negative offset or a zero count, are left to the handler.
    /// </summary>
    public void GetGuildMembers_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GetGuildMembers_args args = new GetGuildMembers_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GetGuildMembers_result result = new GetGuildMembers_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetGuildMembers(args.GuildId, args.Offset, args.Count);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGuildMembers", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Keyed by PlayerId rather than a guild id; the handler's return value goes into Success.
    /// </summary>
    public void GetGuildMember_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GetGuildMember_args args = new GetGuildMember_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GetGuildMember_result result = new GetGuildMember_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetGuildMember(args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGuildMember", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The call carries only Notice, with no guild or player id, so which guild is changed is
    /// decided inside the handler. The reply has no payload on success.
    /// </summary>
    public void UpdateGuildNotice_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      UpdateGuildNotice_args args = new UpdateGuildNotice_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      UpdateGuildNotice_result result = new UpdateGuildNotice_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.UpdateGuildNotice(args.Notice);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("UpdateGuildNotice", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same shape as UpdateGuildNotice_Process: only Introduce is passed, and a successful reply
    /// carries no payload.
    /// </summary>
    public void UpdateGuildIntroduce_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      UpdateGuildIntroduce_args args = new UpdateGuildIntroduce_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      UpdateGuildIntroduce_result result = new UpdateGuildIntroduce_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.UpdateGuildIntroduce(args.Introduce);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("UpdateGuildIntroduce", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes JoinType alone; the handler returns nothing, so success is signalled only by Ex being
    /// absent.
    /// </summary>
    public void ChangeGuildJoinType_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      ChangeGuildJoinType_args args = new ChangeGuildJoinType_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      ChangeGuildJoinType_result result = new ChangeGuildJoinType_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.ChangeGuildJoinType(args.JoinType);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ChangeGuildJoinType", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes the target PlayerId; the reply carries Ex on failure and is otherwise empty.
    /// </summary>
    public void BanishGuildMember_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      BanishGuildMember_args args = new BanishGuildMember_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      BanishGuildMember_result result = new BanishGuildMember_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.BanishGuildMember(args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("BanishGuildMember", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Forwards PlayerId and Grade positionally; no value is returned, so only Ex can appear in the
    /// reply.
    /// </summary>
    public void ChangeMemberGrade_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      ChangeMemberGrade_args args = new ChangeMemberGrade_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      ChangeMemberGrade_result result = new ChangeMemberGrade_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.ChangeMemberGrade(args.PlayerId, args.Grade);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ChangeMemberGrade", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The handler takes no arguments, yet Read and ReadMessageEnd still run so the request body is
    /// consumed before replying.
    /// </summary>
    public void GetRequestedMembers_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GetRequestedMembers_args args = new GetRequestedMembers_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GetRequestedMembers_result result = new GetRequestedMembers_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        // The value the handler returns becomes the reply payload in Success.
        result.Success = iface_.GetRequestedMembers();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetRequestedMembers", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes the applicant's PlayerId; a successful reply is empty.
    /// </summary>
    public void AcceptGuildMember_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      AcceptGuildMember_args args = new AcceptGuildMember_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      AcceptGuildMember_result result = new AcceptGuildMember_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.AcceptGuildMember(args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("AcceptGuildMember", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Mirror of AcceptGuildMember_Process: same PlayerId argument, same empty reply on success.
    /// </summary>
    public void RejectGuildMember_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      RejectGuildMember_args args = new RejectGuildMember_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      RejectGuildMember_result result = new RejectGuildMember_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.RejectGuildMember(args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("RejectGuildMember", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes Name to the handler and returns its result in Success.
    /// </summary>
    public void SearchGuildMember_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      SearchGuildMember_args args = new SearchGuildMember_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      SearchGuildMember_result result = new SearchGuildMember_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SearchGuildMember(args.Name);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SearchGuildMember", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes PlayerId and returns no value, so the client learns of failure only through Ex.
    /// </summary>
    public void InviteGuildMember_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      InviteGuildMember_args args = new InviteGuildMember_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      InviteGuildMember_result result = new InviteGuildMember_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.InviteGuildMember(args.PlayerId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("InviteGuildMember", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Here the argument is a GuildId, not a player id; the reply is empty on success.
    /// </summary>
    public void AcceptInvitedGuild_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      AcceptInvitedGuild_args args = new AcceptInvitedGuild_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      AcceptInvitedGuild_result result = new AcceptInvitedGuild_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.AcceptInvitedGuild(args.GuildId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("AcceptInvitedGuild", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Mirror of AcceptInvitedGuild_Process with the same GuildId argument.
    /// </summary>
    public void RejectInvitedGuild_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      RejectInvitedGuild_args args = new RejectInvitedGuild_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      RejectInvitedGuild_result result = new RejectInvitedGuild_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.RejectInvitedGuild(args.GuildId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("RejectInvitedGuild", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes FlagId alone; no value comes back from the handler.
    /// </summary>
    public void ChangeGuildFlag_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      ChangeGuildFlag_args args = new ChangeGuildFlag_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      ChangeGuildFlag_result result = new ChangeGuildFlag_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.ChangeGuildFlag(args.FlagId);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ChangeGuildFlag", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// The handler takes no arguments; the args struct is still read to consume the request body.
    /// </summary>
    public void DropOutGuild_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      DropOutGuild_args args = new DropOutGuild_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      DropOutGuild_result result = new DropOutGuild_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.DropOutGuild();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("DropOutGuild", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same shape as DropOutGuild_Process: no arguments, no return value, only Ex can be sent back.
    /// </summary>
    public void DeactivateGuild_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      DeactivateGuild_args args = new DeactivateGuild_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      DeactivateGuild_result result = new DeactivateGuild_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.DeactivateGuild();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("DeactivateGuild", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Takes no arguments but returns a value, which is placed in Success.
    /// </summary>
    public void GetAttedanceReward_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GetAttedanceReward_args args = new GetAttedanceReward_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GetAttedanceReward_result result = new GetAttedanceReward_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetAttedanceReward();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetAttedanceReward", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// No arguments; the handler's return value is the reply payload.
    /// </summary>
    public void GetAttendanceRewardInfo_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GetAttendanceRewardInfo_args args = new GetAttendanceRewardInfo_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GetAttendanceRewardInfo_result result = new GetAttendanceRewardInfo_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetAttendanceRewardInfo();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetAttendanceRewardInfo", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Forwards BuffType and BuffLevel and returns the handler's value in Success.
    /// </summary>
    public void SelectGuildBuff_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      SelectGuildBuff_args args = new SelectGuildBuff_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      SelectGuildBuff_result result = new SelectGuildBuff_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SelectGuildBuff(args.BuffType, args.BuffLevel);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SelectGuildBuff", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Unlike SelectGuildBuff_Process and EnchantGuildBuff_Process, this call forwards
    /// BuffNextLevel as the second argument instead of BuffLevel.
    /// </summary>
    public void EnableGuildBuff_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      EnableGuildBuff_args args = new EnableGuildBuff_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      EnableGuildBuff_result result = new EnableGuildBuff_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        // Success is written only when the handler returns normally.
        result.Success = iface_.EnableGuildBuff(args.BuffType, args.BuffNextLevel);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("EnableGuildBuff", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Forwards BuffType and BuffLevel, the same pair SelectGuildBuff_Process uses.
    /// </summary>
    public void EnchantGuildBuff_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      EnchantGuildBuff_args args = new EnchantGuildBuff_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      EnchantGuildBuff_result result = new EnchantGuildBuff_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.EnchantGuildBuff(args.BuffType, args.BuffLevel);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("EnchantGuildBuff", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes NextLevel and returns the handler's value in Success.
    /// </summary>
    public void LevelUpGuildAttendance_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      LevelUpGuildAttendance_args args = new LevelUpGuildAttendance_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      LevelUpGuildAttendance_result result = new LevelUpGuildAttendance_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.LevelUpGuildAttendance(args.NextLevel);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("LevelUpGuildAttendance", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same shape as LevelUpGuildAttendance_Process, also driven by NextLevel.
    /// </summary>
    public void LevelUpGuild_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      LevelUpGuild_args args = new LevelUpGuild_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      LevelUpGuild_result result = new LevelUpGuild_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.LevelUpGuild(args.NextLevel);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("LevelUpGuild", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Takes no arguments and returns the handler's value in Success.
    /// </summary>
    public void GuildinPastLife_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GuildinPastLife_args args = new GuildinPastLife_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GuildinPastLife_result result = new GuildinPastLife_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GuildinPastLife();
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GuildinPastLife", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes Gold and returns the handler's value. GuildContributionCoin_Process passes the same
    /// Gold field but returns nothing.
    /// </summary>
    public void GuildContribution_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GuildContribution_args args = new GuildContribution_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GuildContribution_result result = new GuildContribution_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GuildContribution(args.Gold);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GuildContribution", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes Gold; unlike GuildContribution_Process, the handler returns nothing, so the reply
    /// holds at most Ex.
    /// </summary>
    public void GuildContributionCoin_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GuildContributionCoin_args args = new GuildContributionCoin_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GuildContributionCoin_result result = new GuildContributionCoin_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        iface_.GuildContributionCoin(args.Gold);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GuildContributionCoin", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes the IsPrivateGuild flag and returns the handler's value in Success.
    /// </summary>
    public void SetPrivateGuild_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      SetPrivateGuild_args args = new SetPrivateGuild_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      SetPrivateGuild_result result = new SetPrivateGuild_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.SetPrivateGuild(args.IsPrivateGuild);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SetPrivateGuild", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Forwards Offset, Count and Passed positionally, and returns the handler's value in Success.
    /// </summary>
    public void GetGuildRankings_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GetGuildRankings_args args = new GetGuildRankings_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GetGuildRankings_result result = new GetGuildRankings_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GetGuildRankings(args.Offset, args.Count, args.Passed);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGuildRankings", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Unlike the other methods here, this one has no try/catch around the hook and handler.
    /// </summary>
    public void GetGuildRankingInfo_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GetGuildRankingInfo_args args = new GetGuildRankingInfo_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GetGuildRankingInfo_result result = new GetGuildRankingInfo_result();
      // The hook runs before the handler, outside any try, so any exception from it ends the
      // method before the handler is called.
      if (ihook_ != null) {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Any exception here, a Hwal2Exception included, propagates out of the method, and
      // WriteMessageBegin is never reached, so no reply is written for this seqid.
      result.Success = iface_.GetGuildRankingInfo(args.GuildId);
      // Reached only when both the hook and the handler returned normally, so the result here
      // never carries Ex.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGuildRankingInfo", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Passes the new Name to the handler and returns its value in Success; a Hwal2Exception goes
    /// back in Ex instead.
    /// </summary>
    public void GuildRename_Process (int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {

      GuildRename_args args = new GuildRename_args();
      args.Read (iprot);
      iprot.ReadMessageEnd ();
      GuildRename_result result = new GuildRename_result();
      try {
        if (ihook_ != null) {
            ihook_.OnRecvOnewayHooked(args);
        }
        result.Success = iface_.GuildRename(args.Name);
      } catch (Hwal2Exception ex) {
        result.Ex = ex;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GuildRename", Thrift.Protocol.TMessageType.Reply, seqid));
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    }

}
