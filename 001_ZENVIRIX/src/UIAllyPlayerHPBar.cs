/*
 * Shows one ally's raid HP and shield bar. The container calls Init, then UpdateData, then
 * forwards hits, buffs, sync values and damage-ranking updates. Update animates both gauges toward
 * their targets each frame. A dead flag drives the dim/dead overlay and the revival effect. After
 * Disconnect, the bar ignores further HP and shield changes.
 */
using UnityEngine;
using System.Collections.Generic;
using UIHelp;

public class UIAllyPlayerHPBar: UIHPBar
{
	#region 변수들
	public GameObject shiledObject;
	
	public UILabel levelLabel;
	public UILabel multi_nickNameLabel;
	public UILabel multi_rankLabel;
	
	public GameObject Dimmedlayer;
	public GameObject DisconnectObj;
    public GameObject DeadObj;

    /// <summary>
    /// Set by SetDead; a later AsyncHP with hp above 0 clears it and plays the revival effect.
    /// </summary>
    private bool isDead;
    public TweenScale RevivalObj;
	
	[SerializeField]
	private GameObject attackPointPos = null;
	[SerializeField]
	private GameObject attackPointViewer = null;
	[SerializeField]
	private UISlider attackDamageMeter = null;
	[SerializeField]
	private UILabel attackDamageLabel = null;
	
	public HPGaugeControl hpGauge = new HPGaugeControl();
	public GaugeControl shieldGauge = new GaugeControl();
	
	public int maxShield = 100;
	public int maxHP = 100;
	
	/// <summary>
	/// Cleared only by Disconnect, which blocks AddHP, AsyncHP and the dead overlay.
	/// </summary>
	bool isConnect = true;	
	
	/// <summary>
	/// A pool of hit-number viewers, reused once their animation stops.
	/// </summary>
	private List<Battle_AttackPointTexture> hitTexList = new List<Battle_AttackPointTexture>();
	private int accuWeakCount = 0;
	
	#endregion 변수들
	
	#region  유니티 함수들
	public override void  Init()
	{
		base.Init();
		hpGauge.Init();

	    // Hides the revival effect once its scale tween finishes.
	    RevivalObj.onFinished.Add(new EventDelegate(RevivalEffectActiveOff));
	}
	#endregion 유니티 함수들
	
	public void UpdateData(c_BattlePlayer battlePlayer)
	{
		if (battlePlayer == null) return;
        
        maxHP = battlePlayer.Ability.CalcHealth;
        maxShield = battlePlayer.Ability.CalcShield;
        hpGauge.maxGauge = maxHP;
        // Both gauges start full at the player's computed maximums.
        hpGauge.curGauge = hpGauge.maxGauge;
        shieldGauge.maxGauge = maxShield;
        shieldGauge.curGauge = shieldGauge.maxGauge;
        
		attackDamageMeter.value = 0.01f;
		attackDamageLabel.text = "0";
		attackDamageMeter.gameObject.SetActive(false);
		
		// Activates the bar while its labels are filled, then restores whether it was active.
		bool isActive = gameObject.activeSelf;
		gameObject.SetActive(true);
		
		multi_nickNameLabel.text = UIHelp.UIHelper.GetNationalAthleteName(battlePlayer.profile);
		// The localized level format has an @VALUE@ token, which is replaced by the level.
		levelLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM).Replace("@VALUE@", battlePlayer.playerLevel.ToString());
		
		GameInfoParser.GetBattleContributionLevel(ref multi_rankLabel, 1);
		
