/*
 * Runs a boss with the same buff-stacking cycle and four-skill rotation as the boss before it,
 * with these differences: buffs and debuffs go to character slots 1 through 4 rather than the
 * single target; skill 1 is aimed at one random slot; the stop lasts 10000 before stacking
 * resumes; and a cancel clears its flag once the debuff is given. Timers 0 and 1 run the buff
 * cycle, 2 and 3 clear the casting flags, 4 plays speech 31, and 5 removes the debuffs.
 * CallbackPartsDestroy converts the current stacks into player buffs.
 */
using System.Collections.Generic;

public class Mon00025: AIMonsterBehavoiur
{
    /// <summary>
    /// Consumed from the front by BossGetBuff and refilled only once empty with no stack left.
    /// </summary>
    List<int> BossDefensiveBuffList = new List<int>(); //각종 방어력 증가 버프 받는곳
    int FirstDefensiveBuffId = 31019; //각종 방어력 증가버프 첫번째 id
    int LastDefensiveBuffId = 31023; //각종 방어력 증가버프 마지막 id
    /// <summary>
    /// Ranges from 0 to 5. It is read by BossRemoveBuff and PlayerGetBuff before
    /// CallbackPartsDestroy zeroes it.
    /// </summary>
    int BossBuffTotalStacked; //보스몬스터 버프 스택
    List<int> PlayerDmgUpBuffList = new List<int>(); //몬스터 버프 해제시 플레이어 공격력 상승 얼마나 주는가
    int FirstPlayerDmgUpBuffId = 31024; //플레이어 공격력 상승 버프 첫번째 id
    int LastPlayerDmgUpBuffId = 31028; //플레이어 공격력 상승 버프 마지막 id
    /// <summary>
    /// Set by CallbackPartsDestroy and cleared by timer 1.
    /// </summary>
    bool BossBuffStop; //보스몬스터의 버프가 깍였을때 버프중지
    /// <summary>
    /// Set when skill 1 is cast. It is cleared by timer 2 or by CallbackSkillCancel after that
    /// method gives the debuff.
    /// </summary>
    bool SkillCastingCheck1; 
    bool SkillCastingCheck2;
    int Sequence = 1;
    bool FirstWipeOutSkill = true;
    bool SecondWipeOutSkill = true;
    /// <summary>
    /// Skill indexes cast front first, refilled by SkillStack as 1, 3, 2, 4.
    /// </summary>
    List<int> Skill = new List<int>();

    public override void OnBattleStart()
    {
        CSetRunLoopByTime(1);
        MActionAngryAnimation(4.0f);
        CSetDelayTimeAfterCancelSkill(12);
        // Timer 0 begins stacking after 4000; timer 4 plays speech 31 after 1000.
        CActionTimer(0, 4000);
        CActionTimer(4, 1000);
        // The payout list must be filled before the first part destruction, because PlayerGetBuff
        // reads its index 0.
        PlayerBuffRestack();
    }

    public override void OnBattleEnd()
    {
    }
    void BossDefensiveBuffRestack() //버프 스텍쌓을 리스트를 초기화해준다
    {
        // Refills only when the list is empty and nothing is stacked, so ids are never added
        // twice.
        if(BossDefensiveBuffList.Count == 0 && BossBuffTotalStacked == 0)
        {
            for(int i = FirstDefensiveBuffId; i <= LastDefensiveBuffId; i++)
            {
                BossDefensiveBuffList.Add(i);
            }
        }
    }

