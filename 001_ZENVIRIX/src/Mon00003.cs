using UnityEngine;
using System.Collections.Generic;
using System;

// 퀘스트몬스터
public class Mon00003 : AIMonsterBehavoiur
{
	/// <summary>
	/// Queue of skill slot numbers (1 to 4) used in order; refilled only when empty, so one cycle
	/// always begins with slot 1.
	/// </summary>
	List<int> SkillSlot = new List<int>();
	
	
	public Mon00003() {
	}
	
	#region 몬스터 AI 스크립트
	/// <summary>
	/// 전투 시작 시 1회만 호출됩니다.
	/// </summary>
	public override void OnBattleStart()
	{
		//0.5초 간격으로 AI 루프 호출
		CSetRunLoopByTime (0.5f);
		// After a player cancels one of its skills, the monster waits 9 seconds before acting
		// again.
		CSetDelayTimeAfterCancelSkill(9f);
	}
	
	/// <summary>
	/// 전투 종료 시 1회만 호출됩니다.
	/// </summary>
	public override void OnBattleEnd()
	{
	}
	
	/// <summary>
	/// Builds a four-attack cycle: slot 1, then a random 2 or 3, a random 1 to 3, and a random 2 or
	/// 3, assuming CRandom includes both ends.
	/// </summary>
	void SkillStack()
	{
		// Skips the refill while entries remain, so a cycle is never mixed with a new one.
		if(SkillSlot.Count != 0) return;
		
		SkillSlot.Add(1);
		SkillSlot.Add(CRandom(2, 3));
		SkillSlot.Add( CRandom(1, 3));
		SkillSlot.Add(CRandom(2, 3));
	}
	
	/// <summary>
	/// Casts the skill at the front of the queue and removes it, so each RunLoop call consumes one
	/// entry.
	/// </summary>
	void Attack()
	{
		// Checked again because WipeOutAttack may have just started a skill in the same RunLoop
		// call; without this the queued skill would fire on top of it.
		if (MIsOnAnimation () || MIsOnSkill())
			return;

		// Cooldown is cast time plus 9 seconds, for example a 3 second cast gives 12.
		MActionSkillByAggro(MGetSkillIdByIndex1to4(SkillSlot[0]), MGetCastingTime(SkillSlot[0]), (MGetCastingTime(SkillSlot[0])+ 9f), HitPoint.Body);
		SkillSlot.RemoveAt(0);
	}
	
	/// <summary>
	/// Uses skill slot 4 whenever health is at or below 25 percent; this takes priority over the
	/// queue, and the queue entry stays for a later call.
	/// </summary>
	void WipeOutAttack()
	{
		if (  MGetPerHP() <= 25)
		{
			// Shorter 6 second tail than the 9 seconds of queued attacks, so the finisher repeats
			// more often.
			MActionSkillByAggro(MGetSkillIdByIndex1to4(4), MGetCastingTime(4), (MGetCastingTime(4)+ 6f), HitPoint.Body);
		}
	}
	
	/// <summary>
	/// 전투 진행시 주기적으로 호출되는 함수로 몬스터 AI를 작성합니다.
	/// 호출 주기는 partsmon.json을 참조하세요.
	/// </summary>
	protected override void RunLoop()
	{
		if (MIsOnAnimation () || MIsOnSkill()) return;
		
		// The order matters: the low-health skill goes first and Attack's own check then blocks
		// the queued skill. SkillStack must run before Attack so SkillSlot[0] is never read from
		// an empty list.
		WipeOutAttack();
		SkillStack();
		Attack();
		

	}
	
	/// <summary>
	/// 몬스터 AI 전투 스크립트 내에서 호출한 타이머 작업들의 결과가 여기에 호출됩니다.
	/// </summary>
	/// <param name="idx">타이머 작업시 인자로 넣어준 인덱스(int)</param>
	protected override void CallbackTimer(int idx)
	{
		switch(idx)
		{
		case 0:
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
