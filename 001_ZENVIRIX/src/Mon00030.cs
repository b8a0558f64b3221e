/*
 * Drives a two-phase monster's battle AI through a periodic RunLoop and through timer and event
 * callbacks. OnBattleStart queues the defensive buff ids 31035–31039 twice and starts timer 0,
 * which applies them one at a time. Parts-destroy events remove them one by one, and once
 * MGetPartsCount reports zero, all five are removed at once and phase 2 begins. RunLoop applies
 * the one-time phase 2 changes, refills the skill queue for the current phase and casts its head.
 * SkillCancelCheck links Attack, timer 1 and the skill-cancel callback, and a revival re-applies
 * the phase 2 buff on slots 1–4.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Mon00030 : AIMonsterBehavoiur {

    // 스킬캔슬 시 CastingTime 추가 부여
    int SkillCancelCount = 0;
    /// <summary>
    /// Set when skill 1, 2 or 3 starts, together with buff 31032. A cancel clears it and removes
    /// 31032; otherwise timer 1 clears it at the end of the cast and adds one to SkillCancelCount,
    /// and a count of 2 turns the next Attack into skill 4.
    /// </summary>
    bool SkillCancelCheck = false;

    /// <summary>
    /// True during a skill 3 cast, while buff 31042 is on slots 1–4; timer 2 or a cancel clears it.
    /// </summary>
    bool DotSkillCastingCheck = false;

    /// <summary>
    /// Apply queue popped by timer 0; the separate removing list below is popped by parts-destroy
    /// events while parts remain.
    /// </summary>
    List<int> BossDefensiveBuffList = new List<int>();
    int FirstDefensiveBuffId = 31035;
    int LastDefensiveBuffId = 31039;

    List<int> BossDefensiveBuffRemovingList = new List<int>();

    /// <summary>
    /// Index 0 is the current phase. RunLoop and CallbackPlayerRevival both read PhaseList[0], so
    /// OnBattleStart must fill it.
    /// </summary>
    List<int> PhaseList = new List<int>();

    List<int> Skill = new List<int>();

    /// <summary>
    /// Post-cast delay added to the casting time of normal casts: 10 in phase 1 and 7 from phase 2
    /// on, so a 3 second cast goes from 13 to 10.
    /// </summary>
    float SkillCoolTime = 10f;

    /// <summary>
    /// Raised by CallbackPartsDestroy and consumed once by RunLoop; while it is still true,
    /// CallbackPlayerRevival does not touch 31041.
    /// </summary>
    bool PhaseStart2 = false;

    bool onBattleStarted = false;

    public override void OnBattleStart() {

        // Both lists are filled before timer 0 is armed, because its first callback, at 50, reads
        // the apply queue.
        BossStackDefensiveRemovingBuff();
        BossStackDefensiveBuff();

        CActionTimer(0, 50);


        CSetRunLoopByTime(1f);

        CSetDelayTimeAfterCancelSkill(10f);

        MActionAngryAnimation(3f);

        MActionSpeech(35);


        PhaseList.Add(1);
        PhaseList.Add(2);
    }

    public override void OnBattleEnd() {
    }


    // 보스 비슷한 효과 방어 버프
    void BossStackDefensiveBuff()
    {
        for (int i = FirstDefensiveBuffId; i <= LastDefensiveBuffId; i++)
        {
            BossDefensiveBuffList.Add(i);
        }
    }

    void BossStackDefensiveRemovingBuff()
    {
        for (int i = FirstDefensiveBuffId; i <= LastDefensiveBuffId; i++)
        {
            BossDefensiveBuffRemovingList.Add(i);
        }
    }

    /// <summary>
    /// Applies the head of the queue, drops it and re-arms timer 0 at 50. The five ids therefore go
    /// on in quick succession: 50, 100, 150, 200 and 250, if each delay counts from when it is
    /// armed.
    /// </summary>
    void BossGetDefensiveBuff()
    {
        MActionGiveBuff(BossDefensiveBuffList[0]);
        BossDefensiveBuffList.RemoveAt(0);
        CActionTimer(0, 50);
    }

    void SkillStack(int Phase)
    {
        // Refills only an empty queue: phase 1 gives 2, 1, 3 and phase 2 gives 2, 4, 3. Clearing
        // Skill on the phase change makes the next refill use phase 2.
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
        // plus 7 as the delay, and reset the count. Skill[0] is not popped on that path, so the
        // queued skill is tried again next time.
        switch (Skill[0])
        {
            case 1:
                if (SkillCancelCount == 2) {
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4) + 7f, HitPoint.Body);
                    SkillCancelCount = 0;
                    MActionRemoveBuffById(31032);
                    MActionRemoveBuffById(31032);
                } else {
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0]) + SkillCoolTime, HitPoint.Body);
                    MActionGiveBuff(31032);
                    SkillCancelCheck = true;
                    // Timer 1 runs for the cast length scaled by 1000; for example, a casting time
                    // of 2 gives 2000.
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
                    if (CRandom100() < 50) { MActionSpeech(37); }
                    MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0]) + SkillCoolTime, HitPoint.Body);
                    DotSkillCastingCheck = true;
                    // Skill 3 puts 31042 on slots 1–4 and arms timer 2 for the cast length, so a
                    // cancel before then can take the buff back.
                    MActionCharacterGiveBuffBySlotId(31042, 1);
                    MActionCharacterGiveBuffBySlotId(31042, 2);
                    MActionCharacterGiveBuffBySlotId(31042, 3);
                    MActionCharacterGiveBuffBySlotId(31042, 4);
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
                    // Skill 4 sets neither flag, so it never counts toward SkillCancelCount.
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

        if (PhaseList[0] == 2 && PhaseStart2)
        {
            // Speech 36 plays on a roll above 50, otherwise speech 39.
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

            // 31041 goes on slots 1–4; CallbackPlayerRevival later restores it on any slot that
            // has lost it.
            MActionCharacterGiveBuffBySlotId(31041, 1);
            MActionCharacterGiveBuffBySlotId(31041, 2);
            MActionCharacterGiveBuffBySlotId(31041, 3);
            MActionCharacterGiveBuffBySlotId(31041, 4);


            PhaseStart2 = false;
        }

        // Reads the current phase, so an empty queue is refilled before Attack reads Skill[0].
        SkillStack(PhaseList[0]);

        Attack();
    }

    protected override void CallbackTimer(int idx) {
        switch (idx) {
            case 0:
                // Applies the next id while any remain; an empty queue ends the chain because
                // nothing re-arms timer 0.
                if (BossDefensiveBuffList.Count == 0)
                {
                    break;
                }
                else
                    BossGetDefensiveBuff();
                break;
            case 1:
                // The cast ended without a cancel clearing the flag, so it counts toward the skill
                // 4 substitution.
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
        // Sets speed to 100; phase 2 had set it to 150.
        MActionSpeed(100);
    }

    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status) {
        // With no parts left, every id from 31035 to 31039 is removed whatever the removing list
        // still holds. Phase 2 then starts: PhaseList[0] becomes 2 and Skill is cleared for a
        // phase 2 refill.
        if(MGetPartsCount() == 0)
        {
            for (int i = FirstDefensiveBuffId; i <= LastDefensiveBuffId; i++)
            {
                MActionRemoveBuffById(i);
            }

            PhaseList.RemoveAt(0);
            Skill.Clear();
            PhaseStart2 = true;
        }
        else {
            // While parts remain, each destroy removes one id in ascending order. For example, if
            // the count reaches 0 on the third destroy, the first two remove 31035 and 31036 and
            // the third removes all five.
            if(BossDefensiveBuffRemovingList.Count > 0)
            {
                MActionRemoveBuffById(BossDefensiveBuffRemovingList[0]);
                BossDefensiveBuffRemovingList.RemoveAt(0);
            }
        }
    }

    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status) {
    }

    public override void CallbackWeakPointHit(long sourceId, int weakIndex) {
    }

    public override void CallbackSkillCancel(long sourceId, long skillIndex) {
        // Removes 31032 only while a skill 1–3 cast is pending; once timer 1 has fired, the cast
        // stays counted.
        if (SkillCancelCheck)
        {
            MActionRemoveBuffById(31032);
            SkillCancelCheck = false;
        }

        // Takes 31042 back from each of slots 1–4 that still has it.
        if (DotSkillCastingCheck)
        {
            if(MCheckCharacterBuff(31042, 1))
            {
                MActionCharacterRemoveBuffBySlotId(31042, 1);
            }
            if (MCheckCharacterBuff(31042, 2))
            {
                MActionCharacterRemoveBuffBySlotId(31042, 2);
            }
            if (MCheckCharacterBuff(31042, 3))
            {
                MActionCharacterRemoveBuffBySlotId(31042, 3);
            }
            if (MCheckCharacterBuff(31042, 4))
            {
                MActionCharacterRemoveBuffBySlotId(31042, 4);
            }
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
        // Acts only after phase 2's changes have been applied. Each of slots 1–4 that is missing
        // 31041 gets it again, so a revived character is not left without it.
        if (PhaseList[0] == 2 && !PhaseStart2)
        {
            if (!MCheckCharacterBuff(31041, 1))
            {
                MActionCharacterGiveBuffBySlotId(31041, 1);
            }
            if (!MCheckCharacterBuff(31041, 2))
            {
                MActionCharacterGiveBuffBySlotId(31041, 2);
            }
            if (!MCheckCharacterBuff(31041, 3))
            {
                MActionCharacterGiveBuffBySlotId(31041, 3);
            }
            if (!MCheckCharacterBuff(31041, 4))
            {
                MActionCharacterGiveBuffBySlotId(31041, 4);
            }
        }
    }

    public override void CallbackPlayerAllDead() {
    }
}
