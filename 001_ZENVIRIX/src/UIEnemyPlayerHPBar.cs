/*
 * Drives an opponent's HP bar: HP and shield gauges, profile labels, arena rank colour and a
 * survival kill count. Init prepares the HP gauge and kill label; UpdateData sets gauge maxima and
 * fills both gauges, then uses the player's live status instead when SurvivalUtil.bInnerBattle is
 * set. Buff events feed UpdateBuffData, which runs the base buff handlers and then moves the
 * gauges by the damage carried on the event. Update advances both gauges and the buff display each
 * frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEnemyPlayerHPBar : UIHPBar 
{
	public GameObject shiledDestroyEffectObj;
	public HPGaugeControl hpGauge = new HPGaugeControl();
	public GaugeControl shieldGauge = new GaugeControl();

	public GameObject shiledObject;
	public int maxShield = 100;

	public int maxHP = 100;

	public UITexture Picture;
	public UITexture NationFlag;

	public UILabel nickNameLabel;
	public UILabel levelLabel;
	public UILabel GuildLabel;

	public UITexture ArenaRankTexture;
	public UILabel ArenaRankLabel;

	[SerializeField]
	private UILabel label_SurvivalKill;

	public override void Init() 
	{
		base.Init();

		cacheTrans = this.gameObject.transform;

		hpGauge.Init();

		init_KillLabel();
	}

	public void UpdateData(c_BattlePlayer battlePlayer, bool isMultyPlay = false) 
	{
		if(battlePlayer == null)
			return;

		// Maxima come from the computed ability values, not the current status.
		maxHP = battlePlayer.Ability.CalcHealth;
		maxShield = battlePlayer.Ability.CalcShield;

		hpGauge.maxGauge = maxHP;
		hpGauge.curGauge = hpGauge.maxGauge;

		shieldGauge.maxGauge = maxShield;
		shieldGauge.curGauge = shieldGauge.maxGauge;

		if (SurvivalUtil.bInnerBattle)
		{
			hpGauge.curGauge = battlePlayer.Status.health;
			hpGauge.curSlider.value = battlePlayer.Status.health / hpGauge.maxGauge;

			shieldGauge.curGauge = battlePlayer.Status.shield;
			shieldGauge.curSlider.value = battlePlayer.Status.shield / shieldGauge.maxGauge;

			if (battlePlayer.Status.shield == 0)
				shiledObject.SetActive(false);
			else
				shiledObject.SetActive(true);
		}

		GuildLabel.text = battlePlayer.profile.GuildName;
		nickNameLabel.text = UIHelp.UIHelper.GetNationalAthleteName(battlePlayer.profile);
		// The level text is a localized template whose "@VALUE@" placeholder is replaced with the
		// player's level.
		levelLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM).Replace("@VALUE@", battlePlayer.playerLevel.ToString());

        c_BattlePlayer ownplayer = Cache.Room.BattlePlayerList.Find(r => r.accountId != Cache.Room.Me.accountId);

        Singleton<UIManager>.I.GetPictureAndNationFlag(Picture, NationFlag, battlePlayer.profile);

		l_ArenaRank arenaRankData = l_ArenaRank.List.Find(x => x.ArenaRankId == battlePlayer.profile.ArenaRank);
		// With no matching rank entry, the rank texture and label keep their previous values.
		if(arenaRankData != null)
		{
			ArenaRankTexture.color = NGUIText.ParseColor24(arenaRankData.ArenaProfileColor,0);
			ArenaRankLabel.text = battlePlayer.profile.ArenaRank + "";
		}

	}

	public override void UpdateBuffData(c_BattleFiredBuff firedBuff)
	{
		switch (firedBuff.status)
		{
		// End and Remove share one path, so both end the buff the same way.
		case SkillStatus.Start:
			AddBuff(firedBuff);
			break;
		case SkillStatus.Doing:
			DoingBuff(firedBuff);
			break;
		case SkillStatus.End:
		case SkillStatus.Remove:
			EndBuff(firedBuff);
			break;
		}


		if (firedBuff.shieldDamage != 0)
		{
			// The gauge is first set to target plus damage, then the negated damage is added, e.g.
			// target 30 and damage 10 sets 40 and then adds -10.
			shieldGauge.curGauge = firedBuff.targetShield + firedBuff.shieldDamage;
			AddHP(0, -firedBuff.shieldDamage);
		}
		if (firedBuff.healthDamage != 0)
		{
			hpGauge.curGauge = firedBuff.targetHealth + firedBuff.healthDamage;
			AddHP(-firedBuff.healthDamage, 0);
		}

		if(firedBuff.isShieldBreak)
		{
			BreakShield();
		}

	}

	protected override void BuffSort()
	{
		base.BuffSort();
	}

	public override void UpdateBuff()
	{
		base.UpdateBuff();
	}

	/// <summary>
	/// Orders active sprites before inactive ones; any null or equal activity returns 0.
	/// </summary>
	int Compare(UISprite a, UISprite b)
	{
		if (a != null && b != null && a.gameObject.activeSelf != b.gameObject.activeSelf)
		{
			if (a.gameObject.activeSelf == true && b.gameObject.activeSelf == false)
				return -1;
			if (a.gameObject.activeSelf == false && b.gameObject.activeSelf == true)
				return 1;
		}
		return 0;
	}

	public override void AddHP(int hp, int shield)
	{
		hpGauge.AddGaugeValue(hp);
		shieldGauge.AddGaugeValue(shield);
	}

	public override void AsyncHP(int hp, int hpDamage, int shield, int shieldDamage)
	{
        BgmUtil.ApplyPlayerState();

		hpGauge.AsyncGaugeValue(hp, hpDamage);
		shieldGauge.AsyncGaugeValue(shield, shieldDamage);

		// Only a negative damage value plays the hit feedback. Each effect is turned off and on
		// again, so it is re-enabled even when it is still active from an earlier hit.
		if (hpDamage < 0)
		{
			HpDamagedAni.Play();
			DamagedEffect.SetActive(false);
			DamagedEffect.SetActive(true);
		}
		if (shieldDamage < 0)
		{
			ShieldDamagedAni.Play();
			DamagedShieldEffect.SetActive(false);
			DamagedShieldEffect.SetActive(true);
		}
    }

	public override void BreakShield()
	{
        OnBreakShield();
	}

	/// <summary>
	/// With no destroy effect assigned, nothing happens and the shield object stays visible.
	/// </summary>
	public virtual void OnBreakShield()
	{
		if(shiledDestroyEffectObj != null)
		{
			shiledDestroyEffectObj.SetActive(true);
			shiledObject.SetActive(false);
		}
	}

	private void init_KillLabel()
	{
		if (label_SurvivalKill == null)
			return;

		// The label is shown only when survival enemy info exists, and then shows its kill count.
		label_SurvivalKill.gameObject.SetActive(SurvivalUtil.SurvivalEnemyInfo != null);
		if (SurvivalUtil.SurvivalEnemyInfo == null)
			return;
		label_SurvivalKill.text = SurvivalUtil.SurvivalEnemyInfo.killCnt.ToString();
	}

	public void Update()
	{
		hpGauge.Update();
		shieldGauge.Update();
		UpdateBuff();
	}
}
