/*
 * Scripts a monster whose random skills cast more slowly the more often its weak point is hit.
 * OnBattleStart sets the RunLoop period and cancel delay, plays an angry animation and starts
 * timer 1, which may play a speech. RunLoop alternates skill 1 with one of skills 2 to 4 picked by
 * a roll, all aimed by aggro. CallbackWeakPointHit counts hits into WeakCount. RunLoop doubles
 * that count, adds it to the next random skill's cast time and then resets it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;



using Thrift.Protocol;
using Thrift.Transport;

public class Mon00014 : AIMonsterBehavoiur
{
	bool Skill1OnOff;
	/// <summary>
	/// Holds the weak point hits since the last random skill. It is a float because RunLoop scales
	/// it.
	/// </summary>
	float WeakCount;
	
	// Monster is spawned.
	public override void OnBattleStart()
	{
		CSetRunLoopByTime(1.0f);
		CSetDelayTimeAfterCancelSkill(9f);
		MActionAngryAnimation(3.0f);
		CActionTimer(1,1500);
	}

	// Monster is removed.
	public override void OnBattleEnd()
	{
	}

	protected override void RunLoop()
	{
		if(MIsOnSkill() || MIsOnAnimation())
			return;
		
		if(!Skill1OnOff)
		{
			int SpeechRand = CRandom(1,100);
			if(SpeechRand <= 10)
				MActionSpeech(8);
			int SkillTime = MGetCastingTime(1);
			// Unlike the random skills, skill 1's real time stays at 9 and does not include its
			// cast time.
			float SkillRealTime = 9.00f;
			Skill1OnOff = true;
			int Skill = MGetSkillIdByIndex1to4(1);
			MActionSkillByAggro(Skill, SkillTime, SkillRealTime, HitPoint.Body);
			return;
		}      
		
		// The doubling only happens on ticks that reach a random pick, right before the count is
		// used: 3 hits become 6 added to the cast time.
		WeakCount = WeakCount * 2;
		
		int SKillRand = CRandom(1,100);
		
		// A roll of 35 or less picks skill 2, 36 to 70 picks skill 3, and anything higher picks
		// skill 4.
		if(SKillRand <= 35)
		{
			int SpeechRand = CRandom(1,100);
			if(SpeechRand <= 10)
				MActionSpeech(9);
			
			int SkillTime = MGetCastingTime(2);
			float SkillRealTime = 9.00f;
			// With a cast time of 1000 and a doubled WeakCount of 6, SkillTime becomes 1006 and
			// the real time 9 + 1006 = 1015.
			SkillTime = (int)(SkillTime + WeakCount);
			SkillRealTime += SkillTime;
			// The count resets after use, so hits only lengthen the next random skill.
			WeakCount = 0;
			Skill1OnOff = false;
			int Skill = MGetSkillIdByIndex1to4(2);
			MActionSkillByAggro(Skill, SkillTime, SkillRealTime, HitPoint.Body);
			
			return;				
		}
		
		if(SKillRand <= 70)
		{
			MActionSpeech(10);
			
			int SkillTime = MGetCastingTime(3);
			float SkillRealTime = 9.00f;
			SkillTime = (int)(SkillTime + WeakCount);
			SkillRealTime += SkillTime;
			WeakCount = 0;
			Skill1OnOff = false;
			int Skill = MGetSkillIdByIndex1to4(3);
			MActionSkillByAggro(Skill, SkillTime, SkillRealTime, HitPoint.Body);
			return;		
		}		
		
		MActionSpeech(11);
		int SkillTime2 = MGetCastingTime(4);
		float SkillRealTime2 = 9.00f;
		SkillTime2 = (int)(SkillTime2 + WeakCount);
		SkillRealTime2 += SkillTime2;		
		WeakCount = 0;
		Skill1OnOff = false;
		int Skill2 = MGetSkillIdByIndex1to4(4);
		MActionSkillByAggro(Skill2, SkillTime2, SkillRealTime2, HitPoint.Body);	
	}
	
	protected override void CallbackTimer(int idx)
	{
		switch(idx)
		{
		case 0:
			break;
		case 1:
			// After the timer started at battle start, a roll of 10 or less plays speech 7.
			int Speech = CRandom(1,100);
			if(Speech <= 10)
				MActionSpeech(7);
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
		// Each hit adds one, and the total waits for RunLoop's next random pick.
		WeakCount++;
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
