using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Same phase structure as Mon00004, but slot 2 targets a random user slot and slots 3 and 4 hit
/// every target.
/// </summary>
public class Mon00005 : AIMonsterBehavoiur
{
	/// <summary>
	/// Phase 0 to 3, advanced only by timer 0 every 45 seconds; it selects the skill pool and the
	/// cast-time scaling.
	/// </summary>
	int BattleStep;
	int SpeechCount;
	
	/// <summary>
	/// One-shot flags that keep each phase's escalation from repeating on later loops.
	/// </summary>
	bool BattlSwitch1;
	bool BattlSwitch2;
	bool BattlSwitch3;
	
	public Mon00005() {
	}
	
	#region 몬스터 AI 스크립트
	/// <summary>
	/// 전투 시작 시 1회만 호출됩니다.
	/// </summary>
	public override void OnBattleStart()
	{
		//1초 간격으로 AI 루프 호출
		CSetRunLoopByTime (1f);
		
		//등장 연출
		MActionAngryAnimation(3f);
		// First phase change comes after 45 seconds, and each later one after another 45.
		CActionTimer(0, 45000);
		CSetDelayTimeAfterCancelSkill(9f);
	}
	
	/// <summary>
	/// 전투 종료 시 1회만 호출됩니다.
	/// </summary>
	public override void OnBattleEnd()
	{
		// Returns speed to 100 after the phase escalations raised it as high as 140.
		MActionSpeed(100);
	}
	
