/*
 * Drives a four-phase boss fight from a one-second RunLoop. Each tick waits while the monster is
 * animating or casting. It then either repeats the finishing skill, or advances the phase, refills
 * the skill queue and casts the queue's head. A 40-second timer (id 0) only raises PhaseSwitch,
 * and the next free tick's PhaseChange consumes it, speeds the monster up, shortens SkillCoolTime
 * and arms a 2-second timer (id 1) that buffs the monster and character slots 1 to 4. Phase keeps
 * the current phase at index 0, and CallbackPlayerRevival reads it to reapply the damage buff.
 */
using UnityEngine;
using System.Collections.Generic;
public class MonHeroic00001 : AIMonsterBehavoiur
{
    /// 4페이즈 스위치
    bool PhaseSwitch = false;
    /// 마무리스킬 스위치
    bool LastSkill = false;
    ///스킬 스텍을 쌓기위한 리스트
    List<int> Skill = new List<int>();
    /// 페이즈 카운터
    List<int> Phase = new List<int>();
    /// 공격 기본 쿨타임 10초
    float SkillCoolTime = 10;
    int BossbuffLastSkill = 31049;
    int BossbuffDefenceUp = 31050;
    int BossbuffDmgUp = 31051;
    /// 초기 설정
    public override void OnBattleStart()
    {
        CSetRunLoopByTime(1f);
        CSetDelayTimeAfterCancelSkill(6f);
        MActionAngryAnimation(3.5f);
		// Starts the first 40-second phase timer; CallbackTimer case 0 restarts it only while more
		// phases remain.
		CActionTimer(0, 40000);
		// Must be filled here before PhaseChange or CallbackPlayerRevival read Phase[0].
		Phase.Add(0);
		Phase.Add(1);
		Phase.Add(2);
		Phase.Add(3);
        MActionGiveBuff(BossbuffDefenceUp);
        
    }
    /// 전투 종료시
    public override void OnBattleEnd()
    {
    }

    /// 기본 스킬 스텍 2,1,2,4를 쌓는 함수
    void SkillStack()
    {
        // Refills only when empty, so a partly used rotation is finished before it starts over.
        if(Skill.Count>0)
        {
            return;
        }
        Skill.Add(2);
        Skill.Add(1);
        Skill.Add(2);
        Skill.Add(4);
    }

