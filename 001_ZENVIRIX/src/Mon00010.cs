/*
 * Scripts one monster's battle behaviour, which enrages when CallbackSkillCancel fires.
 * OnBattleStart sets the RunLoop period and cancel delay, plays an angry animation and starts
 * timer 1. RunLoop then alternates between skill 1 cast at the aggro target and one of skills 2 to
 * 4 chosen by a roll. The enrage starts timer 2, and its expiry in CallbackTimer undoes the
 * enrage. AngrySwitch is the state these share, and RunLoop reads it to shorten cast times.
 */
using System;
using System.Collections.Generic;

using UnityEngine;



using Thrift.Protocol;
using Thrift.Transport;

public class Mon00010 : AIMonsterBehavoiur
{
	/// <summary>
	/// While false, the next free RunLoop tick casts skill 1. That cast sets it, and every random
	/// pick clears it again, so skill 1 comes before each random pick.
	/// </summary>
	bool Skill1OnOff;
	/// <summary>
	/// True while enraged. It blocks a second enrage until timer 2 clears it.
	/// </summary>
	bool AngrySwitch;
	bool AngrytokenBuffSwitch;
	int AngrytokenBuffId = 31004;
	int ChaHphealBuffId = 31005;
	int MonDeBuffId = 31006;
	int AttackSpeed = 150;
	int AngryTime = 20000;
	int AngrytokenTime = 10000;
	int WeakHitCount;
	int WeakGoalCount = 10;
	int AngrytokenBuffTime=5000;
	
	// Monster is spawned.
	public override void OnBattleStart()
	{
		CSetRunLoopByTime(1.0f);
		
		MActionAngryAnimation(3.0f);
		// Timer 1 leads to CallbackTimer case 1, which may play speech 23 on a roll of 50 or less.
		CActionTimer(1,1500);
		CSetDelayTimeAfterCancelSkill(9f);
	}
	
	// Monster is removed.
	public override void OnBattleEnd()
	{
	}

	protected override void RunLoop()
	{
		// Nothing new starts while a skill or animation is still running, so the next tick tries
		// again.
		if(MIsOnSkill() || MIsOnAnimation())
			return;
		
		if(!Skill1OnOff)
		{
			int SpeechRand = CRandom(1,100);
			if(SpeechRand <= 10)
				MActionSpeech(13);
			int SkillTime = MGetCastingTime(1);
			float SkillRealTime = 9.00f;
			SkillRealTime += SkillTime;
			Skill1OnOff = true;
			int Skill = MGetSkillIdByIndex1to4(1);
			MActionSkillByAggro(Skill, SkillTime, SkillRealTime, HitPoint.Body);
			return;
		}      
		
		int SKillRand = CRandom(1,100);
		
		// A roll of 40 or less picks skill 2 on a random slot. A roll of 41 to 75 picks skill 3,
		// and anything higher picks skill 4, both cast at all targets.
		if(SKillRand <= 40)
		{ 
		int SpeechRand = CRandom(1,100);
			if(SpeechRand <= 10)
				MActionSpeech(14);

			int SkillTime = MGetCastingTime(2);
				if(AngrySwitch == true)	
					SkillTime = (int)(SkillTime * 0.8);
			float SkillRealTime = 9.00f;
			SkillRealTime += SkillTime;		
			Skill1OnOff = false;
			int Skill = MGetSkillIdByIndex1to4(2);
			MActionSkillToUser(Skill, MGetRandomSlotId(), SkillTime, SkillRealTime, HitPoint.Body);
			
			return;				
		}
		
		if(SKillRand <= 75)
		{ 
			MActionSpeech(16);
			int SkillTime = MGetCastingTime(3);
				if(AngrySwitch == true)	
					SkillTime = (int)(SkillTime * 0.8);
			float SkillRealTime = 9.00f;
			SkillRealTime += SkillTime;		
			Skill1OnOff = false;
			int Skill = MGetSkillIdByIndex1to4(3);
			MActionSkillTargetAll(Skill, SkillTime, SkillRealTime, HitPoint.Body);
			return;		
		}		
		
		MActionSpeech(15);
		int SkillTime2 = MGetCastingTime(4);
			if(AngrySwitch == true)	
				SkillTime2 = (int)(SkillTime2 * 0.8);
		float SkillRealTime2 = 9.00f;
		SkillRealTime2 += SkillTime2;		
		Skill1OnOff = false;
		int Skill2 = MGetSkillIdByIndex1to4(4);
		MActionSkillTargetAll(Skill2, SkillTime2, SkillRealTime2, HitPoint.Body);	

	}
	
	protected override void CallbackTimer(int idx)
	{
		switch(idx)
		{
		case 0:
			break;
		case 1:
			int Speech = CRandom(1,100);
			if(Speech <= 50)
				MActionSpeech(23);
			break;
		// Ends the enrage started in CallbackSkillCancel. Speed goes back to 100, the sky box to 0
		// and buff 31015 is removed. AngrySwitch clears so that a later cancel can enrage again.
		case 2:
			MActionSpeed(100);
			MActionChangeSkyBox(0);
			AngrySwitch = false;
			MActionRemoveBuffById(31015);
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
		// Cancels that arrive while already enraged are ignored, so timer 2 is not restarted and
		// the enrage is not lengthened.
		if(AngrySwitch == true)	
			return;
		
		AngrySwitch = true;
		// Speed is set to AttackSpeed here, and timer 2 runs for AngryTime before case 2 reverts
		// it.
		MActionSpeed(AttackSpeed);
		CActionTimer(2,AngryTime);
		MActionChangeSkyBox(4);
		MActionGiveBuff(31015);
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
