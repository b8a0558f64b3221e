/*
 * Drives a PvP bot from a timed run loop. Each pass may use slot items, chosen by HP, vigor or a
 * random roll. Then, unless the last shot's cooldown is still pending, the pass rolls a hit, picks
 * a body part and fires a shot whose delays depend on the weapon type. Shared flags link the
 * methods: CallbackSkillArrow raises accuracy modifiers and arms the sprint-item window when
 * elemental skills are seen, and CallbackTimer clears each flag when its timer fires. AttackSwitch
 * is set after every shot and cleared only by the Time9 timer, so that timer must fire before the
 * next shot is taken.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Bot00001 : AIPvpBotBehavoiur
{
	//全域變數
	private int ReviseTotalAcc = 100;		//修正值|修正最後命中的機率
	/// <summary>
	/// Used in place of the reported accuracy when BGetTotalAccuracyPer returns 0, so the base
	/// becomes 100 + 100 = 200 before any modifier is applied.
	/// </summary>
	private int RevisecTotalAccError = 100;		//錯誤時修正值|在命中率為0時的修正值
	/// <summary>
	/// These three modifiers apply only while their switch flags are set: 18 is taken off while
	/// enemy elemental skills are active, 13 is added after a bot's ice skill, and 60 is taken off
	/// while SubUesItemAccSprint is set.
	/// </summary>
	private int SubSkillAcc = 18;			//修正值|敵人元素魔法技能
	private int AddSkillAcc = 13;			//修正值|自己元素魔法技能
	private int SubUesItemAcc = 60;			//修正值|自己道具技能
	private int HitPointVar = 0;			//記錄當次中哪一個部位
	/// <summary>
	/// RunLoop considers items only while this is below 2; a single pass can still use several
	/// items, because each item type is checked in turn.
	/// </summary>
	private int UseItemVar = 0;				//記錄道具被使用次數
	/// <summary>
	/// Opened by the Time1 timer, and closed either by Time2 4000 ms later or when the sprint item
	/// is used.
	/// </summary>
	private bool IsUseItem_Sprint = false;	//記錄自動奔跑道具是否可以主動使用		
	private bool SubSkillAccSwitch = false;	//記錄被減命中率狀態的開關
	private bool AddSkillAccSwitch = false;	//記錄被增命中率狀態的開關
	private bool SubUesItemAccSprint = false;	//記錄自已使用應奔跑道具減命中率狀態的開關
	/// <summary>
	/// Set when a slot skill is chosen; nothing in this class resets these, so each slot's skill is
	/// picked at most once.
	/// </summary>
	private bool SkillSwitch1 = false;			//記錄技能1使用狀態
	private bool SkillSwitch2 = false;			//記錄技能2使用狀態
	/// <summary>
	/// True from a shot until timer 9 fires; while it is set, RunLoop returns before choosing a
	/// skill or shooting.
	/// </summary>
	private bool AttackSwitch = false;			//記錄攻擊狀態
	
	//道具
	private int UseItemId_Hpheal = 20007;		//回血藥劑道具編號
	private int UseItemId_Vigorheal = 20008;	//回體力藥劑道具編號
	private int UseItemId_Sprint = 20009;		//自動奔跑道具編號
	private int UseItemId_Bunshin = 20010;		//分身道具編號 
	
	//技能
	private int SkillId_Normal = 20002;		//普通子彈技能編號
	private int SkillId_Fire = 20003;		//火系技能編號
	private int SkillId_Lightning = 20004;	//雷系技能編號
	private int SkillId_Ice = 20005;		//水系技能編號
	
	//彈匣
	private int Magazine = 1;
	
	public Bot00001()
	: base()
	{

	}

	#region Unity Callback

	public override void OnBattleStart()
	{
		// Magazine starts at the weapon's capacity and is refilled from BGetMaxMagazine only when
		// the double-barrel branch empties it.
		CSetRunLoopByTime(1f);
		//身上武器彈匣容量
		Magazine = BGetMaxMagazine();
	}

	public override void OnBattleEnd()
	{
		
	}

	#endregion


	#region Override CallBack Function
	//RunLoop
	protected override void RunLoop()
	{
		//取得匣中特殊道具
		int mCId1 = BGetItemIdBySlot(1);
		// A slot id of 0 counts as empty; the item block runs when either slot holds something.
		int mCId2 = BGetItemIdBySlot(2);
		if (mCId1 != 0 || mCId2 != 0)
		{
			//如果特殊道具是回血或回體力,回血量的比例高低使用藥劑的機率也高
			//如果特殊道具有奔跑或是分身,隨機取得一個介於1~100之間的數字,根據這個數字來決策是否要使用特殊技能
			if (UseItemVar < 2)
			{
				// The chance grows as HP falls, but the first matching branch wins. At 50% HP a
				// roll of 25 fails the ≤80/≤20 branch and takes the ≤60/≤30 one, and at 5% HP the
				// last branch uses the item whatever the roll. A reported HP of 0 never triggers
				// use.
				if (mCId1 == UseItemId_Hpheal || mCId2 == UseItemId_Hpheal)
				{
					int revise_item1 = CRandom(1,100);
					//回血量
					if (BGetPerHP() != 0 && BGetPerHP() <= 80 && revise_item1 <= 20)
					{
						BActionUseItem(UseItemId_Hpheal);
						UseItemVar  = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 60 && revise_item1 <= 30)
					{
						BActionUseItem(UseItemId_Hpheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 40 && revise_item1 <= 40)
					{
						BActionUseItem(UseItemId_Hpheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 20 && revise_item1 <= 50)
					{
						BActionUseItem(UseItemId_Hpheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 10 && revise_item1 <= 70)
					{
						BActionUseItem(UseItemId_Hpheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 7)
					{
						BActionUseItem(UseItemId_Hpheal);
						UseItemVar = UseItemVar + 1;
					}
				}
				// Same ladder as the HP potion, read from the vigor percent, with its own roll.
				if (mCId1 == UseItemId_Vigorheal || mCId2 == UseItemId_Vigorheal)
				{
					int revise_item1 = CRandom(1,100);	
					if (BGetPerVigor() != 0 && BGetPerVigor() <= 80 && revise_item1 <= 20)
					{
						BActionUseItem(UseItemId_Vigorheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerVigor() != 0 && BGetPerVigor() <= 60 && revise_item1 <= 30)
					{
						BActionUseItem(UseItemId_Vigorheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerVigor() != 0 && BGetPerVigor() <= 40 && revise_item1 <= 40)
					{
						BActionUseItem(UseItemId_Vigorheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerVigor() != 0 && BGetPerVigor() <= 20 && revise_item1 <= 50)
					{
						BActionUseItem(UseItemId_Vigorheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerVigor() != 0 && BGetPerVigor() <= 10 && revise_item1 <= 70)
					{
						BActionUseItem(UseItemId_Vigorheal);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerVigor() != 0 && BGetPerVigor() <= 7)
					{
						BActionUseItem(UseItemId_Vigorheal);
						UseItemVar = UseItemVar + 1;
					}
				}
				if (mCId1 == UseItemId_Sprint || mCId2 == UseItemId_Sprint)
				{
					// The sprint item is only usable inside the window that CallbackSkillArrow
					// arms through Time1.
					if (IsUseItem_Sprint == true)
					{
						int revise_item2 = CRandom(1,100);
						// The IsUseItem_Sprint test always holds inside this block. So a roll up
						// to 70 uses the item, a roll up to 90 does when HP is 30 or less, and
						// using it closes the window.
						if (IsUseItem_Sprint == true && revise_item2 <= 70)
						{
							BActionUseItem(UseItemId_Sprint);
							IsUseItem_Sprint = false;
							UseItemVar = UseItemVar + 1;
						}
						else if (BGetPerHP() <= 30 && revise_item2 <= 90)
						{
							BActionUseItem(UseItemId_Sprint);
							IsUseItem_Sprint = false;
							UseItemVar = UseItemVar + 1;
						}
					}
				}
				// Unlike the potions, the clone item is also usable above 80% HP on a roll of 10
				// or less; at lower HP it follows the same ladder.
				if (mCId1 == UseItemId_Bunshin || mCId2 == UseItemId_Bunshin)
				{
					int revise_item1 = CRandom(1,100);		
					if (BGetPerHP() > 80 && revise_item1 <= 10)
					{
						BActionUseItem(UseItemId_Bunshin);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 80 && revise_item1 <= 20)
					{
						BActionUseItem(UseItemId_Bunshin);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 60 && revise_item1 <= 30)
					{
						BActionUseItem(UseItemId_Bunshin);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 40 && revise_item1 <= 40)
					{
						BActionUseItem(UseItemId_Bunshin);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 20 && revise_item1 <= 50)
					{
						BActionUseItem(UseItemId_Bunshin);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 10 && revise_item1 <= 70)
					{
						BActionUseItem(UseItemId_Bunshin);
						UseItemVar = UseItemVar + 1;
					}
					else if (BGetPerHP() != 0 && BGetPerHP() <= 7)
					{
						BActionUseItem(UseItemId_Bunshin);
						UseItemVar = UseItemVar + 1;
					}
				}
			}
		}

		
		//如果AttackSwitch開啟則進入冷卻等待時間
		if (AttackSwitch == true)
		{
			// Item use above still happens on every pass; only skill choice and shooting wait for
			// the cooldown.
			return;
		}

		
		//取得總命中率,如果為0則採取修正後的行動,如果不為0繼續由程式來計算命中率(如果減弱奔跑道具)
		//如果有減成減命中率狀態則繼續減,如果有增加命中率則繼續增加
		int TotalAccuracy = BGetTotalAccuracyPer();
		// Both branches apply the modifiers the same way; only the base differs. Example: a
		// reported 40 with the enemy-element flag set gives 40 + 100 − 18 = 122, which every roll
		// from 1 to 100 meets, so the shot hits.
		if (TotalAccuracy == 0)
		{ 
			TotalAccuracy = RevisecTotalAccError + ReviseTotalAcc;
			if (SubSkillAccSwitch == true )
			{
				TotalAccuracy = TotalAccuracy - SubSkillAcc;
			}
			if (AddSkillAccSwitch == true)
			{
				TotalAccuracy = TotalAccuracy + AddSkillAcc;
			}
			if (SubUesItemAccSprint == true)
			{
				TotalAccuracy = TotalAccuracy - SubUesItemAcc;
			}		
		}
		else
		{
			TotalAccuracy = TotalAccuracy + ReviseTotalAcc;
			if (SubSkillAccSwitch == true )
			{
				TotalAccuracy = TotalAccuracy - SubSkillAcc;
			}
			if (AddSkillAccSwitch == true)
			{
				TotalAccuracy = TotalAccuracy + AddSkillAcc;
			}
			if (SubUesItemAccSprint == true)
			{
				TotalAccuracy = TotalAccuracy - SubUesItemAcc;
			}
		}
		
		//取得slot1及slot2的技能編號
		int SkillIndex1 = BGetSkillIdBySlotId(1);
		int SkillIndex2 = BGetSkillIdBySlotId(2);
		//準備用來隨機選取使用哪一個技能
		int UseSkillId = SkillId_Normal;
		
		if((BIsOnSlotSkillCoolTime(1) == false && SkillSwitch1 == false) || (BIsOnSlotSkillCoolTime(2) == false || SkillSwitch2 == false))
		{
			//隨機產生一個1~100之間的亂數
			int revise_skill = CRandom(1,100);	
			// Slot skills are only tried when no accuracy modifier is active; otherwise the normal
			// bullet skill stays. A roll up to 30 takes slot 1 if it is present and unused. Up to
			// 60, including a low roll that could not take slot 1, the roll falls to slot 2. Any
			// other roll keeps the normal skill.
			if (SubSkillAccSwitch == false && AddSkillAccSwitch == false && SubUesItemAccSprint == false)
			{
				//各發機率為30%
				if (revise_skill <= 30 && SkillIndex1 != 0 && SkillSwitch1 == false)
				{
					UseSkillId = SkillIndex1;
					SkillSwitch1 = true;
				}
				else if (revise_skill <= 60 & SkillIndex2 != 0 && SkillSwitch2 == false)
				{
					UseSkillId = SkillIndex2;
					SkillSwitch2 = true;
				}
			}
		}	


		//隨機產生一個數字然後與該次總命中率做比較
		int revise_hp = CRandom(1,100);	
		//給予機率數據並技次漲數字來算出各個點中的部位的點中數值
		if (TotalAccuracy >= revise_hp)
		{
            // The thresholds are cumulative. With reported accuracy 0 the defaults give 10, 70,
            // 80, 90 and 100, so a part roll of 75 lands on the horse head. Otherwise each part's
            // own percentage from the B getters is added in the same order. These checks re-read
            // the raw reported accuracy, not the adjusted TotalAccuracy.
            int revise_head = 10;		
			int revise_body = 60;		
			int revise_horsehead = 10;	
			int revise_horsebody = 10;	
			int revise_weakpoint = 10;	
			if (BGetTotalAccuracyPer() == 0)
			{
				revise_head = 10;
			}
			else
			{
				revise_head = BGetHeadShotAccuracyPer();
			}
			
			if (BGetTotalAccuracyPer() == 0)
			{
				revise_body = revise_head + revise_body;
			}
			else
			{
				revise_body = revise_head + BGetBodyShotAccuracyPer();
			}
			
			if (BGetTotalAccuracyPer() == 0)
			{
				revise_horsehead = revise_body + revise_horsehead;
			}
			else
			{
				revise_horsehead = revise_body + BGetHorseHeadShotAccuracyPer();
			}
			
			if (BGetTotalAccuracyPer() == 0)
			{
				revise_horsebody = revise_horsehead + revise_horsebody;
			}
			else
			{
				revise_horsebody = revise_horsehead + BGetHorseBodyShotAccuracyPer();
			}
			
			if (BGetTotalAccuracyPer() == 0)
			{
				revise_weakpoint = revise_horsebody + revise_weakpoint;
			}
			else
			{
				revise_weakpoint = revise_horsebody + BGetWeakPointShotAccuracyPer();
			}

			//隨機給一個數字和機率比較來決定命中部位
			if (BGetPerHP() <= 99)
			{
				// Below full HP the weak point shares the range. Above 99% HP the roll stops at
				// the horse-body threshold, so the weak point cannot be chosen.
				int total = CRandom(1,revise_weakpoint);
				if (total <= revise_head)
				{
					HitPointVar = 1;	
				}
				else if (total <= revise_body)
				{
					HitPointVar = 2;
				}
				else if (total <= revise_horsehead)
				{
					HitPointVar = 3;
				}
				else if (total <= revise_horsebody)
				{
					HitPointVar = 4;
				}
				else
				{
					HitPointVar = 5;
				}
			}
			else
			{			
				int total = CRandom(1,revise_horsebody);
				if (total <= revise_head)
				{
					HitPointVar = 1;
				}
				else if (total <= revise_body)
				{
					HitPointVar = 2;
				}
				else if (total <= revise_horsehead)
				{
					HitPointVar = 3;
				}
				else
				{
					HitPointVar = 4;
				}
			}		
		}
		
		//先讀取武器類型
		int WeaponType = BGetWeaponType();
	
		//讀取武器的換彈時間
		float ReloadTime = BGetReloadTimeMs();
		//讀取冒煙時間
		float PullING = BGetPullingTimeMs();
		//讀取攻速
		float RepidTime = BGetRapidTimeMs();
		//弗朗機
		if(WeaponType == 21 || WeaponType == 22 || WeaponType == 23)
		{
			//依據設定打一槍就切換武器	
			//設定時間鐵律
			int AddTime = CRandom(500,1500);		//隨機加入的後切時間1
			int AddTime2 = CRandom(300,1500);		//隨機加入的後切時間2
			// Times are in milliseconds. Reload 2000, pulling 500, AddTime 1000 and AddTime2 400
			// give a 3900 ms timer, while the shot itself receives 1.5 s of pulling and 2.0 s of
			// reload.
			int SwitchWeaponTime = (int)(ReloadTime + PullING + AddTime + AddTime2);
			PullING = (PullING + AddTime) / 1000f;
			ReloadTime = (ReloadTime) / 1000f;
			//如果TotalAccuracy不為0則隨機決定要射中還是射miss
			
			if (TotalAccuracy >= revise_hp)
			{
				//headshot
				if (HitPointVar == 1)
				{
					BActionNormalShot(UseSkillId, HitPoint.Head, PullING, ReloadTime);
					// Starting timer 9 is what ends this cooldown later: the Time9 case in
					// CallbackTimer is the one place AttackSwitch is cleared.
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
				}
				//bodyshot
				else if (HitPointVar == 2)
				{
					BActionNormalShot(UseSkillId, HitPoint.Body, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
				}
				//horseheadshot
				else if (HitPointVar == 3)
				{
					BActionNormalShot(UseSkillId, HitPoint.HorseHead, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
				}
				//	horsebodyshot
				else if (HitPointVar == 4)
				{
					BActionNormalShot(UseSkillId, HitPoint.HorseBody, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
				}
				//weakpoint
				else if (HitPointVar == 5)
				{
					BActionWeakPointShot(UseSkillId, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
				}
				
			}
			else
			{
				// A failed hit roll still fires, as a miss, and takes the same cooldown.
				BActionMissShot(UseSkillId, PullING, ReloadTime);
				AttackSwitch = true;
				CActionTimer(9, SwitchWeaponTime);
			}
		}	

		//雙管槍
		if(WeaponType == 24 || WeaponType == 25 || WeaponType == 26)
		{
			//設定時間鐵律
			int AddTime = CRandom(500,1500);		//隨機加入的後切時間1
			int AddTime2 = CRandom(300,1500);		//隨機加入的後切時間2
			int SwitchWeaponTime = (int)(ReloadTime + PullING) + AddTime2;
			//換彈匣時間
			if(Magazine > 1)
			{
				// While more than one round is left, the delay shrinks to 200–700 ms. With
				// capacity 2, the first shot waits briefly, and the second waits the full
				// reload-based delay and empties the magazine for a refill.
				int ChangeMagazineTime = CRandom(200,700);
				SwitchWeaponTime = ChangeMagazineTime;
			}
			ReloadTime = (ReloadTime) / 1000f;
			PullING = (PullING) / 1000f;
			//依據設定打一槍就切換武器	
			//如果TotalAccuracy不為0則隨機決定要射中還是射miss
			if (TotalAccuracy >= revise_hp)
			{
				//headshot
				if (HitPointVar == 1)
				{
					BActionNormalShot(UseSkillId, HitPoint.Head, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
					// Every shot taken in this branch spends one round.
					Magazine--;
				}
				//bodyshot
				else if (HitPointVar == 2)
				{
					BActionNormalShot(UseSkillId, HitPoint.Body, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
					Magazine--;
				}
				//horseheadshot
				else if (HitPointVar == 3)
				{
					BActionNormalShot(UseSkillId, HitPoint.HorseHead, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
					Magazine--;
				}
				//	horsebodyshot
				else if (HitPointVar == 4)
				{
					BActionNormalShot(UseSkillId, HitPoint.HorseBody, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
					Magazine--;
				}
				//weakpoint
				else if (HitPointVar == 5)
				{
					BActionWeakPointShot(UseSkillId, PullING, ReloadTime);
					AttackSwitch = true;
					CActionTimer(9, SwitchWeaponTime);
					Magazine--;
				}
			}
			else
			{
				BActionMissShot(UseSkillId, PullING, ReloadTime);
				AttackSwitch = true;
				CActionTimer(9, SwitchWeaponTime);
				Magazine--;
			}
			// Refilling here means that, when capacity is above 1, the next shot after an emptied
			// magazine again gets the short delay.
			if (Magazine <= 0)
			{
				Magazine = BGetMaxMagazine();
			}
			
		}

	}

	protected override void CallbackTimer(int idx)
	{
		switch (idx)
		{
			case (int)Timer.Time0 :	
				break;
			
			case (int)Timer.Time1 :	
				// Opens the sprint-item window and schedules its close 4000 ms later.
				IsUseItem_Sprint = true;
				CActionTimer((int)Timer.Time2,4000);
				break;
				
			case (int)Timer.Time2 :	
				IsUseItem_Sprint = false;
				break;
			
			case (int)Timer.Time3 :	
				// Time3 to Time5 end the accuracy modifiers that CallbackSkillArrow arms.
				SubSkillAccSwitch = false;
				break;
				
			case (int)Timer.Time4 :
				AddSkillAccSwitch = false;
				break;
				
			case (int)Timer.Time5 :	
				SubUesItemAccSprint = false;
				break;
				
			case (int)Timer.Time9 :	
				// The only place the attack cooldown ends.
				AttackSwitch = false;
				break;				
		}	
	}
	


	public override void CallbackUseItem(long sourceId, long targetId, int slotId, int itemId, DateTime useTime)
	{

	}

	/// <summary>
	/// Reacts only to the fire, lightning and ice skill ids.
	/// </summary>
	public override void CallbackSkillArrow(long sourceId, int skillId, long skillInstId)
	{
		//敵人火的冰的雷的技能會讓你奔跑
		if (CIsPvpBot(sourceId) == false && IsUseItem_Sprint == false)
		{
			// An elemental skill from a non-bot source opens the sprint window after 200 to 1000
			// ms, unless the window is already open.
			if (skillId == SkillId_Fire || skillId == SkillId_Lightning || skillId == SkillId_Ice)
			{
				int max = CRandom(200, 1000);
				CActionTimer((int)Timer.Time1,max);
			}
		}
		
		//敵人發動元素技能,命中機率下降
		if (CIsPvpBot(sourceId) == false)
		{
			if (skillId == SkillId_Fire || skillId == SkillId_Lightning || skillId == SkillId_Ice)
			{
				// Accuracy drops by SubSkillAcc until Time3 fires 6000 ms later.
				SubSkillAccSwitch = true;
				CActionTimer((int)Timer.Time3,6000);
			}
		}
		
		//自已發動寒冰技能,命中機率上升
		if(CIsPvpBot(sourceId) == true)
		{
			// Any source that CIsPvpBot reports as a bot counts here, not only this one.
			if (skillId == SkillId_Ice)
			{
				AddSkillAccSwitch = true;
				CActionTimer((int)Timer.Time4,6000);
			}
		}
		
	}

	/// <summary>
	/// This and the remaining callbacks do nothing for this bot.
	/// </summary>
	public override void CallbackCharacterDie(long sourceId)
	{

	}

	public override void CallbackMonsterDie(long monsterIndex)
	{

	}

	public override void CallbackPvpBotDie(long botIndex)
	{

	}

	public override void CallbackPartsDestroy(long sourceId, HitPoint parts, BreakablePartsStatus status)
	{

	}

	public override void CallbackPartsHit(long sourceId, HitPoint parts, BreakablePartsStatus status)
	{

	}

	public override void CallbackWeakPointHit(long sourceId, int weakIndex)
	{

	}

	public override void CallbackSkillCancel(long sourceId, long skillIndex)
	{

	}

	public override void CallbackSkillCancelHit(long sourceId, long skillIndex)
	{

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
	#endregion
}
