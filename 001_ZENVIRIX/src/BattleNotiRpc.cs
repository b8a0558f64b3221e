/*
 * Sends battle notifications as Thrift one-way messages. Each notification has three layers: a
 * plain void method calls its Begin_ method with no callback and no state, the Begin_ method
 * forwards to the matching send_ method, and send_ does the work and returns the IAsyncResult from
 * the transport's BeginFlush. The work is to write a message header, fill an argument struct named
 * after the message, write that struct, close the message and start an asynchronous flush. Nothing
 * here reads from the input protocol, since one-way calls expect no reply. The two protocols and
 * the sequence id are shared client state: the constructors set them and Dispose releases the
 * protocols.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class BattleNotiRpc {
  public partial class Client : IDisposable, Iface {
    /// <summary>
    /// Passes the one protocol as both input and output, so reads and writes go through the same
    /// object; the recorder and replay handler default to null when omitted.
    /// </summary>
    public Client(TProtocol prot, IPacketRecorder a_hooker = null, IPacketReplayServer a_handler = null) : 
    this(prot, prot, a_hooker, a_handler)
    {
    }

    /// <summary>
    /// Stores the four references as given, without null checks; a null output protocol only shows
    /// up later, as a NullReferenceException on the first send_ call.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot, IPacketRecorder a_hooker, IPacketReplayServer a_handler)
    {
      this.returnHooker_ = a_hooker;
      this.replayer_ = a_handler;
      iprot_ = iprot;
      oprot_ = oprot;
    }

    #region " IDisposable Support "
    /// <summary>
    /// Recorder handed to the constructor, or null when none was given; it is protected so derived
    /// types can reach it.
    /// </summary>
    protected IPacketRecorder returnHooker_ = null;
    /// <summary>
    /// Replay handler handed to the constructor, or null when none was given; it is stored next to
    /// the recorder.
    /// </summary>
    protected IPacketReplayServer replayer_ = null;

    /// <summary>
    /// Protocol used for input; it is exposed by InputProtocol and disposed with the client.
    /// </summary>
    protected TProtocol iprot_;
    /// <summary>
    /// Every send_ method writes several separate steps to this shared output protocol, with no
    /// locking in this class; running two sends on one client at the same time could interleave
    /// their bytes.
    /// </summary>
    protected TProtocol oprot_;
    /// <summary>
    /// Copied into the header of every outgoing message; it is only read here, so an int field that
    /// is never assigned gives zero in each header.
    /// </summary>
    protected int seqid_;

    /// <summary>
    /// Returns the same instance the constructor received, not a copy, so callers that use it share
    /// its state with the client.
    /// </summary>
    public TProtocol InputProtocol
    {
      get { return iprot_; }
    }

    /// <summary>
    /// Returns the same instance that all send_ methods write to.
    /// </summary>
    public TProtocol OutputProtocol
    {
      get { return oprot_; }
    }


    /// <summary>
    /// Set by the first Dispose(bool) call, whatever its argument, so that later calls do nothing.
    /// </summary>
    private bool _IsDisposed;

    // IDisposable
    public void Dispose()
    {
      // Takes the managed path, so the protocols are released on the first call.
      Dispose(true);
    }
    
    /// <summary>
    /// Protocols are released only when disposing is true and the client was not yet disposed. The
    /// flag is set even when disposing is false, so a later Dispose(true) will not release them.
    /// With the single-protocol constructor, iprot_ and oprot_ are the same object, so that
    /// object's Dispose runs twice: once through each field.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        if (disposing)
        {
          // A null field is skipped, so a client built with a missing protocol can still be
          // disposed.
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
      // Sits outside both ifs, so a repeat call only sets the flag again.
      _IsDisposed = true;
    }
    #endregion

    /// <summary>
    /// The callback is handed to the transport's BeginFlush and runs when the flush completes;
    /// state is passed through untouched for the callback to read.
    /// </summary>
    public IAsyncResult Begin_OnStart(AsyncCallback callback, object state)
    {
      return send_OnStart(callback, state);
    }

    /// <summary>
    /// Fire-and-forget form: it returns once the flush has been started and discards the
    /// IAsyncResult, so nothing here waits for the flush or ends it.
    /// </summary>
    public void OnStart()
    {
      Begin_OnStart(null, null);
    }
    /// <summary>
    /// The order is fixed. The header must come first, then the arguments, then the message end,
    /// and only then the flush, so that a complete message is in the transport before it is pushed
    /// out.
    /// </summary>
    public IAsyncResult send_OnStart(AsyncCallback callback, object state)
    {
      // The name string is what the receiver dispatches on, so it must match the receiver's method
      // name exactly. Oneway tells the receiver not to send a reply.
      oprot_.WriteMessageBegin(new TMessage("OnStart", TMessageType.Oneway, seqid_));
      // The argument struct for this message has no fields set, so only the empty struct is
      // written.
      OnStart_args args = new OnStart_args();
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Starts pushing the buffered message out asynchronously and returns at once; a synchronous
      // failure from BeginFlush reaches the caller.
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Forwards both ids unchanged, together with the callback and state.
    /// </summary>
    public IAsyncResult Begin_OnLoadSkill(AsyncCallback callback, object state, long sourceId, int skillId)
    {
      return send_OnLoadSkill(callback, state, sourceId, skillId);
    }

    /// <summary>
    /// Synchronous-looking wrapper that does not block on delivery, as with every void notification
    /// here.
    /// </summary>
    public void OnLoadSkill(long sourceId, int skillId)
    {
      Begin_OnLoadSkill(null, null, sourceId, skillId);
    }
    /// <summary>
    /// Copies each parameter onto the matching property before Write, because Write serializes only
    /// what is on the struct. For example, sourceId 7 and skillId 300 become SourceId 7 and SkillId
    /// 300 on the wire.
    /// </summary>
    public IAsyncResult send_OnLoadSkill(AsyncCallback callback, object state, long sourceId, int skillId)
    {
      oprot_.WriteMessageBegin(new TMessage("OnLoadSkill", TMessageType.Oneway, seqid_));
      OnLoadSkill_args args = new OnLoadSkill_args();
      args.SourceId = sourceId;
      args.SkillId = skillId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Adds a single target, the cast time as a DateTime and an int duration to the skill-load
    /// fields; how the time and duration are encoded is decided by the args struct.
    /// </summary>
    public IAsyncResult Begin_OnCastSkill(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime castTime, int castDuration)
    {
      return send_OnCastSkill(callback, state, sourceId, targetId, skillId, castTime, castDuration);
    }

    /// <summary>
    /// Wrapper with no callback; the flush result is dropped.
    /// </summary>
    public void OnCastSkill(long sourceId, long targetId, int skillId, DateTime castTime, int castDuration)
    {
      Begin_OnCastSkill(null, null, sourceId, targetId, skillId, castTime, castDuration);
    }
    /// <summary>
    /// Five fields are set in the same order as the parameters, then the struct is written between
    /// the header and the message end.
    /// </summary>
    public IAsyncResult send_OnCastSkill(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime castTime, int castDuration)
    {
      oprot_.WriteMessageBegin(new TMessage("OnCastSkill", TMessageType.Oneway, seqid_));
      OnCastSkill_args args = new OnCastSkill_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SkillId = skillId;
      args.CastTime = castTime;
      args.CastDuration = castDuration;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Same shape as OnCastSkill, but with a list of target ids in place of one target, so a single
    /// message covers a whole group.
    /// </summary>
    public IAsyncResult Begin_OnCastSkillAll(AsyncCallback callback, object state, long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration)
    {
      return send_OnCastSkillAll(callback, state, sourceId, listTargetId, skillId, castTime, castDuration);
    }

    /// <summary>
    /// One call sends one message for all the listed targets, not one message per target.
    /// </summary>
    public void OnCastSkillAll(long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration)
    {
      Begin_OnCastSkillAll(null, null, sourceId, listTargetId, skillId, castTime, castDuration);
    }
    /// <summary>
    /// The list is placed on ListTargetId as the caller passed it; its elements are serialized when
    /// args.Write runs, not at the moment of assignment.
    /// </summary>
    public IAsyncResult send_OnCastSkillAll(AsyncCallback callback, object state, long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration)
    {
      oprot_.WriteMessageBegin(new TMessage("OnCastSkillAll", TMessageType.Oneway, seqid_));
      OnCastSkillAll_args args = new OnCastSkillAll_args();
      args.SourceId = sourceId;
      args.ListTargetId = listTargetId;
      args.SkillId = skillId;
      args.CastTime = castTime;
      args.CastDuration = castDuration;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Carries a buff id and a HitPoint value along with the source and target ids.
    /// </summary>
    public IAsyncResult Begin_OnGiveBuff(AsyncCallback callback, object state, long sourceId, long targetId, int buffId, HitPoint hitPoint)
    {
      return send_OnGiveBuff(callback, state, sourceId, targetId, buffId, hitPoint);
    }

    /// <summary>
    /// Fire-and-forget form of the buff notification.
    /// </summary>
    public void OnGiveBuff(long sourceId, long targetId, int buffId, HitPoint hitPoint)
    {
      Begin_OnGiveBuff(null, null, sourceId, targetId, buffId, hitPoint);
    }
    /// <summary>
    /// The HitPoint goes into args before Write, so its state at Write time is what gets sent.
    /// </summary>
    public IAsyncResult send_OnGiveBuff(AsyncCallback callback, object state, long sourceId, long targetId, int buffId, HitPoint hitPoint)
    {
      oprot_.WriteMessageBegin(new TMessage("OnGiveBuff", TMessageType.Oneway, seqid_));
      OnGiveBuff_args args = new OnGiveBuff_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.BuffId = buffId;
      args.HitPoint = hitPoint;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Identifies the buff to remove by its id; the companion OnRemoveBuffByType sends a type value
    /// instead.
    /// </summary>
    public IAsyncResult Begin_OnRemoveBuffById(AsyncCallback callback, object state, long sourceId, long targetId, int buffId)
    {
      return send_OnRemoveBuffById(callback, state, sourceId, targetId, buffId);
    }

    /// <summary>
    /// Wrapper with no callback; the flush result is discarded.
    /// </summary>
    public void OnRemoveBuffById(long sourceId, long targetId, int buffId)
    {
      Begin_OnRemoveBuffById(null, null, sourceId, targetId, buffId);
    }
    /// <summary>
    /// Differs from send_OnRemoveBuffByType only in message name and in which field receives the
    /// third int. Passing a type here would send it as BuffId.
    /// </summary>
    public IAsyncResult send_OnRemoveBuffById(AsyncCallback callback, object state, long sourceId, long targetId, int buffId)
    {
      oprot_.WriteMessageBegin(new TMessage("OnRemoveBuffById", TMessageType.Oneway, seqid_));
      OnRemoveBuffById_args args = new OnRemoveBuffById_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.BuffId = buffId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Same three-argument shape as OnRemoveBuffById, but the int is a buff type.
    /// </summary>
    public IAsyncResult Begin_OnRemoveBuffByType(AsyncCallback callback, object state, long sourceId, long targetId, int buffType)
    {
      return send_OnRemoveBuffByType(callback, state, sourceId, targetId, buffType);
    }

    /// <summary>
    /// Fire-and-forget form of removal by type.
    /// </summary>
    public void OnRemoveBuffByType(long sourceId, long targetId, int buffType)
    {
      Begin_OnRemoveBuffByType(null, null, sourceId, targetId, buffType);
    }
    /// <summary>
    /// The message name selects removal by type on the receiving side, and the int travels in
    /// BuffType.
    /// </summary>
    public IAsyncResult send_OnRemoveBuffByType(AsyncCallback callback, object state, long sourceId, long targetId, int buffType)
    {
      oprot_.WriteMessageBegin(new TMessage("OnRemoveBuffByType", TMessageType.Oneway, seqid_));
      OnRemoveBuffByType_args args = new OnRemoveBuffByType_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.BuffType = buffType;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Carries three struct values along with the ids, the slot and the use time: a player status,
    /// a fired skill and a player skill, the last sent as PlayerItem.
    /// </summary>
    public IAsyncResult Begin_OnUseItem(AsyncCallback callback, object state, long sourceId, long targetId, int slotId, DateTime useTime, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
    {
      return send_OnUseItem(callback, state, sourceId, targetId, slotId, useTime, playerStatus, firedSkill, playerItem);
    }

    /// <summary>
    /// Wrapper with no callback; the flush result is dropped.
    /// </summary>
    public void OnUseItem(long sourceId, long targetId, int slotId, DateTime useTime, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
    {
      Begin_OnUseItem(null, null, sourceId, targetId, slotId, useTime, playerStatus, firedSkill, playerItem);
    }
    /// <summary>
    /// Seven fields are filled before Write. The player skill parameter is stored on the PlayerItem
    /// property, so the property name, not the parameter type, names it on the wire.
    /// </summary>
    public IAsyncResult send_OnUseItem(AsyncCallback callback, object state, long sourceId, long targetId, int slotId, DateTime useTime, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
    {
      oprot_.WriteMessageBegin(new TMessage("OnUseItem", TMessageType.Oneway, seqid_));
      OnUseItem_args args = new OnUseItem_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SlotId = slotId;
      args.UseTime = useTime;
      args.PlayerStatus = playerStatus;
      args.FiredSkill = firedSkill;
      args.PlayerItem = playerItem;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Group form of OnUseItem: targets, statuses, fired skills and items each come as a list.
    /// </summary>
    public IAsyncResult Begin_OnUseItemAll(AsyncCallback callback, object state, long sourceId, List<long> listTargetId, int slotId, DateTime useTime, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill, List<c_BattlePlayerSkill> listPlayerItem)
    {
      return send_OnUseItemAll(callback, state, sourceId, listTargetId, slotId, useTime, listPlayerStatus, listFiredSkill, listPlayerItem);
    }

    /// <summary>
    /// One message for every target in listTargetId.
    /// </summary>
    public void OnUseItemAll(long sourceId, List<long> listTargetId, int slotId, DateTime useTime, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill, List<c_BattlePlayerSkill> listPlayerItem)
    {
      Begin_OnUseItemAll(null, null, sourceId, listTargetId, slotId, useTime, listPlayerStatus, listFiredSkill, listPlayerItem);
    }
    /// <summary>
    /// The four lists are assigned independently; nothing here compares their lengths or checks
    /// that their entries line up by index.
    /// </summary>
    public IAsyncResult send_OnUseItemAll(AsyncCallback callback, object state, long sourceId, List<long> listTargetId, int slotId, DateTime useTime, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill, List<c_BattlePlayerSkill> listPlayerItem)
    {
      oprot_.WriteMessageBegin(new TMessage("OnUseItemAll", TMessageType.Oneway, seqid_));
      OnUseItemAll_args args = new OnUseItemAll_args();
      args.SourceId = sourceId;
      args.ListTargetId = listTargetId;
      args.SlotId = slotId;
      args.UseTime = useTime;
      args.ListPlayerStatus = listPlayerStatus;
      args.ListFiredSkill = listFiredSkill;
      args.ListPlayerItem = listPlayerItem;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Carries only a fired-skill struct and a fired-parts struct, with no top-level source or
    /// target ids.
    /// </summary>
    public IAsyncResult Begin_OnHitTarget(AsyncCallback callback, object state, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
    {
      return send_OnHitTarget(callback, state, firedSkill, firedParts);
    }

    /// <summary>
    /// Fire-and-forget form of the hit notification.
    /// </summary>
    public void OnHitTarget(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
    {
      Begin_OnHitTarget(null, null, firedSkill, firedParts);
    }
    /// <summary>
    /// Both structs are written as fields of OnHitTarget_args inside a single message.
    /// </summary>
    public IAsyncResult send_OnHitTarget(AsyncCallback callback, object state, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts)
    {
      oprot_.WriteMessageBegin(new TMessage("OnHitTarget", TMessageType.Oneway, seqid_));
      OnHitTarget_args args = new OnHitTarget_args();
      args.FiredSkill = firedSkill;
      args.FiredParts = firedParts;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Sends a whole list of multi-slot entries in one message.
    /// </summary>
    public IAsyncResult Begin_OnChangeMultiSlot(AsyncCallback callback, object state, List<c_BattleMultiSlot> multiSlotList)
    {
      return send_OnChangeMultiSlot(callback, state, multiSlotList);
    }

    /// <summary>
    /// Wrapper with no callback; the flush result is discarded.
    /// </summary>
    public void OnChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
    {
      Begin_OnChangeMultiSlot(null, null, multiSlotList);
    }
    /// <summary>
    /// The list is the only field, so one message carries every slot change passed in.
    /// </summary>
    public IAsyncResult send_OnChangeMultiSlot(AsyncCallback callback, object state, List<c_BattleMultiSlot> multiSlotList)
    {
      oprot_.WriteMessageBegin(new TMessage("OnChangeMultiSlot", TMessageType.Oneway, seqid_));
      OnChangeMultiSlot_args args = new OnChangeMultiSlot_args();
      args.MultiSlotList = multiSlotList;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Sends a kill with the skill instance that caused it, a revivable flag and two revive counts.
    /// </summary>
    public IAsyncResult Begin_OnBattlePlayerKilled(AsyncCallback callback, object state, long skillInstanceId, long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount)
    {
      return send_OnBattlePlayerKilled(callback, state, skillInstanceId, sourceId, targetId, revivable, goldReviveCount, goldBarReviveCount);
    }

    /// <summary>
    /// Fire-and-forget form of the kill notification.
    /// </summary>
    public void OnBattlePlayerKilled(long skillInstanceId, long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount)
    {
      Begin_OnBattlePlayerKilled(null, null, skillInstanceId, sourceId, targetId, revivable, goldReviveCount, goldBarReviveCount);
    }
    /// <summary>
    /// Six fields are set; the two counts go out as the plain ints they were given, with no range
    /// check here.
    /// </summary>
    public IAsyncResult send_OnBattlePlayerKilled(AsyncCallback callback, object state, long skillInstanceId, long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount)
    {
      oprot_.WriteMessageBegin(new TMessage("OnBattlePlayerKilled", TMessageType.Oneway, seqid_));
      OnBattlePlayerKilled_args args = new OnBattlePlayerKilled_args();
      args.SkillInstanceId = skillInstanceId;
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.Revivable = revivable;
      args.GoldReviveCount = goldReviveCount;
      args.GoldBarReviveCount = goldBarReviveCount;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Needs only the player id.
    /// </summary>
    public IAsyncResult Begin_OnBattlePlayerDisconnected(AsyncCallback callback, object state, long playerId)
    {
      return send_OnBattlePlayerDisconnected(callback, state, playerId);
    }

    /// <summary>
    /// Wrapper with no callback; the flush result is discarded.
    /// </summary>
    public void OnBattlePlayerDisconnected(long playerId)
    {
      Begin_OnBattlePlayerDisconnected(null, null, playerId);
    }
    /// <summary>
    /// Writes a single-field struct under the disconnect message name.
    /// </summary>
    public IAsyncResult send_OnBattlePlayerDisconnected(AsyncCallback callback, object state, long playerId)
    {
      oprot_.WriteMessageBegin(new TMessage("OnBattlePlayerDisconnected", TMessageType.Oneway, seqid_));
      OnBattlePlayerDisconnected_args args = new OnBattlePlayerDisconnected_args();
      args.PlayerId = playerId;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// The twelve-field fire notification, used for hits that carry no parts data; it has a
    /// noGroggyShot flag and a player skill.
    /// </summary>
    public IAsyncResult Begin_OnFireSkillNonParts(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, bool noGroggyShot, c_BattlePlayerSkill playerSkill)
    {
      return send_OnFireSkillNonParts(callback, state, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, firedSkill, noGroggyShot, playerSkill);
    }

    /// <summary>
    /// Fire-and-forget form of the fire notification.
    /// </summary>
    public void OnFireSkillNonParts(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, bool noGroggyShot, c_BattlePlayerSkill playerSkill)
    {
      Begin_OnFireSkillNonParts(null, null, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, firedSkill, noGroggyShot, playerSkill);
    }
    /// <summary>
    /// HitType and colliderId are set alongside the HitPoint, so the receiver gets the hit
    /// position, the collider and the hit kind together.
    /// </summary>
    public IAsyncResult send_OnFireSkillNonParts(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, bool noGroggyShot, c_BattlePlayerSkill playerSkill)
    {
      oprot_.WriteMessageBegin(new TMessage("OnFireSkillNonParts", TMessageType.Oneway, seqid_));
      OnFireSkillNonParts_args args = new OnFireSkillNonParts_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SkillId = skillId;
      args.FireTime = fireTime;
      args.ExtraPullTime = extraPullTime;
      args.HitPoint = hitPoint;
      args.ColliderId = colliderId;
      args.HitType = hitType;
      args.PlayerStatus = playerStatus;
      args.FiredSkill = firedSkill;
      args.NoGroggyShot = noGroggyShot;
      args.PlayerSkill = playerSkill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// The largest fire message, with fourteen fields: it adds parts, fired parts and a weak point
    /// to the common fire fields.
    /// </summary>
    public IAsyncResult Begin_OnFireSkillPveBreakableParts(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerParts weakPoint, c_BattlePlayerSkill playerSkill)
    {
      return send_OnFireSkillPveBreakableParts(callback, state, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, weakPoint, playerSkill);
    }

    /// <summary>
    /// Wrapper with no callback; the flush result is discarded.
    /// </summary>
    public void OnFireSkillPveBreakableParts(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerParts weakPoint, c_BattlePlayerSkill playerSkill)
    {
      Begin_OnFireSkillPveBreakableParts(null, null, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, weakPoint, playerSkill);
    }
    /// <summary>
    /// parts and weakPoint have the same type but go into separate fields, Parts and WeakPoint, so
    /// swapping the two arguments would compile and send them in the wrong fields.
    /// </summary>
    public IAsyncResult send_OnFireSkillPveBreakableParts(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerParts weakPoint, c_BattlePlayerSkill playerSkill)
    {
      oprot_.WriteMessageBegin(new TMessage("OnFireSkillPveBreakableParts", TMessageType.Oneway, seqid_));
      OnFireSkillPveBreakableParts_args args = new OnFireSkillPveBreakableParts_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SkillId = skillId;
      args.FireTime = fireTime;
      args.ExtraPullTime = extraPullTime;
      args.HitPoint = hitPoint;
      args.ColliderId = colliderId;
      args.HitType = hitType;
      args.PlayerStatus = playerStatus;
      args.Parts = parts;
      args.FiredSkill = firedSkill;
      args.FiredParts = firedParts;
      args.WeakPoint = weakPoint;
      args.PlayerSkill = playerSkill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Same parameter list as OnFireSkillPveWeakPoint; only the message name and the args type
    /// differ.
    /// </summary>
    public IAsyncResult Begin_OnFireSkillPveSkillCancel(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill playerSkill)
    {
      return send_OnFireSkillPveSkillCancel(callback, state, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, playerSkill);
    }

    /// <summary>
    /// Fire-and-forget form of the skill-cancel fire notification.
    /// </summary>
    public void OnFireSkillPveSkillCancel(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill playerSkill)
    {
      Begin_OnFireSkillPveSkillCancel(null, null, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, playerSkill);
    }
    /// <summary>
    /// Thirteen fields are filled; the message name is what separates this from the weak-point
    /// variant on the receiving side.
    /// </summary>
    public IAsyncResult send_OnFireSkillPveSkillCancel(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill playerSkill)
    {
      oprot_.WriteMessageBegin(new TMessage("OnFireSkillPveSkillCancel", TMessageType.Oneway, seqid_));
      OnFireSkillPveSkillCancel_args args = new OnFireSkillPveSkillCancel_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SkillId = skillId;
      args.FireTime = fireTime;
      args.ExtraPullTime = extraPullTime;
      args.HitPoint = hitPoint;
      args.ColliderId = colliderId;
      args.HitType = hitType;
      args.PlayerStatus = playerStatus;
      args.Parts = parts;
      args.FiredSkill = firedSkill;
      args.FiredParts = firedParts;
      args.PlayerSkill = playerSkill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Shares its parameter list with OnFireSkillPveSkillCancel; the name decides how the receiver
    /// treats the hit.
    /// </summary>
    public IAsyncResult Begin_OnFireSkillPveWeakPoint(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill playerSkill)
    {
      return send_OnFireSkillPveWeakPoint(callback, state, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, playerSkill);
    }

    /// <summary>
    /// Wrapper with no callback; the flush result is discarded.
    /// </summary>
    public void OnFireSkillPveWeakPoint(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill playerSkill)
    {
      Begin_OnFireSkillPveWeakPoint(null, null, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, parts, firedSkill, firedParts, playerSkill);
    }
    /// <summary>
    /// Written under the OnFireSkillPveWeakPoint name with its own args type, but with the same
    /// field set as the skill-cancel message.
    /// </summary>
    public IAsyncResult send_OnFireSkillPveWeakPoint(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill playerSkill)
    {
      oprot_.WriteMessageBegin(new TMessage("OnFireSkillPveWeakPoint", TMessageType.Oneway, seqid_));
      OnFireSkillPveWeakPoint_args args = new OnFireSkillPveWeakPoint_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SkillId = skillId;
      args.FireTime = fireTime;
      args.ExtraPullTime = extraPullTime;
      args.HitPoint = hitPoint;
      args.ColliderId = colliderId;
      args.HitType = hitType;
      args.PlayerStatus = playerStatus;
      args.Parts = parts;
      args.FiredSkill = firedSkill;
      args.FiredParts = firedParts;
      args.PlayerSkill = playerSkill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Uses a c_BattlePlayerPvpWeakPoint for the weak point and sends no parts fields, unlike the
    /// PvE variants; it carries noGroggyShot, like OnFireSkillNonParts.
    /// </summary>
    public IAsyncResult Begin_OnFireSkillPvpWeakPoint(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint, c_BattleFiredSkill firedSkill, bool noGroggyShot, c_BattlePlayerSkill playerSkill)
    {
      return send_OnFireSkillPvpWeakPoint(callback, state, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, weakPoint, firedSkill, noGroggyShot, playerSkill);
    }

    /// <summary>
    /// Fire-and-forget form of the PvP weak-point notification.
    /// </summary>
    public void OnFireSkillPvpWeakPoint(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint, c_BattleFiredSkill firedSkill, bool noGroggyShot, c_BattlePlayerSkill playerSkill)
    {
      Begin_OnFireSkillPvpWeakPoint(null, null, sourceId, targetId, skillId, fireTime, extraPullTime, hitPoint, colliderId, hitType, playerStatus, weakPoint, firedSkill, noGroggyShot, playerSkill);
    }
    /// <summary>
    /// Thirteen fields are set, with the PvP weak point placed between the player status and the
    /// fired skill.
    /// </summary>
    public IAsyncResult send_OnFireSkillPvpWeakPoint(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint, c_BattleFiredSkill firedSkill, bool noGroggyShot, c_BattlePlayerSkill playerSkill)
    {
      oprot_.WriteMessageBegin(new TMessage("OnFireSkillPvpWeakPoint", TMessageType.Oneway, seqid_));
      OnFireSkillPvpWeakPoint_args args = new OnFireSkillPvpWeakPoint_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SkillId = skillId;
      args.FireTime = fireTime;
      args.ExtraPullTime = extraPullTime;
      args.HitPoint = hitPoint;
      args.ColliderId = colliderId;
      args.HitType = hitType;
      args.PlayerStatus = playerStatus;
      args.WeakPoint = weakPoint;
      args.FiredSkill = firedSkill;
      args.NoGroggyShot = noGroggyShot;
      args.PlayerSkill = playerSkill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// A shorter fire message with no extraPullTime and no colliderId, for a single target.
    /// </summary>
    public IAsyncResult Begin_OnFireSkillM2HTargetOne(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill)
    {
      return send_OnFireSkillM2HTargetOne(callback, state, sourceId, targetId, skillId, fireTime, hitPoint, hitType, playerStatus, firedSkill);
    }

    /// <summary>
    /// Wrapper with no callback; the flush result is discarded.
    /// </summary>
    public void OnFireSkillM2HTargetOne(long sourceId, long targetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill)
    {
      Begin_OnFireSkillM2HTargetOne(null, null, sourceId, targetId, skillId, fireTime, hitPoint, hitType, playerStatus, firedSkill);
    }
    /// <summary>
    /// Eight fields are set, then the header, arguments and end are written and the flush starts,
    /// as in every send_.
    /// </summary>
    public IAsyncResult send_OnFireSkillM2HTargetOne(AsyncCallback callback, object state, long sourceId, long targetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill)
    {
      oprot_.WriteMessageBegin(new TMessage("OnFireSkillM2HTargetOne", TMessageType.Oneway, seqid_));
      OnFireSkillM2HTargetOne_args args = new OnFireSkillM2HTargetOne_args();
      args.SourceId = sourceId;
      args.TargetId = targetId;
      args.SkillId = skillId;
      args.FireTime = fireTime;
      args.HitPoint = hitPoint;
      args.HitType = hitType;
      args.PlayerStatus = playerStatus;
      args.FiredSkill = firedSkill;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }
    /// <summary>
    /// Group form of OnFireSkillM2HTargetOne, with target ids, statuses and fired skills as lists;
    /// it forwards every argument unchanged to send_OnFireSkillM2HTargetAll and returns that
    /// method's IAsyncResult.
    /// </summary>
    public IAsyncResult Begin_OnFireSkillM2HTargetAll(AsyncCallback callback, object state, long sourceId, List<long> listTargetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill)
    {
      return send_OnFireSkillM2HTargetAll(callback, state, sourceId, listTargetId, skillId, fireTime, hitPoint, hitType, listPlayerStatus, listFiredSkill);
    }
  }
}
