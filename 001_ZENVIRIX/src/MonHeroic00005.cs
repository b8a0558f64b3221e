/*
 * Cycles a boss through the actions 2,1,3,4,6,5 from a one-second RunLoop, switching between a
 * heal-icon state and an attack-icon state. Action 4 drops HealIcon, and a 1-second timer (id 1)
 * then sets WeakControl and gives AttIcon. Action 5 clears WeakControl, drops AttIcon, and a
 * 1-second timer (id 2) brings HealIcon back. While WeakControl is false, weak-point hits give the
 * monster WeakHitDmgDownBuff. Destroyed parts give DmgDownBuff to slots 1 to 4 at most once per 15
 * seconds, and timer 0 ends each window.
 */
using UnityEngine;
using System.Collections.Generic;
public class MonHeroic00005 : AIMonsterBehavoiur
{
    /// <summary>
    /// Set when a part-destroy grant happens and cleared by timer 0 fifteen seconds later.
    /// </summary>
    bool BuffLimit = false;
    /// <summary>
    /// On from timer 1 after action 4 until action 5; blocks WeakHitDmgDownBuff while on.
    /// </summary>
    bool WeakControl = false;
    List<int> Action = new List<int>();
    ///공격 기본 쿨타임 10초
    float SkillCoolTime = 10;
    int WeakHitDmgDownBuff = 31052;
    int HealIcon = 31053;
    int AttIcon = 31054;
    int DmgDownBuff = 31055;
    /// 초기 설정
    public override void OnBattleStart()
    {
        CSetRunLoopByTime(1f);
        CSetDelayTimeAfterCancelSkill(6f);
        MActionAngryAnimation(3.5f);
        MActionGiveBuff(HealIcon);
        MActionChangeSkyBox(0);
        MActionSpeech(7);
    }
    /// 전투 종료시
    public override void OnBattleEnd()
    {
    }

    /// <summary>
    /// Only an empty queue is refilled, so each cycle runs in full in this order.
    /// </summary>
    void ActionStack()
    {
        if(Action.Count>0)
        {
            return;
        }
        Action.Add(2);
        Action.Add(1);
        Action.Add(3);
        Action.Add(4);
        Action.Add(6);
        Action.Add(5);
    }
    void MonAction()
    {
        if(MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        // For the casting cases, Action[0] also serves as the skill index for
        // MGetSkillIdByIndex1to4 and MGetCastingTime.
        switch(Action[0])
        {
            case 1:
                MActionSpeech(8);
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]), MGetCastingTime(Action[0])+SkillCoolTime);
                break;
            case 2:
                // The random draw decides only the speech; the cast below always happens.
                if(CRandom100()>50)
                {
                    MActionSpeech(9);
                }
                MActionSkillToUser(MGetSkillIdByIndex1to4(Action[0]),MGetSlotId_LowestDam(),MGetCastingTime(Action[0]), MGetCastingTime(Action[0])+SkillCoolTime);
                break;
            case 3:
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]), MGetCastingTime(Action[0])+SkillCoolTime);
                break;
            case 4:
                // Switches to the attack state with skybox 4 and the heal icon gone; WeakControl
                // is set only when timer 1 fires one second later.
                MActionChangeSkyBox(4);
                MActionRemoveBuffById(HealIcon);
                CActionTimer(1,1000);
                MActionSpeech(11);
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]),MGetCastingTime(Action[0])+SkillCoolTime);
                break;
            case 5:
                MActionAngryAnimation(4f);
                MActionChangeSkyBox(0);
                MActionRemoveBuffById(AttIcon);
                // With this cleared, weak-point hits can give WeakHitDmgDownBuff again.
                WeakControl = false;
                CActionTimer(2,1000);
                break;
            case 6:
                // A 10-second stun between the attack state and its reset at action 5.
                MActionStunAnimation(10);
                MActionSpeech(52);
                break;
        }
        // Non-casting entries are removed here as well, so every entry takes one free tick.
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
                // Takes the buff off all four slots and lets CallbackPartsDestroy grant it again.
                MActionCharacterRemoveBuffBySlotId(DmgDownBuff, 1);
                MActionCharacterRemoveBuffBySlotId(DmgDownBuff, 2);
                MActionCharacterRemoveBuffBySlotId(DmgDownBuff, 3);
                MActionCharacterRemoveBuffBySlotId(DmgDownBuff, 4);
                BuffLimit=false;
                break;
            case 1:
                WeakControl =true;
                MActionGiveBuff(AttIcon);
                break;
            case 2:
                MActionGiveBuff(HealIcon);
                MActionSpeech(51);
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
        // Within the 15-second window, a further destroyed part only triggers speech 53, so no
        // second grant or timer restart happens.
        if(!BuffLimit)
        {
            MActionCharacterGiveBuffBySlotId(DmgDownBuff, 1);
            MActionCharacterGiveBuffBySlotId(DmgDownBuff, 2);
            MActionCharacterGiveBuffBySlotId(DmgDownBuff, 3);
            MActionCharacterGiveBuffBySlotId(DmgDownBuff, 4);
            CActionTimer(0,15000);
            BuffLimit =true;
            MActionSpeech(54);
        }
        else
        {
            MActionSpeech(53);
        }
    }

    /// 부위 타격했을때 발동 콜백
    public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)
    {
        
    }

    /// 몬스터 WeakIndex 타격했을때 발동 콜백
    public override void CallbackWeakPointHit(long sourceId, int weakIndex)
    {
        // Checking the monster buff keeps WeakHitDmgDownBuff from being given again while it is
        // still active.
        if(!WeakControl &&!MCheckMonsterBuff(WeakHitDmgDownBuff))
        {
            MActionGiveBuff(WeakHitDmgDownBuff);
        }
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
