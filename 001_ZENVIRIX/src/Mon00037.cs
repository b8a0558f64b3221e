/*
 * Drives a monster that only casts skill slot 1 at its aggro target, deciding on each idle tick
 * whether the cast hits or takes the miss path. The roll from CRandom100 is compared with
 * NormalAccuracy. When percentage health is at or below LastResistance, it is compared with
 * RevisedAccuracy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mon00037 : AIMonsterBehavoiur
{	
	/// <summary>
	/// Thresholds for the roll: a value at or below them gives the hit cast, a higher value gives
	/// the miss cast.
	/// </summary>
	int NormalAccuracy = 85;
	int RevisedAccuracy = 100;
	int LastResistance = 30;

	public override void OnBattleStart()
	{
		// The run-loop interval is the only setup this monster does.
		CSetRunLoopByTime (1f);
	}

	public override void OnBattleEnd()
	{
	}

	protected override void RunLoop()
	{
		if (MIsOnSkill () || MIsOnAnimation ()) 
		{
			return;
		}

		// At 30 percent health or lower the threshold rises from 85 to 100. A roll of 92 therefore
		// misses above 30 percent but hits at or below it.
		if (MGetPerHP () <= LastResistance) 
		{
			int rand = CRandom100 ();

			if (RevisedAccuracy >= rand) 
			{
				MActionSkillByAggro (MGetSkillIdByIndex1to4 (1), MGetCastingTime (1), MGetCastingTime (1) + 3f, HitPoint.Body);
			} 
			else 
			{
				// Same slot and casting time plus 3 as the hit path, but without a hit point.
				MActionSkillByAggroMiss (MGetSkillIdByIndex1to4 (1), MGetCastingTime (1), MGetCastingTime (1) + 3f);
			}			
		} 
		else 
		{
			int rand = CRandom100 ();

			if (NormalAccuracy >= rand) 
			{
				MActionSkillByAggro (MGetSkillIdByIndex1to4 (1), MGetCastingTime (1), MGetCastingTime (1) + 3f, HitPoint.Body);
			} 
			else 
			{
				MActionSkillByAggroMiss (MGetSkillIdByIndex1to4 (1), MGetCastingTime (1), MGetCastingTime (1) + 3f);
			}
		} 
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
