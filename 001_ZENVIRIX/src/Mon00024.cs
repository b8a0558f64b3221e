/*
 * Runs a boss that casts a fixed cycle of four skills while stacking up to five defensive buffs on
 * itself, and that turns those stacks into player damage buffs when a breakable part is destroyed.
 * RunLoop refills and consumes the Skill queue. CallbackTimer handles the timers started with
 * CActionTimer: indexes 0 and 1 drive the buff cycle, 2 and 3 clear the casting flags, 4 plays an
 * opening line, and 5 lifts the cancel debuffs. CallbackPartsDestroy strips the stacks, pays them
 * out to the player and pauses stacking until timer 1 resumes it.
 */
using System.Collections.Generic;

public class Mon00024: AIMonsterBehavoiur
{
    /// <summary>
    /// BossGetBuff takes ids from the front of this list. It is refilled only when it is empty and
    /// no stack remains.
    /// </summary>
    List<int> BossDefensiveBuffList = new List<int>(); //각종 방어력 증가 버프 받는곳
    int FirstDefensiveBuffId = 31019; //각종 방어력 증가버프 첫번째 id
    int LastDefensiveBuffId = 31023; //각종 방어력 증가버프 마지막 id
    /// <summary>
    /// Counts buffs applied since the last part destruction, from 0 to 5. BossRemoveBuff and
    /// PlayerGetBuff both read it, so it may be reset only after they run.
    /// </summary>
    int BossBuffTotalStacked; //보스몬스터 버프 스택
    /// <summary>
    /// Filled at battle start and refilled after each payout, so index 0 is 31024 whenever a payout
    /// begins.
    /// </summary>
    List<int> PlayerDmgUpBuffList = new List<int>(); //몬스터 버프 해제시 플레이어 공격력 상승 얼마나 주는가
    int FirstPlayerDmgUpBuffId = 31024; //플레이어 공격력 상승 버프 첫번째 id
    int LastPlayerDmgUpBuffId = 31028; //플레이어 공격력 상승 버프 마지막 id
    bool BossBuffStop; //보스몬스터의 버프가 깍였을때 버프중지
    /// <summary>
    /// Set when skill 1 is cast and cleared by timer 2. CallbackSkillCancel reads it to pick the
    /// debuff.
    /// </summary>
    bool SkillCastingCheck1; 
    /// <summary>
    /// Same role as SkillCastingCheck1, for skill 2 and timer 3.
    /// </summary>
    bool SkillCastingCheck2;
    int Sequence = 1;
    bool FirstWipeOutSkill = true;
    bool SecondWipeOutSkill = true;
    /// <summary>
    /// Queue of skill indexes, cast front first; SkillStack fills it as 1, 3, 2, 4.
    /// </summary>
    List<int> Skill = new List<int>();

    public override void OnBattleStart()
    {
        CSetRunLoopByTime(1);
        CSetDelayTimeAfterCancelSkill(12);    
        MActionAngryAnimation(3.0f);
        // Timer 0 begins the defensive buff cycle after 4000; timer 4 only plays speech 31.
        CActionTimer(0, 4000);
        CActionTimer(4, 1000);
        // PlayerGetBuff reads index 0 of this list, so it has to be filled before any part can be
        // destroyed.
        PlayerBuffRestack();
    }

