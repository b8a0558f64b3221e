/*
 * Scans the room's fired special options for timed effects that have expired or whose cycles are
 * due, then applies and reports them. SpecialOptionTimeCheck fills two parallel lists, options and
 * states, and OnSpecialBuff reads them index by index. OnSpecialBuff changes player health,
 * shield, damage records, triggered buffs and option activity directly in the shared RoomCache. It
 * then passes the resulting events to the callback set by SetAction. The three lists are fields
 * cleared at the start of each call, so the callback gets the same list instance every time, and
 * its contents are replaced on the next call.
 */
using System.Collections.Generic;
using System.Linq;
using System;

public class SpOptEffectTimer
{
    /// <summary>
    /// Shared battle state that the checks read and the handlers change in place.
    /// </summary>
    RoomCache roomCache;
    delegate void OnRuleEvtSpecialBuff(List<SpecialBuffEventItem> item);
    /// <summary>
    /// Callback for the event list; while it is null, effects are still applied but nothing is
    /// reported.
    /// </summary>
    OnRuleEvtSpecialBuff OnRuleEvtSpecialBuffDelegate;
    /// <summary>
    /// Holds the option being checked, and keeps the last one checked after the loop ends.
    /// </summary>
    c_BattleFiredSpecialOption checkItem;
    /// <summary>
    /// Parallel to sendState: sendState[i] is the state for senditems[i], and one option may appear
    /// several times when several cycles came due at once.
    /// </summary>
    List<c_BattleFiredSpecialOption> senditems = new List<c_BattleFiredSpecialOption>();
    List<SpOptState> sendState = new List<SpOptState>();
    /// <summary>
    /// Reused event list handed to the callback.
    /// </summary>
    List<SpecialBuffEventItem> buffeventitem = new List<SpecialBuffEventItem>();

    public SpOptEffectTimer(RoomCache roomcache)
    {
        roomCache = roomcache;
    }

    /// <summary>
    /// Replaces any earlier callback rather than adding to it.
    /// </summary>
    public void SetAction(Action<List<SpecialBuffEventItem>> item)
    {
        OnRuleEvtSpecialBuffDelegate = new OnRuleEvtSpecialBuff(item);
    }

    public void RemoveAction()
    {
        OnRuleEvtSpecialBuffDelegate = null;
    }

    /// <summary>
    /// Times are in DateTime ticks (100 ns), so EffectCycleMS is multiplied by 10,000 to convert
    /// milliseconds to ticks.
    /// </summary>
    public void SpecialOptionTimeCheck()
    {
        var ticks = DateTime.Now.Ticks;
        senditems.Clear();
        sendState.Clear();
        for (int i = 0; i < roomCache.BattleFiredSpecialOption.Count; i++)
        {
            checkItem = roomCache.BattleFiredSpecialOption[i];
            // Inactive options are skipped, including those deactivated by an earlier End.
            if( !checkItem.IsActive) continue;


            // Ends only non-passive options with a nonzero span whose EndTime has passed; passive
            // or zero-span options never end here.
            if(!checkItem.IsPassive && checkItem.StartTime != checkItem.EndTime && checkItem.EndTime < ticks)
            {
                // AttackPropTime options are neither ended nor cycled here, because continue also
                // skips the cycle branch.
                if (checkItem.Effect.EffectFunc == SpOptEffectFunc.AttackPropTime)
                    continue;
                senditems.Add(checkItem);
                sendState.Add(SpOptState.End);
            }
            else if(checkItem.EffectCycleMS != 0)
            {
                // Caps the catch-up at 100 cycles per call; CycleCount persists, so the remaining
                // due cycles are taken on later calls.
                int guard = 0;
                // Cycle n is due at StartTime + n × EffectCycleMS × 10,000 ticks. With a 500 ms
                // cycle and CycleCount 0, a check 1.2 s after start fires cycles 1 and 2 and
                // leaves CycleCount at 2.
                while (checkItem.StartTime + (checkItem.EffectCycleMS * (long)(checkItem.CycleCount + 1) * 10000L) < ticks)
                {
                    if (++guard > 100) break;
                    checkItem.CycleCount++;
                    // Adds the same object once per elapsed cycle.
                    senditems.Add(checkItem);
                    sendState.Add(SpOptState.InProgress);
                }
            }
        }
        if(senditems != null && senditems.Count != 0)
            OnSpecialBuff(senditems, sendState);
    }

