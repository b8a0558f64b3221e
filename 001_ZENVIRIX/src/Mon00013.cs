using System;
using System.Collections.Generic;

using UnityEngine;



using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Casts skills in queued rounds of four, starting with skill 1, with skill 4 used at low health.
/// </summary>
public class Mon00013 : AIMonsterBehavoiur
{

	List<int> SkillSlot = new List<int>();
	
	// Monster is spawned.
	public override void OnBattleStart()
	{
		CSetRunLoopByTime(0.5f);
		
		CSetDelayTimeAfterCancelSkill(9f);
	}

	// Monster is removed.
	public override void OnBattleEnd()
	{
	}

	/// <summary>
	/// Refills only once the queue is empty, so a round always plays out in full.
	/// </summary>
	void SkillStack()
	{
		if(SkillSlot.Count != 0)
			return;
		
		SkillSlot.Add(1);
		// Skills 2 and 4 of a round are always 2 or 3, while skill 3 may also be 1.
		SkillSlot.Add(CRandom(2,3));
		SkillSlot.Add(CRandom(1,3));
		SkillSlot.Add(CRandom(2,3));
	}
	void Attack()
	{
		// WipeOutAttack may have just started a skill, and then the queued skill waits for a later
		// tick.
		if(MIsOnAnimation() || MIsOnSkill())
			return;
		// Takes the head of the queue and removes it afterwards, so the index must be read before
		// RemoveAt.
		MActionSkillByAggro(MGetSkillIdByIndex1to4(SkillSlot[0]), MGetCastingTime(SkillSlot[0]), MGetCastingTime(SkillSlot[0]) + 9f , HitPoint.Body);
		SkillSlot.RemoveAt(0);
	}
	void WipeOutAttack()
	{
		if(MGetPerHP() <= 25)
			MActionSkillByAggro(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime(4) + 6f , HitPoint.Body);
	}
	protected override void RunLoop()
	{
		if(MIsOnAnimation() || MIsOnSkill())
			return;

		// Runs before the queue so that skill 4 gets first claim on the tick at 25% health or
		// below.
		WipeOutAttack();
		SkillStack();
		Attack();
	}
	
	protected override void CallbackTimer(int idx)
	{
		switch(idx)
		{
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

	#region Event

	// When an item is used.
	public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, System.DateTime useTime)
	{
	}

	// When Skill is used to Arrow.
	public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId)
	{
	}
	
	// When a character is dead.
	public override void CallbackCharacterDie(long sourceId)
	{
	}
	
	// When a monster is dead.
	public override void CallbackMonsterDie(long monsterIndex)
	{
	}
	
	// When a parts of attacked by players is destroyed.
	public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}
	
	// When players hit parts of the character.
	public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}
	
	// When players hit weakpoint of the character.
	public override void CallbackWeakPointHit(long sourceId, int weakIndex)
	{
	}
	
	// When a skill is cancelled.
	public override void CallbackSkillCancel(long sourceId, long skillIndex)
	{
	}
	
	// When skill is hitted.
	public override void CallbackSkillCancelHit(long sourceId, long skillIndex)
	{
	}
	
	// When monster get a normal attack hit.
	public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint)
	{
	}
	
	public override void CallbackDisappearWeakPointBySkillCancelPoint(int disappearIndex)
	{
	}
	
	public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
	{
	}
	
	public override void CallbackPlayerRevival(long sourceId)
	{
	}
	
	public override void CallbackPlayerAllDead()
	{
	}
	#endregion
}
