/*
 * Runs a phased boss AI that RunLoop checks once a second, with several casts aimed at groups.
 * Each idle, unstunned tick may advance BattleStep, fire a one-time wipe-out at all targets, or
 * cast skill 1 and then skill 2 or 3. BattleStep moves from 0 toward 3 as AttackCount, raised by
 * part, weak-point and skill-cancel hits, passes multiples of AttackGoalCount. Each new step
 * raises speed, changes the sky box and gives a buff. Timer 2 applies an aim buff to slots 1 to 4
 * every 15000, and timer 3 ends a stun.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Mon00020 : AIMonsterBehavoiur 
{
	/// <summary>
	/// True right after skill 1, so the next cast is skill 2 or 3. Both of those reset it, so skill
	/// 1 alternates with them.
	/// </summary>
	bool Skill1OnOff = false;
	int BattleStep = 0;
	/// <summary>
	/// Stun seconds. Each stun stores its reduced length back here, so the shortening compounds.
	/// </summary>
	float SkillCancelStunTime = 3.5f;
	int AimSpeedUpBuff = 31008;
	int AimSpeedDownBuff = 31017;
	bool SkillCancelStunSwitch = false;
	/// <summary>
	/// True while a stun plays. It blocks RunLoop and pauses the aim buff until timer 3 clears it.
	/// </summary>
	bool StunCheckSwitch = false;
	bool BuffSwitch = false;
	int AttackCount = 0;
	/// <summary>
	/// With 40, step 1 needs 40 counted hits, step 2 needs 80 and step 3 needs 120.
	/// </summary>
	int AttackGoalCount = 40;
	bool FirstWipeOutSkill = true;
	bool SecondWipeOutSkill = true;

	public override void OnBattleStart()
    {
		// Loop every second. Timer 1 fires after 1500 and timer 2 after 15000, in thousandths of a
		// second, matching the seconds × 1000 used for the stun timer.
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
		// No new action starts while a skill or an animation is still running.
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
				// From 3.5 s at step 1, the animation runs 3.15 s. Because the int cast comes
				// before the multiply, timer 3 gets 3000.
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
				// At step 0 the stored length is used as is.
				SkillCancelStunSwitch = false;
				this.MActionAni("Stun", SkillCancelStunTime);
				int StunTimer = (int)SkillCancelStunTime * 1000;
				CActionTimer(3, StunTimer);
				StunCheckSwitch = true;
				return;				
			}
		}

		
		// Each branch needs the step before it, so only one step is gained per tick, even when
		// AttackCount already passes several thresholds.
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

		
		// The 10% check precedes the 50% check. A drop from above 50% to 10% or less fires this
		// cast first, and the other cast fires on the next idle tick.
		if (MGetPerHP() <= 10 && FirstWipeOutSkill)
        {
			MActionSpeech(30);
			int wipeoutCastingTime = MGetCastingTime (4);
			float delayWipeout = 9f + wipeoutCastingTime;
			// Unlike the other casts here, the wipe-out targets all characters, with a delay of 9
			// plus the casting time.
			MActionSkillTargetAll (MGetSkillIdByIndex1to4 (4), wipeoutCastingTime, delayWipeout, HitPoint.Body); 
			FirstWipeOutSkill = false;
			return;
		}
		
		if (MGetPerHP() <= 50 && SecondWipeOutSkill)
        {
			MActionSpeech(30);
			int wipeoutCastingTime = MGetCastingTime (4);
			float delayWipeout = 9f + wipeoutCastingTime;
			MActionSkillTargetAll (MGetSkillIdByIndex1to4 (4), wipeoutCastingTime, delayWipeout, HitPoint.Body); 
			SecondWipeOutSkill = false;
			return;
		}

		
		if(!Skill1OnOff)
        {
			int RandomSound = CRandom(1, 100);
			if(RandomSound <= 10)
            {
				MActionSpeech(24);
			}
			// Casting time is scaled by 0.9, 0.8 or 0.7 at steps 1 to 3. A casting time of 10 at
			// step 3 gives 7 and a delay of 16.
			int castingTime = MGetCastingTime(1);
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
			Skill1OnOff = true;
			MActionSkillByAggro(MGetSkillIdByIndex1to4(1), castingTime, delay, HitPoint.Body);
			return;
		}

		// Rolls up to 40 cast skill 2 and rolls up to 80 cast skill 3. Above 80, nothing is cast
		// and the roll repeats next tick with Skill1OnOff still true.
		int skillRandomIndex = CRandom(1, 100);

		if(skillRandomIndex <= 40)
        {
			int RandomSound = CRandom(1, 100);
			if(RandomSound <= 10)
            {
				MActionSpeech(25);
			}
			int castingTime = MGetCastingTime(2);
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
			// Skill 2 goes to one random player slot rather than the aggro target.
			MActionSkillToUser(MGetSkillIdByIndex1to4(2), MGetRandomSlotId(), castingTime, delay, HitPoint.Body);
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
			// Skill 3 hits all targets.
			MActionSkillTargetAll(MGetSkillIdByIndex1to4(3), castingTime, delay, HitPoint.Body);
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
				// Timer 1 is not rearmed, so this 10% line plays at most once.
				int RandomSpeech = CRandom(1, 100);
				if(RandomSpeech <= 10)
				{
					MActionSpeech(18);	
				}	
				break;
			case 2:
				// While stunned the buff is skipped, but the timer still rearms so the cycle
				// continues.
				if(StunCheckSwitch)
				{				
					CActionTimer(2, 15000);
					return;
				}

				int RandomStatus = CRandom(1, 100);
				// On a 50/50 roll, slots 1 to 4 all get AimSpeedUpBuff or all get
				// AimSpeedDownBuff. Each branch rearms timer 2.
				if(RandomStatus <= 50)
				{					
					MActionCharacterGiveBuffBySlotId(AimSpeedUpBuff, 1);
					MActionCharacterGiveBuffBySlotId(AimSpeedUpBuff, 2);
					MActionCharacterGiveBuffBySlotId(AimSpeedUpBuff, 3);
					MActionCharacterGiveBuffBySlotId(AimSpeedUpBuff, 4);
					CActionTimer(2, 15000);
					MActionSpeech(27);
					BuffSwitch = true;
				}
				else
				{	
					MActionCharacterGiveBuffBySlotId(AimSpeedDownBuff, 1);
					MActionCharacterGiveBuffBySlotId(AimSpeedDownBuff, 2);
					MActionCharacterGiveBuffBySlotId(AimSpeedDownBuff, 3);
					MActionCharacterGiveBuffBySlotId(AimSpeedDownBuff, 4);
					CActionTimer(2, 15000);
					MActionSpeech(28);
					BuffSwitch = true;
				}		
				break;				
			case 3:
				// Lets RunLoop act again once the stun timer expires.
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


	/// <summary>
	/// Arrow hits are not counted toward phases here.
	/// </summary>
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
		// Each counted hit adds one until step 3, after which the count stays fixed.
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