	/// <summary>
	/// 전투 진행시 주기적으로 호출되는 함수로 몬스터 AI를 작성합니다.
	/// 호출 주기는 partsmon.json을 참조하세요.
	/// </summary>
	protected override void RunLoop()
	{
		// A pending phase transition also waits for the current skill or animation to finish.
		if (MIsOnSkill() || MIsOnAnimation()) return;
		
		// Escalations return straight away, so the attack is chosen on the next loop, after the
		// angry animation.
		if(BattleStep == 1 && !BattlSwitch1)
		{
			MActionAngryAnimation(3f);
			MActionSpeed(110);
			MActionSpeech(1);
			MActionChangeSkyBox(0);
			MActionGiveBuff(31012);
			BattlSwitch1 = true;
			return;
		}
		if(BattleStep == 2 && !BattlSwitch2)
		{
			MActionAngryAnimation(3f);
			MActionSpeed(120);
			MActionSpeech(2);
			MActionChangeSkyBox(2);
			MActionGiveBuff(31013);
			BattlSwitch2 = true;
			return;
		}
		if(BattleStep == 3 && !BattlSwitch3)
		{
			MActionAngryAnimation(3f);
			MActionSpeed(140);
			MActionSpeech(3);
			MActionChangeSkyBox(4);
			MActionGiveBuff(31014);
			BattlSwitch3 = true;
			return;
		}
		
		
		// Base cast times per slot; only phases 2 and 3 scale them, and phase 1 uses them
		// unchanged.
		int s_1TimeSum = MGetCastingTime(1);
		int s_2TimeSum = MGetCastingTime(2);
		int s_3TimeSum = MGetCastingTime(3);
		int s_4TimeSum = MGetCastingTime(4);
		
		// Every skill's cooldown is 9 seconds plus its cast time.
		float value1 = 9f;
		float value2 = 9f;
		float value3 = 9f;
		float value4 = 9f;
		
		// Phase 0: 30 percent slot 1 on the aggro target, 70 percent slot 2 on a random user slot.
		if(BattleStep == 0)
		{
			value1 += s_1TimeSum;
			value2 += s_2TimeSum;
			
			int random = CRandom(1, 100);
			
			if(random <= 30)
			{
				MActionSkillByAggro(MGetSkillIdByIndex1to4(1), s_1TimeSum, value1, HitPoint.Body);
			}
			else
			{
				// Slot 2 targets whatever slot MGetRandomSlotId returns instead of using aggro.
				MActionSkillToUser(MGetSkillIdByIndex1to4(2), MGetRandomSlotId(), s_2TimeSum, value2, HitPoint.Body);
			}
			return;
		}
		
		// Phase 1 adds the all-target slot 3 at 40 percent, with no cast-time reduction.
		if(BattleStep == 1)
		{
						
			value1 += s_1TimeSum;
			value2 += s_2TimeSum;
			value3 += s_3TimeSum;
			
			int random = CRandom(1, 100);
			
			if(random <= 30)
			{
				MActionSkillByAggro(MGetSkillIdByIndex1to4(1), s_1TimeSum, value1, HitPoint.Body);
			}
			else if(random <= 60)
			{
				MActionSkillToUser(MGetSkillIdByIndex1to4(2), MGetRandomSlotId(), s_2TimeSum, value2, HitPoint.Body);
			}
			else
			{
				MActionSpeech(4);
				MActionSkillTargetAll(MGetSkillIdByIndex1to4(3), s_3TimeSum, value3, HitPoint.Body);
			}
			
			return;
		}
		
		// Phases 2 and 3 use a 20/20/35/25 split across slots 1 to 4; slots 3 and 4 hit all
		// targets.
		if(BattleStep == 2 || BattleStep == 3)
		{
			if(BattleStep == 2)
			{
				// Phase 2 uses 90 percent of cast time, truncated; for example 5 becomes 4.
				s_1TimeSum = (int)(s_1TimeSum*0.9);
				s_2TimeSum = (int)(s_2TimeSum*0.9);
				s_3TimeSum = (int)(s_3TimeSum*0.9);
				s_4TimeSum = (int)(s_4TimeSum*0.9);
			}
			else
			{
				// Phase 3 uses 80 percent of cast time, truncated; for example 6 becomes 4.
				s_1TimeSum = (int)(s_1TimeSum*0.8);
				s_2TimeSum = (int)(s_2TimeSum*0.8);
				s_3TimeSum = (int)(s_3TimeSum*0.8);
				s_4TimeSum = (int)(s_4TimeSum*0.8);
			}
			
			
			
			value1 += s_1TimeSum;
			value2 += s_2TimeSum;
			value3 += s_3TimeSum;
			value4 += s_4TimeSum;
			
			int random = CRandom(1, 100);
			
			if(random <= 20)
			{
				MActionSkillByAggro(MGetSkillIdByIndex1to4(1), s_1TimeSum, value1, HitPoint.Body);
			}
			else if(random <= 40)
			{
				MActionSkillToUser(MGetSkillIdByIndex1to4(2), MGetRandomSlotId(), s_2TimeSum, value2, HitPoint.Body);
			}
			else if(random <= 75)
			{
				MActionSpeech(4);
				MActionSkillTargetAll(MGetSkillIdByIndex1to4(3), s_3TimeSum, value3, HitPoint.Body);
			}
			else
			{
				MActionSpeech(6);
				MActionSkillTargetAll(MGetSkillIdByIndex1to4(4), s_4TimeSum, value4, HitPoint.Body);
			}
			
			return;
		}
	}
	
	/// <summary>
	/// 몬스터 AI 전투 스크립트 내에서 호출한 타이머 작업들의 결과가 여기에 호출됩니다.
	/// </summary>
	/// <param name="idx">타이머 작업시 인자로 넣어준 인덱스(int)</param>
	protected override void CallbackTimer(int idx)
	{
		switch(idx)
		{
		// Phases 0 and 1 re-arm the 45 second timer; reaching phase 3 stops it, so the phase never
		// goes past 3.
		case 0:
			if(BattleStep == 0)
			{
				CActionTimer(0, 45000);
				BattleStep = 1;
			}
			else if(BattleStep == 1)
			{
				CActionTimer(0, 45000);
				BattleStep = 2;
			}
			else if(BattleStep == 2)
			{
				BattleStep = 3;
			}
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
	
	/// <summary>
	/// 캐릭터가 아이템을 사용했을 때 호출됩니다.
	/// </summary>
	/// <param name="sourceId">아이템을 사용한 캐릭터의 인덱스(위치값)</param>
	public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, DateTime useTime)
	{
	}
	
	/// <summary>
	/// 피격대상 스킬의 투사체가 목표에 전부 도달하였을 때 호출됩니다.
	/// </summary>
	/// <param name="sourceId">공격자 index</param>
	/// <param name="skillId">스킬 아이디</param>
	/// <param name="skillInstId">스킬 인스턴스 아이디</param>
	public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId)
	{
		
	}
	