    /// <summary>
    /// Expects option and state to be the same length and aligned. State None produces no event.
    /// </summary>
    public void OnSpecialBuff(List<c_BattleFiredSpecialOption> option, List<SpOptState> state)
    {
        buffeventitem.Clear();
        for (int i = 0; i < option.Count; i++)
        {
            if (state[i] != SpOptState.End && state[i] != SpOptState.None)
            {
                switch (option[i].CycleType)
                {
                    case SpOptCycleType.GainHP:
                        // A negative TickValue means a gain: TickValue -20 with OverlapCount 3
                        // gives 60. Subtracting that raises health by 60.
                        int healAmount = (-option[i].TickValue) * option[i].OverlapCount;
                        roomCache.GetPlayer(option[i].PlayerID).Status.health -= healAmount;

                        if (roomCache.GetPlayer(option[i].PlayerID).Status.health >= roomCache.GetPlayer(option[i].PlayerID).Ability.CalcHealth)
                            healAmount += roomCache.GetPlayer(option[i].PlayerID).Status.health - roomCache.GetPlayer(option[i].PlayerID).Ability.CalcHealth;
                        // Caps health at CalcHealth.
                        roomCache.GetPlayer(option[i].PlayerID).Status.health = Math.Min(
                            roomCache.GetPlayer(option[i].PlayerID).Status.health, roomCache.GetPlayer(option[i].PlayerID).Ability.CalcHealth);
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], healAmount, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        // One-shot gain: reports the gain and then an End event right away.
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], SpOptState.End, 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        break;
                    // Same heal as GainHP but with no End event, so it repeats every cycle.
                    case SpOptCycleType.GainHPTick:
                        int sustainHealAmount = (-option[i].TickValue) * option[i].OverlapCount;
                        roomCache.GetPlayer(option[i].PlayerID).Status.health -= sustainHealAmount;
                        if (roomCache.GetPlayer(option[i].PlayerID).Status.health >= roomCache.GetPlayer(option[i].PlayerID).Ability.CalcHealth)
                            sustainHealAmount += roomCache.GetPlayer(option[i].PlayerID).Status.health - roomCache.GetPlayer(option[i].PlayerID).Ability.CalcHealth;
                        roomCache.GetPlayer(option[i].PlayerID).Status.health = Math.Min(
                            roomCache.GetPlayer(option[i].PlayerID).Status.health, roomCache.GetPlayer(option[i].PlayerID).Ability.CalcHealth);
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], sustainHealAmount, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        break;
                    // Shield counterpart of GainHP, capped at CalcShield.
                    case SpOptCycleType.GainShield:
                        int shieldAmount = (-option[i].TickValue) * option[i].OverlapCount;
                        roomCache.GetPlayer(option[i].PlayerID).Status.shield -= shieldAmount;
                        if (roomCache.GetPlayer(option[i].PlayerID).Status.shield >= roomCache.GetPlayer(option[i].PlayerID).Ability.CalcShield)
                            shieldAmount += roomCache.GetPlayer(option[i].PlayerID).Status.shield - roomCache.GetPlayer(option[i].PlayerID).Ability.CalcShield;
                        roomCache.GetPlayer(option[i].PlayerID).Status.shield = Math.Min(
                            roomCache.GetPlayer(option[i].PlayerID).Status.shield, roomCache.GetPlayer(option[i].PlayerID).Ability.CalcShield);
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], 0, shieldAmount, roomCache.GetPlayer(option[i].PlayerID).Status));
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], SpOptState.End, 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        break;
                    case SpOptCycleType.GainShieldTick:
                        // Regenerates only while some shield remains; at zero it reports End
                        // instead.
                        if (roomCache.GetPlayer(option[i].PlayerID).Status.shield > 0)
                        {
                            int gainShieldAmount = (-option[i].TickValue) * option[i].OverlapCount;
                            roomCache.GetPlayer(option[i].PlayerID).Status.shield -= gainShieldAmount;
                            if (roomCache.GetPlayer(option[i].PlayerID).Status.shield >= roomCache.GetPlayer(option[i].PlayerID).Ability.CalcShield)
                                gainShieldAmount += roomCache.GetPlayer(option[i].PlayerID).Status.shield - roomCache.GetPlayer(option[i].PlayerID).Ability.CalcShield;
                            roomCache.GetPlayer(option[i].PlayerID).Status.shield = Math.Min(
                                roomCache.GetPlayer(option[i].PlayerID).Status.shield, roomCache.GetPlayer(option[i].PlayerID).Ability.CalcShield);
                                buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], 0, gainShieldAmount, roomCache.GetPlayer(option[i].PlayerID).Status));
                        }
                        else
                        {
                            buffeventitem.Add(new SpecialBuffEventItem(option[i], SpOptState.End, 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        }
                        break;
                    case SpOptCycleType.BeHitedDamage:
                        // Here a positive TickValue is damage taken each cycle.
                        int givenDamage = option[i].TickValue;
                        if (givenDamage != 0)
                        {
                            // Any nonzero hit marks the player's first mirror-clone triggered buff
                            // for removal and writes it back, matched on target and buff id.
                            var tempBuff = roomCache.BattleTriggeredBuffList.Find(x => x.targetId == option[i].PlayerID && x.mirrorCloneMode);
                            if (tempBuff != null)
                            {
                                tempBuff.status = SkillStatus.Remove;
                                roomCache.BattleTriggeredBuffList.UpdateSurely(tempBuff, (x) => x.targetId == tempBuff.targetId && x.buffId == tempBuff.buffId);
                            }
                        }

                        // Skill record that is credited with the damage, found by the option's
                        // recent skill instance.
                        c_BattleFiredSkill attackRecord = roomCache.BattleFiredSkillList.FirstOrDefault(x => x.skillInstanceId == option[i].RecentSkillInstanceId);
                        c_BattlePlayerStatus playerStatus = roomCache.GetPlayer(option[i].PlayerID).Status;
                        // Damage goes wholly to the shield while any shield remains, and nothing
                        // spills over to health. With shield 10 and damage 30, the shield drops to
                        // 0, shieldDamage gains 30 and realShieldDamage gains 10.
                        if (roomCache.GetPlayer(option[i].PlayerID).Status.shield == 0)
                        {
                            int previousHealth = playerStatus.health;
                            playerStatus.health = Math.Max(playerStatus.health - givenDamage, 0);
                            playerStatus.health = Math.Min(playerStatus.health, roomCache.GetPlayer(option[i].PlayerID).Ability.CalcHealth);
                            // healthDamage counts the nominal hit and realhealthDamage the health
                            // actually lost: health 15 hit for 40 adds 40 and 15.
                            attackRecord.healthDamage += givenDamage;
                            attackRecord.realhealthDamage += previousHealth - playerStatus.health;
                            if (playerStatus.health == 0)
                                playerStatus.isDead = true;
                            // This damage cannot kill. A player who had health is left at 1 and
                            // not dead; only one already at 0 stays dead.
                            if (previousHealth != 0 && playerStatus.health == 0)
                            {
                                playerStatus.health = 1;
                                playerStatus.isDead = false;
                            }

                            buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], givenDamage, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        }
                        else
                        {
                            int previousShield = playerStatus.shield;
                            playerStatus.shield = Math.Max(playerStatus.shield - givenDamage, 0);
                            playerStatus.shield = Math.Min(playerStatus.shield, roomCache.GetPlayer(option[i].PlayerID).Ability.CalcShield);
                            attackRecord.shieldDamage += givenDamage;
                            attackRecord.realShieldDamage += previousShield - playerStatus.shield;
                            // A shield broken to zero activates one of the player's inactive PvP
                            // weak points.
                            if (playerStatus.shield == 0)
                                TryEnablePvpWeakPoint(option[i].PlayerID);

                            buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], 0, givenDamage, roomCache.GetPlayer(option[i].PlayerID).Status));
                        }
                        break;
                    case SpOptCycleType.StackOverPower:
                        // The cap is Value × TimeMS / EffectCycleMS in integer division. With
                        // Value 5, TimeMS 3000 and a 1000 ms cycle, the cap is 15, so TickValue
                        // goes 0, 5, 10, 15 and then stays.
                        if (option[i].TickValue < option[i].Effect.Value * option[i].Effect.TimeMS / option[i].EffectCycleMS)
                        {
                            option[i].TickValue += option[i].Effect.Value;
                        }
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        break;
                    case SpOptCycleType.SkillCooltimeReduce:
                        // Only reports the effect and an immediate End; no status is changed here.
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], SpOptState.End, 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        break;
                    case SpOptCycleType.RemoveAllDebuff:
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        break;
                    case SpOptCycleType.None:
                        buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                        break;
                }
            }
            else if(state[i] == SpOptState.End)
            {
                // Reports the end, then deactivates the stored option matched on player, special,
                // skill instance and effect id, so later checks skip it.
                buffeventitem.Add(new SpecialBuffEventItem(option[i], state[i], 0, 0, roomCache.GetPlayer(option[i].PlayerID).Status));
                roomCache.BattleFiredSpecialOption.Find(
                    x => x.PlayerID == option[i].PlayerID &&
                    x.SpecialID == option[i].SpecialID &&
                    x.RecentSkillInstanceId == option[i].RecentSkillInstanceId &&
                    x.Effect.EffectID == option[i].Effect.EffectID).IsActive = false;
            }
        }
        
        // Fires only when a callback is set and at least one event was built.
        if(OnRuleEvtSpecialBuffDelegate != null && buffeventitem.Count != 0)
            OnRuleEvtSpecialBuffDelegate(buffeventitem);
    }

    /// <summary>
    /// Activates the first inactive weak point for the player and returns it. Returns null when the
    /// list is null or no inactive weak point exists.
    /// </summary>
    private c_BattlePlayerPvpWeakPoint TryEnablePvpWeakPoint(long playerId)
    {
        if (roomCache.BattlePvpWeakPointList == null)
        {
            return null;
        }

        var weakPoint = roomCache.BattlePvpWeakPointList.FirstOrDefault(x => x.PlayerId == playerId && x.Status == PvpWeakPointStatus.Inactive);

        if (weakPoint != null)
        {
            weakPoint.Status = PvpWeakPointStatus.Active;
        }
        else
        {
            return null;
        }
        
        return weakPoint;
    }
}