    public override void OnBattleEnd()
    {
    }
    void BossDefensiveBuffRestack() //버프 스텍쌓을 리스트를 초기화해준다
    {
        // Refills only when the list is empty and nothing is stacked, so a partly used list keeps
        // its remaining ids and none are added twice.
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
        // Applies the next buff and re-arms timer 0 for 15000. When the list is used up or five
        // are stacked, it only polls again after 5000.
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
    void BossRemoveBuff() //보스몬스터에게 걸려있는 버프를 없애준다.
    {
        // With five stacks the list is empty, so the ids are walked directly from 31023 down to
        // 31019.
        if(BossBuffTotalStacked == 5 )
        {
            for(int i = LastDefensiveBuffId; i >= FirstDefensiveBuffId; i --)
            {
                MActionRemoveBuffById(i);
            }
        } 
        else
        {
            // Otherwise the applied ids lie just below the first remaining id. With three stacks
            // the list starts at 31022, so i = 3, 2, 1 removes 31019, 31020 and 31021.
            for(int i = BossBuffTotalStacked; i > 0; i --)
            {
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
        for(int i=BossBuffTotalStacked; i >0; i -- ) //보스 버프 스텍개수만큼 보스에게 해제되는 버프에 증가해서 플레이어에게 버프를 준다.
        {
            // Each stack consumes the next id, so three stacks give 31024, 31025 and 31026 to the
            // current target.
            MActionTargetCharacterGiveBuff(PlayerDmgUpBuffList[0]);
            PlayerDmgUpBuffList.RemoveAt(0);
        }
        // Clearing and then refilling resets the list to 31024..31028, however many ids were
        // consumed.
        PlayerDmgUpBuffList.Clear();
        PlayerBuffRestack();
    }

    void SkillStack ()
    {
        // Only an empty queue is refilled, so a cycle of four finishes before the next one starts.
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
         // Skill[0] exists here because RunLoop calls SkillStack first.
         switch (Skill[0])
        {
            case 1:
            SkillCastingCheck1 = true;
            // Timer 2 fires after the cast time times 1000 and clears SkillCastingCheck1. A cancel
            // after that point gives no debuff.
            MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+10 , HitPoint.Body); //강달성 빔 방어력 무시 전체
            CActionTimer(2, MGetCastingTime(Skill[0])*1000);
                break;

            case 2:
            SkillCastingCheck2 = true;
            MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+10 , HitPoint.Body);  //고폭탄 낙하 방어력 무시 전체
            CActionTimer(3, MGetCastingTime(Skill[0])*1000);
                break;

            case 3:
            MActionSpeech(32);
            MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+10 , HitPoint.Body); //범위 데미지 스킬
                break;

            case 4:
            MActionSpeech(33);
            MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+10 , HitPoint.Body); //폭발
            // Timer 5 fires 8000 later and removes 31029 and 31030 from slot 1 if the target still
            // has them.
            CActionTimer(5, 8000);
                break;
        }
            // Drops the cast entry so the next tick takes the following skill.
            Skill.RemoveAt(0);
    }

    protected override void RunLoop()
    {
        if(MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        // SkillStack runs before Attack so the queue is never empty when Attack reads it.
        SkillStack();
        Attack();
    }

    protected override void CallbackTimer(int idx)
    {
        switch (idx)
        {
            case 0:
            // BossBuffStop is set by CallbackPartsDestroy. While it is set, no buff is given and
            // timer 1 takes over after 15000.
            if(!BossBuffStop)
            {
             BossDefensiveBuffRestack();
             BossGetBuff();
            } 
            else
            {
                 CActionTimer(1 , 15000);
            }
            break;

            case 1:
            // Clears the stop and restarts timer 0 after 5000. The list is empty and the stack is
            // zero at this point, so the next tick refills the list.
            BossBuffStop = false;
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
            if(MCheckTargetBuff(31029) == true) //디버프 6초간 무기사용 중지 캔슬
            {
              MActionCharacterRemoveBuffBySlotId(31029,1);
            }
            if(MCheckTargetBuff(31030) == true)
            {
              MActionCharacterRemoveBuffBySlotId(31030,1);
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
        // Acts only when at least one stack exists, so a second destruction before restacking does
        // nothing.
        if (BossBuffTotalStacked != 0)
        {
          MActionSpeech(34);
          // BossRemoveBuff and PlayerGetBuff read the list and the stack count, so they must run
          // before both are reset below.
          BossRemoveBuff();
          PlayerGetBuff();
          BossDefensiveBuffList.Clear();
          BossBuffTotalStacked = 0;
          // Timer 0 sees this flag on its next tick and passes control to timer 1.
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
        // A cancel while skill 1 is casting gives 31029 to slot 1; one during skill 2 gives 31030.
        // The flags are cleared only by timers 2 and 3.
        if(SkillCastingCheck1)
        {
        MActionCharacterGiveBuffBySlotId(31029,1);//모든무기 6초간 사용불가
        }
        else if(SkillCastingCheck2)
        {
        MActionCharacterGiveBuffBySlotId(31030,1);//여러마리 6초간 사용불가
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
