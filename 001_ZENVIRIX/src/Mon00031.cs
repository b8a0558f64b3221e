/*
 * Attacks with skill 1, targeted by aggro, on each RunLoop tick that is not blocked by a running
 * skill or animation, choosing between a hit and a miss version from a random roll. At low health
 * the hit threshold rises. The timer and event callbacks are all empty, so RunLoop is the only
 * behaviour.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Mon00031 : AIMonsterBehavoiur {

    /// <summary>
    /// A roll of 85 or less hits while per-HP is above LastResistance.
    /// </summary>
    int NormalAccuracy = 85;
    /// <summary>
    /// Hit threshold once per-HP is at or below LastResistance; for example, a roll of 88 misses
    /// above 20 but hits at 20 or below.
    /// </summary>
    int RevisedAccuracy = 90;
    /// <summary>
    /// Compared with MGetPerHP using &lt;=, so a per-HP of exactly 20 already uses RevisedAccuracy.
    /// </summary>
    int LastResistance = 20;

    public override void OnBattleStart() {
        CSetRunLoopByTime(1f);
    }

    public override void OnBattleEnd() {
    }

    protected override void RunLoop() {
        // Skips the tick while a skill or animation is running, so a new cast starts only when
        // neither is active.
        if (MIsOnSkill() || MIsOnAnimation()) {
            return;
        }

        if (MGetPerHP() <= LastResistance)
        {
            int roll = CRandom100();
            if (RevisedAccuracy >= roll)
            {
                // Both outcomes cast the same skill 1 with casting time plus 3 as the post-cast
                // delay; only the hit version passes a HitPoint.
                MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3f, HitPoint.Body);
            }
            else {
                MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3f);
            }
        }
        else {
            int roll = CRandom100();
            if (NormalAccuracy >= roll)
            {
                MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3f, HitPoint.Body);
            }
            else {
                MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3f);
            }
        }
    }

    protected override void CallbackTimer(int idx) {
        switch (idx) {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
        }
    }

    public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, DateTime useTime) {
    }

    public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId) {
    }

    public override void CallbackCharacterDie(long sourceId) {
    }

    public override void CallbackMonsterDie(long monsterIndex) {
    }

    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status) {
    }

    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status) {
    }

    public override void CallbackWeakPointHit(long sourceId, int weakIndex) {
    }

    public override void CallbackSkillCancel(long sourceId, long skillIndex) {
    }

    public override void CallbackSkillCancelHit(long sourceId, long skillIndex) {
    }

    public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint) {
    }

    public override void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex) {
    }

    public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList) {
    }

    public override void CallbackPlayerRevival(long sourceId) {
    }

    public override void CallbackPlayerAllDead() {
    }
}
