/*
 * Runs a scripted boss rotation from a one-second RunLoop that refills the Action queue when it is
 * empty and executes its head once the monster is free. Action 5 starts a 1.5-second timer that
 * sets Angry and gives AngryBuff. Destroying a part while Angry clears the queue and sets
 * SwitchCase7, so entry 7 at the front of the rebuilt queue removes the buff, resets skybox and
 * speed, and stuns the monster. Otherwise entry 7 does nothing and the long run of alternating
 * attacks and stuns goes on.
 */
using UnityEngine;
using System.Collections.Generic;
public class MonHeroic00002 : AIMonsterBehavoiur
{
    /// <summary>
    /// True from timer 0 until a part is destroyed; only CallbackPartsDestroy reads it.
    /// </summary>
    bool Angry = false;
    /// <summary>
    /// Arms the recovery branch of action 7; CallbackPartsDestroy sets it and that branch clears it
    /// after running.
    /// </summary>
    bool SwitchCase7 = false;
    List<int> Action = new List<int>();
    ///공격 기본 쿨타임 10초
    float SkillCoolTime = 10;
    int AngryBuff = 31032;
    /// 초기 설정
    public override void OnBattleStart()
    {
        CSetRunLoopByTime(1f);
        CSetDelayTimeAfterCancelSkill(6f);
        MActionAngryAnimation(3.5f);
        MActionSpeech(12);
    }
    /// 전투 종료시
    public override void OnBattleEnd()
    {
    }

    /// <summary>
    /// Builds 5 opening entries plus ten copies of 8,9,8,9,6, 55 entries in all, and only when the
    /// queue is empty.
    /// </summary>
    void ActionStack()
    {
        if(Action.Count>0)
        {
            return;
        }
        Action.Add(7);
        Action.Add(3);
        Action.Add(2);
        Action.Add(4);
        Action.Add(5);
        for(int count = 0; count<10; count++)
        {
            Action.Add(8);
            Action.Add(9);
            Action.Add(8);
            Action.Add(9);
            Action.Add(6);
        }
    }
    void MonAction()
    {
        if(MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        // For cases 1 to 4, Action[0] is both the case and the skill index passed to
        // MGetSkillIdByIndex1to4 and MGetCastingTime.
        switch(Action[0])
        {
            case 1:
                MActionSkillByAggro(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]), 4f);
                break;
            case 2:
                // Targets the lowest-HP slot and passes a fixed 5 as the last argument instead of
                // SkillCoolTime.
                MActionSkillToUser(MGetSkillIdByIndex1to4(Action[0]), MGetSlotId_LowestHp(), MGetCastingTime(Action[0]),5);
                break;
            case 3:
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]), MGetCastingTime(Action[0])+SkillCoolTime);
                MActionSpeech(16);
                break;
            case 4:
                MActionSkillByAggro(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]), MGetCastingTime(Action[0])+SkillCoolTime);
                MActionSpeech(17);
                break;
            case 5:
                // Angry only takes effect 1.5 seconds after this step, through CallbackTimer case
                // 0.
                CActionTimer(0,1500);
                MActionAngryAnimation(3.5f);
                MActionChangeSkyBox(4);
                MActionSpeed(200);
                MActionSpeech(15);
                break;
            case 6:
                MActionStunAnimation(8);
                MActionSpeech(13);
                break;
            case 7:
                // False at battle start and after an ordinary refill, so entry 7 is then used up
                // without any action.
                if(SwitchCase7)
                {
                    MActionRemoveBuffById(AngryBuff);
                    MActionChangeSkyBox(0);
                    MActionSpeed(100);
                    MActionStunAnimation(5);
                    MActionSpeech(14);
                    SwitchCase7 = false;
                }
                break;
            case 8:
                // Cases 8 and 9 always use skill indices 1 and 2 with fixed last arguments 2.5 and
                // 3.5, which SkillCoolTime does not change.
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(1),MGetCastingTime(1),2.5f);
                break;
            case 9:
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(2),MGetCastingTime(2),3.5f);
                break;
        }
        // Every entry is removed after the switch, including the no-op case 7 and the stun case 6,
        // so each entry takes one free tick.
        Action.RemoveAt(0);
    }
	protected override void RunLoop()
    {
        if(MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        ActionStack();
        MonAction();
	}

	protected override void CallbackTimer(int idx)
	{
		switch (idx) 
		{
            case 0:
                Angry = true;
                MActionGiveBuff(AngryBuff);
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
        if(Angry)
        {
            // Clearing the queue makes the next RunLoop rebuild it, so entry 7 runs next and
            // carries out the recovery.
            Action.Clear();
            Angry = false;
            SwitchCase7 = true;
        }
        else
        {
            // A part destroyed while not angry only triggers a speech.
            MActionSpeech(26);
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
        
    }
	
    public override void CallbackPlayerAllDead()
    {
        
    }
}
