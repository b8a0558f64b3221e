using System;
using System.Collections.Generic;

using UnityEngine;



using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Uses only skill 1, and at low health it becomes more likely to land it.
/// </summary>
public class Mon00016 : AIMonsterBehavoiur
{
	int NormalAccuracy = 70;
	int RevisedAccuracy = 85;
	int LastResistance = 25;
	
	// Monster is spawned.
	public override void OnBattleStart()
	{
		CSetRunLoopByTime(1.0f);
		
	}
	
	// Monster is removed.
	public override void OnBattleEnd()
	{
	}

	protected override void RunLoop()
	{
		if(MIsOnSkill() || MIsOnAnimation())
			return;
		
		// At or under 25% health, the hit chance rises from 70 to 85.
		if(MGetPerHP() <= LastResistance)
		{
			// A roll up to the accuracy value hits, so 85 gives an 85% hit chance if CRandom100
			// runs from 1 to 100.
			int Accuracy = CRandom100();
			if(RevisedAccuracy >= Accuracy)
			{
				// The skill's total length is its cast time plus 3.
				MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3.0f , HitPoint.Body);
			}
			else
			{
				// On a failed roll the same skill is still cast, through the miss variant, so the
				// timing stays the same.
				MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3.0f);
			}
		}
		else
		{
			int Accuracy = CRandom100();
			if(NormalAccuracy >= Accuracy)
			{
				MActionSkillByAggro(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3.0f , HitPoint.Body);
			}
			else
			{
				MActionSkillByAggroMiss(MGetSkillIdByIndex1to4(1), MGetCastingTime(1), MGetCastingTime(1) + 3.0f);
			}
		}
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
