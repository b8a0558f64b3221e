using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// This is highest your creative design as FPS Game
/// inherit and set your custom bot behaviour
/// You can only use decision making API to make your bot
/// </summary>
public class AIPvpBotBehavoiur : AIBaseBehaviour
{
    /// <summary>
    /// Skill cool time of each slot
    /// - Initialize array size by max slot
    /// - When compruted each channing time, reset
    /// </summary>
    protected DateTime[] endBotSkillCoolTime = new DateTime[10];
    /// <summary>
    /// Left at DateTime.MinValue until the first cast, so BIsOnSkill starts as false.
    /// </summary>
    protected DateTime endBotReloadTime;


    // copied methods from PvpRetunrType

    /// <summary>
    /// Skill cannot be used when in cooltme or reloading state
    /// - play cooltime after you used skill
    /// </summary>
    /// <param name="slotId"></param>
    /// <returns></returns>
    public bool BIsOnSlotSkillCoolTime(int slotId)
    {
        // Only the upper bound is checked. A negative slotId fails on the array access with
        // IndexOutOfRangeException instead.
        if (slotId >= endBotSkillCoolTime.Length)
        {
            throw new SystemException(
                 string.Format("Slot id is out of index boundary: slotId={0}", slotId.ToString())
             );
        }

        DateTime now = DateTime.Now;
        // An equal time counts as still cooling, so a skill is ready only once now is strictly
        // later. An unset slot holds DateTime.MinValue and is always ready.
        DateComparisonResult compResult = (DateComparisonResult)now.CompareTo(endBotSkillCoolTime[slotId]);
        if (DateComparisonResult.Later == compResult)
        {
            return false;
        }
        else // reloading
        {
            return true;
        }
    }

    /// <summary>
    /// Check if I'm on reload state
    /// - play cooltime after you used skill
    /// </summary>
    /// <returns></returns>
    public bool BIsOnSkill()
    {
        DateTime now = DateTime.Now;
        DateComparisonResult compResult = (DateComparisonResult)now.CompareTo(endBotReloadTime);
        if (DateComparisonResult.Later == compResult)
        {
            return false;
        }
        else // reloading
        {
            return true;
        }
    }

    /// <summary>
    /// Get Character Weapon Type
    /// </summary>
    public int BGetCharacterWeaponType(int playerid)
    {
        c_BattlePlayerWeapon charWeapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == playerid);

