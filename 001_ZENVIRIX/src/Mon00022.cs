/*
 * Casts skill 1 by aggro on every idle one-second tick, and a random roll decides whether the cast
 * hits or misses. The roll is compared with an accuracy of 70, which rises to 85 once health is at
 * or below 25%.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Mon00022 : AIMonsterBehavoiur 
{
	/// <summary>
	/// Accuracy values compared against CRandom100. At or below LastResistance percent health,
	/// RevisedAccuracy replaces NormalAccuracy.
	/// </summary>
	int NormalAccuracy = 70;
	int RevisedAccuracy = 85;
	int LastResistance = 25;

	public override void OnBattleStart()
	{
		this.CSetRunLoopByTime(1f);
	}


	public override void OnBattleEnd()
	{
	}

	protected override void RunLoop()
	{
		// No cast starts while a skill or an animation is still in progress.
		if(MIsOnSkill() || MIsOnAnimation())
		{
			return;
		}

		if(MGetPerHP() <= LastResistance)
		{
			// Hits when accuracy >= roll. A roll of 78 hits only in the low-health branch, since
			// 85 >= 78 but 70 < 78.
			int randomValue = CRandom100();
			
			if(RevisedAccuracy >= randomValue)
			{
				// Both the hit and the miss use a delay of the casting time plus 3.
				MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3f, HitPoint.Body);
			}
			else
			{
				MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3f);
			}		
		}
		else
		{
			int randomValue = CRandom100();
			
			if(NormalAccuracy >= randomValue)
			{
				MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3f, HitPoint.Body);
			}
			else
			{
				MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3f);
			}		
		}		
	}

	/// <summary>
	/// No timer is ever started here, so each case only breaks.
	/// </summary>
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