	/// <summary>
	/// 정규전투 진행시 캐릭터가 특정 확률로 즉사하였을 때 호출됩니다.
	/// </summary>
	/// <param name="sourceId">캐릭터의 index</param>
	
	public override void CallbackCharacterDie (long sourceId)
	{
	}
	
	
	/// <summary>
	/// 몬스터가 죽었을 때 호출됩니다.
	/// </summary> 
	public override void CallbackMonsterDie(long monsterIndex)
	{
		
	}
	
	
	/// <summary>
	/// 몬스터의 파츠 한 곳이 파괴되었을 때 호출되는 함수입니다.
	/// </summary>
	/// <param name="sourceId">공격자 index</param>
	/// <param name="parts">몬스터의 파츠 정보가 들어가있는 scriptable object 입니다.</param>
	/// <param name="status">파츠의 상태가 들어가있는 scriptable object 입니다.</param>
	public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)
	{
	}
	
	/// <summary>
	/// 몬스터의 파츠가 타격을 당했을 때 호출되는 함수입니다.
	/// </summary>
	/// <param name="sourceId">공격자 index</param>
	/// <param name="parts">몬스터의 파츠 정보가 들어가있는 scriptable object 입니다.</param>
	/// <param name="status">파츠의 상태가 들어가있는 scriptable object 입니다.</param>
	public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)
	{
		
	}
	
	/// <summary>
	/// 몬스터의 약점 타격 시 호출되는 함수입니다. (약점 타격 판정된 직후 +=)
	/// </summary>
	/// <param name="sourceId">공격자 index</param>
	/// <param name="weakIndex">약점의 인덱스</param>
	public override void CallbackWeakPointHit(long sourceId, int weakIndex)
	{
		
	}
	
	/// <summary>
	/// 캐릭터가 스킬 캔슬에 성공했을 경우 호출됩니다.
	/// </summary>
	/// <param name="sourceId">캐릭터의 인덱스값</param>
	/// <param name="skillIndex">스킬의 인덱스값</param>
	public override void CallbackSkillCancel(long sourceId, long  skillIndex)
	{
	}
	
	/// <summary>
	/// 캐릭터가 스킬 캔슬에 실패했을 경우 호출됩니다.
	/// </summary>
	/// <param name="sourceId">캐릭터의 인덱스값</param>
	/// <param name="skillIndex">스킬의 인덱스값</param>
	public override void CallbackSkillCancelHit(long sourceId, long  skillIndex)
	{
		
	}
	
	/// <summary>
	/// 몬스터의 stun, groggy 상태가 아닌 일반 상태에서 데미지를 받았을 때 호출됩니다.
	/// </summary>
	/// <param name="sourceId">캐릭터의 인덱스값</param>
	/// <param name="skillIndex">스킬의 인덱스값</param>
	/// <param name="hitPoint">타격한 위치</param>
	public override void CallbackNormalHit(long sourceId, long skillIndex, HitPoint hitPoint)
	{
	}
	
	/// <summary>
	/// 캐릭터의 MDM_DisappearWeakPointBySkillCancelPoint 능력치에 따라 약점이 사라진다면 그 인덱스값을 받아옵니다.
	/// </summary>
	/// <param name="disappearIndex">사라진 약점의 인덱스값입니다.</param>
	public override void CallbackDisappearWeakPointBySkillCancelPoint (int disappearIndex)
	{
		
	}
	
	/// <summary>
	/// 몬스터의 MultiSlots 가 변경되었을 때 호출되는 함수입니다.
	/// </summary>
	/// <param name="multiSlotList">새로 변경된 MultiSlot 정보들이 들어가있는 bsc 배열입니다.</param>
	public override void CallbackChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList)
	{
	}
	#endregion
	
	#region 정규전투 스크립트
	
	/// <summary>
	/// 육각회어 캐릭터가 부활하였을 때 호출됩니다.(정규전투)
	/// </summary>
	public override void CallbackPlayerRevival(long sourceId)
	{
		
	}
	
	/// <summary>
	/// 육각회어 캐릭터가 사망하였을 때 호출됩니다.(정규전투)
	/// </summary>
	public override void CallbackPlayerAllDead()
	{
	}
	#endregion
}
