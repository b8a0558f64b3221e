/*
 * Casts skills from a queue on a half-second loop. SkillStack refills the queue when it is empty,
 * and Attack casts and removes the front entry. WipeOutAttack tries skill 4 first whenever health
 * is 25% or less. Each refill queues skill 1, followed by indexes from CRandom(2, 3), CRandom(1,
 * 3) and CRandom(2, 3).
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Mon00023 : AIMonsterBehavoiur 
{
	/// <summary>
	/// Queue of skill indexes, consumed from the front.
	/// </summary>
	List<int> SkillSlot = new List<int>();

	public override void OnBattleStart()
	{
		this.CSetRunLoopByTime(0.5f);
		this.CSetDelayTimeAfterCancelSkill(9f);
	}


	public override void OnBattleEnd()
	{
	}

	void SkillStack()
	{
		// The queue refills only when empty, so all four queued casts are used before new indexes
		// are drawn.
		if(SkillSlot.Count != 0)
		{
			return;
		}
		else
		{
			SkillSlot.Add(1);
			SkillSlot.Add(CRandom(2, 3));
			SkillSlot.Add(CRandom(1, 3));
			SkillSlot.Add(CRandom(2, 3));
		}
	}

	void Attack()
	{
		// Re-checked here because WipeOutAttack runs just before. A monster that is busy again
		// keeps its front entry for a later tick.
		if(MIsOnAnimation() || MIsOnSkill())
		{
			return;
		}
		else
		{
			// The delay is the casting time plus 9. The entry is removed only after its cast is
			// issued.
			MActionSkillByAggro(MGetSkillIdByIndex1to4(SkillSlot[0]), MGetCastingTime(SkillSlot[0]), MGetCastingTime(SkillSlot[0]) + 9f, HitPoint.Body);
			SkillSlot.RemoveAt(0);
		}
	}

	void WipeOutAttack()
	{
		// There is no one-shot flag, so this fires on every idle tick while health stays at or
		// below 25%. Its delay is the casting time plus 6.
		if(MGetPerHP() <= 25)
		{
			MActionSkillByAggro(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4) + 6f, HitPoint.Body);
		}
	}

	protected override void RunLoop()
	{
		if(MIsOnAnimation() || MIsOnSkill())
		{
			return;
		}
		
		// Order matters: SkillStack must run before Attack reads SkillSlot[0], because reading
		// index 0 of an empty list throws.
		WipeOutAttack();
		SkillStack();
		Attack();
	}

	protected override void CallbackTimer(int idx)
	{
		switch(idx)
		{
			case 0:
				// 기본 AI 실행 타이머.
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
	
	
	public override void CallbackUseItem (long sourceId, long targetId, int slotId, int itemId, DateTime useTime)
	{
	}
	
	
	public override void CallbackSkillArrow (long sourceId, int skillId, long skillInstId)
	{
	}
	
	
	public override void CallbackCharacterDie (long sourceId)
	{
	}
	
	public override void CallbackMonsterDie (long monsterIndex)
	{
	}
	
	public override void CallbackPartsDestroy (long sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}
	
	public override void CallbackPartsHit (long sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}
	
	public override void CallbackWeakPointHit (long sourceId, int weakIndex)
	{
	}
	
	public override void CallbackSkillCancel (long sourceId, long skillIndex)
	{
	}
	
	public override void CallbackSkillCancelHit (long sourceId, long skillIndex)
	{
	}
	
	public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint)
	{
	}
	
	public override void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex)
	{
	}
	
	public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
	{
	}
	
	public override void CallbackPlayerRevival (long sourceId)
	{
	}
	
	public override void CallbackPlayerAllDead(){
	}
	
}
