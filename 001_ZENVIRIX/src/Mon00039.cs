/*
 * Scripts a monster whose default queue runs target-all skills 1, 2, 3 twice; its weak-point,
 * skill-cancel and part-destruction callbacks replace or extend that behaviour. RunLoop waits
 * while the monster is animating, casting, stunned or angry. It then refills Action through
 * ActionStack and has MonAction perform and pop the front code. A weak-point hit queues 6, 4, 5
 * under buff 31059. A skill cancel swaps that buff for 31060 and queues 7, 8. Timers 0, 1 and 2
 * clear StunCheck, AngryCheck and PartsCheck.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mon00039 : AIMonsterBehavoiur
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
		// The roll is made once per call, even for codes that ignore it: code 1 speaks at 50 or
		// below, code 3 at 33 or below.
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
			// Code 3 holds for its casting time plus 5; the other skill codes hold for plus 10.
			MActionSkillTargetAll (MGetSkillIdByIndex1to4 (Action [0]), MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 5f, HitPoint.Body);
			break;

		case 4:
			MActionSpeech (58);
			MActionSkillTargetAll (MGetSkillIdByIndex1to4 (Action [0]), MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 10f, HitPoint.Body);
			break;

		case 5:
			MActionRemoveBuffById (31059);
			// Re-arms CallbackWeakPointHit once the 6, 4, 5 sequence ends.
			WeakPointSwitch = false;
			break;

		case 6:
			MActionAngryAnimation (3f);
			// AngryCheck makes RunLoop return until timer 1 clears it after 3500, so the next
			// queued code waits.
			AngryCheck = true;
			CActionTimer (1,3500);
			break;

		case 7:
			MActionSpeech (62);
			CActionTimer (0,11500);
			MActionStunAnimation (10);
			// StunCheck likewise blocks RunLoop until timer 0 fires after 11500.
			StunCheck = true;
			break;

		case 8:
			// Ends the cancel sequence: clearing WeakPointSwitch, which CallbackSkillCancel set,
			// lets weak-point hits count again.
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
		// Codes 9 to 11 do nothing but are still consumed here.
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
			//투기병 기절
			StunCheck = false;
			break;

		case 1:
			//분노
			AngryCheck = false;
			break;
		
		case 2:
			//투기병 저항 감소 제거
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
			// Only one buff is granted per timer window: PartsCheck stays set until timer 2 fires
			// after 12100, and breaks in the meantime are ignored.
			PartsCheck = true;
			MActionCharacterGiveBuffBySlotId (31061, 1);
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
			// Replaces the queue. The next idle ticks run 6 (angry pause), then 4, then 5, and the
			// default cycle refills afterwards.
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
		// This runs on every cancel. Clearing the queue drops any pending code 5, which is why
		// 31059 is removed directly here.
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