    void BossGetBuff() //보스몬스터에게 방어력 증가버프를 준다.
    {
        // Gives the next buff and waits 15000 before the following one. Once the list is empty or
        // the stack reaches five, it polls every 5000 instead.
        if(BossDefensiveBuffList.Count != 0 && BossBuffTotalStacked != 5)
        {
            MActionGiveBuff(BossDefensiveBuffList[0]);
            BossDefensiveBuffList.RemoveAt(0);
            BossBuffTotalStacked ++;
            CActionTimer(0, 15000);
        }
        else
        {
            CActionTimer(0, 5000);
        }
    }
    void BossRemoveBuff() //보스몬스터 걸려있는 버프를 날린다.
    {
        if(BossBuffTotalStacked == 5 )
        {
            // After five stacks the list is empty, so the whole range 31023 down to 31019 is
            // removed by id.
            for(int i = LastDefensiveBuffId; i >= FirstDefensiveBuffId; i --)
            {
                MActionRemoveBuffById(i);
            }
        } 
        else
        {
            for(int i = BossBuffTotalStacked; i > 0; i --)
            {
                // Applied ids sit just below the first remaining id. With two stacks the list
                // starts at 31021, so i = 2, 1 removes 31019 and 31020.
                MActionRemoveBuffById(BossDefensiveBuffList[0] - i);
            }
        }
    }

    void PlayerBuffRestack() //플레이어에게 공격력 증가 버프를 주기전 리스트부터 초기화해준다.
    {
        for(int i = FirstPlayerDmgUpBuffId; i <= LastPlayerDmgUpBuffId; i ++)
        {
            PlayerDmgUpBuffList.Add(i);
        }
    }
    void PlayerGetBuff()
    {
        for(int i=BossBuffTotalStacked; i >0; i -- ) //보스 버프 스텍개수만큼 보스에게 해제되는 버프에 증가해서 버프를 준다.
        {
            // Each stack gives the same id to slots 1 to 4 before moving to the next id. Two
            // stacks give 31024 and then 31025 to all four slots.
            MActionCharacterGiveBuffBySlotId(PlayerDmgUpBuffList[0],1);
            MActionCharacterGiveBuffBySlotId(PlayerDmgUpBuffList[0],2);
            MActionCharacterGiveBuffBySlotId(PlayerDmgUpBuffList[0],3);
            MActionCharacterGiveBuffBySlotId(PlayerDmgUpBuffList[0],4);
            PlayerDmgUpBuffList.RemoveAt(0);
        }
        // Resets the list to 31024..31028 so the next payout starts from the first id again.
        PlayerDmgUpBuffList.Clear();
        PlayerBuffRestack();
    }
    void SkillStack ()
    {
        // A non-empty queue is left alone, so the four-skill cycle is never reshuffled partway
        // through.
        if(Skill.Count != 0)
        {
            return;
        }
        Skill.Add(1);
        Skill.Add(3);
        Skill.Add(2);
        Skill.Add(4);
    }
    
    void Attack()
    {
        if(MIsOnAnimation()|| MIsOnSkill())
        {
            return;
        }
        // Skill[0] is present because RunLoop calls SkillStack just before this.
        switch (Skill[0])
        {
            case 1:
            SkillCastingCheck1 = true;
            // Aims skill 1 at one slot from MGetRandomSlotId. Timer 2 then clears the casting flag
            // after the cast time times 1000.
            MActionSkillToUser(MGetSkillIdByIndex1to4(Skill[0]), MGetRandomSlotId(), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+12 , HitPoint.Body); // 단일 강 달성 레이저
            CActionTimer(2, MGetCastingTime(Skill[0])*1000);
                break;

            case 2:
            SkillCastingCheck2 = true;
            MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+12 , HitPoint.Body);  //방어력무시 낙하
            // Timer 3 clears SkillCastingCheck2 after the cast time times 1000. A cancel after
            // that gives no debuff.
            CActionTimer(3, MGetCastingTime(Skill[0])*1000);
                break;

            case 3:
            MActionSpeech(32);
            MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+12 , HitPoint.Body);  //범위 데미지 스킬
                break;

