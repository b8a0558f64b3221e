/*
 * Sends battle notifications as Thrift one-way messages and, on the receiving side, routes
 * incoming one-way messages by name to an Iface implementation. On the client, each notification
 * has three methods: the plain call forwards to Begin_, and Begin_ forwards to send_, which
 * serializes an args struct onto the shared output protocol oprot_ and starts an asynchronous
 * flush. No client method here waits for or reads a reply. On the server, Processor.Process reads
 * a message header, looks the name up in processMap_ and runs the matching _Process method. That
 * method reads the args, lets the optional IPacketRecorder see them, then calls the Iface method.
 * The InvokeBack_ methods make the same Iface calls from an args struct that was already read,
 * without touching any protocol or the recorder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class BattleNotiRpc {
  public partial class Client : IDisposable, Iface {
    /// <summary>
    /// Fire-and-forget: it passes a null callback and state and drops the returned IAsyncResult. It
    /// returns once the flush has been started, not when the bytes have reached the peer, and
    /// because the message is one-way there is no End_ call and no result to collect.
    /// </summary>
    public void OnFireSkillM2HTargetAll(long sourceId, List<long> listTargetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill)
    {
      IAsyncResult _result0 = Begin_OnFireSkillM2HTargetAll(null, null, sourceId, listTargetId, skillId, fireTime, hitPoint, hitType, listPlayerStatus, listFiredSkill);
    }

    /// <summary>
    /// Writes one complete message in a fixed order: header, args struct, end marker, then the
    /// flush. The header carries TMessageType.Oneway and the current seqid_, which this method
    /// reads but never changes, so consecutive sends reuse the same id. Every send_ method writes
    /// through the one oprot_, so one message must be fully written before the next send_ starts.
    /// </summary>
    public IAsyncResult send_OnFireSkillM2HTargetAll(AsyncCallback callback, object state, long sourceId, List<long> listTargetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill)
    {
      // The receiving Processor uses this name string as its processMap_ key, so it must match the
      // registered key exactly; "OnFireSkillM2HTargetAll" selects OnFireSkillM2HTargetAll_Process.
      oprot_.WriteMessageBegin(new TMessage("OnFireSkillM2HTargetAll", TMessageType.Oneway, seqid_));
      OnFireSkillM2HTargetAll_args args = new OnFireSkillM2HTargetAll_args();
      args.SourceId = sourceId;
      args.ListTargetId = listTargetId;
      args.SkillId = skillId;
      args.FireTime = fireTime;
      args.HitPoint = hitPoint;
      args.HitType = hitType;
      args.ListPlayerStatus = listPlayerStatus;
      args.ListFiredSkill = listFiredSkill;
      // Write serializes whatever the fields hold at this point, so every assignment has to come
      // before it.
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // BeginFlush hands the buffered message to the transport asynchronously; callback and state
      // pass through unchanged, so a Begin_ caller learns of completion through them.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Begin_ adds no logic of its own; it lets callers supply a completion callback and state,
    /// which the synchronous OnFireBuff passes as null.
    /// </summary>
    public IAsyncResult Begin_OnFireBuff(AsyncCallback callback, object state, long sourceId, long targetId, int buffId, SkillStatus skillStatus, c_BattlePlayerStatus playerStatus, c_BattleFiredBuff firedBuff)
    {
      return send_OnFireBuff(callback, state, sourceId, targetId, buffId, skillStatus, playerStatus, firedBuff);
    }

    public void OnFireBuff(long sourceId, long targetId, int buffId, SkillStatus skillStatus, c_BattlePlayerStatus playerStatus, c_BattleFiredBuff firedBuff)
    {
      IAsyncResult _result0 = Begin_OnFireBuff(null, null, sourceId, targetId, buffId, skillStatus, playerStatus, firedBuff);
    }

    /// <summary>
    /// Same write order as the other send_ methods, but a single target with one playerStatus and
    /// one firedBuff, unlike the list-based OnFireSkillM2HTargetAll above.
    /// </summary>
    public IAsyncResult send_OnFireBuff(AsyncCallback callback, object state, long sourceId, long targetId, int buffId, SkillStatus skillStatus, c_BattlePlayerStatus playerStatus, c_BattleFiredBuff firedBuff)
    {
      oprot_.WriteMessageBegin(new TMessage("OnFireBuff", TMessageType.Oneway, seqid_));
      OnFireBuff_args args = new OnFireBuff_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.BuffId = buffId;
      args.SkillStatus = skillStatus;
      args.PlayerStatus = playerStatus;
      args.FiredBuff = firedBuff;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnNotifyPvpSkillCancel(AsyncCallback callback, object state, long sourceId, long targetId, int skillId)
    {
      return send_OnNotifyPvpSkillCancel(callback, state, sourceId, targetId, skillId);
    }

    public void OnNotifyPvpSkillCancel(long sourceId, long targetId, int skillId)
    {
      IAsyncResult _result0 = Begin_OnNotifyPvpSkillCancel(null, null, sourceId, targetId, skillId);
    }

    /// <summary>
    /// Carries only two ids and a skill id, with no status structs.
    /// </summary>
    public IAsyncResult send_OnNotifyPvpSkillCancel(AsyncCallback callback, object state, long sourceId, long targetId, int skillId)
    {
      oprot_.WriteMessageBegin(new TMessage("OnNotifyPvpSkillCancel", TMessageType.Oneway, seqid_));
      OnNotifyPvpSkillCancel_args args = new OnNotifyPvpSkillCancel_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SkillId = skillId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnSmartPing(AsyncCallback callback, object state, long playerId, int type, int partsIndex)
    {
      return send_OnSmartPing(callback, state, playerId, type, partsIndex);
    }

    public void OnSmartPing(long playerId, int type, int partsIndex)
    {
      IAsyncResult _result0 = Begin_OnSmartPing(null, null, playerId, type, partsIndex);
    }

    /// <summary>
    /// type and partsIndex are plain ints written as given; no range is checked on this side.
    /// </summary>
    public IAsyncResult send_OnSmartPing(AsyncCallback callback, object state, long playerId, int type, int partsIndex)
    {
      oprot_.WriteMessageBegin(new TMessage("OnSmartPing", TMessageType.Oneway, seqid_));
      OnSmartPing_args args = new OnSmartPing_args();
      args.PlayerId = playerId;
      args.Type = type;
      args.PartsIndex = partsIndex;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnRuleEvtSkillCancelPointCreate(AsyncCallback callback, object state)
    {
      return send_OnRuleEvtSkillCancelPointCreate(callback, state);
    }

    public void OnRuleEvtSkillCancelPointCreate()
    {
      IAsyncResult _result0 = Begin_OnRuleEvtSkillCancelPointCreate(null, null);
    }

    /// <summary>
    /// Even with no fields, the args struct is still written. The receiver reads a struct before
    /// ReadMessageEnd, so leaving out Write would leave its args.Read with no struct to parse.
    /// </summary>
    public IAsyncResult send_OnRuleEvtSkillCancelPointCreate(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("OnRuleEvtSkillCancelPointCreate", TMessageType.Oneway, seqid_));
      OnRuleEvtSkillCancelPointCreate_args args = new OnRuleEvtSkillCancelPointCreate_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnRuleEvtSkillCancelPointVanish(AsyncCallback callback, object state)
    {
      return send_OnRuleEvtSkillCancelPointVanish(callback, state);
    }

    public void OnRuleEvtSkillCancelPointVanish()
    {
      IAsyncResult _result0 = Begin_OnRuleEvtSkillCancelPointVanish(null, null);
    }

    /// <summary>
    /// Same empty-args pattern as OnRuleEvtSkillCancelPointCreate; only the message name differs.
    /// </summary>
    public IAsyncResult send_OnRuleEvtSkillCancelPointVanish(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("OnRuleEvtSkillCancelPointVanish", TMessageType.Oneway, seqid_));
      OnRuleEvtSkillCancelPointVanish_args args = new OnRuleEvtSkillCancelPointVanish_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnRuleEvtWeakPointCreate(AsyncCallback callback, object state)
    {
      return send_OnRuleEvtWeakPointCreate(callback, state);
    }

    public void OnRuleEvtWeakPointCreate()
    {
      IAsyncResult _result0 = Begin_OnRuleEvtWeakPointCreate(null, null);
    }

    /// <summary>
    /// Same empty-args pattern again, under its own message name.
    /// </summary>
    public IAsyncResult send_OnRuleEvtWeakPointCreate(AsyncCallback callback, object state)
    {
      oprot_.WriteMessageBegin(new TMessage("OnRuleEvtWeakPointCreate", TMessageType.Oneway, seqid_));
      OnRuleEvtWeakPointCreate_args args = new OnRuleEvtWeakPointCreate_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public IAsyncResult Begin_OnRuleEvtSpecialOptionBuff(AsyncCallback callback, object state, List<SpecialBuffEventItem> pption)
    {
      return send_OnRuleEvtSpecialOptionBuff(callback, state, pption);
    }

    public void OnRuleEvtSpecialOptionBuff(List<SpecialBuffEventItem> pption)
    {
      IAsyncResult _result0 = Begin_OnRuleEvtSpecialOptionBuff(null, null, pption);
    }

    /// <summary>
    /// The pption list is the only field sent; null or empty lists are not checked here and go to
    /// args as they are.
    /// </summary>
    public IAsyncResult send_OnRuleEvtSpecialOptionBuff(AsyncCallback callback, object state, List<SpecialBuffEventItem> pption)
    {
      oprot_.WriteMessageBegin(new TMessage("OnRuleEvtSpecialOptionBuff", TMessageType.Oneway, seqid_));
      OnRuleEvtSpecialOptionBuff_args args = new OnRuleEvtSpecialOptionBuff_args();
      args.Pption = pption;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

  }
  public partial class Processor : TProcessor {
    /// <summary>
    /// Builds the name-to-handler table once per Processor. Process answers any name missing here
    /// with an UnknownMethod exception. The keys are the names the Client writes in
    /// WriteMessageBegin, so renaming only one side breaks dispatch for that message.
    /// </summary>
    public Processor(Iface iface, IPacketRecorder a_hook = null)
    {
      iface_ = iface;

      // a_hook defaults to null, in which case each _Process method skips recording and only calls
      // iface_.
      ihook_ = a_hook;
      processMap_["OnStart"] = OnStart_Process;
      processMap_["OnLoadSkill"] = OnLoadSkill_Process;
      processMap_["OnCastSkill"] = OnCastSkill_Process;
      processMap_["OnCastSkillAll"] = OnCastSkillAll_Process;
      processMap_["OnGiveBuff"] = OnGiveBuff_Process;
      processMap_["OnRemoveBuffById"] = OnRemoveBuffById_Process;
      processMap_["OnRemoveBuffByType"] = OnRemoveBuffByType_Process;
      processMap_["OnUseItem"] = OnUseItem_Process;
      processMap_["OnUseItemAll"] = OnUseItemAll_Process;
      processMap_["OnHitTarget"] = OnHitTarget_Process;
      processMap_["OnChangeMultiSlot"] = OnChangeMultiSlot_Process;
      processMap_["OnBattlePlayerKilled"] = OnBattlePlayerKilled_Process;
      processMap_["OnBattlePlayerDisconnected"] = OnBattlePlayerDisconnected_Process;
      processMap_["OnFireSkillNonParts"] = OnFireSkillNonParts_Process;
      processMap_["OnFireSkillPveBreakableParts"] = OnFireSkillPveBreakableParts_Process;
      processMap_["OnFireSkillPveSkillCancel"] = OnFireSkillPveSkillCancel_Process;
      processMap_["OnFireSkillPveWeakPoint"] = OnFireSkillPveWeakPoint_Process;
      processMap_["OnFireSkillPvpWeakPoint"] = OnFireSkillPvpWeakPoint_Process;
      processMap_["OnFireSkillM2HTargetOne"] = OnFireSkillM2HTargetOne_Process;
      processMap_["OnFireSkillM2HTargetAll"] = OnFireSkillM2HTargetAll_Process;
      processMap_["OnFireBuff"] = OnFireBuff_Process;
      processMap_["OnNotifyPvpSkillCancel"] = OnNotifyPvpSkillCancel_Process;
      processMap_["OnSmartPing"] = OnSmartPing_Process;
      processMap_["OnRuleEvtSkillCancelPointCreate"] = OnRuleEvtSkillCancelPointCreate_Process;
      processMap_["OnRuleEvtSkillCancelPointVanish"] = OnRuleEvtSkillCancelPointVanish_Process;
      processMap_["OnRuleEvtWeakPointCreate"] = OnRuleEvtWeakPointCreate_Process;
      processMap_["OnRuleEvtSpecialOptionBuff"] = OnRuleEvtSpecialOptionBuff_Process;
    }

    /// <summary>
    /// iface_ receives every decoded call. It is not checked for null here, so a null iface makes
    /// each handler throw as soon as a message arrives.
    /// </summary>
    private Iface iface_;
    private IPacketRecorder ihook_;
    /// <summary>
    /// Protected, so a derived class can add or replace entries; assigning to an existing key
    /// replaces the earlier handler.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Handles exactly one message per call. It returns true when a message was dispatched or
    /// answered as unknown, and false only when an IOException escapes, which the caller can take
    /// as the end of the connection. Any other exception from reading or from a handler leaves this
    /// method uncaught.
    /// </summary>
    public bool Process(TProtocol iprot, TProtocol oprot) {
      try {
        TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue sets fn to null when the name is absent, and the check below relies on that.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // The unread argument struct must be consumed before ReadMessageEnd; otherwise its bytes
          // would be taken as the start of the next message.
          TProtocolUtil.Skip(iprot, TType.Struct);
          iprot.ReadMessageEnd();
          // For example, an incoming "OnUnknownThing" with SeqID 7 gets back a message named
          // "OnUnknownThing" of type Exception with SeqID 7, whose body is this exception. This
          // happens even though the sender made a one-way call and may never read the reply.
          TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          // The flush is synchronous, unlike the Client's BeginFlush, so the reply is out before
          // Process returns true.
          oprot.Transport.Flush();
          return true;
        }
        // The handlers shown only read from iprot; none of them writes to oprot or uses seqid.
        fn(msg.SeqID, iprot, oprot);
      } catch (IOException) {
        return false;
      }
      return true;
    }



    /// <summary>
    /// Args are read and ReadMessageEnd is called before the hook or handler runs. That way the
    /// input protocol already sits at the next message even if either of them throws.
    /// </summary>
    public void OnStart_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnStart_args args = new OnStart_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      // The hook sees the decoded args before iface_ does; if the hook throws, the Iface method is
      // not called for this message.
      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // No reply is written because the message was one-way.
      iface_.OnStart();
    }

    /// <summary>
    /// Replays a previously captured OnStart_args straight into iface_ without going through the
    /// hook, so a replay is not recorded a second time. OnStart takes no fields from the args.
    /// </summary>
    public void InvokeBack_OnStart_args(OnStart_args a_arg)
    {
      iface_.OnStart();
    }

    public void OnLoadSkill_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnLoadSkill_args args = new OnLoadSkill_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnLoadSkill(args.SourceId, args.SkillId);
    }

    /// <summary>
    /// Passes a_arg's fields in the same order as OnLoadSkill_Process, so replaying a recorded
    /// struct produces the same Iface call as the live message did.
    /// </summary>
    public void InvokeBack_OnLoadSkill_args(OnLoadSkill_args a_arg)
    {
      iface_.OnLoadSkill(a_arg.SourceId, a_arg.SkillId);
    }

    public void OnCastSkill_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnCastSkill_args args = new OnCastSkill_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Five fields are forwarded; the InvokeBack_ copy below must list them in the same order.
      iface_.OnCastSkill(args.SourceId, args.TargetId, args.SkillId, args.CastTime, args.CastDuration);
    }

    public void InvokeBack_OnCastSkill_args(OnCastSkill_args a_arg)
    {
      iface_.OnCastSkill(a_arg.SourceId, a_arg.TargetId, a_arg.SkillId, a_arg.CastTime, a_arg.CastDuration);
    }

    /// <summary>
    /// The list form: ListTargetId goes to iface_ as decoded, with no check for null or an empty
    /// list.
    /// </summary>
    public void OnCastSkillAll_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnCastSkillAll_args args = new OnCastSkillAll_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnCastSkillAll(args.SourceId, args.ListTargetId, args.SkillId, args.CastTime, args.CastDuration);
    }

    public void InvokeBack_OnCastSkillAll_args(OnCastSkillAll_args a_arg)
    {
      iface_.OnCastSkillAll(a_arg.SourceId, a_arg.ListTargetId, a_arg.SkillId, a_arg.CastTime, a_arg.CastDuration);
    }

    public void OnGiveBuff_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnGiveBuff_args args = new OnGiveBuff_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // HitPoint is forwarded alongside the ids, unlike the two buff-removal handlers below.
      iface_.OnGiveBuff(args.SourceId, args.TargetId, args.BuffId, args.HitPoint);
    }

    public void InvokeBack_OnGiveBuff_args(OnGiveBuff_args a_arg)
    {
      iface_.OnGiveBuff(a_arg.SourceId, a_arg.TargetId, a_arg.BuffId, a_arg.HitPoint);
    }

    public void OnRemoveBuffById_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnRemoveBuffById_args args = new OnRemoveBuffById_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnRemoveBuffById(args.SourceId, args.TargetId, args.BuffId);
    }

    public void InvokeBack_OnRemoveBuffById_args(OnRemoveBuffById_args a_arg)
    {
      iface_.OnRemoveBuffById(a_arg.SourceId, a_arg.TargetId, a_arg.BuffId);
    }

    public void OnRemoveBuffByType_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnRemoveBuffByType_args args = new OnRemoveBuffByType_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Removes by BuffType rather than BuffId; otherwise it has the same shape as
      // OnRemoveBuffById_Process.
      iface_.OnRemoveBuffByType(args.SourceId, args.TargetId, args.BuffType);
    }

    public void InvokeBack_OnRemoveBuffByType_args(OnRemoveBuffByType_args a_arg)
    {
      iface_.OnRemoveBuffByType(a_arg.SourceId, a_arg.TargetId, a_arg.BuffType);
    }

    public void OnUseItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnUseItem_args args = new OnUseItem_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Seven fields are forwarded in the order of the Iface signature. When a field is added,
      // this call and the InvokeBack_ copy below must both be updated to stay in step.
      iface_.OnUseItem(args.SourceId, args.TargetId, args.SlotId, args.UseTime, args.PlayerStatus, args.FiredSkill, args.PlayerItem);
    }

    public void InvokeBack_OnUseItem_args(OnUseItem_args a_arg)
    {
      iface_.OnUseItem(a_arg.SourceId, a_arg.TargetId, a_arg.SlotId, a_arg.UseTime, a_arg.PlayerStatus, a_arg.FiredSkill, a_arg.PlayerItem);
    }

    public void OnUseItemAll_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnUseItemAll_args args = new OnUseItemAll_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Each of the three lists is passed as decoded; nothing here checks that their lengths match
      // ListTargetId.
      iface_.OnUseItemAll(args.SourceId, args.ListTargetId, args.SlotId, args.UseTime, args.ListPlayerStatus, args.ListFiredSkill, args.ListPlayerItem);
    }

    public void InvokeBack_OnUseItemAll_args(OnUseItemAll_args a_arg)
    {
      iface_.OnUseItemAll(a_arg.SourceId, a_arg.ListTargetId, a_arg.SlotId, a_arg.UseTime, a_arg.ListPlayerStatus, a_arg.ListFiredSkill, a_arg.ListPlayerItem);
    }

    public void OnHitTarget_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnHitTarget_args args = new OnHitTarget_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Only the fired skill and the fired parts are forwarded; this message carries no ids of its
      // own.
      iface_.OnHitTarget(args.FiredSkill, args.FiredParts);
    }

    public void InvokeBack_OnHitTarget_args(OnHitTarget_args a_arg)
    {
      iface_.OnHitTarget(a_arg.FiredSkill, a_arg.FiredParts);
    }

    public void OnChangeMultiSlot_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnChangeMultiSlot_args args = new OnChangeMultiSlot_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnChangeMultiSlot(args.MultiSlotList);
    }

    public void InvokeBack_OnChangeMultiSlot_args(OnChangeMultiSlot_args a_arg)
    {
      iface_.OnChangeMultiSlot(a_arg.MultiSlotList);
    }

    public void OnBattlePlayerKilled_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnBattlePlayerKilled_args args = new OnBattlePlayerKilled_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Revivable and both revive counts pass straight through; nothing checks or clamps them
      // here.
      iface_.OnBattlePlayerKilled(args.SkillInstanceId, args.SourceId, args.TargetId, args.Revivable, args.GoldReviveCount, args.GoldBarReviveCount);
    }

    public void InvokeBack_OnBattlePlayerKilled_args(OnBattlePlayerKilled_args a_arg)
    {
      iface_.OnBattlePlayerKilled(a_arg.SkillInstanceId, a_arg.SourceId, a_arg.TargetId, a_arg.Revivable, a_arg.GoldReviveCount, a_arg.GoldBarReviveCount);
    }

    public void OnBattlePlayerDisconnected_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnBattlePlayerDisconnected_args args = new OnBattlePlayerDisconnected_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Only the player id is forwarded.
      iface_.OnBattlePlayerDisconnected(args.PlayerId);
    }

    public void InvokeBack_OnBattlePlayerDisconnected_args(OnBattlePlayerDisconnected_args a_arg)
    {
      iface_.OnBattlePlayerDisconnected(a_arg.PlayerId);
    }

    public void OnFireSkillNonParts_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnFireSkillNonParts_args args = new OnFireSkillNonParts_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Twelve fields, ending with NoGroggyShot and PlayerSkill. This is the only fire-skill
      // handler shown that forwards neither Parts nor WeakPoint.
      iface_.OnFireSkillNonParts(args.SourceId, args.TargetId, args.SkillId, args.FireTime, args.ExtraPullTime, args.HitPoint, args.ColliderId, args.HitType, args.PlayerStatus, args.FiredSkill, args.NoGroggyShot, args.PlayerSkill);
    }

    public void InvokeBack_OnFireSkillNonParts_args(OnFireSkillNonParts_args a_arg)
    {
      iface_.OnFireSkillNonParts(a_arg.SourceId, a_arg.TargetId, a_arg.SkillId, a_arg.FireTime, a_arg.ExtraPullTime, a_arg.HitPoint, a_arg.ColliderId, a_arg.HitType, a_arg.PlayerStatus, a_arg.FiredSkill, a_arg.NoGroggyShot, a_arg.PlayerSkill);
    }

    public void OnFireSkillPveBreakableParts_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnFireSkillPveBreakableParts_args args = new OnFireSkillPveBreakableParts_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // The breakable-parts variant forwards both Parts and FiredParts plus WeakPoint, fourteen
      // arguments in total.
      iface_.OnFireSkillPveBreakableParts(args.SourceId, args.TargetId, args.SkillId, args.FireTime, args.ExtraPullTime, args.HitPoint, args.ColliderId, args.HitType, args.PlayerStatus, args.Parts, args.FiredSkill, args.FiredParts, args.WeakPoint, args.PlayerSkill);
    }

    public void InvokeBack_OnFireSkillPveBreakableParts_args(OnFireSkillPveBreakableParts_args a_arg)
    {
      iface_.OnFireSkillPveBreakableParts(a_arg.SourceId, a_arg.TargetId, a_arg.SkillId, a_arg.FireTime, a_arg.ExtraPullTime, a_arg.HitPoint, a_arg.ColliderId, a_arg.HitType, a_arg.PlayerStatus, a_arg.Parts, a_arg.FiredSkill, a_arg.FiredParts, a_arg.WeakPoint, a_arg.PlayerSkill);
    }

    public void OnFireSkillPveSkillCancel_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnFireSkillPveSkillCancel_args args = new OnFireSkillPveSkillCancel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Same argument list as the breakable-parts handler except that WeakPoint is not forwarded,
      // leaving thirteen arguments.
      iface_.OnFireSkillPveSkillCancel(args.SourceId, args.TargetId, args.SkillId, args.FireTime, args.ExtraPullTime, args.HitPoint, args.ColliderId, args.HitType, args.PlayerStatus, args.Parts, args.FiredSkill, args.FiredParts, args.PlayerSkill);
    }

    public void InvokeBack_OnFireSkillPveSkillCancel_args(OnFireSkillPveSkillCancel_args a_arg)
    {
      iface_.OnFireSkillPveSkillCancel(a_arg.SourceId, a_arg.TargetId, a_arg.SkillId, a_arg.FireTime, a_arg.ExtraPullTime, a_arg.HitPoint, a_arg.ColliderId, a_arg.HitType, a_arg.PlayerStatus, a_arg.Parts, a_arg.FiredSkill, a_arg.FiredParts, a_arg.PlayerSkill);
    }

    public void OnFireSkillPveWeakPoint_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnFireSkillPveWeakPoint_args args = new OnFireSkillPveWeakPoint_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // Identical argument list to OnFireSkillPveSkillCancel_Process; only the Iface method called
      // differs.
      iface_.OnFireSkillPveWeakPoint(args.SourceId, args.TargetId, args.SkillId, args.FireTime, args.ExtraPullTime, args.HitPoint, args.ColliderId, args.HitType, args.PlayerStatus, args.Parts, args.FiredSkill, args.FiredParts, args.PlayerSkill);
    }

    public void InvokeBack_OnFireSkillPveWeakPoint_args(OnFireSkillPveWeakPoint_args a_arg)
    {
      iface_.OnFireSkillPveWeakPoint(a_arg.SourceId, a_arg.TargetId, a_arg.SkillId, a_arg.FireTime, a_arg.ExtraPullTime, a_arg.HitPoint, a_arg.ColliderId, a_arg.HitType, a_arg.PlayerStatus, a_arg.Parts, a_arg.FiredSkill, a_arg.FiredParts, a_arg.PlayerSkill);
    }

    public void OnFireSkillPvpWeakPoint_Process(int seqid, TProtocol iprot, TProtocol oprot)
    {
      OnFireSkillPvpWeakPoint_args args = new OnFireSkillPvpWeakPoint_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();

      if (ihook_ != null)
      {
          ihook_.OnRecvOnewayHooked(args);
      }
      // The PvP form forwards WeakPoint and NoGroggyShot instead of Parts and FiredParts, in the
      // order WeakPoint, FiredSkill, NoGroggyShot, PlayerSkill.
      iface_.OnFireSkillPvpWeakPoint(args.SourceId, args.TargetId, args.SkillId, args.FireTime, args.ExtraPullTime, args.HitPoint, args.ColliderId, args.HitType, args.PlayerStatus, args.WeakPoint, args.FiredSkill, args.NoGroggyShot, args.PlayerSkill);
    }

    /// <summary>
    /// Replays a recorded PvP weak-point hit with the same thirteen arguments in the same order as
    /// the live handler, bypassing the hook.
    /// </summary>
    public void InvokeBack_OnFireSkillPvpWeakPoint_args(OnFireSkillPvpWeakPoint_args a_arg)
    {
      iface_.OnFireSkillPvpWeakPoint(a_arg.SourceId, a_arg.TargetId, a_arg.SkillId, a_arg.FireTime, a_arg.ExtraPullTime, a_arg.HitPoint, a_arg.ColliderId, a_arg.HitType, a_arg.PlayerStatus, a_arg.WeakPoint, a_arg.FiredSkill, a_arg.NoGroggyShot, a_arg.PlayerSkill);
    }

  }

}