		gameObject.SetActive(isActive);
	}
	
	public void UpdateRanking(int nRank)
	{
		GameInfoParser.GetBattleContributionLevel(ref multi_rankLabel, nRank);
	}
	
	public void UpdateDamageMeter(long total, long damage)
	{
		if (damage != 0 && !attackDamageMeter.gameObject.activeSelf)
		{
			attackDamageMeter.gameObject.SetActive(true);
		}		
		
		float totalK = 0f;
		if (damage > 1000)
		{
			totalK = (float)damage / 1000;
		}
		
		// Example: damage 2500 of total 10000 sets the meter to 0.25 and the label to "2.5 K";
		// damage 800 shows "800".
		attackDamageMeter.value = damage / (float)total;
		if (totalK != 0f)
		{
			attackDamageLabel.text = totalK.ToString("#,#.##") + " K";
		}
		else
		{
			attackDamageLabel.text = damage.ToString("n0");
		}
	}

	public override void UpdateBuffData(c_BattleFiredBuff firedBuff)
	{
		switch (firedBuff.status)
		{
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
		
		// 호텔은 상대방의 스킬로 damage를 입을 수 있음
		if (firedBuff.shieldDamage != 0)
		{
			// Sets the gauge to the value before the hit and then subtracts the damage, so it
			// animates down. Example: targetShield 30 and shieldDamage 20 start at 50 and end at
			// 30.
			shieldGauge.curGauge = firedBuff.targetShield + firedBuff.shieldDamage;
			AddHP(0, -firedBuff.shieldDamage);
		}
		if (firedBuff.healthDamage != 0)
		{
			hpGauge.curGauge = firedBuff.targetHealth + firedBuff.healthDamage;
			AddHP(-firedBuff.healthDamage, 0);
		}
		if (firedBuff.isShieldBreak == true)
		{
			BreakShield();
		}
	}
	
	#region IPlayerHPBar
	public override void AddHP(int hp, int shield)
	{
		if (!isConnect) return;
		
		hpGauge.AddGaugeValue(hp);
		shieldGauge.AddGaugeValue(shield);
	}

    private void RevivalEffectActiveOff()
    {
        RevivalObj.gameObject.SetActive(false);
	}
	
	public override void AsyncHP(int hp, int hpDamage, int shield, int shieldDamage)
	{
		if (!isConnect) return;

        if (isDead && hp > 0)
        {
            // Toggling the object off and on restarts the revival effect before the tween replays.
            RevivalObj.gameObject.SetActive(false);
            RevivalObj.gameObject.SetActive(true);
            RevivalObj.ResetToBeginningPlay(true);
            isDead = false;
			
			Dimmedlayer.SetActive(false);
    		DeadObj.SetActive(false);
        }
		
		hpGauge.AsyncGaugeValue(hp, hpDamage);
		shieldGauge.AsyncGaugeValue(shield, shieldDamage);
		
		// An hp of 0 or below marks the bar dead after the gauges sync.
		if (hp <= 0)
		{
			SetDead();
		}
	}
	
	private void SetDead()
	{
        // The revival effect is hidden even when disconnected; the dead overlay appears only while
        // connected.
        RevivalObj.gameObject.SetActive(false);
		
		if (!isConnect) return;

        isDead = true;
		
		Dimmedlayer.SetActive(true);
		DeadObj.SetActive(true);
	}
	
	public override void BreakShield()
	{
		OnBreakShield();
	}
	
	public virtual void OnBreakShield()
	{
		shiledObject.SetActive(false);
	}
	#endregion IPlayerHPBar

	public void Update()
	{
		hpGauge.Update();
		shieldGauge.Update();

		UpdateBuff();
	}
	
	public override void Disconnect()
	{		
		// DeadObj is hidden so the disconnect overlay replaces any dead display.
		isConnect = false;
		DeadObj.SetActive(false);
		Dimmedlayer.SetActive(true);
		DisconnectObj.SetActive(true);
	}
	
	public override void OnHitPoint(HitPoint point, int damage)
	{
		base.OnHitPoint(point, damage);
		
		// Picks an idle viewer or creates one under attackPointPos, keeping the prefab's local
		// layout.
		Battle_AttackPointTexture tex = hitTexList.Find(x => x.IsPlaying == false);
		
		if (tex == null)
		{
			GameObject viewerObj = (GameObject)GameObject.Instantiate(attackPointViewer);
			
			viewerObj.transform.SetParent(attackPointPos.transform, false);
			tex = viewerObj.GetComponent<Battle_AttackPointTexture>();
			hitTexList.Add(tex);
		}

		if (point == HitPoint.WeakPoint)
		{
			// Weak-point hits show the combo count of the entry whose userId matches the room's
			// enemy; other hit types reset the count to 0.
			c_BattleWeakCombo weakCombo = Cache.Room.BattleWeakCombo.Find(x => { return x.userId == Cache.Room.Enemy.playerId; });
			accuWeakCount = weakCombo.ComboCount;
		}
		else
		{
			accuWeakCount = 0;
		}
		
		tex.PlayAnimation(point, accuWeakCount, damage);
	}
}
