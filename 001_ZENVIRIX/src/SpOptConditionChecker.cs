/*
 * Decides which of a battle room's special options fire when game events happen, and turns those
 * that pass into fired-option records handed to an effect timer. Public entry points for battle
 * start, pulling end, firing, post-hit damage calculation, shadow hits and no-groggy shots each
 * run one or more handlers. A handler selects candidates from roomCache.BattleUsableSpecialOption
 * by condition kind and owning player, lists the rejects in removelist, deletes them, and calls
 * one of two UpdateSpOpt overloads. UpdateSpOpt creates or refreshes entries in
 * roomCache.BattleFiredSpecialOption, raises AccrueCount and passes the send lists to
 * spOptTimer.OnSpecialBuff. The candidate, reject and send lists are fields reused by every
 * handler, so handlers run in sequence see the counts and records written by the ones before them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

using Zenrobex;

public class SpOptConditionChecker
{
    /// <summary>
    /// Shared room state that the handlers both read and write: usable options, fired-skill
    /// history, player status and ability, and the fired-option records that UpdateSpOpt adds to.
    /// </summary>
    private RoomCache roomCache;
    
    /// <summary>
    /// Shared random source. Every CRandom100 call draws from it, so adding or removing a roll
    /// anywhere in a handler shifts every later result.
    /// </summary>
    private FLRandom r = FLRandom.Instance;
    /// <summary>
    /// Scratch candidate list. Each handler replaces it with a fresh FindAll result and then hands
    /// it to UpdateSpOpt, so it only holds the candidates of the most recent trigger.
    /// </summary>
    List<c_BattlePlayerSpecialOption> SpecialOptionList = new List<c_BattlePlayerSpecialOption>();
    /// <summary>
    /// Indexes into SpecialOptionList of rejected candidates. Each handler fills it in ascending
    /// order and adds an index at most once, which is what lets the removal loops delete from the
    /// back without shifting the indexes still to be removed.
    /// </summary>
    List<int> removelist = new List<int>();
    /// <summary>
    /// Scratch slot used by UpdateSpOpt for the fired-option record that is matched or created for
    /// the current effect.
    /// </summary>
    c_BattleFiredSpecialOption optionItem;

    /// <summary>
    /// Built by the constructor over the same RoomCache. It receives every batch produced here and
    /// owns the callback registered through SetAction.
    /// </summary>
    SpOptEffectTimer spOptTimer;

    /// <summary>
    /// Parallel to sendStateitems: entry k of one list goes with entry k of the other. The same two
    /// list objects go to OnSpecialBuff on every update and are cleared at the start of the next
    /// one, so a receiver that keeps them will see them change.
    /// </summary>
    List<c_BattleFiredSpecialOption> sendOptionitems = new List<c_BattleFiredSpecialOption>();
    List<SpOptState> sendStateitems = new List<SpOptState>();
    /// <summary>
    /// The timer is created here, so SetAction, RemoveAction, GetOnSpecialBuff and Update all act
    /// on this instance's own timer.
    /// </summary>
    public SpOptConditionChecker(RoomCache cache) 
    {
        roomCache = cache;

        spOptTimer = new SpOptEffectTimer(cache);
    }

    /// <summary>
    /// Only forwards the callback to the timer. This class never invokes the callback itself.
    /// </summary>
    public void SetAction(Action<List<SpecialBuffEventItem>> item)
    {
        spOptTimer.SetAction(item);
    }

    public void RemoveAction()
    {
        spOptTimer.RemoveAction();
    }

    /// <summary>
    /// Returns the same timer delegate that both UpdateSpOpt overloads invoke with their send
    /// lists.
    /// </summary>
    public Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> GetOnSpecialBuff()
    {
        return spOptTimer.OnSpecialBuff;
    }

    /// <summary>
    /// Roll used by every invoke-percent check. A candidate survives when ConditionInvokePercent is
    /// not less than the roll. For example, with a percent of 25, a roll of 25 keeps the option and
    /// a roll of 26 rejects it.
    /// </summary>
    protected int CRandom100()
    {
        return r.Next(1, 101);
    }

    /// <summary>
    /// Fires every PullingEnd option of the given player that is still under its MaxCount. There is
    /// no roll and no other check, and percent is not used.
    /// </summary>
    public void OnPullingEnd(long playerId, int percent) 
    {
        SpecialOptionList.Clear();

        // A MaxCount of 0 means no limit. Otherwise the option must have fired fewer times than
        // MaxCount: MaxCount 3 with AccrueCount 3 excludes it, and AccrueCount 2 keeps it.
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
            x.Condition.ConditionFunc == SpOptConditionFunc.PullingEnd
            && x.PlayerID == playerId
            && (x.Condition.MaxCount == 0
                ? true
                : x.Condition.MaxCount > x.AccrueCount)
            ));

        // No skill instance is tied to this trigger, so 0 is recorded as the instance id.
        UpdateSpOpt(ref SpecialOptionList, 0);
    }

    /// <summary>
    /// Fires the BattleStart options of every player at once. The filter has no player test and no
    /// MaxCount test, and no roll is made.
    /// </summary>
    public void OnBattleStart()
    {
        SpecialOptionList.Clear();

        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
            x.Condition.ConditionFunc == SpOptConditionFunc.BattleStart
            ));

        UpdateSpOpt(ref SpecialOptionList, 0);
    }

    /// <summary>
    /// Drives the timer's time check. Nothing in this class calls it, so the owner must call it for
    /// timed effects to progress.
    /// </summary>
    public void Update()
    {
        spOptTimer.SpecialOptionTimeCheck();
    }
    
    /// <summary>
    /// Fires the caster's Hit options. It applies the optional streak rule and then the roll. The
    /// body dereferences castedSkill, so callers must pass one even though the parameter is
    /// optional.
    /// </summary>
    void Hit(long targetId, HitPoint hitPoint, c_BattlePlayerSkill playerSkill, c_BattleCastedSkill castedSkill = null, DateTime firedTime = default(DateTime))
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.Hit
                && x.PlayerID == playerSkill.playerId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));
        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            // A ContinuousOption of 1 adds a streak requirement: the caster's most recent
            // ContinuosCount - 1 qualifying entries in BattleFiredSkillList must all be
            // non-misses.
            if (SpecialOptionList[index].Condition.ContinuousOption == 1)
            {
                // Quick reject: if the whole history is shorter than the streak needs, the
                // backward scan could never succeed.
                if (roomCache.BattleFiredSkillList.Count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    removelist.Add(index);
                    continue;
                }

                int count = 0;
                // Walks the history from newest to oldest. For example, with ContinuosCount 3 the
                // scan stops with success after 2 qualifying non-miss entries.
                for (var i = roomCache.BattleFiredSkillList.Count - 1; i >= 0; i--)
                {
                    // Entries fired by other players are skipped, so their shots in between
                    // neither break nor extend this caster's streak.
                    if (roomCache.BattleFiredSkillList[i].sourceId != playerSkill.playerId)
                        continue;

                    // Entries whose skill Target is not 1 are also skipped without breaking the
                    // streak. This filter exists only in Hit.
                    if (this.roomCache.BattleFiredSkillList[i].Skill.Target != 1)
                        continue;

                    // A miss reached before the count is met rejects the option at once. With
                    // ContinuosCount 1, the count needed is 0, and this branch can still reject on
                    // the newest qualifying entry.
                    if (HitPointHelper.IsMissed(roomCache.BattleFiredSkillList[i].hitPoint))
                    {
                        removelist.Add(index);
                        break;
                    }
                    count++;
                    if (count >= SpecialOptionList[index].Condition.ContinuosCount - 1)
                        break;
                }
                // The history ran out before enough entries were counted. The Exists test is there
                // because the miss branch may already have listed this index.
                if (count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    if(!removelist.Exists(x=>x == index))
                        removelist.Add(index);
                    continue;
                }
            }
            // CRandom100 is evaluated before the Exists test, so a candidate that was already
            // rejected still consumes a roll unless an earlier continue skipped this line.
            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }
        }
        // Removes from the highest listed index down so that each RemoveAt leaves the smaller
        // indexes still to be removed in place.
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);
        }

        // Passes the cast's instance id so that new or refreshed fired options record which skill
        // instance triggered them.
        UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId);
    }

    /// <summary>
    /// Fires the caster's options whose ConditionFunc equals 0. It uses the same streak rule as Hit
    /// but without the Target filter, and adds a pull-completion test for weapons that are not
    /// crossbows before the roll.
    /// </summary>
    void PullingHit(long targetId, HitPoint hitPoint, c_BattlePlayerSkill playerSkill, c_BattleCastedSkill castedSkill, DateTime firedTime, c_BattlePlayer caster)
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                 x.Condition.ConditionFunc == 0
                 && x.PlayerID == playerSkill.playerId
                 && (x.Condition.MaxCount == 0
                     ? true
                     : x.Condition.MaxCount > x.AccrueCount
                 )
             ));

        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            if (SpecialOptionList[index].Condition.ContinuousOption == 1)
            {
                if (roomCache.BattleFiredSkillList.Count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    removelist.Add(index);
                    continue;
                }

                int count = 0;
                for (var i = roomCache.BattleFiredSkillList.Count - 1; i >= 0; i--)
                {
                    if (roomCache.BattleFiredSkillList[i].sourceId != playerSkill.playerId)
                        continue;

                    if (HitPointHelper.IsMissed(roomCache.BattleFiredSkillList[i].hitPoint))
                    {
                        removelist.Add(index);
                        break;
                    }
                    count++;
                    if (count >= SpecialOptionList[index].Condition.ContinuosCount - 1)
                        break;
                }
                if (count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    if(!removelist.Exists(x=>x == index))
                        removelist.Add(index);
                    continue;
                }
            }

            // Crossbow-type weapons skip the pull test entirely and only face the roll.
            if (!caster.Weapon.weaponCategory.IsCrossbowType())
            {
                // Adds the player's total PullingTime effect percent to the base pull time. For
                // example, a PullingTime of 1000 with 20 percent gives a recovery of 1000 * 20 /
                // 100 = 200.
                var pullingRecovery = (caster.Weapon.PullingTime) * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, playerSkill.playerId, roomCache) / 100;
                // Elapsed time since the cast as a percentage of the adjusted pull time.
                // Continuing the example, 900 ms over 1000 + 200 gives 75.
                var pullingPercent = firedTime.Subtract(castedSkill.CastTime).TotalMilliseconds / ((caster.Weapon.PullingTime) + pullingRecovery) * 100;

                // The option needs at least ConditionFuncValue percent of a full pull. A value of
                // 80 against the 75 above rejects it, and a value of 75 passes.
                if (SpecialOptionList[index].Condition.ConditionFuncValue > pullingPercent
                    && !this.removelist.Exists(x => x.Equals(index)))
                {
                    this.removelist.Add(index);
                }
            }

            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);
        }

        UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId);
    }

    /// <summary>
    /// Fires the caster's AllAmmoHit options, but only when arrowCount is 1. Any other count does
    /// nothing at all, not even a roll.
    /// </summary>
    void AllAmmoHit(long targetId, HitPoint hitPoint, c_BattlePlayerSkill playerSkill, c_BattleCastedSkill castedSkill, DateTime firedTime, c_BattlePlayer caster, int arrowCount)
    {
        if (arrowCount == 1)
        {
            SpecialOptionList.Clear();
            SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                    x.Condition.ConditionFunc == SpOptConditionFunc.AllAmmoHit
                    && x.PlayerID == playerSkill.playerId
                    && (x.Condition.MaxCount == 0
                        ? true
                        : x.Condition.MaxCount > x.AccrueCount
                    )
                ));

            this.removelist.Clear();
            for (int index = 0; index < this.SpecialOptionList.Count; index++)
            {
                // Unlike the other streak checks, this one does not depend on ContinuousOption.
                // Its length comes from the weapon: MaxMag 5 requires the caster's 4 most recent
                // entries to be non-misses.
                if (roomCache.BattleFiredSkillList.Count < caster.Weapon.MaxMag - 1)
                {
                    removelist.Add(index);
                    continue;
                }
                int count = 0;
                for (var i = roomCache.BattleFiredSkillList.Count - 1; i >= 0; i--)
                {
                    if (roomCache.BattleFiredSkillList[i].sourceId != playerSkill.playerId)
                        continue;

                    if (HitPointHelper.IsMissed(roomCache.BattleFiredSkillList[i].hitPoint))
                    {
                        removelist.Add(index);
                        break;
                    }
                    count++;
                    if (count >= caster.Weapon.MaxMag - 1)
                        break;
                }
                if (count < caster.Weapon.MaxMag - 1)
                {
                    if(!removelist.Exists(x=>x == index))
                        removelist.Add(index);
                    continue;
                }

                // Reached only after the magazine streak has passed, because every failing path
                // above ends in continue.
                if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                    && !this.removelist.Exists(x => x.Equals(index)))
                {
                    this.removelist.Add(index);
                }
            }
            for (int i = removelist.Count; i > 0; i--)
            {
                SpecialOptionList.RemoveAt(removelist[i - 1]);
            }
            UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId);
        }
    }

    /// <summary>
    /// Fires the caster's WeakHit options. OnFire calls it only for PvpWeak hits, and its optional
    /// streak counts weak-point hits instead of non-misses.
    /// </summary>
    void WeakHit(long targetId, HitPoint hitPoint, c_BattlePlayerSkill playerSkill, c_BattleCastedSkill castedSkill, DateTime firedTime)
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.WeakHit
                && x.PlayerID == playerSkill.playerId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));

        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            if (SpecialOptionList[index].Condition.ContinuousOption == 1)
            {
                if (roomCache.BattleFiredSkillList.Count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    removelist.Add(index);
                    continue;
                }

                int count = 0;
                for (var i = roomCache.BattleFiredSkillList.Count - 1; i >= 0; i--)
                {
                    if (roomCache.BattleFiredSkillList[i].sourceId != playerSkill.playerId)
                        continue;

                    // Each counted prior entry must be PvpWeak or WeakPoint. Any other hit point,
                    // a miss included, breaks the streak and rejects the option.
                    if (this.roomCache.BattleFiredSkillList[i].hitPoint != HitPoint.PvpWeak && this.roomCache.BattleFiredSkillList[i].hitPoint != HitPoint.WeakPoint)
                    {
                        removelist.Add(index);
                        break;
                    }
                    count++;
                    if (count >= SpecialOptionList[index].Condition.ContinuosCount - 1)
                        break;
                }
                if (count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    if(!removelist.Exists(x=>x == index))
                        removelist.Add(index);
                    continue;
                }
            }
            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);

        }
        UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId);
    }

    /// <summary>
    /// Fires the caster's PullingMiss options. There is no streak rule, only the pull test and the
    /// roll.
    /// </summary>
    void PullingMiss(long targetId, HitPoint hitPoint, c_BattlePlayerSkill playerSkill, c_BattleCastedSkill castedSkill, DateTime firedTime, c_BattlePlayer caster)
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.PullingMiss
                && x.PlayerID == playerSkill.playerId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));

        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            // This is the same adjusted-pull formula as in PullingHit, but here it applies to
            // every weapon category, crossbows included. It is recomputed for each candidate with
            // the same result.
            var pullingRecovery = (caster.Weapon.PullingTime) * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, playerSkill.playerId, roomCache) / 100;
            var pullingPercent = firedTime.Subtract(castedSkill.CastTime).TotalMilliseconds / ((caster.Weapon.PullingTime) + pullingRecovery) * 100;

            // A miss still has to come from a pull of at least ConditionFuncValue percent for the
            // option to fire.
            if (SpecialOptionList[index].Condition.ConditionFuncValue > pullingPercent
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }

            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);
        }
        UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId);
    }

    /// <summary>
    /// Fires the HeadBehit options of the player who was hit: targetId is both the option owner and
    /// the source whose own prior shots form the streak.
    /// </summary>
    void HeadBehit(long targetId, HitPoint hitPoint, ref c_BattleFiredSkill firedSkill, c_BattleCastedSkill castedSkill, DateTime firedTime, c_BattlePlayer caster,
        bool isAfterCalculation,
        int beforeHealth,
        int beforeShield
        )
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.HeadBehit
                && x.PlayerID == targetId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));

        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            if (SpecialOptionList[index].Condition.ContinuousOption == 1)
            {
                if (roomCache.BattleFiredSkillList.Count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    removelist.Add(index);
                    continue;
                }

                int count = 0;
                for (var i = roomCache.BattleFiredSkillList.Count - 1; i >= 0; i--)
                {
                    // The streak counts the hit player's own earlier shots, not the shots of the
                    // attacker.
                    if (roomCache.BattleFiredSkillList[i].sourceId != targetId)
                        continue;

                    if (HitPointHelper.IsMissed(roomCache.BattleFiredSkillList[i].hitPoint))
                    {
                        removelist.Add(index);
                        break;
                    }
                    count++;
                    if (count >= SpecialOptionList[index].Condition.ContinuosCount - 1)
                        break;
                }
                if (count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    if(!removelist.Exists(x=>x==index))
                        removelist.Add(index);
                    continue;
                }
            }

            // Splits options by damage phase. Before damage calculation, any option containing a
            // DamageToDot or DamageToAttackUp effect is rejected.
            if (!isAfterCalculation)
            {
                for (int i = 0; i < SpecialOptionList[index].Effect.Count; i++)
                {
                    if (SpecialOptionList[index].Effect[i].EffectFunc == SpOptEffectFunc.DamageToDot ||
                        SpecialOptionList[index].Effect[i].EffectFunc == SpOptEffectFunc.DamageToAttackUp)
                    {
                        if(!removelist.Exists(x=>x==index))
                            removelist.Add(index);
                    }
                }
            }
            else
            {
                // After calculation, the reverse applies: any option with an effect other than
                // those two is rejected. An option that mixes both kinds therefore passes in
                // neither phase.
                for (int i = 0; i < SpecialOptionList[index].Effect.Count; i++)
                {
                    if (SpecialOptionList[index].Effect[i].EffectFunc != SpOptEffectFunc.DamageToDot &&
                        SpecialOptionList[index].Effect[i].EffectFunc != SpOptEffectFunc.DamageToAttackUp &&
                        !removelist.Exists(x => x == index))
                    {
                        removelist.Add(index);
                    }
                }
            }

            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);
        }
        // Uses the overload that can rewrite firedSkill and the stored status from beforeHealth
        // and beforeShield.
        UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId, ref firedSkill, beforeHealth, beforeShield);
    }

    /// <summary>
    /// Fires the hit player's Behit options. It uses the same streak, phase split and roll as
    /// HeadBehit. AfterMakeFiredskill calls it for body, horse, PvpWeak and head hits.
    /// </summary>
    void Behit(long targetId, HitPoint hitPoint, 
        ref c_BattleFiredSkill firedSkill, 
        c_BattleCastedSkill castedSkill, 
        DateTime firedTime,
        bool isAfterCalculation,
        int beforeHealth,
        int beforeShield
        )
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.Behit
                && x.PlayerID == targetId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));

        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            if (SpecialOptionList[index].Condition.ContinuousOption == 1)
            {
                if (roomCache.BattleFiredSkillList.Count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    removelist.Add(index);
                    continue;
                }

                int count = 0;
                for (var i = roomCache.BattleFiredSkillList.Count - 1; i >= 0; i--)
                {
                    if (roomCache.BattleFiredSkillList[i].sourceId != targetId)
                        continue;

                    if (HitPointHelper.IsMissed(roomCache.BattleFiredSkillList[i].hitPoint))
                    {
                        removelist.Add(index);
                        break;
                    }
                    count++;
                    if (count >= SpecialOptionList[index].Condition.ContinuosCount - 1)
                        break;
                }
                if (count < SpecialOptionList[index].Condition.ContinuosCount - 1)
                {
                    if(!removelist.Exists(x=>x==index))
                        removelist.Add(index);
                    continue;
                }
            }

            if (!isAfterCalculation)
            {
                for (int i = 0; i < SpecialOptionList[index].Effect.Count; i++)
                {
                    if (SpecialOptionList[index].Effect[i].EffectFunc == SpOptEffectFunc.DamageToDot || 
                        SpecialOptionList[index].Effect[i].EffectFunc == SpOptEffectFunc.DamageToAttackUp)
                    {
                        if (!removelist.Exists(x => x == index))
                            removelist.Add(index);
                    }
                }
            }
            else
            {
                for (int i = 0; i < SpecialOptionList[index].Effect.Count; i++)
                {
                    if (SpecialOptionList[index].Effect[i].EffectFunc != SpOptEffectFunc.DamageToDot &&
                        SpecialOptionList[index].Effect[i].EffectFunc != SpOptEffectFunc.DamageToAttackUp &&
                        !removelist.Exists(x => x == index))
                    {
                        removelist.Add(index);
                    }
                }
            }

            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);
        }
        UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId, ref firedSkill, beforeHealth, beforeShield);
    }

    /// <summary>
    /// Fires the hit player's HealthBelow options when current health, as a percentage of
    /// CalcHealth, is at or below ConditionFuncValue. AfterMakeFiredskill only calls it after
    /// calculation.
    /// </summary>
    void HealthBelow(long targetId, HitPoint hitPoint,
        ref c_BattleFiredSkill firedSkill, 
        c_BattleCastedSkill castedSkill, 
        DateTime firedTime,
        bool isAfterCalculation,
        int beforeHealth,
        int beforeShield
        )
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.HealthBelow
                && x.PlayerID == targetId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));

        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            // Reads the status as it stands now, which includes any restore done by a DamageToDot
            // in Behit earlier in the same AfterMakeFiredskill call. For example, health 300 of
            // 1000 gives 30.
            int HealthPercent = (int)(roomCache.GetPlayer(targetId).Status.health * 100f / roomCache.GetPlayer(targetId).Ability.CalcHealth);

            // With 30 percent health, a ConditionFuncValue of 30 keeps the option and 29 rejects
            // it. No Exists test is needed because this is the first possible listing of this
            // index.
            if (SpecialOptionList[index].Condition.ConditionFuncValue < HealthPercent)
            {
                removelist.Add(index);
            }
            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);
        }

        UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId, ref firedSkill, beforeHealth, beforeShield);
    }
    /// <summary>
    /// Works like HealthBelow, but compares the hit player's shield as a percentage of CalcShield.
    /// </summary>
    void ShieldBelow(long targetId, HitPoint hitPoint,
        ref c_BattleFiredSkill firedSkill, 
        c_BattleCastedSkill castedSkill, 
        DateTime firedTime,
        bool isAfterCalculation,
        int beforeHealth,
        int beforeShield
        )
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.ShieldBelow
                && x.PlayerID == targetId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));


        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            // For example, a shield of 50 out of 200 gives 25, so ConditionFuncValue must be 25 or
            // more.
            int ShieldPercent = (int)(roomCache.GetPlayer(targetId).Status.shield * 100f / roomCache.GetPlayer(targetId).Ability.CalcShield);

            if (SpecialOptionList[index].Condition.ConditionFuncValue < ShieldPercent)
            {
                removelist.Add(index);
            }

            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100()
                && !this.removelist.Exists(x => x.Equals(index)))
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);
        }

        UpdateSpOpt(ref SpecialOptionList, castedSkill.skillInstanceId, ref firedSkill, beforeHealth, beforeShield);
    }

    /// <summary>
    /// Fires the ShadowBehit options owned by the target, subject only to MaxCount and the roll.
    /// The given skill instance id is recorded on the fired options.
    /// </summary>
    public void ShadowBehit(long sourceId, long targetId, long skillinstanceID)
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.ShadowBehit
                && x.PlayerID == targetId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));

        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100())
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);

        }
        UpdateSpOpt(ref SpecialOptionList, skillinstanceID);
    }

    /// <summary>
    /// Works like ShadowBehit, but the options belong to the source player rather than the target.
    /// </summary>
    public void NoGroggyShot(long sourceId, long targetId, long skillinstanceID)
    {
        SpecialOptionList.Clear();
        SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                x.Condition.ConditionFunc == SpOptConditionFunc.NoGroggyShot
                && x.PlayerID == sourceId
                && (x.Condition.MaxCount == 0
                    ? true
                    : x.Condition.MaxCount > x.AccrueCount
                )
            ));

        this.removelist.Clear();
        for (int index = 0; index < this.SpecialOptionList.Count; index++)
        {
            if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100())
            {
                this.removelist.Add(index);
            }
        }
        for (int i = removelist.Count; i > 0; i--)
        {
            SpecialOptionList.RemoveAt(removelist[i - 1]);

        }
        UpdateSpOpt(ref SpecialOptionList, skillinstanceID);
    }
    /// <summary>
    /// Fires item-use options of the skill's player, choosing the condition kind by skillId.
    /// Unknown ids do nothing.
    /// </summary>
    void UseItem(long targetId, c_BattlePlayerSkill firedSkill)
    {
        switch (firedSkill.skillId)
        {
            // Each case repeats the same roll-only filter and differs only in the ConditionFunc it
            // selects: ManduUse, BabUse, SpurUse or ShadowUse.
            case 20007:
                SpecialOptionList.Clear();
                // Unlike the hit handlers, this filter has no MaxCount test, so these options can
                // fire on every use.
                SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                        x.Condition.ConditionFunc == SpOptConditionFunc.ManduUse
                        && x.PlayerID == firedSkill.playerId
                    ));

                this.removelist.Clear();
                for (int index = 0; index < this.SpecialOptionList.Count; index++)
                {
                    if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100())
                    {
                        this.removelist.Add(index);
                    }
                }
                for (int i = removelist.Count; i > 0; i--)
                {
                    SpecialOptionList.RemoveAt(removelist[i - 1]);

                }
                // Item use records 0 as the skill instance id.
                UpdateSpOpt(ref SpecialOptionList, 0);


                break;
            case 20008:


                SpecialOptionList.Clear();
                SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                        x.Condition.ConditionFunc == SpOptConditionFunc.BabUse
                        && x.PlayerID == firedSkill.playerId
                    ));

                this.removelist.Clear();
                for (int index = 0; index < this.SpecialOptionList.Count; index++)
                {
                    if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100())
                    {
                        this.removelist.Add(index);
                    }
                }
                for (int i = removelist.Count; i > 0; i--)
                {
                    SpecialOptionList.RemoveAt(removelist[i - 1]);

                }
                UpdateSpOpt(ref SpecialOptionList, 0);
                break;
            case 20009:
                SpecialOptionList.Clear();
                SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                        x.Condition.ConditionFunc == SpOptConditionFunc.SpurUse
                        && x.PlayerID == firedSkill.playerId
                    ));

                this.removelist.Clear();
                for (int index = 0; index < this.SpecialOptionList.Count; index++)
                {
                    if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100())
                    {
                        this.removelist.Add(index);
                    }
                }
                for (int i = removelist.Count; i > 0; i--)
                {
                    SpecialOptionList.RemoveAt(removelist[i - 1]);

                }
                UpdateSpOpt(ref SpecialOptionList, 0);
                break;
            case 20010:

                SpecialOptionList.Clear();
                SpecialOptionList = roomCache.BattleUsableSpecialOption.FindAll(x => (
                        x.Condition.ConditionFunc == SpOptConditionFunc.ShadowUse
                        && x.PlayerID == firedSkill.playerId
                    ));

                this.removelist.Clear();
                for (int index = 0; index < this.SpecialOptionList.Count; index++)
                {
                    if (SpecialOptionList[index].Condition.ConditionInvokePercent < CRandom100())
                    {
                        this.removelist.Add(index);
                    }
                }
                for (int i = removelist.Count; i > 0; i--)
                {
                    SpecialOptionList.RemoveAt(removelist[i - 1]);

                }
                UpdateSpOpt(ref SpecialOptionList, 0);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Routes a fired shot to the attacker-side handlers by hit point. Each handler runs its own
    /// UpdateSpOpt and callback, so one shot can produce several batches.
    /// </summary>
    public void OnFire(long targetId, HitPoint hitPoint, c_BattlePlayerSkill playerSkill, c_BattleCastedSkill castedSkill, DateTime firedTime, c_BattlePlayer caster, int arrowCount)
    {
        switch (hitPoint)
        {
            // Every landing hit point runs Hit, PullingHit and AllAmmoHit in that order. A later
            // handler sees the AccrueCount and fired records written by an earlier one.
            case HitPoint.Body:
                Hit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                PullingHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                AllAmmoHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster, arrowCount);
                break;
            case HitPoint.Head:
                Hit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                PullingHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                AllAmmoHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster, arrowCount);
                break;
            case HitPoint.HorseBody:
                Hit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                PullingHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                AllAmmoHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster, arrowCount);
                break;
            case HitPoint.HorseHead:
                Hit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                PullingHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                AllAmmoHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster, arrowCount);
                break;
            // Only PvpWeak adds WeakHit. A WeakPoint hit does not run it, although WeakHit's
            // streak accepts WeakPoint entries from history.
            case HitPoint.PvpWeak:
                Hit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                PullingHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                WeakHit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                AllAmmoHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster, arrowCount);
                break;
            case HitPoint.SkillCancelPoint:
                Hit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                PullingHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                AllAmmoHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster, arrowCount);
                break;
            case HitPoint.WeakPoint:
                Hit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                PullingHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                AllAmmoHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster, arrowCount);
                break;
            case HitPoint.DestroyParts1:
            case HitPoint.DestroyParts2:
            case HitPoint.DestroyParts3:
            case HitPoint.DestroyParts4:
            case HitPoint.DestroyParts5:
                Hit(targetId, hitPoint, playerSkill, castedSkill, firedTime);
                PullingHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                AllAmmoHit(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster, arrowCount);
                break;
            // All the miss hit points, and None, go only to PullingMiss.
            case HitPoint.None:
            case HitPoint.MissTopLeft:
            case HitPoint.MissTopRight:
            case HitPoint.MissBottomLeft:
            case HitPoint.MissBottomRight:
                PullingMiss(targetId, hitPoint, playerSkill, castedSkill, firedTime, caster);
                break;
            // Item hits skip the hit handlers and go to UseItem, which reads only targetId and
            // playerSkill.
            case HitPoint.HitItem:
                UseItem(targetId, playerSkill);
                break;
        }
    }

    /// <summary>
    /// Runs the hit player's defensive options once before and once after damage calculation, as
    /// selected by afterCalculation. The handlers receive the firedSkill parameter by ref.
    /// </summary>
    public void AfterMakeFiredskill(long targetId, HitPoint hitPoint, ref c_BattleFiredSkill fireSkill, c_BattleCastedSkill castedSkill, DateTime firedTime, c_BattlePlayer caster, c_BattleFiredSkill firedSkill,
        bool afterCalculation, int beforeHealth = 0, int beforeShield = 0)
    {
        switch (hitPoint)
        {
            case HitPoint.Body:
                Behit(targetId, hitPoint, ref firedSkill, castedSkill, firedTime, afterCalculation, beforeHealth, beforeShield);
                break;
            // A head hit runs HeadBehit first and then Behit. Both may fire, each with its own
            // roll.
            case HitPoint.Head:
                HeadBehit(targetId, hitPoint, ref firedSkill, castedSkill, firedTime, caster, afterCalculation, beforeHealth, beforeShield);
                Behit(targetId, hitPoint, ref firedSkill, castedSkill, firedTime, afterCalculation, beforeHealth, beforeShield);
                break;
            case HitPoint.HorseBody:
                Behit(targetId, hitPoint, ref firedSkill, castedSkill, firedTime, afterCalculation, beforeHealth, beforeShield);
                break;
            case HitPoint.HorseHead:
                Behit(targetId, hitPoint, ref firedSkill, castedSkill, firedTime, afterCalculation, beforeHealth, beforeShield);
                break;
            case HitPoint.PvpWeak:
                Behit(targetId, hitPoint, ref firedSkill, castedSkill, firedTime, afterCalculation, beforeHealth, beforeShield);
                break;
            // These hit points have no defensive handler, but they still reach the health and
            // shield checks below when afterCalculation is set.
            case HitPoint.SkillCancelPoint:
                break;
            case HitPoint.WeakPoint:
                break;
            case HitPoint.DestroyParts1:
            case HitPoint.DestroyParts2:
            case HitPoint.DestroyParts3:
            case HitPoint.DestroyParts4:
            case HitPoint.DestroyParts5:
                break;
            case HitPoint.None:
            case HitPoint.MissTopLeft:
            case HitPoint.MissTopRight:
            case HitPoint.MissBottomLeft:
            case HitPoint.MissBottomRight:
                break;
            case HitPoint.HitItem:
                break;
        }

        // The health and shield thresholds are checked only after calculation, and after Behit. A
        // DamageToDot restore in Behit can therefore lift the percentages they compare.
        if (afterCalculation)
        {
            HealthBelow(targetId, hitPoint, ref firedSkill, castedSkill, firedTime, afterCalculation, beforeHealth, beforeShield);
            ShieldBelow(targetId, hitPoint, ref firedSkill, castedSkill, firedTime, afterCalculation, beforeHealth, beforeShield);
        }
    }


    /// <summary>
    /// Damage-aware update used by the defensive handlers. For each effect of each surviving
    /// option, it either creates a fired record or refreshes the one already stored, and it may
    /// rewrite the hit's damage results and the owner's stored status.
    /// </summary>
    void UpdateSpOpt(ref List<c_BattlePlayerSpecialOption> listItem, long skillinstanceID, ref c_BattleFiredSkill firedskill, int beforeHealth, int beforeShield)
    {
        int Effectid = 0;
        long Playerid = 0;
        int Specialid = 0;
        sendOptionitems.Clear();
        sendStateitems.Clear();
        // AccrueCount grows once per effect, not once per option: an option with 2 effects adds 2
        // on each trigger, which uses up its MaxCount twice as fast.
        for (int i = 0; i < listItem.Count; i++)
        {
            for (int j = 0; j < listItem[i].Effect.Count; j++)
            {
                Effectid = listItem[i].Effect[j].EffectID;
                Playerid = listItem[i].PlayerID;
                Specialid = listItem[i].SpecialID;
                optionItem = null;
                // A fired record is identified by its effect id, owner and special id together, so
                // the same effect in two different options gets two separate records.
                optionItem = roomCache.BattleFiredSpecialOption.Find(x => x.Effect.EffectID == Effectid && x.PlayerID.Equals(Playerid) && x.SpecialID == Specialid);


                // A record whose PlayerID is 0 is treated as absent, and a new record is built in
                // place of it.
                if (optionItem == null || optionItem.PlayerID == 0)
                {
                    optionItem = new c_BattleFiredSpecialOption(listItem[i].PlayerID, listItem[i].Effect[j], listItem[i].SpecialID, skillinstanceID);
                    int val = 0;
                    switch (optionItem.Effect.EffectFunc)
                    {
                        // Converts the hit's real damage into a damage over time. For example, a
                        // total of 300 with CycleMS 1000 and TimeMS 3000 gives a TickValue of 100
                        // per cycle.
                        case SpOptEffectFunc.DamageToDot:


                            int total0= SpOptUtility.GetTotalRealDamage(firedskill);
                            float tick0 = (total0 * ((float)optionItem.Effect.CycleMS / optionItem.Effect.TimeMS));

                            optionItem.TickValue = (int)tick0;
                            optionItem.CycleType = SpOptCycleType.BeHitedDamage;

                            // Cancels the immediate damage: the fired skill reports no health or
                            // shield loss, and both the skill's target values and the owner's
                            // stored status go back to the before-hit values.
                            if (firedskill != default(c_BattleFiredSkill))
                            {
                                firedskill.shieldDamage = 0;
                                firedskill.healthDamage = 0;
                                firedskill.isShieldBreak = false;
                                firedskill.isDead = false;

                                firedskill.targetHealth = beforeHealth;
                                firedskill.targetShield = beforeShield;
                                roomCache.BattlePlayerStatusList.Find(x => x.playerId == Playerid).shield = beforeShield;
                                roomCache.BattlePlayerStatusList.Find(x => x.playerId == Playerid).health = beforeHealth;

                                // A player who had exactly 1 health is still killed, with 1
                                // damage, instead of being converted.
                                if (beforeHealth == 1)
                                {
                                    firedskill.healthDamage = 1;
                                    firedskill.isDead = true;
                                    firedskill.targetHealth = 0;
                                    roomCache.BattlePlayerStatusList.Find(x => x.playerId == Playerid).health = 0;
                                }
                            }

                            

                            // Stored so that the next trigger of the same effect takes the refresh
                            // branch below.
                            roomCache.BattleFiredSpecialOption.Add(optionItem);
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;
                        case SpOptEffectFunc.DamageToAttackUp:
                            // Stores a share of the hit's damage. For example, damage 250 with
                            // Value 40 gives a TickValue of 100.
                            optionItem.TickValue = (int)(firedskill.damage * optionItem.Effect.Value / 100f);

                            roomCache.BattleFiredSpecialOption.Add(optionItem);
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;
                        // Heal gives health instantly, and this method does not add the record to
                        // BattleFiredSpecialOption, so each trigger builds a new record.
                        case SpOptEffectFunc.Heal:
                        {
                            optionItem.CycleType = SpOptCycleType.GainHP;

                            var ability = roomCache.BattlePlayerAbilityList.Find(x => x.playerId == Playerid);
                            if (optionItem.Effect.ValueType == 0)
                            {
                                val = optionItem.Effect.Value;
                            }
                            else
                            {
                                // ValueType 0 means a flat Value. Any other ValueType means a
                                // percent of CalcHealth: 15 of 2000 gives 300.
                                float percentValue = (float)(ability.CalcHealth * (optionItem.Effect.Value / 100f));

                                val = (int)percentValue;
                            }
                            optionItem.TickValue = val;

                            // Marks the hit as not lethal and as controlled by a special option.
                            if (firedskill != default(c_BattleFiredSkill))
                            {
                                firedskill.isDead = false;
                                firedskill.isSpecialOptionControll = true;
                            }

                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                        }
                        break;
                        case SpOptEffectFunc.HealShield:
                        {
                            optionItem.CycleType = SpOptCycleType.GainShield;

                            var ability = roomCache.BattlePlayerAbilityList.Find(x => x.playerId == Playerid);
                            if (optionItem.Effect.ValueType == 0)
                            {
                                val = optionItem.Effect.Value;
                            }
                            else
                            {
                                float percentValue = (float)(ability.CalcShield * (optionItem.Effect.Value / 100f));
                                val = (int)percentValue;
                            }
                            optionItem.TickValue = val;
                            // When the shield was already 0 before the hit, the use is counted but
                            // nothing is sent. Otherwise the shield break is undone and the record
                            // is sent without being stored.
                            if (beforeShield == 0)
                            {
                                listItem[i].AccrueCount += 1;
                            }
                            else
                            {
                                if (firedskill != default(c_BattleFiredSkill))
                                {
                                    firedskill.isShieldBreak = false;
                                    firedskill.isSpecialOptionControll = true;
                                }

                                listItem[i].AccrueCount += 1;
                                sendOptionitems.Add(optionItem);
                                sendStateitems.Add(SpOptState.Start);
                            }
                        }
                        break;
                        default:
                            roomCache.BattleFiredSpecialOption.Add(optionItem);
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;
                    }
                }
                else
                {
                    // Refresh path for a stored record. Only the two damage-conversion effects
                    // recompute TickValue here; every effect then restarts its timing below.
                    switch (optionItem.Effect.EffectFunc)
                    {
                        case SpOptEffectFunc.DamageToDot:


                            int total0 = SpOptUtility.GetTotalRealDamage(firedskill);

                            float tick0 = 0;
                            // While the old damage over time is still running, its unspent damage
                            // is folded into the new per-cycle value. Otherwise the value is
                            // computed fresh, as on creation.
                            if (optionItem.EndTime > DateTime.Now.Ticks)
                            {
                                // The DateTime holds the remaining time in 100 ns ticks, and
                                // dividing by 10000 gives milliseconds. For example, TickValue
                                // 100, 2000 ms left and CycleMS 1000 leave 200 damage; 200 * 1000
                                // / 3000 = 66.7 per cycle, which added to a new hit's 100 gives
                                // 166.
                                var span = new DateTime(optionItem.EndTime - DateTime.Now.Ticks);
                                float dotDamage = (total0 * ((float)optionItem.Effect.CycleMS / optionItem.Effect.TimeMS));
                                float leftoverTotal = (optionItem.TickValue * (span.Ticks / 10000.0f / optionItem.Effect.CycleMS));
                                float leftoverPerTick = ((float)leftoverTotal * ((float)optionItem.Effect.CycleMS / optionItem.Effect.TimeMS));
                                tick0 = dotDamage + leftoverPerTick;
                                optionItem.TickValue = (int)tick0;
                            }
                            else
                            {
                                tick0 = (total0 * ((float)optionItem.Effect.CycleMS / optionItem.Effect.TimeMS));
                                optionItem.TickValue = (int)tick0;
                            }

                            // The same rewrite of damage and status as on creation: the new hit is
                            // absorbed into the damage over time.
                            if (firedskill != default(c_BattleFiredSkill))
                            {
                                firedskill.shieldDamage = 0;
                                firedskill.healthDamage = 0;
                                firedskill.isShieldBreak = false;
                                firedskill.isDead = false;

                                firedskill.targetHealth = beforeHealth;
                                firedskill.targetShield = beforeShield;
                                roomCache.BattlePlayerStatusList.Find(x => x.playerId == Playerid).shield = beforeShield;
                                roomCache.BattlePlayerStatusList.Find(x => x.playerId == Playerid).health = beforeHealth;

                                if (beforeHealth == 1)
                                {
                                    firedskill.healthDamage = 1;
                                    firedskill.isDead = true;
                                    firedskill.targetHealth = 0;
                                    roomCache.BattlePlayerStatusList.Find(x => x.playerId == Playerid).health = 0;
                                }
                            }
                            break;
                        case SpOptEffectFunc.DamageToAttackUp:
                            optionItem.TickValue = (int)(firedskill.damage * optionItem.Effect.Value / 100f);
                            break;
                    }

                    // An active record stacks once more while OverlapOption is 1 and it is below
                    // MaxOverlapCount. An inactive record has its stacks reset before
                    // reactivating.
                    if (optionItem.IsActive)
                    {
                        if (optionItem.Effect.OverlapOption == 1 && optionItem.Effect.MaxOverlapCount > optionItem.OverlapCount)
                        {
                            optionItem.DoOverlap(skillinstanceID);
                        }
                    }
                    else
                    {
                        optionItem.ResetOverlap(skillinstanceID);
                    }

                    // Restarts the full duration from now and resets the cycle count, so each
                    // trigger extends rather than adds to the remaining time.
                    optionItem.RecentSkillInstanceId = skillinstanceID;
                    optionItem.StartTime = DateTime.Now.Ticks;
                    optionItem.EndTime = DateTime.Now.AddMilliseconds(optionItem.Effect.TimeMS).Ticks;
                    optionItem.CycleCount = 0;
                    optionItem.IsActive = true;
                    optionItem.IsNeedToShowEffect = true;
                    optionItem.IsNeedToSecondEffect = true;
                    listItem[i].AccrueCount += 1;

                    sendOptionitems.Add(optionItem);
                    sendStateitems.Add(SpOptState.Start);
                }
            }
        }
        // Sent even when empty, so the callback runs once per handler call.
        spOptTimer.OnSpecialBuff(sendOptionitems, sendStateitems);
    }

    /// <summary>
    /// Update used by the triggers that have no damage context. It has the same create-or-refresh
    /// structure as the other overload, but its effect cases include heals over time, stacking,
    /// cooldown and debuff removal.
    /// </summary>
    void UpdateSpOpt(ref List<c_BattlePlayerSpecialOption> listItem, long skillinstanceID)
    {
        int Effectid = 0;
        long Playerid = 0;
        int Specialid = 0;
        sendOptionitems.Clear();
        sendStateitems.Clear();
        for (int i = 0; i < listItem.Count; i++)
        {
            for (int j = 0; j < listItem[i].Effect.Count; j++)
            {
                Effectid = listItem[i].Effect[j].EffectID;
                Playerid = listItem[i].PlayerID;
                Specialid = listItem[i].SpecialID;
                optionItem = null;
                optionItem = roomCache.BattleFiredSpecialOption.Find(x => x.Effect.EffectID == Effectid && x.PlayerID.Equals(Playerid) && x.SpecialID == Specialid);


                if (optionItem == null || optionItem.PlayerID == 0)
                {
                    optionItem = new c_BattleFiredSpecialOption(listItem[i].PlayerID, listItem[i].Effect[j], listItem[i].SpecialID, skillinstanceID);
                    int val = 0;
                    switch (optionItem.Effect.EffectFunc)
                    {
                        // Heal over time. The percent form uses integer arithmetic and truncates:
                        // CalcHealth 1234 at 15 gives 18510 / 100 = 185.
                        case SpOptEffectFunc.Healing:
                            optionItem.CycleType = SpOptCycleType.GainHPTick;
                            if (optionItem.Effect.ValueType == 0)
                            {
                                val = optionItem.Effect.Value;
                            }
                            else
                            {
                                var bpa = roomCache.BattlePlayerAbilityList.Find(x => x.playerId == Playerid);
                                val = bpa.CalcHealth * optionItem.Effect.Value / 100;
                            }
                            optionItem.TickValue = val;

                            roomCache.BattleFiredSpecialOption.Add(optionItem);
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;
                        // An instant heal, marked inactive and not stored, so the refresh branch
                        // never handles it here.
                        case SpOptEffectFunc.Heal:


                            optionItem.CycleType = SpOptCycleType.GainHP;

                            if (optionItem.Effect.ValueType == 0)
                            {
                                val = optionItem.Effect.Value;
                            }
                            else
                            {
                                var bpa = roomCache.BattlePlayerAbilityList.Find(x => x.playerId == Playerid);

                                val = bpa.CalcHealth * optionItem.Effect.Value / 100;
                            }
                            optionItem.TickValue = val;

                            optionItem.IsActive = false;
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;
                        // Shield over time applies only while the owner still has shield. At 0,
                        // the use is counted but nothing is stored or sent.
                        case SpOptEffectFunc.HealingShield:
                            optionItem.CycleType = SpOptCycleType.GainShieldTick;
                            if (optionItem.Effect.ValueType == 0)
                            {
                                val = optionItem.Effect.Value;
                            }
                            else
                            {
                                var bpa = roomCache.BattlePlayerAbilityList.Find(x => x.playerId == Playerid);
                                val = bpa.CalcShield * optionItem.Effect.Value / 100;
                            }
                            optionItem.TickValue = val;

                            if (roomCache.GetPlayer(optionItem.PlayerID).Status.shield == 0)
                            {
                                listItem[i].AccrueCount += 1;
                            }
                            else
                            {
                                roomCache.BattleFiredSpecialOption.Add(optionItem);
                                listItem[i].AccrueCount += 1;
                                sendOptionitems.Add(optionItem);
                                sendStateitems.Add(SpOptState.Start);
                            }
                            break;
                        // An instant shield gain: inactive and not stored, and counted but not
                        // sent when the current shield is 0.
                        case SpOptEffectFunc.HealShield:
                            optionItem.CycleType = SpOptCycleType.GainShield;
                            if (optionItem.Effect.ValueType == 0)
                            {
                                val = optionItem.Effect.Value;
                            }
                            else
                            {
                                var bpa = roomCache.BattlePlayerAbilityList.Find(x => x.playerId == Playerid);
                                val = bpa.CalcShield * optionItem.Effect.Value / 100;
                            }
                            optionItem.TickValue = val;

                            optionItem.IsActive = false;
                            if (roomCache.GetPlayer(optionItem.PlayerID).Status.shield == 0)
                            {
                                listItem[i].AccrueCount += 1;
                            }
                            else
                            {
                                listItem[i].AccrueCount += 1;
                                sendOptionitems.Add(optionItem);
                                sendStateitems.Add(SpOptState.Start);
                            }
                            break;
                        // A stacking effect starts from a TickValue of 0, and the refresh branch
                        // resets it to 0 as well.
                        case SpOptEffectFunc.AttackPropTime:
                            optionItem.CycleType = SpOptCycleType.StackOverPower;
                            optionItem.TickValue = 0;
                            roomCache.BattleFiredSpecialOption.Add(optionItem);
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;
                        case SpOptEffectFunc.CoolTime:
                            optionItem.CycleType = SpOptCycleType.SkillCooltimeReduce;
                            roomCache.BattleFiredSpecialOption.Add(optionItem);
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;

                        // Applied immediately to the owner's status by adding the Value of the
                        // first NoGroggyCountRecover effect in this option. The record is sent but
                        // not stored.
                        case SpOptEffectFunc.NoGroggyCountRecover:
                            roomCache.BattlePlayerStatusList.Find(x => x.playerId == Playerid).nogroggyCount
                                += listItem[i].Effect.Find(x=>x.EffectFunc == SpOptEffectFunc.NoGroggyCountRecover).Value;

                            listItem[i].AccrueCount += 1;

                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;

                        // Stored so that a repeated trigger refreshes its duration instead of
                        // creating a second record.
                        case SpOptEffectFunc.RemoveAllDebuff:
                            optionItem.CycleType = SpOptCycleType.RemoveAllDebuff;
                            roomCache.BattleFiredSpecialOption.Add(optionItem);
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;
                        default:
                            roomCache.BattleFiredSpecialOption.Add(optionItem);
                            listItem[i].AccrueCount += 1;
                            sendOptionitems.Add(optionItem);
                            sendStateitems.Add(SpOptState.Start);
                            break;
                    }
                }
                else
                {
                    // The same stacking rule as the other overload: add a stack while active and
                    // under the cap, otherwise reset before restarting.
                    if (optionItem.IsActive)
                    {
                        if (optionItem.Effect.OverlapOption == 1 && optionItem.Effect.MaxOverlapCount > optionItem.OverlapCount)
                        {
                            optionItem.DoOverlap(skillinstanceID);
                        }
                    }
                    else
                    {
                        optionItem.ResetOverlap(skillinstanceID);

                    }

                    if (optionItem.Effect.EffectFunc == SpOptEffectFunc.AttackPropTime)
                    {
                        optionItem.TickValue = 0;
                    }
                    optionItem.RecentSkillInstanceId = skillinstanceID;
                    optionItem.CycleCount = 0;
                    optionItem.StartTime = DateTime.Now.Ticks;
                    optionItem.EndTime = DateTime.Now.AddMilliseconds(optionItem.Effect.TimeMS).Ticks;
                    optionItem.IsActive = true;
                    optionItem.IsNeedToShowEffect = true;
                    optionItem.IsNeedToSecondEffect = true;
                    listItem[i].AccrueCount++;

                    // A refreshed shield effect still restarts and counts when the owner's shield
                    // is 0, but continue skips sending it for this effect.
                    switch (optionItem.Effect.EffectFunc)
                    {
                        case SpOptEffectFunc.HealShield:
                        case SpOptEffectFunc.HealingShield:
                            if (roomCache.GetPlayer(optionItem.PlayerID).Status.shield == 0)
                                continue;
                            break;
                    }

                    sendOptionitems.Add(optionItem);
                    sendStateitems.Add(SpOptState.Start);
                }
            }
        }


        // Hands the collected batch to the timer delegate. The lists are reused and cleared by the
        // next update.
        spOptTimer.OnSpecialBuff(sendOptionitems, sendStateitems);

    }
}