    /// 리스트에 쌓인 순서에 따라 몬스터가 스킬 시전
    /// 기본 스킬을 계속 반복
    void Attack()
    {
        if(MIsOnAnimation()||MIsOnSkill())
        {
            return;
        }
        // Case 2 chooses its target at random, either the slot from MGetSlotId_LowestDam or the
        // aggro target; the other cases hit all targets.
        switch(Skill[0])
        {
            case 1:
                // For example, a 2-second cast in phase 1 gives 2 + 9 = 11 as the last argument.
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+SkillCoolTime);
                break;
            case 2:
                int ran = CRandom(1,2);
                if (ran==1)
                {
                    MActionSkillToUser(MGetSkillIdByIndex1to4(Skill[0]),MGetSlotId_LowestDam(), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+SkillCoolTime);
                }
                else
                {
                    MActionSkillByAggro(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+SkillCoolTime);
                }

                break;
            case 3:
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+SkillCoolTime);
                break;
            case 4:
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Skill[0]), MGetCastingTime(Skill[0]), MGetCastingTime(Skill[0])+SkillCoolTime);
                break;
        }
        // The head is removed only after a cast, so a tick that returned early above keeps the
        // same entry for the next try.
        Skill.RemoveAt(0);
    }
	void PhaseChange()
    {
        if(!PhaseSwitch)
        {
            return;
        }
        // Drops the finished phase so index 0 holds the new one; the Count>1 check in
        // CallbackTimer keeps at least one entry left.
        Phase.RemoveAt(0);
        PhaseSwitch =false;
        // Two seconds later, CallbackTimer case 1 gives the phase buffs.
        CActionTimer(1,2000);
        if(Phase[0]==1)
        {
            MActionSpeed(110);
            MActionChangeSkyBox(2);
            MActionAngryAnimation(4.05f);
            // 10 * 0.9 = 9 seconds.
            SkillCoolTime = SkillCoolTime*0.9f;
        }
        else if(Phase[0]==2)
        {
            MActionSpeed(120);
            MActionChangeSkyBox(3);
            MActionAngryAnimation(3.6f);
            // Reset to 11 before scaling so the result does not build on phase 1's value: 11 * 0.8
            // = 8.8.
            SkillCoolTime = 11;
            SkillCoolTime = SkillCoolTime*0.8f;
        }
        else if(Phase[0]==3)
        {
            MActionSpeed(135);
            MActionChangeSkyBox(4);
            MActionAngryAnimation(3.15f);
            // 11 * 0.7 = 7.7.
            SkillCoolTime = 11;
            SkillCoolTime = SkillCoolTime*0.7f;
        }
    }

    /// 1초마다 도는 러닝함수
	protected override void RunLoop()
    {
        if(MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        // Finishing mode replaces the rotation: each free tick recasts skill index 3 on all
        // targets, speaks, and gives BossbuffLastSkill to slots 1 to 4.
        if(LastSkill)
        {
            MActionSkillTargetAll(MGetSkillIdByIndex1to4(3), MGetCastingTime(3), MGetCastingTime(3)+SkillCoolTime);
            MActionSpeech(2);
            MActionCharacterGiveBuffBySlotId(BossbuffLastSkill, 1);
            MActionCharacterGiveBuffBySlotId(BossbuffLastSkill, 2);
            MActionCharacterGiveBuffBySlotId(BossbuffLastSkill, 3);
            MActionCharacterGiveBuffBySlotId(BossbuffLastSkill, 4);
            return;
        }
        // The tick that drops below 20 percent still runs the normal steps below, and finishing
        // mode starts on the next free tick.
        if(MGetPerHP()<20)
        {
            MActionChangeSkyBox(4);
            MActionSpeech(6);
            MActionAngryAnimation(3.5f);
            LastSkill = true;
        }
        // A phase change comes first so this tick's cast already uses the new SkillCoolTime, then
        // the refill, then the cast.
        PhaseChange();
        SkillStack();
        Attack();
	}
    /// CActionTimer를 사용시 실행되는 함수
	protected override void CallbackTimer(int idx)
	{
		switch (idx) 
		{
            case 0:
                // When only the last phase remains, the timer is not restarted and phase changes
                // stop.
                if(Phase.Count>1)
                {
                    PhaseSwitch =true;
                    CActionTimer(0,40000);
                }
			   break;
            case 1:
                MActionSpeech(5);
                MActionGiveBuff(31012);
                // 31051 is the same id as BossbuffDmgUp, given once to each slot on every phase
                // change.
                MActionCharacterGiveBuffBySlotId(31051, 1);
                MActionCharacterGiveBuffBySlotId(31051, 2);
                MActionCharacterGiveBuffBySlotId(31051, 3);
                MActionCharacterGiveBuffBySlotId(31051, 4);
                break;
		}
	}

    /// 캐릭터 아이템사용시 발동 콜백
    public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, System.DateTime useTime)
    {

    }

    /// 캐릭터 스킬 사용시 발동 콜백
    public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId)
    {

    }

    /// 캐릭터 죽었을 경우 발동 콜백
    public override void CallbackCharacterDie(long sourceId)
    {

    }

    /// 몬스터 죽었을 경우 발동 콜백
    public override void CallbackMonsterDie(long monsterIndex)
    {

    }

    /// 부위파괴 되었을 경우 발동 콜백
    public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)
    {
        // The starting defence buff is removed only when MGetPartsCount reports no parts left.
        if(MGetPartsCount()==0)
        {
            MActionRemoveBuffById(BossbuffDefenceUp);
            MActionSpeech(1);
        }
    }

    /// 부위 타격했을때 발동 콜백
    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)
    {
        
    }

    /// 몬스터 WeakIndex 타격했을때 발동 콜백
    public override void CallbackWeakPointHit(long sourceId, int weakIndex)
    {
        
    }

    /// 몬스터가 스킬시전 중 스킬캔슬 타격에 의해 중지되었을 경우 콜백
    public override void CallbackSkillCancel(long sourceId, long skillIndex)
    {

    }

    /// 스킬캔슬 타격에 의해 스킬시전이 중지되지 않았을 경우 콜백
    public override void CallbackSkillCancelHit(long sourceId, long skillIndex)
    {
    }

    /// 일반공격 타격당했을 경우 발동 콜백
    public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint)
    {
    }

    /// 몬스터의 skillcancelpoint 몇번콜백이 disapper되었는지 확인하는 콜백
    public override void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex)
    {
    }

    /// ChangeMultiSlot 이벤트가 발생했을 때 발생하는 콜백
    public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
    {
        
    }

    /// 캐릭터가 부활시 발생하는 콜백
    public override void CallbackPlayerRevival(long sourceId)
    {
        // Phase 0 grants nothing; in phase n, every slot from 1 to 4 that lacks BossbuffDmgUp is
        // given it n times, for example three grants in phase 3, and slots that still hold it are
        // skipped.
        if(Phase[0]>0)
        {
            for(int idx =1; idx<5; idx++)
            {
                if(!MCheckCharacterBuff(BossbuffDmgUp, idx))
                {
                    for(int count=Phase[0];count >0;count--)
                    {
                        MActionCharacterGiveBuffBySlotId(BossbuffDmgUp,idx);
                    }
                }
            }
        }
    }
	
    public override void CallbackPlayerAllDead()
    {
        
    }
}
