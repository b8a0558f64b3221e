/*
 * Casts skills targeted by aggro from a four-entry queue, refilling the queue whenever it is empty
 * and casting its head on each RunLoop tick, with the RunLoop interval set to 0.5f. Once per-HP is
 * 25 or lower, each tick first requests skill 4 before going through the queue. All callbacks are
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

/*
        ● 공용 몬스터 33_리니어 캐논
        ● 공격패턴 : 1번 > 2 or 3 > 1~3 > 2 or 3(랜덤) 순.
        1.체력 25퍼이하	몰살패턴		4번스킬 사용
*/

public class Mon00033 : AIMonsterBehavoiur {

    /// <summary>
    /// Queue of skill indices; Attack casts index 0 and then removes it.
    /// </summary>
    List<int> SkillSlot = new List<int>();

    public override void OnBattleStart() {
        CSetRunLoopByTime(0.5f);
        CSetDelayTimeAfterCancelSkill(7f);
    }

    public override void OnBattleEnd() {
    }

    void SkillStack()
    {
        if (SkillSlot.Count != 0)
        {
            return;
        }

        // Only the first entry is fixed; the other three are drawn again on each refill, so the
        // order changes from round to round.
        SkillSlot.Add(1);
        SkillSlot.Add(CRandom(2, 3));
        SkillSlot.Add(CRandom(1, 3));
        SkillSlot.Add(CRandom(2, 3));
    }

    void Attack()
    {
        if (MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        // Post-cast delay is casting time plus 9; the slot is removed right after the cast call.
        MActionSkillByAggro(MGetSkillIdByIndex1to4(SkillSlot[0]), MGetCastingTime(SkillSlot[0]), MGetCastingTime(SkillSlot[0]) + 9f, HitPoint.Body);
        SkillSlot.RemoveAt(0);
    }

    void WipeOutAttack()
    {
        // No flag guards this check, so while per-HP stays at or below 25, skill 4 is requested on
        // every tick that passes RunLoop's guard, with casting time plus 4 as the delay.
        if (MGetPerHP() <= 25)
        {
            MActionSkillByAggro(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4) + 4f, HitPoint.Body);
        }
    }

    protected override void RunLoop() {
        if (MIsOnAnimation() || MIsOnSkill()) {
            return;
        }

        // SkillStack must run before Attack so that SkillSlot[0] exists; whether a queued skill
        // also starts after WipeOutAttack depends on Attack's own animation and skill check.
        WipeOutAttack();
        SkillStack();
        Attack();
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

    public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, System.DateTime useTime) {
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
