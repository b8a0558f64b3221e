/*
 * Runs a phased boss AI that RunLoop checks once a second; it skips any tick where the monster is
 * busy or stunned. Otherwise it may advance BattleStep, fire a one-time wipe-out cast, or cast
 * skill 1 and then skill 2 or 3. Hit callbacks raise AttackCount, and RunLoop compares it with
 * multiples of AttackGoalCount to move BattleStep from 0 up to 3. Each new step raises speed,
 * changes the sky box, gives a buff and shortens casting times. Timers started in OnBattleStart
 * add a one-off taunt and a repeating aim buff, and timer 3 ends a stun.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Mon00019 : AIMonsterBehavoiur 
{
	/// <summary>
	/// True right after skill 1 is cast, so the next cast must be skill 2 or 3. Both of those reset
	/// it, which makes skill 1 come back every other cast.
	/// </summary>
	bool Skill1OnOff = false;
	int BattleStep = 0;
	/// <summary>
	/// Stun length in seconds. Each stun multiplies it by the step factor and stores the result, so
	/// the reductions compound from one stun to the next.
	/// </summary>
	float SkillCancelStunTime = 3.5f;
	int AimSpeedUpBuff = 31007;
	int AimSpeedDownBuff = 31016;
	bool SkillCancelStunSwitch = false;
	/// <summary>
	/// True while a stun plays. RunLoop does nothing and timer 2 only rearms itself until timer 3
	/// clears this flag.
	/// </summary>
	bool StunCheckSwitch = false;
	bool BuffSwitch = false;
	int AttackCount = 0;
	/// <summary>
	/// Counted hits per phase. With 17, step 1 is reached at 17 hits, step 2 at 34 and step 3 at
	/// 51.
	/// </summary>
	int AttackGoalCount = 17;
	/// <summary>
	/// One-shot flags for the wipe-out casts at 10% and at 50% health.
	/// </summary>
	bool FirstWipeOutSkill = true;
	bool SecondWipeOutSkill = true;

	public override void OnBattleStart()
    {
		// RunLoop runs every second. Timer 1 fires after 1500 and timer 2 after 15000; the stun
		// code passes seconds × 1000, so these values are thousandths of a second.
		this.CSetRunLoopByTime(1f);
        this.CSetDelayTimeAfterCancelSkill(9.0f);
		this.MActionAngryAnimation(3.0f);
		this.CActionTimer(1, 1500);
		this.CActionTimer(2, 15000);
	}


    public override void OnBattleEnd()
    {
    }

    protected override void RunLoop()
    {
		// Nothing new starts while a skill or an animation is still playing.
		if(MIsOnSkill() || MIsOnAnimation())
        {
			return;
		}
		
		if(StunCheckSwitch)
        {
			return;
		}

		if(SkillCancelStunSwitch)
        {
			if(BattleStep == 1)
            {
				// Example at step 1 starting from 3.5 s: the animation gets 3.15 s. The int cast
				// applies before the multiply, so timer 3 gets (int)3.15 × 1000 = 3000.
				SkillCancelStunTime = SkillCancelStunTime * 0.9f;
				SkillCancelStunSwitch = false;
				this.MActionAni("Stun", SkillCancelStunTime);
				int StunTimer = (int)SkillCancelStunTime * 1000;
				CActionTimer(3, StunTimer);
				StunCheckSwitch = true;
				return;
			}
			else if(BattleStep == 2)
            {
				SkillCancelStunTime = SkillCancelStunTime * 0.75f;
				SkillCancelStunSwitch = false;
				this.MActionAni("Stun", SkillCancelStunTime);
				int StunTimer = (int)SkillCancelStunTime * 1000;
				CActionTimer(3, StunTimer);
				StunCheckSwitch = true;
				return;
			}
			else if(BattleStep == 3)
            {
				SkillCancelStunTime = SkillCancelStunTime * 0.6f;
				SkillCancelStunSwitch = false;
				this.MActionAni("Stun", SkillCancelStunTime);
				int StunTimer = (int)SkillCancelStunTime * 1000;
				CActionTimer(3, StunTimer);
				StunCheckSwitch = true;
				return;
			}
            else 
            {
				// At step 0 the stored length is used unchanged.
				SkillCancelStunSwitch = false;
				this.MActionAni("Stun", SkillCancelStunTime);
				int StunTimer = (int)SkillCancelStunTime * 1000;
				CActionTimer(3, StunTimer);
				StunCheckSwitch = true;
				return;				
			}
		}

		
		// At most one step is taken per tick, because each branch needs the previous step. So 60
		// hits counted at step 0 reach step 3 over three ticks.
		if(AttackGoalCount <= AttackCount)
        {
			int Step1AttackCount = AttackGoalCount;
			int Step2AttackCount = AttackGoalCount*2;
			int Step3AttackCount = AttackGoalCount*3;
			
			if(Step3AttackCount <= AttackCount && BattleStep == 2)
            {
				BattleStep = 3;
				MActionSpeed(160);
				MActionSpeech(19);
				MActionChangeSkyBox(4);
				MActionGiveBuff(31011);
			}
			else if(Step2AttackCount <= AttackCount && BattleStep == 1)
            {
				BattleStep = 2;
				MActionSpeed(140);
				MActionSpeech(20);
				MActionChangeSkyBox(3);
				MActionGiveBuff(31010);
			}
			else if(Step1AttackCount <= AttackCount && BattleStep == 0)
            {
				BattleStep = 1;
				MActionSpeed(120);
				MActionSpeech(21);
				MActionChangeSkyBox(1);
				MActionGiveBuff(31009);
			}
			else if(AttackCount < Step1AttackCount && BattleStep == 0)
            {
				BattleStep = 0;
			}
		}

		
		// The 10% test runs first. If health falls from above 50% straight to 10% or less, this
		// cast fires now, and the 50% cast follows on the next idle tick because its flag is still
		// set.
		if (MGetPerHP() <= 10 && FirstWipeOutSkill)
        {
			MActionSpeech(29);
			int wipeoutCastingTime = MGetCastingTime (4);
			// The delay is 9 plus the casting time, so a casting time of 4 gives 13.
			float delayWipeout = 9f + wipeoutCastingTime;
			MActionSkillByAggro(MGetSkillIdByIndex1to4 (4), wipeoutCastingTime, delayWipeout, HitPoint.Body); 
			FirstWipeOutSkill = false;
			return;
		}
		
		if (MGetPerHP() <= 50 && SecondWipeOutSkill)
        {
			MActionSpeech(29);
			int wipeoutCastingTime = MGetCastingTime (4);
			float delayWipeout = 9f + wipeoutCastingTime;
			MActionSkillByAggro(MGetSkillIdByIndex1to4 (4), wipeoutCastingTime, delayWipeout, HitPoint.Body); 
			SecondWipeOutSkill = false;
			return;
		}

		
		// Skill 1's casting time is scaled by 0.9, 0.75 or 0.6 at steps 1 to 3. For example, 10 at
		// step 2 becomes (int)7.5 = 7, and the delay becomes 16.
		if(!Skill1OnOff)
        {
			int RandomSound = CRandom(1, 100);
			if(RandomSound <= 10)
            {
				MActionSpeech(24);
			}
			int castingTime = MGetCastingTime(1);
			float delay = 9f;
			if(BattleStep == 1)
            {
				castingTime = (int)(castingTime *0.9);
			}
			else if(BattleStep == 2)
            {
				castingTime = (int)(castingTime *0.75);
			}
			else if(BattleStep == 3)
            {
				castingTime = (int)(castingTime *0.6);
			}
			delay += castingTime;
			Skill1OnOff = true;
			MActionSkillByAggro(MGetSkillIdByIndex1to4(1), castingTime, delay, HitPoint.Body);
			return;
		}

		// A roll up to 40 casts skill 2 and a roll up to 80 casts skill 3. Higher rolls cast
		// nothing, so Skill1OnOff stays true and the roll repeats on the next tick.
		int skillRandomIndex = CRandom(1, 100);

		if(skillRandomIndex <= 40)
        {
			int RandomSound = CRandom(1, 100);
			if(RandomSound <= 10)
            {
				MActionSpeech(25);
			}
			int castingTime = MGetCastingTime(2);
			// Skills 2 and 3 use milder factors than skill 1: 0.9, 0.8 and 0.7.
			float delay = 9f;
			if(BattleStep == 1)
            {
				castingTime = (int)(castingTime *0.9);
			}
			else if(BattleStep == 2)
            {
				castingTime = (int)(castingTime *0.8);
			}
			else if(BattleStep == 3)
            {
				castingTime = (int)(castingTime *0.7);
			}
			delay += castingTime;
			Skill1OnOff = false;
			MActionSkillByAggro(MGetSkillIdByIndex1to4(2), castingTime, delay, HitPoint.Body);
			return;
		}
		else if(skillRandomIndex <= 80)
        {
			int RandomSound = CRandom(1, 100);
			if(RandomSound <= 10)
            {
				MActionSpeech(26);
			}			
			int castingTime = MGetCastingTime(3);
			float delay = 9f;
			if(BattleStep == 1)
            {
				castingTime = (int)(castingTime *0.9);
			}
			else if(BattleStep == 2)
            {
				castingTime = (int)(castingTime *0.8);
			}
			else if(BattleStep == 3)
            {
				castingTime = (int)(castingTime *0.7);
			}
			delay += castingTime;
			Skill1OnOff = false;
			MActionSkillByAggro(MGetSkillIdByIndex1to4(3), castingTime, delay, HitPoint.Body);
			return;
		}
	}

    protected override void CallbackTimer(int idx)
    {
		switch(idx)
        {
			case 0:
				// 기본 AI 실행 타이머.
				break;
			case 1:
				// Timer 1 is never restarted, so this 10% taunt can play at most once per battle.
				int RandomSpeech = CRandom(1, 100);
				if(RandomSpeech <= 10)
				{
					MActionSpeech(18);	
				}	
				break;
			case 2:
				// During a stun the aim buff is skipped, but the timer is rearmed so the 15000
				// cycle keeps running.
				if(StunCheckSwitch)
				{				
					CActionTimer(2, 15000);
					return;
				}

				int RandomStatus = CRandom(1, 100);
				// Half the time the target character gets AimSpeedUpBuff and otherwise
				// AimSpeedDownBuff. Both branches rearm timer 2.
				if(RandomStatus <= 50)
				{					
					MActionTargetCharacterGiveBuff(AimSpeedUpBuff);
					CActionTimer(2, 15000);
					MActionSpeech(27);
					BuffSwitch = true;
				}
				else
				{				
					MActionTargetCharacterGiveBuff(AimSpeedDownBuff);				
					CActionTimer(2, 15000);
					MActionSpeech(28);
					BuffSwitch = true;
				}			
				break;				
			case 3:
				// Ends the stun started in RunLoop, so the next tick can act again.
				StunCheckSwitch = false;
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
		// Only these listed skill ids count as hits toward the next phase.
		if(skillId == 20002 || skillId == 20003 || skillId == 20004 || skillId == 20005 || skillId == 20006)
        {
			// Counting stops at step 3, the last phase, so AttackCount no longer changes there.
			if(BattleStep != 3)
            {
				AttackCount = AttackCount + 1;
			}
		}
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
		// Each part hit, weak-point hit and skill-cancel hit adds one toward the next phase.
		if(BattleStep != 3)
        {
			AttackCount = AttackCount + 1;
		}
	}

	public override void CallbackWeakPointHit (long sourceId, int weakIndex)
    {
		if(BattleStep != 3)
        {
			AttackCount = AttackCount + 1;
		}
	}

	public override void CallbackSkillCancel (long sourceId, long skillIndex)
    {
	}

	public override void CallbackSkillCancelHit (long sourceId, long skillIndex)
    {
		if(BattleStep != 3)
        {
			AttackCount = AttackCount + 1;
		}		
	}

	public override void CallbackNormalHit (long sourceId, long skillIndex, HitPoint hitPoint)
    {
	}

	public override void CallbackDisappearWeakPointBySkillCancelPoint (int disappearIndex)
    {
	}

	public override void CallbackChangeMultiSlot (List<c_BattleMultiSlot> multiSlotList)
    {
	}
	
	public override void CallbackPlayerRevival (long sourceId)
    {
	}
	
	public override void CallbackPlayerAllDead(){
	}
	
}
