/*
 * Drives a raid bot in battle. Query helpers look up the bot's weapon, skill, status and ability
 * records in the inherited lists by AIPlayerId. Action methods send cast, fire, revival and item
 * commands through AISystemCEORef.AiEvtHander. OnBattleStart stores a monster's id as the target,
 * and each shot action goes ahead only while the battle is on, no cast critical section is open,
 * and that id is nonzero. RCastAndFire sends the cast and schedules a fire callback.
 * RActionForceFire can later rewrite the pending hit points and trigger those callbacks early.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class AIRaidBotBehaviour : AIBaseBehaviour
{
    /// <summary>
    /// RIsOnSkill reports busy until this time. RCastAndFire sets it to now plus pull and reload
    /// seconds, and RActionForceFire sets it to now plus delayTimeAfterCancelSkill.
    /// </summary>
    protected DateTime endRaidBotReloadTime;
    /// <summary>
    /// Cooldown end times indexed by skill slot id. With ten entries, a slot id of 10 or more
    /// throws in both RIsOnSlotSkillCoolTime and RCheckUseSkillArrow.
    /// </summary>
    protected DateTime[] endBotSkillCoolTime = new DateTime[10];

    public AIRaidBotBehaviour()
        : base()
    {
    }

    /// <summary>
    /// Stays 0 until OnBattleStart finds a monster, and the shot actions return false while it is
    /// 0.
    /// </summary>
    public long AIEnemyId { get; set; }

    public override void OnBattleStart()
    {
        // The loop never breaks, so when several players are monsters, the last one in the list
        // becomes the target.
        for (int i = 0; i < this.AiListBattlePlayer.Count; i++)
        {
            if (this.AiListBattlePlayer[i].isMonster)
            {
                this.AIEnemyId = this.AiListBattlePlayer[i].playerId;
            }
        }
    }
    public bool RIsRevivalPossible()
    {
        return CanRaidBotRevive;
    }

    public bool RIsWeakPointCreated()
    {
        return IsMonsterWeakPointCreated;
    }

    public bool RIsOnSlotSkillCoolTime(int slotId)
    {
        if (slotId >= endBotSkillCoolTime.Length)
        {
            throw new System.SystemException(string.Format("Slot id is out of index boundary: slotId={0}", slotId));
        }

        DateTime now = DateTime.Now;
        // Returns true (still cooling) unless now compares as Later than the slot's end time. A
        // slot never written holds default(DateTime), the earliest possible value.
        DateComparisonResult compRes = (DateComparisonResult)(now.CompareTo(endBotSkillCoolTime[slotId]));
        if (compRes == DateComparisonResult.Later)
        {
            return false;
        }
        return true;
    }

    private void RCheckUseSkillArrow(long sourceId, int skillId)
    {
        // A cooldown is recorded only when the source is a raid bot in the battle list; otherwise
        // the method does nothing.
        var agent = AiListBattlePlayer.FirstOrDefault(e => e.playerId == sourceId && e.IsRaidBot == true);
        if (agent == null)
        {
            return;
        }
        var item = AiListPlayerSkill.FirstOrDefault(x => x.playerId == sourceId && x.skillId == skillId);
        // The skill record stores milliseconds, so 2500 becomes 2.5 s added to the current time.
        float coolTime = item.coolTime / 1000f; // ms -> sec
        if (item.slotId >= endBotSkillCoolTime.Length)
        {
            throw new System.SystemException(string.Format("Slot id is out of index boundary: item.slotId={0}", item.slotId));
        }
        endBotSkillCoolTime[item.slotId] = DateTime.Now.AddSeconds(coolTime);
    }

    public bool RIsOnSkill()
    {
        DateTime now = DateTime.Now;
        // Uses the same comparison as the slot cooldown check, but against the reload end time.
        DateComparisonResult compRes = (DateComparisonResult)(now.CompareTo(endRaidBotReloadTime));
        if (compRes == DateComparisonResult.Later)
        {
            return false;
        }
        return true;
    }

    public int RGetCharacterWeaponType(int targetSlotIndex)
    {
        // Goes from slot to player through the multi-slot list, then returns that player's weapon
        // category.
        var multislot = AiListMultiSlot.FirstOrDefault(e => e.slotId == targetSlotIndex);
        var weapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == multislot.playerId);
        return (int)weapon.weaponCategory;
    }

    public int RGetSkillIdBySlotId(int slotIndex)
    {
        // Skill 20012 is skipped even when it sits in the slot; 0 means no other skill matched.
        var item = AiListPlayerSkill.FirstOrDefault(x => x.playerId == this.AIPlayerId && x.slotId == slotIndex && x.skillId != 20012);

        if (item != null)
        {
            return item.skillId;
        }
        return 0;
    }

    public SkillFunction RGetItemSkillFuncBySlot(int slotIndex)
    {
        var item = AiListPlayerSkill.FirstOrDefault(x => x.playerId == this.AIPlayerId && x.slotId == slotIndex);
        if (item != null)
        {
            // Maps the slot's skill id to its SkillFunction through the l_Skill.List data. An
            // empty slot yields NONE.
            var newSkillDatum = l_Skill.List.FirstOrDefault(x => x.Id == item.skillId);
            return newSkillDatum.SkillFunction;
        }

        return SkillFunction.NONE;
    }

    public int RGetWeaponType()
    {
        var weapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return (int)weapon.weaponCategory;
    }

    public int RGetReloadTimeMs()
    {
        var weapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return weapon.ReloadTime;
    }

    public int RGetPullingTimeMs()
    {
        var weapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return weapon.PullingTime;
    }

    public int RGetRapidTimeMs()
    {
        var weapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return weapon.RapidTime;
    }

    public int RGetVigor()
    {
        c_BattlePlayerStatus status = AiListPlayerStatus.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return status.shield;
    }

    public int RGetMaxVigor()
    {
        var ability = AiListPlayerAbility.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return ability.CalcShield;
    }

    /// <summary>
    /// The result is truncated toward zero, e.g. shield 30 of max 120 gives 25, and 119 of 120
    /// gives 99. A max of zero or less throws instead of dividing.
    /// </summary>
    public int RGetPerVigor()
    {
        int vigor = RGetVigor();
        int maxVigor = RGetMaxVigor();

        if (maxVigor <= 0)
        {
            throw new System.SystemException(string.Format("Exception: Bot shield ability is {0}", maxVigor));
        }

        return (int)((vigor / (float)maxVigor) * 100);
    }

    public int RGetHP()
    {
        c_BattlePlayerStatus status = AiListPlayerStatus.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return status.health;
    }

    public int RGetMaxHP()
    {
        var ability = AiListPlayerAbility.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return ability.CalcHealth;
    }

    /// <summary>
    /// Works the same way as the shield percentage, e.g. health 1 of 3 gives 33.
    /// </summary>
    public int RGetPerHP()
    {
        int hp = RGetHP();
        int maxHP = RGetMaxHP();

        if (maxHP <= 0)
        {
            throw new System.SystemException(string.Format("Exception: Bot shield ability is {0}", maxHP));
        }

        return (int)((hp / (float)maxHP) * 100);
    }

    public int RGetMaxMagazine()
    {
        var weapon = AiListPlayerWeapon.FirstOrDefault(x => x.playerId == this.AIPlayerId);
        return weapon.MaxMag;
    }

    public int RGetItemIdBySlot(int slotId)
    {
        var item = AiListPlayerSkill.FirstOrDefault(e => e.playerId == this.AIPlayerId && e.slotId == slotId);
        // An item still in a slot but with a count of 0 reports 0, the same as an empty slot.
        if (item != null && item.skillCount > 0)
        {
            return item.skillId;
        }
        return 0;
    }

    private bool RCastAndFire(long targetId, int skillid, 
        HitType hitType, HitPoint hitPoint, 
        float pullingSecToFire, float reloadTime)
    {
        // The shot actions refuse while this section is open, so no second shot can start until
        // the scheduled fire callback exits it.
        this.castingCS.EnterCastCriticalSection();
        // Reload is counted from the cast. A pull of 1.5 s plus a reload of 2 s keeps RIsOnSkill
        // true for 3.5 s.
        this.endRaidBotReloadTime = DateTime.Now.AddSeconds(pullingSecToFire + reloadTime);
        // Cast
        AISystemCEORef.AiEvtHander.CommandCastSkill(AIPlayerId, targetId, skillid, DateTime.Now, (int)pullingSecToFire);

        // A zero pull time becomes 0.5 s for the fire delay only. The cast command (which got the
        // pull time truncated to int) and the reload end already used the original value.
        if (pullingSecToFire == 0.0f)
        {
            pullingSecToFire = 0.5f;
        }

        // Fire
        long scheduleIndex = 0;
        // The lambda captures the scheduleIndex variable rather than its value, so it reads the id
        // that AddScheduler returns.
        scheduleIndex = this.AddScheduler(pullingSecToFire, () => {
            
            // An entry's hit point may have been rewritten by RActionForceFire; without an entry,
            // the hit point passed in is used.
            var scheduledInfo = listScheduledCastId.FirstOrDefault(x => x.schduleId == scheduleIndex);
            if (scheduledInfo != null)
            {
                hitPoint = scheduledInfo.hitPoint;
                hitType = HitPointHelper.ToHitType(hitPoint);
            }
            // The slot cooldown starts at fire time, not at cast time.
            this.RCheckUseSkillArrow(AIPlayerId, skillid);
            AISystemCEORef.AiEvtHander.CommandFireSkill(AIPlayerId, targetId, skillid, DateTime.Now, hitType, hitPoint, this.ArrowCount, false);
            // The fire command receives the arrow count before this decrement.
            this.DecArrowCount();
            castingCS.ExitCastCriticalSection();
            return;
        });

        // Registering the schedule lets RActionForceFire find it. In this class, entries leave the
        // list only through its Clear.
        listScheduledCastId.Add(new ScheduledCastInfo(scheduleIndex, hitPoint));
        return true;
    }

    public bool RActionNormalShot(int skillid, float pullingSecToFire, float reloadTime)
    {
        if (!CIsOnBattle())
        {
            return false;
        }

        if (castingCS.IsCastCriticalSection)
        {
            return false;
        }

        if (skillid == 0)
        {
            return false;
        }

        // Always shoots the monster recorded at battle start, never a chosen target.
        long target = AIEnemyId;
        if (target == 0)
        {
            return false;
        }
        return RCastAndFire(target, skillid, 
            HitType.Hit, HitPoint.Body,
            pullingSecToFire, reloadTime);
    }

    public bool RActionPartsShot(int skillid, HitPoint hitpoint, float pullingSecToFire, float reloadTime)
    {
        if (!CIsOnBattle())
        {
            return false;
        }

        if (castingCS.IsCastCriticalSection)
        {
            return false;
        }

        if (skillid == 0)
        {
            return false;
        }

        long target = AIEnemyId;
        if (target == 0)
        {
            return false;
        }

        // Uses the same hit-point-to-hit-type conversion that the fire callback applies to a
        // rewritten hit point.
        HitType hitType = HitPointHelper.ToHitType(hitpoint);
        return RCastAndFire(target, skillid, hitType, hitpoint, pullingSecToFire, reloadTime);
    }

    public bool RActionWeakPointShot(int skillid, float pullingSecToFire, float reloadTime)
    {
        if (!CIsOnBattle())
        {
            return false;
        }

        if (castingCS.IsCastCriticalSection)
        {
            return false;
        }

        if (skillid == 0)
        {
            return false;
        }

        long target = AIEnemyId;
        if (target == 0)
        {
            return false;
        }

        // Same guards as the other shots, with the hit type and point fixed to the weak point.
        return RCastAndFire(target, skillid, HitType.Weak, HitPoint.WeakPoint, pullingSecToFire, reloadTime);
    }

    public bool RActionSkillCancelPointShot(int skillid, float pullingSecToFire, float reloadTime)
    {
        if (!CIsOnBattle())
        {
            return false;
        }

        if (castingCS.IsCastCriticalSection)
        {
            return false;
        }

        if (skillid == 0)
        {
            return false;
        }

        long target = AIEnemyId;
        if (target == 0)
        {
            return false;
        }

        // Same guards as the other shots, with the hit type and point fixed to the skill cancel
        // point.
        return RCastAndFire(target, skillid, HitType.SkillCancel, HitPoint.SkillCancelPoint, pullingSecToFire, reloadTime);
    }

    public void RActionForceFire(float waitingSec, HitPoint newHitPoint)
    {
        // After waitingSec, every pending cast gets the new hit point before it is forced to fire,
        // since its fire callback reads the hit point from the list entry. The list is cleared
        // only after the loop, and reload then restarts from delayTimeAfterCancelSkill.
        this.AddScheduler(waitingSec, () =>
        {
            foreach (var item in listScheduledCastId)
            {
                item.hitPoint = newHitPoint;
                Singleton<TimeScheduler>.I.ForceFireAndRemoveSchedule((int)item.schduleId);
            }
            this.listScheduledCastId.Clear();
            this.endRaidBotReloadTime = DateTime.Now.AddSeconds(delayTimeAfterCancelSkill);
            return;
        });
    }

    public void RActionRevival(float waitingSec, int revivalType)
    {
        // Sends the revival after waitingSec without checking RIsRevivalPossible itself.
        this.AddScheduler(waitingSec, () =>
        {
            AISystemCEORef.AiEvtHander.CommandRaidBotRevival(AIPlayerId, revivalType);
            return;
        });
    }

    public void RActionUseItem(int itemId)
    {
        if (!CIsOnBattle())
        {
            return;
        }

        // Uses the first raid bot in the battle list rather than AIPlayerId, and passes that id as
        // both source and target.
        var raidbot = AiListBattlePlayer.FirstOrDefault(e => e.IsRaidBot == true);
        if (raidbot == null)
        {
            return;
        }
        var item = AiListPlayerSkill.FirstOrDefault(e => e.playerId == raidbot.playerId && e.skillId == itemId);
        if (item == null)
        {
            return;
        }

        // Items with no remaining count are ignored, so no command is sent.
        if (item.skillCount <= 0)
        {
            return;
        }

        AISystemCEORef.AiEvtHander.CommandUseItem(raidbot.playerId, raidbot.playerId, item.slotId, DateTime.Now);
    }
}
