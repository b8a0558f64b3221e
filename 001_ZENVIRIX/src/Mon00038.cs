/*
 * Runs a monster that casts skills from a four-entry queue at its aggro target and adds slot 4
 * when its health is low. On each idle tick, RunLoop tries WipeOutAttack first. It then refills
 * SkillSlot through SkillStack if the queue is empty, and Attack casts and removes the front slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mon00038 : AIMonsterBehavoiur
{
	List<int> SkillSlot = new List<int> ();

	public override void OnBattleStart()
	{
		// The loop interval of 0.5 and the cancel delay of 7 are the only setup.
		CSetRunLoopByTime(0.5f);
		CSetDelayTimeAfterCancelSkill (7f);
	}

	public override void OnBattleEnd()
	{
	}

	void SkillStack()
	{
		if (SkillSlot.Count != 0)
		{
			return;	
		}
		// The queue is refilled only when empty: slot 1 first, then three slots from CRandom with
		// bounds (2, 3), (1, 3) and (2, 3).
		SkillSlot.Add (1);
		SkillSlot.Add (CRandom (2, 3));
		SkillSlot.Add (CRandom (1, 3));
		SkillSlot.Add (CRandom (2, 3));
	}

	void Attack()
	{
		if (MIsOnAnimation () || MIsOnSkill () ) 
		{
			return;
		}
		// The slot is read before it is removed; the hold time is the casting time plus 9.
		MActionSkillByAggro (MGetSkillIdByIndex1to4(SkillSlot[0]), MGetCastingTime(SkillSlot[0]), MGetCastingTime (SkillSlot [0]) + 9f, HitPoint.Body);
		SkillSlot.RemoveAt (0);
	}

	void WipeOutAttack()
	{
		// At or below 30 percent health, slot 4 is cast on each idle tick, holding for its casting
		// time plus 6.
		if (MGetPerHP () <= 30) 
		{
			MActionSkillByAggro (MGetSkillIdByIndex1to4(4), MGetCastingTime(4), MGetCastingTime (4) + 6f, HitPoint.Body);
		}
	}

	protected override void RunLoop()
	{
		if (MIsOnAnimation () || MIsOnSkill () ) 
		{
			return;
		}
		// This runs before Attack. If the slot-4 cast makes MIsOnSkill true, Attack returns and
		// the front slot stays queued for a later tick.
		WipeOutAttack ();
		SkillStack ();
		Attack ();
	}

	protected override void CallbackTimer (int idx)
	{
		switch (idx) 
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

	public override void CallbackUseItem(Int64 sourceId, Int64 targetId, int slotId, int itemId, DateTime useTime)
	{
	}

	public override void CallbackSkillArrow(Int64 sourceId, int skillId, Int64 skillInstId)
	{
	}

	public override void CallbackCharacterDie (Int64 sourceId)
	{
	}

	public override void CallbackMonsterDie (long monsterIndex)
	{
	}

	public override void CallbackPartsDestroy (Int64 sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}

	public override void CallbackPartsHit (Int64 sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}

	public override void CallbackWeakPointHit(Int64 sourceId, int weakIndex)
	{
	}

	public override void CallbackSkillCancel (Int64 sourceId, Int64 skillIndex)
	{
	}

	public override void CallbackSkillCancelHit (Int64 sourceId, Int64 skillIndex)
	{
	}

	public override void CallbackNormalHit (Int64 sourceId, Int64 skillIndex, HitPoint hitPoint)
	{
	}

	public override void CallbackDisappearWeakPointBySkillCancelPoint (int disappearIndex)
	{
	}

	public override void CallbackChangeMultiSlot (List<c_BattleMultiSlot> multiSlotList)
	{
	}

	public override void CallbackPlayerRevival (Int64 sourceId)
	{
	}

	public override void CallbackPlayerAllDead ()
	{
	}

}
