using UnityEngine;
using System.Collections.Generic;
using System;

// 스트라우스
public class Mon00004 : AIMonsterBehavoiur
{
	/// <summary>
	/// Battle phase from 0 to 3, raised only by timer 0; the phase controls which skills can be
	/// chosen and how much cast times are shortened.
	/// </summary>
	int BattleStep;
	int SpeechCount;
	
	/// <summary>
	/// One-shot flags so each phase's escalation (speed, speech, sky, buff) plays once, even though
	/// RunLoop checks the phase every second.
	/// </summary>
	bool BattlSwitch1;
	bool BattlSwitch2;
	bool BattlSwitch3;
	
	public Mon00004() {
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
		// Timer 0 starts the phase clock; phase 1 begins 45 seconds in, and each later phase
		// follows 50 seconds after the previous one.
		CActionTimer(0, 45000);
		CSetDelayTimeAfterCancelSkill(9f);
	}
	
	/// <summary>
	/// 전투 종료 시 1회만 호출됩니다.
	/// </summary>
	public override void OnBattleEnd()
	{
		// Sets speed back to 100 because the phases raise it to 110, 120 and 140.
		MActionSpeed(100);
	}
	
	/// <summary>
	/// 전투 진행시 주기적으로 호출되는 함수로 몬스터 AI를 작성합니다.
	/// 호출 주기는 partsmon.json을 참조하세요.
	/// </summary>
	protected override void RunLoop()
	{
		// Phase transitions also wait here, so an escalation starts only after the current skill
		// or animation has finished.
		if (MIsOnSkill() || MIsOnAnimation()) return;
		
		// Each escalation returns at once, so the angry animation plays before any attack and the
		// next attack is chosen on a later loop.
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
		
		
		// Raw cast times per slot; the later phases shrink them before they are used for both the
		// cast time and the cooldown.
		int s_1TimeSum = MGetCastingTime(1);
		int s_2TimeSum = MGetCastingTime(2);
		int s_3TimeSum = MGetCastingTime(3);
		int s_4TimeSum = MGetCastingTime(4);
		
		// Cooldown base of 9 seconds, added to the cast time of whichever skill is chosen.
		float value1 = 9f;
		float value2 = 9f;
		float value3 = 9f;
		float value4 = 9f;
		
		// Phase 0 uses only slots 1 and 2: 30 percent slot 1, 70 percent slot 2, at full cast
		// time.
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
				MActionSkillByAggro(MGetSkillIdByIndex1to4(2), s_2TimeSum, value2, HitPoint.Body);
			}
			return;
		}
		
		if(BattleStep == 1)
		{
			// Phase 1 shortens cast times by 10 percent and truncates through the int cast, for
			// example 5 gives 4.
			s_1TimeSum = (int)(s_1TimeSum*0.9);
			s_2TimeSum = (int)(s_2TimeSum*0.9);
			s_3TimeSum = (int)(s_3TimeSum*0.9);
						
			value1 += s_1TimeSum;
			value2 += s_2TimeSum;
			value3 += s_3TimeSum;
			
			// Phase 1 split is 30/30/40 over slots 1, 2 and 3; slot 4 is not used yet.
			int random = CRandom(1, 100);
			
			if(random <= 30)
			{
				MActionSkillByAggro(MGetSkillIdByIndex1to4(1), s_1TimeSum, value1, HitPoint.Body);
			}
			else if(random <= 60)
			{
				MActionSkillByAggro(MGetSkillIdByIndex1to4(2), s_2TimeSum, value2, HitPoint.Body);
			}
			else
			{
				MActionSpeech(4);
				MActionSkillByAggro(MGetSkillIdByIndex1to4(3), s_3TimeSum, value3, HitPoint.Body);
			}
			
			return;
		}
		
		// Phases 2 and 3 share the same odds (20/20/35/25 over slots 1 to 4) and differ only in
		// how much cast times shrink.
		if(BattleStep == 2 || BattleStep == 3)
		{
			if(BattleStep == 2)
			{
				// Phase 2 uses 80 percent of cast time, for example 7 becomes 5 after truncation.
				s_1TimeSum = (int)(s_1TimeSum*0.8);
				s_2TimeSum = (int)(s_2TimeSum*0.8);
				s_3TimeSum = (int)(s_3TimeSum*0.8);
				s_4TimeSum = (int)(s_4TimeSum*0.8);
			}
			else
			{
				// Phase 3 uses 70 percent, for example 7 becomes 4 after truncation.
				s_1TimeSum = (int)(s_1TimeSum*0.7);
				s_2TimeSum = (int)(s_2TimeSum*0.7);
				s_3TimeSum = (int)(s_3TimeSum*0.7);
				s_4TimeSum = (int)(s_4TimeSum*0.7);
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
				MActionSkillByAggro(MGetSkillIdByIndex1to4(2), s_2TimeSum, value2, HitPoint.Body);
			}
			else if(random <= 75)
			{
				MActionSpeech(4);
				MActionSkillByAggro(MGetSkillIdByIndex1to4(3), s_3TimeSum, value3, HitPoint.Body);
			}
			else
			{
				MActionSpeech(6);
				MActionSkillByAggro(MGetSkillIdByIndex1to4(4), s_4TimeSum, value4, HitPoint.Body);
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
		// Only timer index 0 is used. Phases 0 and 1 re-arm it for 50 seconds; phase 2 moves to 3
		// without re-arming, so phase 3 is final.
		case 0:
			if(BattleStep == 0)
			{
				CActionTimer(0, 50000);
				BattleStep = 1;
			}
			else if(BattleStep == 1)
			{
				CActionTimer(0, 50000);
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
