/*
 * Drives a monster that casts only skill slot 1 at its aggro target, choosing on each idle tick
 * between a hit and a scripted miss. RunLoop rolls CRandom100 against NormalAccuracy. Once health
 * falls to LastResistance or below, it rolls against RevisedAccuracy instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mon00036 : AIMonsterBehavoiur
{	
	/// <summary>
	/// A roll at or below the accuracy value hits; a roll above it uses the miss variant.
	/// </summary>
	int NormalAccuracy = 85;
	int RevisedAccuracy = 100;
	int LastResistance = 30;

	public override void OnBattleStart()
	{
		// Only the run-loop interval is set; this monster uses no buff, speech or queue.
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

		// Percentage health at or below 30 switches to RevisedAccuracy. For example, a roll of 90
		// misses at 50% health (85 < 90) but hits at 25% health (100 >= 90).
		if (MGetPerHP () <= LastResistance) 
		{
			int rand = CRandom100 ();

			if (RevisedAccuracy >= rand) 
			{
				MActionSkillByAggro (MGetSkillIdByIndex1to4 (1), MGetCastingTime (1), MGetCastingTime (1) + 3f, HitPoint.Body);
			} 
			else 
			{
				// The miss variant takes no hit point; both paths hold for casting time plus 3.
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
