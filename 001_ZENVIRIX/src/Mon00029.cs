/*
 * Drives a two-phase monster's battle AI through a periodic RunLoop and through timer and event
 * callbacks. OnBattleStart queues the defensive buff ids 31035–31039 twice and starts timer 0,
 * which applies them one at a time. Each parts-destroy event removes one id, and removing the last
 * one moves the phase list on to phase 2. RunLoop applies the one-time phase 2 changes, refills
 * the skill queue for the current phase and lets Attack cast the head of that queue. Timer 1 and
 * the skill-cancel callback both act on the shared SkillCancelCheck flag, and two uncancelled
 * casts make the next attack skill 4.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Mon00029 : AIMonsterBehavoiur {

    // 스킬캔슬 시 CastingTime 추가 부여
    int SkillCancelCount = 0;
    /// <summary>
    /// Set when skill 1, 2 or 3 starts, together with buff 31032. A cancel clears it and removes
    /// 31032; otherwise timer 1 clears it at the end of the cast and adds one to SkillCancelCount.
    /// After two such uncancelled casts the count is 2, and the next Attack casts skill 4 instead.
    /// </summary>
    bool SkillCancelCheck = false;

    /// <summary>
    /// True only while skill 3 is casting; timer 2 clears it at the end of the cast, or a cancel
    /// clears it and also removes 31040.
    /// </summary>
    bool DotSkillCastingCheck = false;

    /// <summary>
    /// Apply queue holding the five ids 31035 to 31039, popped by timer 0; the removing list below
    /// holds the same ids and is popped by parts-destroy events.
    /// </summary>
    List<int> BossDefensiveBuffList = new List<int>();
    int FirstDefensiveBuffId = 31035;
    int LastDefensiveBuffId = 31039;

    List<int> BossDefensiveBuffRemovingList = new List<int>();

    /// <summary>
    /// Index 0 is the current phase; RunLoop reads PhaseList[0] on every tick, so OnBattleStart
    /// must fill it.
    /// </summary>
    List<int> PhaseList = new List<int>();

    List<int> Skill = new List<int>();

    /// <summary>
    /// Added to the casting time to give the post-cast delay of normal casts. Phase 2 lowers it
    /// from 10 to 7, so a 2 second cast goes from 12 to 9.
    /// </summary>
    float SkillCoolTime = 10f;

    bool PhaseStart2 = false;

    public override void OnBattleStart() {

        CSetRunLoopByTime(1f);

        CSetDelayTimeAfterCancelSkill(10f);

        MActionAngryAnimation(3f);

        MActionSpeech(35);

        BossStackDefensiveRemovingBuff();
        BossStackDefensiveBuff();

        CActionTimer(0, 700);


        PhaseList.Add(1);
        PhaseList.Add(2);
    }

    public override void OnBattleEnd() {
    }

    // 보스 비슷한 효과 방어 버프
    void BossStackDefensiveBuff()
    {
        for (int i = FirstDefensiveBuffId; i <= LastDefensiveBuffId; i++) {
            BossDefensiveBuffList.Add(i);
        }
    }

    void BossStackDefensiveRemovingBuff()
    {
        for (int i = FirstDefensiveBuffId; i <= LastDefensiveBuffId; i++) {
            BossDefensiveBuffRemovingList.Add(i);
        }
    }

    /// <summary>
    /// Applies the head of the queue, drops it and re-arms timer 0 at 300. With the first timer at
    /// 700, the five ids go on at 700, 1000, 1300, 1600 and 1900, if each delay counts from when it
    /// is armed.
    /// </summary>
    void BossGetDefensiveBuff()
    {
        MActionGiveBuff(BossDefensiveBuffList[0]);
        BossDefensiveBuffList.RemoveAt(0);
        CActionTimer(0, 300);
    }

    void SkillStack(int Phase)
    {
        // Refills only an empty queue: phase 1 gives 2, 1, 3 and phase 2 gives 2, 4, 3.
        if (Skill.Count == 0)
        {
            switch (Phase)
            {
                case 1:
                    Skill.Add(2);
                    Skill.Add(1);
                    Skill.Add(3);
                    break;
                case 2:
                    Skill.Add(2);
                    Skill.Add(4);
                    Skill.Add(3);
                    break;
            }
        }
    }

    void Attack()
    {
        if (MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }

        // In every case, two uncancelled casts turn this attack into skill 4, with casting time
        // plus 7 as the delay. Skill[0] is not popped on that path, so the queued skill is tried
        // again next time.
        switch (Skill[0])
        {
            case 1:
                if(SkillCancelCount == 2) {
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4) + 7f, HitPoint.Body);
                    SkillCancelCount = 0;
                    MActionRemoveBuffById(31032);
                    MActionRemoveBuffById(31032);
                } else {
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0]) + SkillCoolTime, HitPoint.Body);
                    MActionGiveBuff(31032);
                    SkillCancelCheck = true;
                    // Timer 1 runs for the cast length scaled by 1000; for example, a casting time
                    // of 1.5 gives 1500.
                    CActionTimer(1, MGetCastingTime(Skill[0]) * 1000);
                    Skill.RemoveAt(0);
                }
                break;
            case 2:
                if (SkillCancelCount == 2) {
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4) + 7f, HitPoint.Body);
                    SkillCancelCount = 0;
                    MActionRemoveBuffById(31032);
                    MActionRemoveBuffById(31032);
                } else {
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0]) + SkillCoolTime, HitPoint.Body);
                    MActionGiveBuff(31032);
                    SkillCancelCheck = true;
                    CActionTimer(1, MGetCastingTime(Skill[0]) * 1000);
                    Skill.RemoveAt(0);
                }
                break;
            case 3:
                if (SkillCancelCount == 2) {
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4) + 7f, HitPoint.Body);
                    SkillCancelCount = 0;
                    MActionRemoveBuffById(31032);
                    MActionRemoveBuffById(31032);
                } else {
                    if (CRandom100() < 50){ MActionSpeech(37); }
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0]) + SkillCoolTime, HitPoint.Body);
                    DotSkillCastingCheck = true;
                    // Skill 3 also puts 31040 on the target and arms timer 2 for the same length,
                    // so a cancel before then can take the buff back.
                    MActionTargetCharacterGiveBuff(31040);
                    CActionTimer(2, MGetCastingTime(Skill[0]) * 1000);
                    MActionGiveBuff(31032);
                    SkillCancelCheck = true;
                    CActionTimer(1, MGetCastingTime(Skill[0]) * 1000);
                    Skill.RemoveAt(0);
                }
                break;
            case 4:
                if (SkillCancelCount == 2) {
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4) + 7f, HitPoint.Body);
                    SkillCancelCount = 0;
                    MActionRemoveBuffById(31032);
                    MActionRemoveBuffById(31032);
                } else {
                    if (CRandom100() < 50) { MActionSpeech(38); }
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0]) + SkillCoolTime, HitPoint.Body);
                    Skill.RemoveAt(0);
                }
                break;
        }
    }

    protected override void RunLoop() {
        if (MIsOnAnimation() || MIsOnSkill()) {
            return;
        }

        // Runs once: CallbackPartsDestroy sets the flag after dropping phase 1, and the flag is
        // cleared at the end of this block.
        if (PhaseList[0] == 2 && PhaseStart2)
        {
            if (CRandom100() > 50)
            {
                MActionSpeech(36);
            }
            else {
                MActionSpeech(39);
            }
            MActionGiveBuff(31033);
            MActionChangeSkyBox(4);
            MActionAngryAnimation(4f);

            MActionSpeed(150);
            SkillCoolTime = 7f;

            MActionCharacterGiveBuffBySlotId(31041, 1);

            PhaseStart2 = false;
        }

        SkillStack(PhaseList[0]);

        Attack();
    }

    protected override void CallbackTimer(int idx) {
        switch (idx) {
            // Applies the next id while any remain; an empty queue ends the chain because nothing
            // re-arms timer 0.
            case 0:
                if (BossDefensiveBuffList.Count == 0)
                {
                    break;
                }
                else
                    BossGetDefensiveBuff();
                break;
            case 1:
                if (SkillCancelCheck)
                {
                    SkillCancelCount++;
                    SkillCancelCheck = false;
                }
                break;
            case 2:
                DotSkillCastingCheck = false;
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
        MActionSpeed(100);
    }

    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status) {
        // Each destroyed part removes the next id in ascending order. The fifth also drops phase 1
        // and clears Skill, so the queue refills with the phase 2 order. Destroys after that do
        // nothing.
        if(BossDefensiveBuffRemovingList.Count != 0)
        {
            MActionRemoveBuffById(BossDefensiveBuffRemovingList[0]);
            BossDefensiveBuffRemovingList.RemoveAt(0);
            if(BossDefensiveBuffRemovingList.Count == 0)
            {
                PhaseList.RemoveAt(0);
                Skill.Clear();
                PhaseStart2 = true;
            }
        }
    }

    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status) {
    }

    public override void CallbackWeakPointHit(long sourceId, int weakIndex) {
    }

    public override void CallbackSkillCancel(long sourceId, long skillIndex) {
        // Removes 31032 only while a skill 1–3 cast is pending, so a cancel that comes after timer
        // 1 has fired leaves the cast counted.
        if (SkillCancelCheck)
        {
            MActionRemoveBuffById(31032);
            SkillCancelCheck = false;
        }
        if (DotSkillCastingCheck && MCheckTargetBuff(31040))
        {
            MActionCharacterRemoveBuffBySlotId(31040, 1);
            DotSkillCastingCheck = false;
        }

    }

    public override void CallbackSkillCancelHit(long sourceId, long skillIndex) {
    }

    public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint) {
    }

    public override void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex) {
    }

    public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
    {
    }

    public override void CallbackPlayerRevival(long sourceId) {
    }

    public override void CallbackPlayerAllDead() {
    }
}