            case 4:
            MActionSpeech(33);
            MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+12 , HitPoint.Body);  //폭발
            // Timer 5 runs 8000 later and lifts any 31029 or 31030 debuff from slots 1 to 4.
            CActionTimer(5, 8000);
                break;
        }
            // Removing the cast entry moves the next skill to the front for the following tick.
            Skill.RemoveAt(0);
    }

    protected override void RunLoop()
    {
        if(MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        SkillStack();
        Attack();
    }

    protected override void CallbackTimer(int idx)
    {
        switch (idx)
        {
            case 0:
            // While the stop is set, no buff is given; timer 1 resumes the cycle after 10000.
            if(!BossBuffStop)
            {
             BossDefensiveBuffRestack();
             BossGetBuff();
            } 
            else
            {
                 CActionTimer(1 , 10000);
            }
            break;

            case 1:
            BossBuffStop = false;
            // Restarts timer 0 after 5000, by which time the list is empty and the stack zero, so
            // it refills first.
            CActionTimer(0, 5000);
            break;

            case 2:
            SkillCastingCheck1 = false;
            break;

            case 3:
            SkillCastingCheck2 = false;
            break;

            case 4:
            MActionSpeech(31);
            break;

            case 5:
            // Each debuff id is checked once, then removed from all four slots.
            if(MCheckTargetBuff(31029) == true) //디버프 6초간 무기사용 중지 캔슬
            {
              MActionCharacterRemoveBuffBySlotId(31029,1);
              MActionCharacterRemoveBuffBySlotId(31029,2);
              MActionCharacterRemoveBuffBySlotId(31029,3);
              MActionCharacterRemoveBuffBySlotId(31029,4);
            }
            if(MCheckTargetBuff(31030) == true)
            {
              MActionCharacterRemoveBuffBySlotId(31030,1);
              MActionCharacterRemoveBuffBySlotId(31030,2);
              MActionCharacterRemoveBuffBySlotId(31030,3);
              MActionCharacterRemoveBuffBySlotId(31030,4);
            }
                break;
        }
    }
    
    public override void CallbackUseItem (long sourceId, long targetId, int slotId, int itemId,  System.DateTime useTime)  {

    }

    public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId) {
    }

    public override void CallbackCharacterDie(long sourceId) {
    }

    public override void CallbackMonsterDie(long monsterIndex) {
    }

    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status) {
        // With no stacks there is nothing to strip or pay out, so the event is ignored.
        if (BossBuffTotalStacked != 0)
        {
          MActionSpeech(34);
          // Both calls read the list and the stack count, so they run before the reset on the
          // following lines.
          BossRemoveBuff();
          PlayerGetBuff();
          BossDefensiveBuffList.Clear();
          BossBuffTotalStacked = 0;
          // Pauses stacking until timer 1 clears it.
          BossBuffStop = true;
        }
        else
        {
            return;
        }
    }

    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status) {
    }

    public override void CallbackWeakPointHit(long sourceId, int weakIndex) {
    }

    public override void CallbackSkillCancel(long sourceId, long skillIndex) {
        // Attack has already removed the cast entry, so Skill[0] here holds the entry that follows
        // the cast skill in the queue.
        if(SkillCastingCheck1 && (Skill[0] != 1))
        {
        MActionCharacterGiveBuffBySlotId(31029,1);//모든무기 6초간 사용불가
        MActionCharacterGiveBuffBySlotId(31029,2);
        MActionCharacterGiveBuffBySlotId(31029,3);
        MActionCharacterGiveBuffBySlotId(31029,4);
        // Clearing the flag here means a later cancel during the same cast does not give the
        // debuff again.
        SkillCastingCheck1 = false;
        }
        else if(SkillCastingCheck2 && (Skill[0] != 2))
        {
        MActionCharacterGiveBuffBySlotId(31030,1);//여러마리 6초간 사용불가
        MActionCharacterGiveBuffBySlotId(31030,2);
        MActionCharacterGiveBuffBySlotId(31030,3);
        MActionCharacterGiveBuffBySlotId(31030,4);
        SkillCastingCheck2 = false;
        }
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
