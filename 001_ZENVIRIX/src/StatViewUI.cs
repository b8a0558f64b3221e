/*
 * Shows a slide-out panel of live battle stats for the local player, one enemy and up to three
 * allies. Start subscribes to the static battle start and end events, hides the panel and starts a
 * single coroutine. OnBattleStart picks the enemy id and takes a snapshot of the ally list from
 * Cache.Room. The coroutine polls every frame and refreshes only while the panel is open and a
 * battle is running. It fills the three sections on consecutive frames and then waits
 * UpdateUIIntervalSec seconds. The panel button moves the panel between y 0 and one panel height
 * below that.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

public class StatViewUI : MonoBehaviour
{
	public RectTransform MainPanelTr;
	public Text MyIDRelatedTxt;
	public Text MyHPRelatedTxt;
	public Text MyTimeRelatedTxt;
	public Text MySpeedRelatedTxt;
	public Text MySkill1RelatedTxt;
	public Text MySkill2RelatedTxt;
	public Text MyStatTxt;

	public Text EnemyIDRelatedTxt;
	public Text EnemyHPRelatedTxt;
	public Text EnemyTimeRelatedTxt;
	public Text EnemySpeedRelatedTxt;
	public Text EnemySkill1RelatedTxt;
	public Text EnemySkill2RelatedTxt;
	public Text EnemyStatTxt;
	
	public Text Party1RelatedTxt;
	public Text Party2RelatedTxt;
	public Text Party3RelatedTxt;

	/// <summary>
	/// Whole seconds between refresh rounds; WaitForSeconds receives it converted to float.
	/// </summary>
	public int UpdateUIIntervalSec;
	bool bOpened;
	bool bBattleStart;

	long EnemyId;
	
	/// <summary>
	/// Assigned only in OnBattleStart, which also sets bBattleStart, so the coroutine never reads
	/// it before a battle has started.
	/// </summary>
	List<c_BattlePlayer> listAllyPlayer;

	void Start()
	{
		BattleAllEvent.EvtBattleStart += OnBattleStart;
		BattleAllEvent.EvtBattleEnd += OnBattleEnd;

		// Starts hidden, with bOpened false, so nothing refreshes until the button opens the
		// panel.
		CloseUI();

		StartCoroutine(UpdateAll());
	}

	void OnBattleStart()
	{		
		bBattleStart = true;

		// With no enemy in the room at battle start EnemyId is 0. Only the first enemy is ever
		// shown.
		var enemies = Cache.Room.BattlePlayerList.Where(player => Cache.Room.IsEnemy(player.playerId) == true);
		EnemyId = enemies.Select(player => player.playerId).FirstOrDefault();

		var allies = Cache.Room.BattlePlayerList.Where(player => Cache.Room.IsAlly(player.playerId) == true);
		// ToList takes a snapshot, so allies that join after battle start are not shown until the
		// next start event.
		listAllyPlayer = allies.ToList();
	}

	void OnBattleEnd()
	{
		bBattleStart = false;
	}

	IEnumerator UpdateAll()
	{
		while(true)
		{
			// Both gates are checked every frame, so opening the panel or starting a battle
			// resumes refreshing on the next frame.
			if (bOpened == false)
			{
				yield return null;
				continue;
			}

			if (bBattleStart == false)
			{
				yield return null;
				continue;
			}
			
			// yield break ends the only coroutine this component starts, so in offline proxy mode
			// the panel stops refreshing for the rest of the component's life.
			if(UnitySingletonPersistent<OfflineProxyConfig>.I.Enable)
			{
				yield break;
			}
			
			// Spreading the three updates over separate frames divides the lookup work between
			// frames.
			UpdateMyInfo();

			yield return null;
			UpdateEnemyInfo();
			
			yield return null;
			UpdatePartyInfo();


			yield return new WaitForSeconds(UpdateUIIntervalSec);
		}
	}

	void UpdateMyInfo()
	{
		int arenaPoint = 0;
		if (Cache.Me.ArenaInfo != null)
		{
			arenaPoint = Cache.Me.ArenaInfo.ArenaPoint;
		}

		
		
		// Each list is searched by MyPlayerId; FirstOrDefault gives null when nothing matches.
		c_BattlePlayer player = Cache.Room.BattlePlayerList.FirstOrDefault(x => x.playerId == Cache.Room.MyPlayerId);
		c_BattlePlayerStatus status = Cache.Room.BattlePlayerStatusList.FirstOrDefault(x=> x.playerId == Cache.Room.MyPlayerId);
		c_BattlePlayerAbility ability = Cache.Room.BattlePlayerAbilityList.FirstOrDefault(x => x.playerId == Cache.Room.MyPlayerId);
		c_BattlePlayerSkill skill1 = Cache.Room.BattlePlayerSkillList.FirstOrDefault(x => x.playerId == Cache.Room.MyPlayerId && x.slotId == 1);
		c_BattlePlayerSkill skill2 = Cache.Room.BattlePlayerSkillList.FirstOrDefault(x => x.playerId == Cache.Room.MyPlayerId && x.slotId == 2);

		int expPoint = 0;
		if (Cache.Me.SelectedPlayer != null)
		{
			expPoint = Cache.Me.SelectedPlayer.Exp;
		}

		int aimCancelTime = 0;
		// The aim cancel time in the local section is the enemy weapon's, adjusted by the enemy's
		// active AimCancelTime option.
		var enemyWeapon = Cache.Room.BattlePlayerWeaponList.FirstOrDefault(x=> x.playerId == Cache.Room.Enemy.playerId);
		var spOpt = Cache.Room.BattleFiredSpecialOption.Find(r => r.PlayerID == Cache.Room.Enemy.playerId && r.Effect.EffectFunc == SpOptEffectFunc.AimCancelTime && r.IsActive);
		if (spOpt != null && enemyWeapon != null)
		{
			// Increasing equal to 1 adds the percentage, and any other value subtracts it: a base
			// of 500 with Value 20 gives 600, or 400 when subtracting.
			float increasing = spOpt.Effect.Increasing == 1 ? spOpt.Effect.Value : -spOpt.Effect.Value;
			aimCancelTime = enemyWeapon.AimCancelTime + (int)(enemyWeapon.AimCancelTime * increasing / 100);
		}
		else if (enemyWeapon != null)
		{
			aimCancelTime = enemyWeapon.AimCancelTime;
		}

		MyIDRelatedTxt.text = string.Format("ID: {0}, Name: {1}, Arena Point:{2}, Lv:{3}, Exp:{4}", Cache.Room.MyPlayerId,  player.playerName, arenaPoint, player.playerLevel, expPoint);
		
		MyHPRelatedTxt.text = string.Format("(HP: {0}) (SH: {1}) (AT: {2})", status.health, status.shield, ability.CalcAttack);
		
		// The base time is scaled by the summed special-option percentage and then multiplied by
		// 0.001: 2000 with -10 percent gives (2000 - 200) * 0.001 = 1.8.
		float reload = (ability.CalcReloadTime + ability.CalcReloadTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, Cache.Room.MyPlayerId, Cache.Room) / 100) * 0.001f;
		float puling = (ability.CalcPullingTime + ability.CalcPullingTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, Cache.Room.MyPlayerId, Cache.Room) / 100) * 0.001f;
		MyTimeRelatedTxt.text = string.Format("(ReloadTime: {0}) (PullingTime: {1} (AimCancelTime: {2}))", 
			reload, puling, aimCancelTime);
		
		MySpeedRelatedTxt.text = string.Format("(Aim X: {0}, Y: {1})", status.aimAccelerationX, status.aimAccelerationY);
		
		// When the skill exists but its buff is not found, the text keeps whatever was shown
		// before.
		if(skill1 != null)
		{
			
			// The buff is matched on this player by the skill's buffId; buff time and cool time
			// are divided by 1000 for display.
			var debuff05 = Cache.Room.BattlePlayerBuffList.FirstOrDefault(x=> x.playerId == Cache.Room.MyPlayerId && x.buffId == skill1.buffId);
			if(debuff05 != null)
			{
				MySkill1RelatedTxt.text = string.Format("SKILL 1 (DebuffTime: {0}) (CoolTime: {1})", debuff05.buffTime/1000.0f, skill1.coolTime /1000.0f); // 05 DEBUFF SKILL
			}
		}
		else
		{
			MySkill1RelatedTxt.text = "No Skill 1";
		}
			
		
		if(skill2 != null)
		{
			var debuff05 = Cache.Room.BattlePlayerBuffList.FirstOrDefault(x=> x.playerId == Cache.Room.MyPlayerId && x.buffId == skill2.buffId);
			if(debuff05 != null)
			{
				MySkill2RelatedTxt.text = string.Format("SKILL 2 (DebuffTime: {0}) (CoolTime: {1})", debuff05.buffTime/1000.0f, skill2.coolTime /1000.0f); // 05 DEBUFF SKILL
			}
		}
		else
		{
			MySkill2RelatedTxt.text = "No Skill 2";
		}
		
		
		// 특성 정보
		MyStatTxt.text = string.Format("특성 증가: (공격력: {0}) (스킬공격력: {1}) (헤드샷공격력: {2}) (방어력: {3}) (몬스터 공격력: {4}) (몬스터 방어력: {5})",
										ability.AttackPer, ability.SkillAttackPer, ability.HeadshotAttackPer, ability.DefencePer, ability.MobAttackPer, ability.MobDefencePer);
	}

	void UpdateEnemyInfo()
	{
		// Speed comes from the battlefield's enemy mover and stays 0 when there is none.
		float enemySpeed = 0f;
		if(UnitySingleton<BattleField>.I.EnemyMove != null)
		{
			enemySpeed = UnitySingleton<BattleField>.I.EnemyMove.CurrentMoveSpeed;
		}
		
		// These lookups use the EnemyId fixed at battle start, while the reload and pulling
		// percentages below use Cache.Room.Enemy.playerId.
		var player = Cache.Room.BattlePlayerList.FirstOrDefault(x => x.playerId == EnemyId);
		var status = Cache.Room.BattlePlayerStatusList.FirstOrDefault(x=> x.playerId == EnemyId);
		var ability = Cache.Room.BattlePlayerAbilityList.FirstOrDefault(x => x.playerId == EnemyId);
		var skill1 = Cache.Room.BattlePlayerSkillList.FirstOrDefault(x => x.playerId == EnemyId && x.slotId == 1);
		var skill2 = Cache.Room.BattlePlayerSkillList.FirstOrDefault(x => x.playerId == EnemyId && x.slotId == 2);

		int aimCancelTime = 0;
		// This mirrors the local section: the enemy section shows the local weapon's aim cancel
		// time with the local player's active option applied.
		var myWeapon = Cache.Room.BattlePlayerWeaponList.FirstOrDefault(x=> x.playerId == Cache.Room.Me.playerId);
		var spOpt = Cache.Room.BattleFiredSpecialOption.Find(r => r.PlayerID == Cache.Room.Me.playerId && r.Effect.EffectFunc == SpOptEffectFunc.AimCancelTime && r.IsActive);
		if (spOpt != null && myWeapon != null)
		{
			float increasing = spOpt.Effect.Increasing == 1 ? spOpt.Effect.Value : -spOpt.Effect.Value;
			aimCancelTime = myWeapon.AimCancelTime + (int)(myWeapon.AimCancelTime * increasing / 100);
		}
		else if (myWeapon != null)
		{
			aimCancelTime = myWeapon.AimCancelTime;
		}

		float reload = (ability.CalcReloadTime + ability.CalcReloadTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, Cache.Room.Enemy.playerId, Cache.Room) / 100) * 0.001f;
		float puling = (ability.CalcPullingTime + ability.CalcPullingTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, Cache.Room.Enemy.playerId, Cache.Room) / 100) * 0.001f;

		// The enemy's arena point comes from the room, and no Exp is shown for the enemy.
		EnemyIDRelatedTxt.text = string.Format("ID: {0}, Name: {1}, Arena Point:{2}, Lv:{3}", EnemyId,  player.playerName, Cache.Room.PvpEnemyArenaPoint, player.playerLevel);

		EnemyHPRelatedTxt.text = string.Format("(HP: {0}) (SH: {1}) (AT: {2})", status.health, status.shield, ability.CalcAttack);
		EnemyTimeRelatedTxt.text = string.Format("(ReloadTime: {0}) (PullingTime: {1}) (AimcancelTime: {2})", reload, puling, aimCancelTime);
		EnemySpeedRelatedTxt.text = string.Format("(Speed: {0}) (Aim X: {1}, Y: {2})", enemySpeed, status.aimAccelerationX, status.aimAccelerationY);

		if(skill1 != null)
		{
			var debuff05 = Cache.Room.BattlePlayerBuffList.FirstOrDefault(x=> x.playerId == EnemyId && x.buffId == skill1.buffId);
			if(debuff05 != null)
			{
				EnemySkill1RelatedTxt.text = string.Format("SKILL 1 (DebuffTime: {0}) (CoolTime: {1})", debuff05.buffTime/1000.0f, skill1.coolTime /1000.0f); // 05 DEBUFF SKILL
			}
		}
		else
		{
			EnemySkill1RelatedTxt.text = "No Skill 1";
		}
			
		
		if(skill2 != null)
		{
			var debuff05 = Cache.Room.BattlePlayerBuffList.FirstOrDefault(x=> x.playerId == EnemyId && x.buffId == skill2.buffId);
			if(debuff05 != null)
			{
				EnemySkill2RelatedTxt.text = string.Format("SKILL 2 (DebuffTime: {0}) (CoolTime: {1})", debuff05.buffTime/1000.0f, skill2.coolTime /1000.0f); // 05 DEBUFF SKILL
			}
		}
		else
		{
			EnemySkill2RelatedTxt.text = "No Skill 2";
		}
		
		
		// 특성 정보
		EnemyStatTxt.text = string.Format("특성 증가: (공격력: {0}) (스킬공격력: {1}) (헤드샷공격력: {2}) (방어력: {3}) (몬스터 공격력: {4}) (몬스터 방어력: {5})",
										ability.AttackPer, ability.SkillAttackPer, ability.HeadshotAttackPer, ability.DefencePer, ability.MobAttackPer, ability.MobDefencePer);
		
	}

	void UpdatePartyInfo()
	{
		int index = 0;
		// Allies fill the three fixed slots in list order; any after the third are counted but not
		// shown, and unused slots keep their old text.
		foreach(var player in listAllyPlayer)
		{
			var status = Cache.Room.BattlePlayerStatusList.FirstOrDefault(x=> x.playerId == player.playerId);
			if(index == 0)
			{
				Party1RelatedTxt.text = string.Format("PARTY 1 (ID: {0}, Name: {1}, HP: {2}, SH: {3})", player.playerId, player.playerName, status.health, status.shield);
			}
			else if(index == 1)
			{
				Party2RelatedTxt.text = string.Format("PARTY 2 (ID: {0}, Name: {1}, HP: {2}, SH: {3})", player.playerId, player.playerName, status.health, status.shield);
			}
			else if(index == 2)
			{
				Party3RelatedTxt.text = string.Format("PARTY 3 (ID: {0}, Name: {1}, HP: {2}, SH: {3})", player.playerId, player.playerName, status.health, status.shield);
			}

			index++;
		}
	}

	public void OnClickMainPanelBtn()
	{
		// A y of exactly 0 means open, so any other position counts as closed and the click opens
		// the panel.
		float posY = MainPanelTr.anchoredPosition.y;
		if (posY == 0)
		{
			CloseUI();
		}
		else
		{
			Vector2 position = MainPanelTr.anchoredPosition;
			position.y = 0;
			MainPanelTr.anchoredPosition = position;
			
			bOpened = true;
		}
	}

	void CloseUI()
	{
		// The panel moves down by its own height, so a 300-high panel ends at y -300.
		float height = MainPanelTr.sizeDelta.y;
		Vector2 position = MainPanelTr.anchoredPosition;
		position.y = -height;
		MainPanelTr.anchoredPosition = position;
		
		bOpened = false;
	}
}
