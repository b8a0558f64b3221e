/*
 * Scripts a monster that cycles skill slots 2, 1 and 4 and runs an extra phase when a part is
 * destroyed. Slot 1 is cast on the aggro target; slots 2 to 4 hit all targets. RunLoop, when idle,
 * refills the Action queue through ActionStack and has MonAction perform and pop the front code.
 * CallbackPartsDestroy puts codes 5, 3, 4, 6 in front. Code 5 removes Deffence_Buff, and code 6
 * restores it through timer 0 and clears PartBroken so a later break repeats the phase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mon00035 : AIMonsterBehavoiur
{
	bool PartBroken;
	bool Skill3inUse;
	List<int> Action = new List<int> ();

	private int Deffence_Buff = 31047;

	public override void OnBattleStart()
	{
		CSetRunLoopByTime (1f);
		CSetDelayTimeAfterCancelSkill (6f);
		MActionAngryAnimation (4f);
		MActionGiveBuff (Deffence_Buff);
		MActionChangeSkyBox(2);

		// Speech is played only if the first roll exceeds 50; a second roll then chooses 42 (above
		// 50) or 40.
		if (CRandom100 () > 50) {
			if (CRandom100() > 50) {
				MActionSpeech (42);
			} else {
				MActionSpeech (40);
			}
		}

	}

	public override void OnBattleEnd()
	{
	}

	void ActionStack()
	{
		// Only an empty queue is refilled, so phase codes inserted ahead are not mixed with a new
		// cycle. MonAction indexes Action[0] without checking, so this call must come first.
		if (Action.Count == 0)
		{
			Action.Add (2);
			Action.Add (1);
			Action.Add (4);
		}
	}



	void MonAction()
	{
		if (MIsOnAnimation () || MIsOnSkill ())
		{
			return;
		}

		switch (Action [0]) 
		{
		case 1:
			MActionSkillByAggro (MGetSkillIdByIndex1to4(Action[0]) , MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 7f, HitPoint.Body);
			break;

		case 2:
			// The slot number equals the action code; the extra time after casting is 7.
			MActionSkillTargetAll (MGetSkillIdByIndex1to4(Action[0]) , MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 7f, HitPoint.Body);
			break;

		case 3:
			if ( CRandom100 () > 50 ) 
			{
				MActionSpeech (29);
			}
			MActionSkillTargetAll (MGetSkillIdByIndex1to4(Action[0]) , MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 7f, HitPoint.Body);
			break;

		case 4:
			int rand = CRandom100 ();

			if (rand > 66) 
			{
				MActionSpeech (43);
			} 
			else if (rand > 33) 
			{
				MActionSpeech (41);
			}

			MActionSkillTargetAll (MGetSkillIdByIndex1to4(Action[0]) , MGetCastingTime (Action [0]), MGetCastingTime (Action [0]) + 7f, HitPoint.Body);
			break;

		case 5:
			MActionAngryAnimation (4f);
			MActionChangeSkyBox (0);
			MActionSpeech (55);
			MActionRemoveBuffById (Deffence_Buff);
			// The cancel delay drops from 6 to 1.5 for the phase, and code 6 puts it back.
			CSetDelayTimeAfterCancelSkill (1.5f);
			break;

		case 6:
			MActionAngryAnimation (5f);

			if ( CRandom100 () > 30 ) 
			{
				MActionSpeech (56);
			}

			MActionChangeSkyBox (2);
			// Timer 0 gives Deffence_Buff back in CallbackTimer once it fires.
			CActionTimer (0, 2000);
			CSetDelayTimeAfterCancelSkill (6f);
			PartBroken = false;
			Skill3inUse = false;
			break;
		}

		Action.RemoveAt (0);

	}

	protected override void RunLoop()
	{
		if (MIsOnAnimation () || MIsOnSkill ()) {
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
			MActionGiveBuff (Deffence_Buff);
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
		// Returns the sky box to 0 after the monster dies.
		MActionChangeSkyBox (0);
	}

	public override void CallbackPartsDestroy (Int64 sourceId, HitPoint parts, BreakablePartsStatus status)
	{
		// A repeated break before code 6 has run only plays speech 26.
		if (PartBroken == true) {
			MActionSpeech (26);
		}

		if (PartBroken == false) {
			PartBroken = true;
			// Front insertion makes the phase run before the remaining default codes, e.g. [4]
			// becomes [5, 3, 4, 6, 4].
			Action.Insert (0, 5);
			Action.Insert (1, 3);
			Action.Insert (2, 4);
			Action.Insert (3, 6);
		}
	}

	public override void CallbackPartsHit (Int64 sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}

	public override void CallbackWeakPointHit(Int64 sourceId, int weakIndex)
	{
	}

	public override void CallbackSkillCancel (Int64 sourceId, Int64 skillIndex)
	{
		if (Skill3inUse == true) 
		{

		}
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