        return (int)charWeapon.weaponCategory;
    }

    /// <summary>
    /// Get Arrow skill by slot id
    /// </summary>
    /// <param name="slotIndex"></param>
    /// <returns></returns>
    public int BGetSkillIdBySlotId(int slotIndex)
    {
        c_BattlePlayerSkill chosenBattleSkill = AiListPlayerSkill.FirstOrDefault(x => x.playerId == AIPlayerId && x.slotId == slotIndex);
        if (chosenBattleSkill != null)
        {
            l_Skill chosenData = l_Skill.List.Find(x => x.Id == chosenBattleSkill.skillId);
            // A slot holding a non-arrow skill returns 0, the same result as an empty slot.
            if (1 == chosenData.IsArrow)
            {
                return chosenBattleSkill.skillId;
            }
        }

        return 0;
    }

    /// <summary>
    /// Get Item skill function type by slot
    /// </summary>
    /// <returns></returns>
    public SkillFunction BGetItemSkillFuncBySlot(int slotIndex)
    {
        c_BattlePlayerSkill chosenBattleSkill = AiListPlayerSkill.FirstOrDefault(x => x.playerId == AIPlayerId && x.slotId == slotIndex);
        if (chosenBattleSkill != null)
        {
            l_Skill chosenData = l_Skill.List.FirstOrDefault(x => x.Id == chosenBattleSkill.skillId);
            return chosenData.SkillFunction;
        }
        return SkillFunction.NONE;
    }

    /// <summary>
    /// Get Character Weapon Type
    /// </summary>
    public int BGetWeaponType()
    {
        c_BattlePlayerWeapon charWeapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == AIPlayerId);

        return (int)charWeapon.weaponCategory;
    }

    /// <summary>
    /// Get send reload time
    /// </summary>
    /// <returns></returns>
    public int BGetReloadTimeMs()
    {
        c_BattlePlayerWeapon charWeapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == AIPlayerId);
        return charWeapon.ReloadTime;
    }

    /// <summary>
    /// Get send pulling time
    /// </summary>
    /// <returns></returns>
    public int BGetPullingTimeMs()
    {
        c_BattlePlayerWeapon charWeapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == AIPlayerId);
        return charWeapon.PullingTime;
    }
    
    public int BGetRapidTimeMs()
    {
        c_BattlePlayerWeapon charWeapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == AIPlayerId);
        return charWeapon.RapidTime;
    }

    /// <summary>
    /// Get current vigor(Shield)
    /// Trying to return vigor gragh ratio
    /// </summary>
    /// <returns>vigor</returns>
    public int BGetVigor()
    {
        c_BattlePlayerStatus charStatus = AiListPlayerStatus.FirstOrDefault(x => x.playerId == AIPlayerId);
        return charStatus.shield;
    }

    /// <summary>
    /// Get max vigor
    /// </summary>
    /// <returns>vigor</returns>
    public int BGetMaxVigor()
    {
        c_BattlePlayerAbility charAbilty = AiListPlayerAbility.FirstOrDefault(x => x.playerId == AIPlayerId);
        return charAbilty.CalcShield;
    }

    /// <summary>
    /// Get my Vigor
    /// </summary>
    /// <returns></returns>
    public int BGetPerVigor()
    {
        int vigor = BGetVigor();
        int maxVigor = BGetMaxVigor();
        if (maxVigor <= 0)
        {
            throw new SystemException(
                    string.Format("Exception: Bot shield ability is {0}", maxVigor)
                );
        }

        // The percentage is truncated, not rounded. For example, 37 shield of 120 gives 30.83,
        // which becomes 30. It exceeds 100 if shield is above the computed maximum.
        return (int)(vigor / (float)maxVigor * 100f);
    }


    /// <summary>
    /// Get current hp(hit point)
    /// </summary>
    /// <returns></returns>
    public int BGetHP()
    {
        c_BattlePlayerStatus charStatus = AiListPlayerStatus.FirstOrDefault(x => x.playerId == AIPlayerId);
        return charStatus.health;
    }

    /// <summary>
    /// Get max hp(hit point)
    /// </summary>
    /// <returns></returns>
    public int BGetMaxHP()
    {
        c_BattlePlayerAbility charAbilty = AiListPlayerAbility.FirstOrDefault(x => x.playerId == AIPlayerId);
        return charAbilty.CalcHealth;
    }

    /// <summary>
    /// Get my HP
    /// </summary>
    /// <returns></returns>
    public int BGetPerHP()
    {
        int hp = BGetHP();
        int maxhp = BGetMaxHP();
        if (maxhp <= 0)
        {
            throw new SystemException(
                    string.Format("Exception: Bot shield ability is {0}", maxhp)
                );
        }

        // The same truncation applies here. For example, 199 of 200 health gives 99.
        return (int)(hp / (float)maxhp * 100f);
    }

    /// <summary>
    /// Get max magazine
    /// </summary>
    /// <returns></returns>
    public int BGetMaxMagazine()
    {
        c_BattlePlayerWeapon charWeapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == AIPlayerId);
        return charWeapon.MaxMag;
    }

    /// <summary>
    /// Get Item Id
    /// </summary>
    /// <returns></returns>
    public int BGetItemIdBySlot(int slotId)
    {
        // Check Item first
        c_BattlePlayerSkill chosenBattleSkill = AiListPlayerSkill.FirstOrDefault(e => e.playerId == AIPlayerId && e.slotId == slotId);
        if (chosenBattleSkill != null && chosenBattleSkill.skillCount > 0)
        {
            // Check Arrow
            l_Skill chosenData = l_Skill.List.Find(x => x.Id == chosenBattleSkill.skillId);
            // This is the opposite of BGetSkillIdBySlotId. Arrows, empty slots and spent items all
            // return 0, so 0 always means there is nothing to use.
            if (1 == chosenData.IsArrow)
            {
                return 0;
            }
            return chosenBattleSkill.skillId;
        }
        return 0;
    }

    public int BGetTotalAccuracyPer()
    {
        // Accuracy is read for the current aggro target, not for the bot. It is 0 when the target
        // has no accuracy entry.
        long targetId = (long)this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        vv_Accuracy chosen = AiListPlayerAccuracy.FirstOrDefault(e => e.PlayerId == targetId);
        if (chosen != null)
        {
            return chosen.TotalPer;
        }
        return 0;
    }

    public int BGetHeadShotAccuracyPer()
    {
        long targetId = (long)this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        vv_Accuracy chosen = AiListPlayerAccuracy.FirstOrDefault(e => e.PlayerId == targetId);
        if (chosen != null)
        {
            return chosen.HeadShotPer;
        }
        return 0;
    }

    public int BGetBodyShotAccuracyPer()
    {
        long targetId = (long)this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        vv_Accuracy chosen = AiListPlayerAccuracy.FirstOrDefault(e => e.PlayerId == targetId);
        if (chosen != null)
        {
            return chosen.BodyShotPer;
        }
        return 0;
    }

    public int BGetHorseHeadShotAccuracyPer()
    {
        long targetId = (long)this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        vv_Accuracy chosen = AiListPlayerAccuracy.FirstOrDefault(e => e.PlayerId == targetId);
        if (chosen != null)
        {
            return chosen.HorseHeadShotPer;
        }
        return 0;
    }

    public int BGetHorseBodyShotAccuracyPer()
    {
        long targetId = (long)this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        vv_Accuracy chosen = AiListPlayerAccuracy.FirstOrDefault(e => e.PlayerId == targetId);
        if (chosen != null)
        {
            return chosen.HorseBodyShotPer;
        }
        return 0;
    }

    public int BGetWeakPointShotAccuracyPer()
    {
        long targetId = (long)this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        vv_Accuracy chosen = AiListPlayerAccuracy.FirstOrDefault(e => e.PlayerId == targetId);
        if (chosen != null)
        {
            return chosen.WeakPointShotPer;
        }
        return 0;
    }


    // copied add scheduler call from command service
    private void BCheckUseSkillArrow(long sourceId, int skillId)
    {
        // Cooldowns are tracked only when the source is a PvP bot. For any other player this
        // returns without touching the slots.
        c_BattlePlayer chosenBot = AiListBattlePlayer.FirstOrDefault(e => e.playerId == sourceId && e.IsPvpBot == true);
        if (chosenBot == null)
        {
            return;
        }

        // Add Cooltime schedule
        var battleSkill = AiListPlayerSkill.FirstOrDefault(x => x.playerId == sourceId && x.skillId == skillId);
        // Cooldown is held in milliseconds. For example, 1500 becomes 1.5 seconds.
        float coolTimeSec = battleSkill.coolTime / 1000.0f;

        if (battleSkill.slotId >= endBotSkillCoolTime.Length)
        {
            throw new SystemException(
                 string.Format("Slot id is out of index boundary: item.slotId={0}", battleSkill.slotId.ToString())
             );
        }

        // The cooldown is stored under the slot of the first entry matching this skill id, so the
        // same skill in two slots cools only the first slot.
        endBotSkillCoolTime[battleSkill.slotId] = DateTime.Now.AddSeconds(coolTimeSec);
    }



    private bool BCastAndFire(long targetId, int skillid, HitType hitType, HitPoint hitPoint, float pullingSecToFire, float reloadTime)
    {
        // Critical section
        this.castingCS.EnterCastCriticalSection();
        // On Skill cooltime - for bot handle 
        this.endBotReloadTime = DateTime.Now.AddSeconds(pullingSecToFire + reloadTime);

        // Cast local
        this.AISystemCEORef.AiEvtHander.CommandCastSkill(this.AIPlayerId, targetId, skillid, DateTime.Now, (int)pullingSecToFire);

        // 최소 여유시간
        if (pullingSecToFire == 0)
        {
            // A zero pulling time would fire in the same moment as the cast, so the scheduled fire
            // waits at least half a second.
            pullingSecToFire = 0.5f;
        }

        //Cast 후 대기시간 만큼 스케쥴링
        long scheduleIndex = 0;
        // The callback reads scheduleIndex when it runs, not when it is created, so it sees the
        // schedule id assigned here. It uses that id to find its own entry in listScheduledCastId.
        scheduleIndex = this.AddScheduler(pullingSecToFire, () =>
        {
            ScheduledCastInfo foundInfo = listScheduledCastId.FirstOrDefault(x => x.schduleId == scheduleIndex);
            if (foundInfo != null)
            {
                // BActionForceFire may overwrite the stored hitPoint before this runs. The stored
                // value then replaces the one passed in, and hitType is derived again from it.
                hitPoint = foundInfo.hitPoint;
                hitType = HitPointHelper.ToHitType(hitPoint);
            }

            BCheckUseSkillArrow(AIPlayerId, skillid);

            this.AISystemCEORef.AiEvtHander.CommandFireSkill(this.AIPlayerId, targetId, skillid, DateTime.Now, hitType, hitPoint, this.ArrowCount, false);
            // The fire command carries ArrowCount as it was before this decrement.
            DecArrowCount();

            // The critical section entered in BCastAndFire is left only here, after the fire
            // command is sent. Until then, every BAction*Shot call returns false.
            this.castingCS.ExitCastCriticalSection();
        });

        // This entry is registered after AddScheduler returns, so BActionForceFire can find and
        // retarget this pending shot.
        listScheduledCastId.Add(new ScheduledCastInfo(scheduleIndex, hitPoint));
        return true;
    }

    /// <summary>
    /// 아군 Id는 본체 Mgr안에 있음
    /// </summary>
    /// <param name="hitpoint"></param>
    public bool BActionNormalShot(int skillid, HitPoint hitpoint, float pullingSecToFire, float reloadTime)
    {
        // Cancel if not on battle
        if (false == this.CIsOnBattle())
        { 
            return false;
        }

        // Cancel: castcritical section
        if (true == castingCS.IsCastCriticalSection)
        {
            // Don't ask
            return false;
        }

        // Cancel if not equipped item
        if (0 == skillid)
        {
            return false;
        }

        // Cancel: TargetAggroUser is none
        long targetId = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if (0 == targetId)
        {
            // Don't ask
            return false;
        }

        HitType hitType = HitType.None;
        // A head hit knocks, a horse head hit knocks the horse, and any other point, including
        // None, counts as a plain hit.
        if (HitPoint.Head == hitpoint)
        {
            hitType = HitType.Knock;
        }
        else if (HitPoint.HorseHead == hitpoint)
        {
            hitType = HitType.HorseKnock;
        }
        else
        {
            hitType = HitType.Hit;
        }

        return BCastAndFire(targetId, skillid, hitType, hitpoint, pullingSecToFire, reloadTime);
    }

    /// <summary>
    /// 아군 Id는 본체 Mgr안에 있음
    /// </summary>
    public bool BActionWeakPointShot(int skillid, float pullingSecToFire, float reloadTime)
    {
        // Cancel if not on battle
        if (false == this.CIsOnBattle())
        {
            return false;
        }

        // Cancel: castcritical section
        if (true == castingCS.IsCastCriticalSection)
        {
            // Don't ask
            return false;
        }

        // Cancel if not equipped item
        if (0 == skillid)
        {
            return false;
        }

        // Cancel: TargetAggroUser is none
        long targetId = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if (0 == targetId)
        {
            // Don't ask
            return false;
        }

        // A weak point shot always uses the PvP weak type and point, whatever the pulling and
        // reload values are.
        return BCastAndFire(targetId, skillid, HitType.PvpWeak, HitPoint.PvpWeak, pullingSecToFire, reloadTime);
    }

    /// <summary>
    /// 아군 Id는 본체 Mgr안에 있음
    /// </summary>
    public bool BActionMissShot(int skillid, float pullingSecToFire, float reloadTime)
    {
        // Cancel if not on battle
        if (false == this.CIsOnBattle())
        {
            return false;
        }

        // Cancel: castcritical section
        if (true == castingCS.IsCastCriticalSection)
        {
            // Don't ask
            return false;
        }

        // Cancel if not equipped item
        if (0 == skillid)
        {
            return false;
        }

        // Cancel: TargetAggroUser is none
        long targetId = this.AISystemCEORef.AggroSystemCtrl.TargetAggroUserId;
        if (0 == targetId)
        {
            // Don't ask
            return false;
        }

        // A miss sends HitType.None and HitPoint.None, but it still goes through the full cast,
        // cooldown and arrow decrement.
        return BCastAndFire(targetId, skillid, HitType.None, HitPoint.None, pullingSecToFire, reloadTime);
    }

    public void BActionUseItem(int itemId)
    {
        if (false == this.CIsOnBattle())
        {
            return;
        }

        // Sanity check: Search my(bot) player id
        c_BattlePlayer bot = AiListBattlePlayer.FirstOrDefault(e => e.playerId == AIPlayerId && e.IsPvpBot == true);
        if (bot == null)
        {
            // Don't ask
            return;
        }

        // Sanity check: Search item
        c_BattlePlayerSkill chosenBattleSkill = AiListPlayerSkill.FirstOrDefault(e => e.playerId == bot.playerId && e.skillId == itemId);
        if (chosenBattleSkill == null)
        {
            // Don't ask
            return;
        }

        // Sanity check: Item count
        if (chosenBattleSkill.skillCount <= 0)
        {
            // Don't ask
            return;
        }

        // Action: use item
        this.AISystemCEORef.AiEvtHander.CommandUseItem(bot.playerId, bot.playerId, chosenBattleSkill.slotId, DateTime.Now);
    }

    public void BActionForceFire(float waitingSec, HitPoint newHitPoint)
    {
        this.AddScheduler(waitingSec, () =>
        {
            foreach(ScheduledCastInfo scheduleCastInfo in listScheduledCastId)
            {
                scheduleCastInfo.hitPoint = newHitPoint;
                // Each pending shot is fired now with the new hit point, instead of waiting for
                // its own timer.
                Singleton<TimeScheduler>.I.ForceFireAndRemoveSchedule((int)scheduleCastInfo.schduleId);
            }
            // Once the forced schedules have fired, the list is emptied, so a later force touches
            // only casts made after this one.
            listScheduledCastId.Clear();
            // This replaces the reload window set by BCastAndFire. The bot is busy for
            // delayTimeAfterCancelSkill counted from the forced fire.
            this.endBotReloadTime = DateTime.Now.AddSeconds(delayTimeAfterCancelSkill);
        });
    }
}
