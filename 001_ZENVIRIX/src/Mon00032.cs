/*
 * Casts skill 1, targeted by aggro, on each RunLoop tick that is not blocked by a running skill or
 * animation, picking a hit or miss version from a random roll. At low health the hit threshold
 * rises. Every timer and event callback is empty, so all behaviour comes from RunLoop.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Mon00032 : AIMonsterBehavoiur {

    /// <summary>
    /// Hit threshold while per-HP is above LastResistance: a roll of 85 or less hits.
    /// </summary>
    int NormalAccuracy = 85;
    /// <summary>
    /// Used once per-HP is at or below LastResistance; for example, a roll of 87 misses at 50
    /// per-HP but hits at 15.
    /// </summary>
    int RevisedAccuracy = 90;
    /// <summary>
    /// The check uses &lt;=, so a per-HP of exactly 20 switches to RevisedAccuracy.
    /// </summary>
    int LastResistance = 20;

    public override void OnBattleStart() {
        CSetRunLoopByTime(1f);
    }

    public override void OnBattleEnd() {
    }

    protected override void RunLoop() {
        // Skips the tick while a skill or animation is active, so a new cast starts only when
        // neither is running.
        if (MIsOnSkill() || MIsOnAnimation()) {
            return;
        }

        if (MGetPerHP() <= LastResistance)
        {
            int roll = CRandom100();
            if (RevisedAccuracy >= roll)
            {
                // Hit and miss versions share skill 1 and a delay of casting time plus 3; only the
                // hit version passes a HitPoint.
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
