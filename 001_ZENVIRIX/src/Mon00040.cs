/*
 * Scripts a monster that repeats target-all skills 1, 2, 3 twice as its default queue and reacts
 * to weak-point hits, skill cancels and part destruction. RunLoop returns while the monster is
 * animating, casting, stunned or angry; otherwise ActionStack refills Action and MonAction
 * performs and removes the front code. Weak-point hits queue 6, 4, 5 with buff 31059. Skill
 * cancels replace 31059 with 31060 and queue 7, 8. Part destruction buffs character slots 1 to 4.
 * Timers 0, 1 and 2 reset StunCheck, AngryCheck and PartsCheck.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mon00040 : AIMonsterBehavoiur
{
	bool WeakPointSwitch;
	bool StunCheck;
	bool AngryCheck;
	bool PartsCheck;
	List<int> Action = new List<int> ();

	public override void OnBattleStart()
	{
		CSetRunLoopByTime (1f);
		CSetDelayTimeAfterCancelSkill (5.5f);

		int rand = CRandom (1, 100);
		if (rand <= 50) 
		{
			MActionSpeech (45);
		} 
		else 
		{
			MActionSpeech (47);
		}
		MActionAngryAnimation (4f);
	}

	public override void OnBattleEnd()
	{
	}

	void ActionStack()
	{
		if (Action.Count != 0)
		{
			return;
		}
		Action.Add (1);
		Action.Add (2);
		Action.Add (3);
		Action.Add (1);
		Action.Add (2);
		Action.Add (3);
	}

	void MonAction()
	{
		// One roll serves the whole call: code 1 speaks when it is 50 or lower, code 3 when it is
		// 33 or lower, and other codes ignore it.
		int rand = CRandom (1, 100);

		switch (Action [0]) 
		{
		case 1:
			if (rand <= 50) 
			{
				MActionSpeech (60);
			}
			MActionSkillTargetAll (MGetSkillIdByIndex1to4 (Action [0]), MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 10f, HitPoint.Body);
			break;

		case 2:
			MActionSkillTargetAll (MGetSkillIdByIndex1to4 (Action [0]), MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 10f, HitPoint.Body);
			break;

		case 3:
			if (rand <= 33) 
			{
				MActionSpeech(61);
			}
			// The hold time is the casting time plus 5 here, against plus 10 for codes 1, 2 and 4.
			MActionSkillTargetAll (MGetSkillIdByIndex1to4 (Action [0]), MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 5f, HitPoint.Body);
			break;

		case 4:
			MActionSpeech (58);
			MActionSkillTargetAll (MGetSkillIdByIndex1to4 (Action [0]), MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 10f, HitPoint.Body);
			break;

		case 5:
			MActionRemoveBuffById (31059);
			// Lets the next weak-point hit trigger its sequence again.
			WeakPointSwitch = false;
			break;

		case 6:
			MActionAngryAnimation (3f);
			// Until timer 1 fires after 3500, AngryCheck keeps RunLoop from taking the next code.
			AngryCheck = true;
			CActionTimer (1,3500);
			break;

		case 7:
			MActionSpeech (62);
			CActionTimer (0,11500);
			MActionStunAnimation (10);
			// Until timer 0 fires after 11500, StunCheck keeps RunLoop idle.
			StunCheck = true;
			break;

		case 8:
			// WeakPointSwitch was forced true by CallbackSkillCancel; clearing it here re-arms
			// weak-point reactions.
			WeakPointSwitch = false;
			MActionSpeech (49);
			MActionRemoveBuffById (31060);
			MActionAngryAnimation (3f);
			AngryCheck = true;
			CActionTimer (1,3500);
			break;

		case 9:
			break;
		case 10:
			break;
		case 11:
			break;
		}
		// Every code, including the empty 9 to 11, is removed after handling.
		Action.RemoveAt (0);
	}

	protected override void RunLoop()
	{
		if (MIsOnAnimation () || MIsOnSkill ()) 
		{
			return;
		}
		if (StunCheck == true || AngryCheck == true) 
		{
			return;
		}
		ActionStack ();
		MonAction ();
	}

	protected override void CallbackTimer (int idx)
	{
		switch (idx) 
		{
		case 0:
			StunCheck = false;
			break;

		case 1:
			AngryCheck = false;
			break;

		case 2:
			PartsCheck = false;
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
		// Sets speed to 100 when the monster dies.
		MActionSpeed (100);
	}

	public override void CallbackPartsDestroy (Int64 sourceId, HitPoint parts, BreakablePartsStatus status)
	{
		//지원병
		if (PartsCheck == false) 
		{
			// Buff 31061 goes to slots 1 to 4 at once. PartsCheck blocks further grants until
			// timer 2 fires after 12100.
			PartsCheck = true;
			MActionCharacterGiveBuffBySlotId (31061, 1);
			MActionCharacterGiveBuffBySlotId (31061, 2);
			MActionCharacterGiveBuffBySlotId (31061, 3);
			MActionCharacterGiveBuffBySlotId (31061, 4);
			CActionTimer (2, 12100);
		}
	}

	public override void CallbackPartsHit (Int64 sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}

	public override void CallbackWeakPointHit(Int64 sourceId, int weakIndex)
	{
		//투기병
		if (WeakPointSwitch == false) 
		{
			WeakPointSwitch = true;
			MActionSpeech (57);
			MActionGiveBuff (31059);
			// Discards the rest of the current cycle. For example, a hit during [2, 3] leaves [6,
			// 4, 5]: angry pause, skill 4, then buff removal and re-arm.
			Action.Clear ();
			Action.Add (6);
			Action.Add (4);
			Action.Add (5);
		}
	}

	public override void CallbackSkillCancel (Int64 sourceId, Int64 skillIndex)
	{
		//출격투기병
		WeakPointSwitch = true;
		// Runs on each cancel. The cleared queue may have held code 5, so buff 31059 is removed
		// here directly before 31060 is given.
		Action.Clear ();
		MActionSpeech (59);
		MActionRemoveBuffById (31059);
		MActionGiveBuff (31060);
		Action.Add (7);
		Action.Add (8);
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
