/*
 * Runs a boss rotation from a half-second RunLoop. OnBattleStart seeds the Action queue with a
 * single 1, so the first free tick casts skill 1. Later ticks refill the queue with 0,2,2,0,3,4
 * whenever it empties. Entry 0 is a 5.5-second angry animation that works as a pause, and the cast
 * entries add fixed delays of 5.5, 6.5 or 8 to the casting time. Destroying a part gives slots 1
 * to 4 a heal buff chosen by the value MGetPartsCount returns.
 */
using UnityEngine;
using System.Collections.Generic;
public class MonHeroic00004 : AIMonsterBehavoiur
{
    /// <summary>
    /// Each entry is the switch case and, for values 1 to 4, also the skill index.
    /// </summary>
    List<int> Action = new List<int>();
    int HealBuff_1st = 31056;
    int HealBuff_2nd = 31057;
    int HealBuff_3rd = 31058;
    
    /// <summary>
    /// Refill order is 0,2,2,0,3,4; entry 1 comes only from OnBattleStart.
    /// </summary>
    void ActionStack()
    {
        if(Action.Count>0)
        {
            return;
        }
        Action.Add(0);
        Action.Add(2);
        Action.Add(2);
        Action.Add(0);
        Action.Add(3);
        Action.Add(4);
    }
    void MonAction()
    {
        if(MIsOnAnimation() || MIsOnSkill())
        {
            return;
        }
        switch(Action[0])
        {
            case 0:
                // Casts no skill, so the rotation waits while this animation plays before taking
                // the next entry.
                MActionAngryAnimation(5.5f);
                break;
            case 1:
                MActionSpeech(22);
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]), MGetCastingTime(Action[0])+5.5f);
                break;
            case 2:
                // Above 65 gives speech 24, 31 to 65 gives speech 25, and 30 or less gives none;
                // for example, a draw of 50 gives speech 25.
                int ran = CRandom100();
                if(ran>65)
                {
                    MActionSpeech(24);
                }
                else if(ran>30)
                {
                    MActionSpeech(25);
                }
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]),MGetCastingTime(Action[0])+6.5f);
                break;
            case 3:
                // The last argument is the casting time plus a fixed 8, since this class has no
                // cooldown field.
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]), MGetCastingTime(Action[0])+8);
                break;
            case 4:
                if(CRandom100()>50)
                {
                    MActionSpeech(30);
                }
                MActionSkillTargetAll(MGetSkillIdByIndex1to4(Action[0]), MGetCastingTime(Action[0]), MGetCastingTime(Action[0])+8);
                break;
            // ActionStack never adds 5 or 6.
            case 5:
                break;
            case 6:
                break;
        }
        // Every entry, including the pause entry 0, is removed after one free tick.
        Action.RemoveAt(0);
    }
    /// 초기 설정
    public override void OnBattleStart()
    {
        // Checks for a free moment every 0.5 seconds.
        CSetRunLoopByTime(0.5f);
        CSetDelayTimeAfterCancelSkill(7f);
        MActionAngryAnimation(3.5f);
        MActionSpeech(18);
        // Seeding here makes ActionStack skip its first refill, so the opening action is skill 1
        // with speech 22.
        Action.Add(1);
    }
    /// 전투 종료시
    public override void OnBattleEnd()
    {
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
		// No timer is started in this class, so the switch handles no ids.
		switch (idx) 
		{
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
        // A count of 4 gives HealBuff_1st, 3 and 2 both give HealBuff_2nd, and any other count,
        // including 1 and 0, gives HealBuff_3rd.
        if(MGetPartsCount()==4)
        {
            MActionCharacterGiveBuffBySlotId(HealBuff_1st,1);
            MActionCharacterGiveBuffBySlotId(HealBuff_1st,2);
            MActionCharacterGiveBuffBySlotId(HealBuff_1st,3);
            MActionCharacterGiveBuffBySlotId(HealBuff_1st,4);
        }
        else if(MGetPartsCount()==3)
        {
            MActionCharacterGiveBuffBySlotId(HealBuff_2nd,1);
            MActionCharacterGiveBuffBySlotId(HealBuff_2nd,2);
            MActionCharacterGiveBuffBySlotId(HealBuff_2nd,3);
            MActionCharacterGiveBuffBySlotId(HealBuff_2nd,4);
        }
        else if(MGetPartsCount()==2)
        {
            MActionCharacterGiveBuffBySlotId(HealBuff_2nd,1);
            MActionCharacterGiveBuffBySlotId(HealBuff_2nd,2);
            MActionCharacterGiveBuffBySlotId(HealBuff_2nd,3);
            MActionCharacterGiveBuffBySlotId(HealBuff_2nd,4);
        }
        else
        {
            MActionCharacterGiveBuffBySlotId(HealBuff_3rd,1);
            MActionCharacterGiveBuffBySlotId(HealBuff_3rd,2);
            MActionCharacterGiveBuffBySlotId(HealBuff_3rd,3);
            MActionCharacterGiveBuffBySlotId(HealBuff_3rd,4);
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
