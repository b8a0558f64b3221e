using UnityEngine;
using System.Collections.Generic;
using System;

// 프롬
public class Mon00009 : AIMonsterBehavoiur
{
	//ㅡ스킬1

	bool Skill1OnOff;
	/// <summary>
	/// Angry state begins when a player cancels a skill and ends on timer 2; while it lasts, cast
	/// times for slots 2 to 4 are cut by 10 percent.
	/// </summary>
	bool AngrySwitch;
	bool AngrytokenBuffSwitch;
	int WeakHitCount;


	/// <summary>
	/// Kept as configuration values; none of these three buff ids is applied anywhere in this
	/// class.
	/// </summary>
	int AngrytokenBuffId = 31004;
	int ChaHphealBuffId = 31005;
	int MonDeBuffId = 31018;

	
	/// <summary>
	/// Speed used while angry; timer 2 sets it back to 100.
	/// </summary>
	int AttackSpeed = 150;
	/// <summary>
	/// Angry state lasts this many milliseconds (20 seconds) before timer 2 clears it.
	/// </summary>
	int AngryTime = 20000;
	int AngrytokenTime = 10000;
	
	int WeakGoalCount = 5;
	int AngrytokenBuffTime = 5000;
	
	public Mon00009() {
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
		
		// Timer 1 fires 1.5 seconds in and gives a 50 percent chance of an opening speech.
		CActionTimer(1, 1500);
		
		CSetDelayTimeAfterCancelSkill(9f);
	}
	
	/// <summary>
	/// 전투 종료 시 1회만 호출됩니다.
	/// </summary>
	public override void OnBattleEnd()
	{
	}
	
	/// <summary>
	/// 전투 진행시 주기적으로 호출되는 함수로 몬스터 AI를 작성합니다.
	/// 호출 주기는 partsmon.json을 참조하세요.
	/// </summary>
	protected override void RunLoop()
	{
		// Skill choice waits until the current skill or animation has finished.
		if (MIsOnSkill() || MIsOnAnimation()) return;
		
		// Turns alternate: after any slot 2 to 4 attack the flag resets, so slot 1 is always the
		// next attack, at full cast time.
		if(Skill1OnOff == false)
		{
			int random1 = CRandom(1, 100);
			
			if(random1 <= 10) MActionSpeech(13);
			
			// The flag is set before casting, so the next loop goes to the random branch.
			Skill1OnOff = true;
			
			int s_1TimeSum = MGetCastingTime(1);
			
			float value1 = 9f;
			
			value1 += s_1TimeSum;
			
			MActionSkillByAggro(MGetSkillIdByIndex1to4(1), s_1TimeSum, value1, HitPoint.Body);
			return;
		}
		
		
		// Random branch: 40 percent slot 2, 35 percent slot 3, 25 percent slot 4.
		int random2 = CRandom(1, 100);
		
		if(random2 <= 40)
		{
			int random3 = CRandom(1, 100);

			if(random3 <= 10) MActionSpeech(14);

			
			int s_2TimeSum = MGetCastingTime(2);
			
			float value2 = 9f;
			
			// While angry, cast time is reduced to 90 percent with truncation, for example 7
			// becomes 6; the 9 second base still applies.
			if(AngrySwitch) s_2TimeSum = (int)(s_2TimeSum*0.9);
			
			value2 += s_2TimeSum;
			
			// Clearing the flag brings slot 1 back as the next attack.
			Skill1OnOff = false;
			
			MActionSkillByAggro(MGetSkillIdByIndex1to4(2), s_2TimeSum, value2, HitPoint.Body);
		}
		else if(random2 <= 75)
		{
			MActionSpeech(16);

			int s_3TimeSum = MGetCastingTime(3);
			
			float value2 = 9f;
			
			if(AngrySwitch) s_3TimeSum = (int)(s_3TimeSum*0.9);
			
			value2 += s_3TimeSum;
			
			Skill1OnOff = false;
			
			MActionSkillByAggro(MGetSkillIdByIndex1to4(3), s_3TimeSum, value2, HitPoint.Body);
		}
		else
		{
			MActionSpeech(15);

			int s_4TimeSum = MGetCastingTime(4);
			
			float value2 = 9f;
			
			if(AngrySwitch) s_4TimeSum = (int)(s_4TimeSum*0.9);
			
			value2 += s_4TimeSum;
			
			Skill1OnOff = false;
			
			MActionSkillByAggro(MGetSkillIdByIndex1to4(4), s_4TimeSum, value2, HitPoint.Body);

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
		// Only indices 1 and 2 are used: 1 for the opening speech, 2 for the end of the angry
		// state.
		case 0:
			break;
			
		case 1:
			int random = CRandom(1, 100);
			
			if(random <= 50) MActionSpeech(23);
			
			break;
			
		// Undoes every part of the angry state in CallbackSkillCancel (speed, sky, flag and buff
		// 31015), so these must stay matched.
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
		// The guard ensures a cancel during the angry state neither restarts the 20 second timer
		// nor stacks the buff.
		if(AngrySwitch == false)
		{
			AngrySwitch = true;
			
			MActionSpeed(AttackSpeed);
			// Timer 2 ends the angry state after AngryTime; the flag stays true until then.
			CActionTimer(2, AngryTime);
			
			MActionChangeSkyBox(4);
			
			MActionGiveBuff(31015);
		}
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
