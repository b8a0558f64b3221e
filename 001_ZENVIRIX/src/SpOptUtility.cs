/*
 * Applies special-option bonuses to a fired skill. Each helper filters the room's active
 * BattleFiredSpecialOption entries by effect, owner and sometimes value type, then sums their
 * stacked values. It also reports the non-passive entries that a use ends through the callback,
 * each marked SpOptState.End. Calculation chains these helpers into a percent total and an integer
 * total and applies them to the target's health and shield. It caches the totals in spBuffValue
 * for GetTotalRealDamage, and ends options when a shield breaks or the target is dead. Every
 * method shares the static options, needToEnd and needToEndState lists, so a callback sees their
 * contents only until the next helper call clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SpOptUtility
{
    /// <summary>
    /// Last percent and integer totals set by Calculation; GetTotalRealDamage reads them and
    /// InitCachedBuffValue zeroes them.
    /// </summary>
    static SpecialBuffValue spBuffValue = new SpecialBuffValue();
    /// <summary>
    /// Lists shared by every method and cleared or replaced at the start of each query, so a list
    /// handed to a callback is emptied by the next helper that clears it.
    /// </summary>
    static List<c_BattleFiredSpecialOption> options = new List<c_BattleFiredSpecialOption>();
    static List<c_BattleFiredSpecialOption> needToEnd = new List<c_BattleFiredSpecialOption>();
    static List<SpOptState> needToEndState = new List<SpOptState>();

    /// <summary>
    /// Adds element bonuses for skills 20003 to 20006 only. It counts the caster's element attack
    /// plus AllSkillAttack and the target's element damage plus AllSkillDamage, each as a percent
    /// sum and an integer sum. Any other skill id adds nothing.
    /// </summary>
    static void GetSkillIncrease(c_BattlePlayer caster, c_BattlePlayer target, ref c_BattleFiredSkill firedskill, ref int percent, ref int integer, ref RoomCache roomCache, ref c_BattleTriggeredBuff triggeredBuff, System.Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> callback)
    {
        int __p = 0;
        int __i = 0;

        if (firedskill.Skill.Id == 20003)
        {
            __p += GetAllPercent(SpOptEffectFunc.FireAttack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.AllSkillAttack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.FireAttack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.AllSkillAttack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.FireDamage, target.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.AllSkillDamage, target.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.FireDamage, target.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.AllSkillDamage, target.playerId, ref roomCache, callback);
        }
        if (firedskill.Skill.Id == 20004)
        {
            __p += GetAllPercent(SpOptEffectFunc.ElecAttack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.AllSkillAttack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.ElecAttack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.AllSkillAttack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.ElecDamage, target.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.AllSkillDamage, target.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.ElecDamage, target.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.AllSkillDamage, target.playerId, ref roomCache, callback);
        }
        if (firedskill.Skill.Id == 20005)
        {
            __p += GetAllPercent(SpOptEffectFunc.IceAttack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.AllSkillAttack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.IceAttack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.AllSkillAttack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.IceDamage, target.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.AllSkillDamage, target.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.IceDamage, target.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.AllSkillDamage, target.playerId, ref roomCache, callback);
        }
        if (firedskill.Skill.Id == 20006)
        {
            __p += GetAllPercent(SpOptEffectFunc.PoisonAttack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.AllSkillAttack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.PoisonAttack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.AllSkillAttack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.PoisonDamage, target.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.AllSkillDamage, target.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.PoisonDamage, target.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.AllSkillDamage, target.playerId, ref roomCache, callback);
        }

        // A triggered buff gets the percent first, truncated to int, then the integer:
        // totalBuffDamage 200 with 25% and +10 becomes 200 + 50 + 10 = 260.
        if (triggeredBuff != null)
        {
            triggeredBuff.totalBuffDamage += (int)(triggeredBuff.totalBuffDamage * (__p / 100f));
            triggeredBuff.totalBuffDamage += __i;
        }

        // Added onto the caller's totals rather than replacing them, which is why Calculation
        // starts its own __p and __i at zero.
        percent = percent + __p;
        integer = integer + __i;
    }

    /// <summary>
    /// Builds a percent total (__p) and an integer total (__i) from every option that applies to
    /// this hit. It then rescales the skill's health and shield damage on the target and updates
    /// the dead and shield-break flags. Each helper call along the way may report ended options
    /// through callback.
    /// </summary>
    public static void Calculation(long sourceId, long targetId,
                                   ref c_BattleFiredSkill firedskill,
                                   ref RoomCache roomCache,
                                   ref c_BattleTriggeredBuff triggeredBuff,
                                   System.Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> callback)
    {
        c_BattlePlayer caster = roomCache.GetPlayer(sourceId);
        c_BattlePlayer target = roomCache.GetPlayer(targetId);

        int __p = 0;
        int __i = 0;

        // Element bonuses come first; for item hits the switch below zeroes both totals, though
        // any options these calls ended have already been reported.
        GetSkillIncrease(caster, target, ref firedskill, ref __p, ref __i, ref roomCache, ref triggeredBuff, callback);

        // General attack and damage bonuses apply to every hit except an item hit;
        // DamageToAttackUp feeds the integer total and AttackPropTime feeds the percent total.
        if (firedskill.hitPoint != HitPoint.HitItem)
        {
            __i += GetAllInteger(SpOptEffectFunc.Attack, caster.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.Attack, caster.playerId, ref roomCache, callback);
            __i += GetAllInteger(SpOptEffectFunc.Damage, target.playerId, ref roomCache, callback);
            __p += GetAllPercent(SpOptEffectFunc.Damage, target.playerId, ref roomCache, callback);
            __i += GetDamageToAttackup(caster.playerId, ref roomCache, callback);
            __p += GetAttackPropTime(caster.playerId, ref roomCache, callback);
        }

        // Head damage is read from the target's options, while weak-point and parts bonuses come
        // from the caster's; body, horse and skill-cancel hits add nothing here.
        switch (firedskill.hitPoint)
        {
            case HitPoint.Head:
                __p += GetAllPercent(SpOptEffectFunc.HeadDamage, target.playerId, ref roomCache, callback);
                __i += GetAllInteger(SpOptEffectFunc.HeadDamage, target.playerId, ref roomCache, callback);
                break;
            case HitPoint.Body:
                break;
            case HitPoint.HorseBody:
                break;
            case HitPoint.HorseHead:
                break;
            case HitPoint.PvpWeak:
                __p += GetAllPercent(SpOptEffectFunc.AttackWeakPvP, caster.playerId, ref roomCache, callback);
                __i += GetAllInteger(SpOptEffectFunc.AttackWeakPvP, caster.playerId, ref roomCache, callback);
                break;
            case HitPoint.WeakPoint:
                __p += GetAllPercent(SpOptEffectFunc.AttackWeakPvE, caster.playerId, ref roomCache, callback);
                __i += GetAllInteger(SpOptEffectFunc.AttackWeakPvE, caster.playerId, ref roomCache, callback);
                break;
            case HitPoint.DestroyParts1:
            case HitPoint.DestroyParts2:
            case HitPoint.DestroyParts3:
            case HitPoint.DestroyParts4:
            case HitPoint.DestroyParts5:
                __p += GetAllPercent(SpOptEffectFunc.PartsAttack, caster.playerId, ref roomCache, callback);
                __i += GetAllInteger(SpOptEffectFunc.PartsAttack, caster.playerId, ref roomCache, callback);
                break;
            case HitPoint.SkillCancelPoint:                
                break;
            // Item hits discard everything gathered so far and keep only the caster's ManduBonus
            // or BabBonus for skills 20007 and 20008.
            case HitPoint.HitItem:
                __p = 0;
                __i = 0;
                if (firedskill.Skill.Id == 20007)
                {
                    //만두
                    __p += GetAllPercent(SpOptEffectFunc.ManduBonus, caster.playerId, ref roomCache, callback);
                    __i += GetAllInteger(SpOptEffectFunc.ManduBonus, caster.playerId, ref roomCache, callback);
                }
                if (firedskill.Skill.Id == 20008)
                {
                    //밥
                    __p += GetAllPercent(SpOptEffectFunc.BabBonus, caster.playerId, ref roomCache, callback);
                    __i += GetAllInteger(SpOptEffectFunc.BabBonus, caster.playerId, ref roomCache, callback);
                }
                break;
        }
        
        // Cached so GetTotalRealDamage can apply the same totals later without recomputing them.
        spBuffValue.buffPercentValue = __p;
        spBuffValue.buffIntegerValue = __i;        

        if (firedskill.realhealthDamage != 0 && !firedskill.isSpecialOptionControll)
        {
            // Scaling uses integer math, multiplying before dividing: realhealthDamage 100, __p 20
            // and __i 5 give 100 + 20 + 5 = 125.
            int totalHealthDamage = firedskill.realhealthDamage;
            totalHealthDamage += firedskill.realhealthDamage * __p / 100;
            totalHealthDamage += __i;

            // Turns the scaled amount into a change relative to the recorded healthDamage: with
            // healthDamage 100 the step is 100 - 125 = -25, so health drops by 25.
            totalHealthDamage = firedskill.healthDamage - totalHealthDamage;

            // Health is clamped to 0..CalcHealth, and healthDamage grows only by the change
            // actually applied, so in the example it becomes 125, or less if health reached 0
            // first.
            int ht = target.Status.health;
            target.Status.health = System.Math.Max(target.Status.health + (totalHealthDamage), 0);
            target.Status.health = System.Math.Min(target.Status.health, target.Ability.CalcHealth);
            firedskill.healthDamage += ht - target.Status.health;
            firedskill.targetHealth = target.Status.health;

            // The dead flags follow the clamped health both ways, so a hit that leaves health
            // above zero clears isDead.
            if (target.Status.health == 0)
            {
                target.Status.isDead = true;
                firedskill.isDead = true;
            }
            else
            {
                target.Status.isDead = false;
                firedskill.isDead = false;
            }
        }

        // Shield damage is rescaled exactly like health damage and clamped to 0..CalcShield.
        if (firedskill.realShieldDamage != 0 && !firedskill.isSpecialOptionControll)
        {
            int totalShieldDamage = firedskill.realShieldDamage;
            totalShieldDamage += firedskill.realShieldDamage * __p / 100;
            totalShieldDamage += __i;
            totalShieldDamage = firedskill.shieldDamage - totalShieldDamage;
            
            int st = target.Status.shield;
            target.Status.shield = System.Math.Max(target.Status.shield + (totalShieldDamage), 0);
            target.Status.shield = System.Math.Min(target.Status.shield, target.Ability.CalcShield);
            firedskill.shieldDamage += st - target.Status.shield;
            firedskill.targetShield = target.Status.shield;

            // A broken shield ends every active HealingShield option on the target in a single
            // callback.
            if (target.Status.shield == 0)
            {
                firedskill.isShieldBreak = true;

                needToEnd.Clear();
                needToEndState.Clear();
                // needToEnd is replaced by the FindAll result here, so later helper calls clear
                // this new list instead of the earlier one.
                needToEnd = roomCache.BattleFiredSpecialOption.FindAll(x => x.PlayerID == target.playerId && x.Effect.EffectFunc == SpOptEffectFunc.HealingShield && x.IsActive);
                for (int i=0;i< needToEnd.Count; i++)
                {
                    needToEndState.Add(SpOptState.End);
                }
                callback.Invoke(needToEnd, needToEndState);
            }
            else
            {
                firedskill.isShieldBreak = false;
            }
        }
        
        // Runs even when the health block was skipped, so a target already flagged dead has every
        // active option ended, passive ones included.
        if(target.Status.isDead)
        {
            needToEnd.Clear();
            needToEndState.Clear();
            needToEnd = roomCache.BattleFiredSpecialOption.FindAll(x => x.PlayerID == target.playerId && x.IsActive);
            for (int i = 0; i < needToEnd.Count; i++)
            {
                needToEndState.Add(SpOptState.End);
            }
            callback.Invoke(needToEnd, needToEndState);
        }
    }

    /// <summary>
    /// Sums percent-type options (ValueType 1) of one effect owned by playerID. Increasing 1 adds
    /// Value times OverlapCount and Increasing 2 subtracts it, so Value 10 stacked 3 times gives
    /// +30 or -30. Any other Increasing value counts nothing.
    /// </summary>
    public static int GetAllPercent(SpOptEffectFunc func, long playerID, ref RoomCache roomCache, System.Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> callback)
    {
        int p = 0;

        options.Clear();
        options = roomCache.BattleFiredSpecialOption.FindAll(x => x.Effect.EffectFunc == func && x.PlayerID == playerID && x.Effect.ValueType == 1 && x.IsActive);

        needToEnd.Clear();
        needToEndState.Clear();

        for (int j = 0; j < options.Count; j++)
        {
            if (options[j].Effect.Increasing == 1)
                p += options[j].Effect.Value * options[j].OverlapCount;
            else if (options[j].Effect.Increasing == 2)
                p -= options[j].Effect.Value * options[j].OverlapCount;
            // Non-passive options with TimeMS 0 end as soon as they are counted; timed and passive
            // ones stay active.
            if (options[j].Effect.TimeMS == 0 && !options[j].IsPassive)
            {
                needToEnd.Add(options[j]);
                needToEndState.Add(SpOptState.End);
            }                
        }

        // Invoked even when nothing ended, in which case it receives empty lists.
        callback.Invoke(needToEnd, needToEndState);

        return p;
    }
    /// <summary>
    /// Same sum as the overload above, but it ends no option and invokes no callback.
    /// </summary>
    public static int GetAllPercent(SpOptEffectFunc func, long playerID, RoomCache roomCache)
    {
        int p = 0;

        options.Clear();
        options = roomCache.BattleFiredSpecialOption.FindAll(x => x.Effect.EffectFunc == func && x.PlayerID == playerID && x.Effect.ValueType == 1 && x.IsActive);

        for (int j = 0; j < options.Count; j++)
        {
            if (options[j].Effect.Increasing == 1)
                p += options[j].Effect.Value * options[j].OverlapCount;
            else if (options[j].Effect.Increasing == 2)
                p -= options[j].Effect.Value * options[j].OverlapCount;
        }

        return p;
    }

    /// <summary>
    /// Sums TickValue times OverlapCount of the player's active DamageToAttackUp options, ignoring
    /// ValueType and Increasing; Calculation adds the result to the integer total.
    /// </summary>
    public static int GetDamageToAttackup(long playerID, ref RoomCache roomCache, System.Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> callback)
    {
        int i = 0;

        options.Clear();
        options = roomCache.BattleFiredSpecialOption.FindAll(x => x.PlayerID == playerID && x.Effect.EffectFunc == SpOptEffectFunc.DamageToAttackUp && x.IsActive);

        needToEnd.Clear();
        needToEndState.Clear();

        for (int j = 0; j < options.Count; j++)
        {
            i += options[j].TickValue * options[j].OverlapCount;
            if (options[j].Effect.TimeMS == 0 && !options[j].IsPassive)
            {
                needToEnd.Add(options[j]);
                needToEndState.Add(SpOptState.End);
            }
        }

        callback.Invoke(needToEnd, needToEndState);

        return i;
    }

    /// <summary>
    /// Sums TickValue times OverlapCount of the player's active AttackPropTime options, and
    /// Calculation treats the result as a percent. Unlike the other helpers, every non-passive
    /// match ends on use, whatever its TimeMS.
    /// </summary>
    public static int GetAttackPropTime(long playerID, ref RoomCache roomCache, System.Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> callback)
    {
        int i = 0;

        options.Clear();
        options = roomCache.BattleFiredSpecialOption.FindAll(x => x.Effect.EffectFunc == SpOptEffectFunc.AttackPropTime && x.PlayerID == playerID && x.IsActive);

        needToEnd.Clear();
        needToEndState.Clear();

        for (int j = 0; j < options.Count; j++)
        {
            i += options[j].TickValue * options[j].OverlapCount;
            if (!options[j].IsPassive)
            {
                needToEnd.Add(options[j]);
                needToEndState.Add(SpOptState.End);
            }
        }

        callback.Invoke(needToEnd, needToEndState);

        return i;
    }

    /// <summary>
    /// Integer counterpart of GetAllPercent, applying the same Increasing, stacking and ending
    /// rules to ValueType 2 options.
    /// </summary>
    public static int GetAllInteger(SpOptEffectFunc func, long playerID, ref RoomCache roomCache, System.Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> callback)
    {
        int i = 0;

        options.Clear();
        options = roomCache.BattleFiredSpecialOption.FindAll(x => x.Effect.EffectFunc == func && x.PlayerID == playerID && x.Effect.ValueType == 2 && x.IsActive);

        needToEnd.Clear();
        needToEndState.Clear();

        for (int j = 0; j < options.Count; j++)
        {
            if(options[j].Effect.Increasing == 1)
                i += options[j].Effect.Value * options[j].OverlapCount;
            else if (options[j].Effect.Increasing == 2)
                i -= options[j].Effect.Value * options[j].OverlapCount;
            if (options[j].Effect.TimeMS == 0 && !options[j].IsPassive)
            {
                needToEnd.Add(options[j]);
                needToEndState.Add(SpOptState.End);
            }
        }

        callback.Invoke(needToEnd, needToEndState);

        return i;
    }

    /// <summary>
    /// Finds the target's active options of the given effect; if any exist, removebuffbyType is
    /// called once with targetId and 1, and then the non-passive matches end.
    /// </summary>
    public static void CheckRemoveAllDebuff(SpOptEffectFunc func, long sourceId, long targetId, ref RoomCache roomCache, System.Action<long, int> removebuffbyType, System.Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> callback)
    {
        options.Clear();
        options = roomCache.BattleFiredSpecialOption.FindAll(x => x.Effect.EffectFunc == func && x.PlayerID == targetId && x.IsActive);

        needToEnd.Clear();
        needToEndState.Clear();

        if (options.Count > 0)
         removebuffbyType(targetId, 1);

        for (int j = 0; j < options.Count; j++)
        {
            if (!options[j].IsPassive)
            {
                needToEnd.Add(options[j]);
                needToEndState.Add(SpOptState.End);
            }                
        }

        callback.Invoke(needToEnd, needToEndState);
    }

    /// <summary>
    /// Ends the target's active non-passive AttackPropTime options, the same set GetAttackPropTime
    /// would count, and returns nothing.
    /// </summary>
    public static void SkillCancel(long sourceId, long targetId, ref RoomCache roomCache, System.Action<List<c_BattleFiredSpecialOption>, List<SpOptState>> callback)
    {
        options.Clear();
        options = roomCache.BattleFiredSpecialOption.FindAll(x => x.Effect.EffectFunc == SpOptEffectFunc.AttackPropTime && x.PlayerID == targetId && x.IsActive);

        needToEnd.Clear();
        needToEndState.Clear();

        for (int j = 0; j < options.Count; j++)
        {
            if (!options[j].IsPassive)
            {
                needToEnd.Add(options[j]);
                needToEndState.Add(SpOptState.End);
            }
        }

        callback.Invoke(needToEnd, needToEndState);
    }

    /// <summary>
    /// Zeroes the cached totals so that GetTotalRealDamage returns realdamage unchanged until the
    /// next Calculation; it recreates the cache if it was null.
    /// </summary>
    public static void InitCachedBuffValue()
    {
        if (spBuffValue == null)
            spBuffValue = new SpecialBuffValue();

        spBuffValue.buffPercentValue = 0;
        spBuffValue.buffIntegerValue = 0;
    }

    /// <summary>
    /// Applies the last cached totals to realdamage with integer math: realdamage 200, 15% and +7
    /// give 200 + 30 + 7 = 237. The totals come from whichever Calculation ran last, whatever skill
    /// that was.
    /// </summary>
    public static int GetTotalRealDamage(c_BattleFiredSkill firedskill)
    {
        int totalDamage = firedskill.realdamage;
        totalDamage += totalDamage * spBuffValue.buffPercentValue / 100;
        totalDamage += spBuffValue.buffIntegerValue;

        return totalDamage;
    }
}
