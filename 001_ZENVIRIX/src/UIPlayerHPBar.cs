/*
 * Drives the local player's health and shield bar in battle. UpdateData seeds both gauges from the
 * battle player's ability maxima and fills the profile labels. UpdateBuffData routes buff events
 * and applies their shield and health damage through AddHP. AsyncHP animates incoming values, and
 * Update ticks both gauges and the buff views every frame. In raid boss matches UpdateRanking also
 * shows the player's share of total damage and their contribution level.
 */
using System;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class UIPlayerHPBar : UIHPBar
{
    [SerializeField]
    public HPGaugeControl hpGauge = new HPGaugeControl();

    public GaugeControl shieldGauge = new GaugeControl();

    /// <summary>
    /// 보호막 오브젝트 
    /// </summary>
    public GameObject shiledObject;

    /// <summary>
    /// 보호막 파괴시 이펙트 
    /// </summary>
    public GameObject shiledDestroyEffectObj;

    /// <summary>
    /// Defaults only; UpdateData overwrites both maxima from the player's calculated ability.
    /// </summary>
    public int maxShield = 100;

    public int maxHP = 100;

    public UITexture Picture;

    public UITexture NationFlag;

    public UILabel nickNameLabel;

    public UILabel multi_rankLabel;

    public UILabel levelLabel;

    public UILabel GuildLabel;

    public UITexture ArenaRankTexture;

    public UILabel ArenaRankLabel;

    [SerializeField]
    private UILabel label_SurvivalKill;

    /// <summary>
    /// The damage share widgets are shown only in raid boss matches, as UpdateData decides.
    /// </summary>
    public GameObject AttackDamageObj;
    public UISlider AttackDamageMeter;
    public UILabel AttackDamageLabel;
    
    private int prevBrokenCount = 0;

    void Start()
    {
        this.cacheTrans = base.gameObject.transform;
        this.hpGauge.Init();

        multi_rankLabel.text = string.Empty;

        //버프정보 끄기
        for (int i = 0; i < 10; i++)
        {
            // Entries 0 to 9 of BuffViewList are hidden here, so the list must hold at least ten
            // views.
            BuffViewList[i].gameObject.SetActive(false);
        }

    }

    public override void Init()
    {
        base.Init();

        init_KillLabel();
    }

    public void UpdateData(c_BattlePlayer battlePlayer, bool isMultyPlay = false)
    {
        maxHP = battlePlayer.Ability.CalcHealth;
        maxShield = battlePlayer.Ability.CalcShield;

        // Both gauges are first set to full; inside an inner battle they are then lowered to the
        // player's current status, so this order matters.
        hpGauge.maxGauge = maxHP;
        hpGauge.curGauge = hpGauge.maxGauge;
        hpGauge.curSlider.value = 1.0f;

        shieldGauge.maxGauge = maxShield;
        shieldGauge.curGauge = shieldGauge.maxGauge;
        shieldGauge.curSlider.value = 1.0f;

        if (SurvivalUtil.bInnerBattle)
        {
            hpGauge.curGauge = battlePlayer.Status.health;
            hpGauge.curSlider.value = battlePlayer.Status.health / hpGauge.maxGauge;

            shieldGauge.curGauge = battlePlayer.Status.shield;
            shieldGauge.curSlider.value = battlePlayer.Status.shield / shieldGauge.maxGauge;

            // The shield object is shown only while the current shield is nonzero.
            shiledObject.SetActive(battlePlayer.Status.shield != 0);
        }

        AttackDamageObj.SetActive(Cache.Room.MyMatchType == MatchType.PvERaidBoss);
        AttackDamageMeter.value = 0.01f;
        AttackDamageLabel.text = "0";


        List<c_BattlePlayerParts> brokenList = Cache.Room.BattleBreakablePartsList.FindAll(x => x.playerId == battlePlayer.playerId && x.curPartsStatus == BreakablePartsStatus.Broken);
        List<c_BattlePlayerParts> partss = Cache.Room.BattleBreakablePartsList.FindAll(x => x.iniPartsHP > 0);

        if (Cache.Status.CurrentBattleMode == BattleMode.DType && Cache.Room.MyMatchType == MatchType.PvERaidBoss)
        {
            // Starts the contribution label at level 1 in this mode; UpdateRanking later replaces
            // it with the live rank.
            GameInfoParser.GetBattleContributionLevel(ref multi_rankLabel, 1);
        }
        else
        {
            multi_rankLabel.text = string.Empty;
        }

        GuildLabel.text = battlePlayer.profile.GuildName;
        nickNameLabel.text = battlePlayer.profile.GetNationalAthleteName();
        // The localized level template has its @VALUE@ token replaced by the player's level.
        levelLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM).Replace("@VALUE@", battlePlayer.playerLevel.ToString());

        Singleton<UIManager>.I.GetMyPictureAndNationFlag(Picture, NationFlag);

        var rankData = l_ArenaRank.List.Find(x => x.ArenaRankId == battlePlayer.profile.ArenaRank);
        // With no matching arena rank entry, the rank texture and label keep whatever they showed
        // before.
        if (rankData != null)
        {
            this.ArenaRankTexture.color = NGUIText.ParseColor24(rankData.ArenaProfileColor, 0);
            this.ArenaRankLabel.text = battlePlayer.profile.ArenaRank.ToString();
        }
    }
    
    public void UpdateRanking(long totalDamage)
    {
        // Outside raid boss matches the damage widgets stay hidden, so nothing is updated.
        if (Cache.Room.MyMatchType != MatchType.PvERaidBoss)
        {
            return;
        }

        BattleSceneUI battleScene = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(0);

        int myPlayerRank = battleScene.GetDamageRank(Cache.Me.SelectedPlayer.PlayerId);
        long myPlayerDamage = battleScene.GetDamageMeter(Cache.Me.SelectedPlayer.PlayerId);

        // The rank from the battle scene is passed plus one, matching the 1 used as the starting
        // level in UpdateData.
        GameInfoParser.GetBattleContributionLevel(ref multi_rankLabel, myPlayerRank + 1);

        AttackDamageMeter.value = (float)myPlayerDamage / totalDamage;

        float damagePerK = 0;
        // Only damage above 1000 is shown in thousands: 2500 gives "2.5 K", while exactly 1000
        // stays at zero here and prints "1,000".
        if (myPlayerDamage > 1000)
        {
            damagePerK = myPlayerDamage / 1000.0f;
        }

        if (damagePerK != 0)
        {
            AttackDamageLabel.text = damagePerK.ToString("#,#.##") + " K";
        }
        else
        {
            AttackDamageLabel.text = myPlayerDamage.ToString("n0");
        }
    }



    public override void UpdateBuffData(c_BattleFiredBuff firedBuff)
    {
        // End and Remove both close the buff; any other status skips the switch, but the damage
        // below is still applied.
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

        if (firedBuff.shieldDamage != 0)
        {
            // The gauge is first set to targetShield plus the damage, then the damage is
            // subtracted through AddHP; with targetShield 30 and shieldDamage 20, the gauge is set
            // to 50 and AddHP receives -20.
            shieldGauge.curGauge = firedBuff.targetShield + firedBuff.shieldDamage;
            AddHP(0, -firedBuff.shieldDamage);

            BattleUIManager.BaseScene.SkillSlot.SetItemSlotOn(firedBuff.targetHealth, firedBuff.targetShield);
        }

        if (firedBuff.healthDamage != 0)
        {
            hpGauge.curGauge = firedBuff.targetHealth + firedBuff.healthDamage;
            AddHP(-firedBuff.healthDamage, 0);

            BattleUIManager.BaseScene.SkillSlot.SetItemSlotOn(firedBuff.targetHealth, firedBuff.targetShield);
        }

        // A shield break from a buff runs the same path as any other break.
        if (firedBuff.isShieldBreak)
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
    /// Orders sprites so that active ones come before inactive ones; a null sprite or two sprites
    /// in the same state compare as equal.
    /// </summary>
    private int Compare(UISprite a, UISprite b)
    {
        if(a != null && b != null)
        {
            if (a.gameObject.activeSelf != b.gameObject.activeSelf)
            {
                if (a.gameObject.activeSelf && !b.gameObject.activeSelf)
                {
                    return -1;
                }
                else if (!a.gameObject.activeSelf && b.gameObject.activeSelf)
                {
                    return 1;
                }
            }
        }
        
        return 0;
    }

    /// <summary>
    /// 실제 수치에 바로 적용 
    /// </summary>
    public override void AddHP(int hp, int shield)
    {
        hpGauge.AddGaugeValue(hp);
        shieldGauge.AddGaugeValue(shield);
    }

    /// <summary>
    /// 비동기식 애니메이션 처리 
    /// </summary>
    public override void AsyncHP(int hp, int hpDamage, int shield, int shieldDamage)
    {
        BgmUtil.ApplyPlayerState();

        // Shows the HP bar again when health comes back while the bar sprite is disabled.
        if (hp > 0 && hpBarSprite.enabled == false)
        {
            hpObject.gameObject.SetActive(true);
            this.hpBarSprite.enabled = true;
        }

        hpGauge.AsyncGaugeValue(hp, hpDamage);

        // Turns the shield back on when a positive shield arrives while it is hidden.
        if (shiledObject.activeInHierarchy == false && shield > 0)
        {
            shiledObject.SetActive(true);
            this.shieldGauge.curSlider.enabled = true;
        }

        shieldGauge.AsyncGaugeValue(shield, shieldDamage);

        if (hpDamage < 0)
        {
            this.HpDamagedAni.Play();
            // Deactivating and then reactivating the effect restarts it, even if it is still
            // playing from an earlier hit.
            this.DamagedEffect.SetActive(false);
            this.DamagedEffect.SetActive(true);
        }
        if (shieldDamage < 0)
        {
            this.ShieldDamagedAni.Play();
            this.DamagedShieldEffect.SetActive(false);
            this.DamagedShieldEffect.SetActive(true);
        }
    }

    /// <summary>
    /// 보호막 파괴시 
    /// </summary>
    public override void BreakShield()
    {
        OnBreakShield();
    }
    
    public virtual void OnBreakShield()
    {
        // The shield object is hidden only when a destroy effect is assigned; without one, a break
        // leaves the shield visible.
        if (this.shiledDestroyEffectObj != null)
        {
            this.shiledDestroyEffectObj.SetActive(true);
            shiledObject.SetActive(false);
        }
    }

    private void init_KillLabel()
    {
        if (this.label_SurvivalKill == null)
            return;

        // The kill count label is visible only when survival info exists, and it then shows that
        // info's kill count.
        this.label_SurvivalKill.gameObject.SetActive(SurvivalUtil.SurvivalMyInfo != null);
        if (SurvivalUtil.SurvivalMyInfo == null)
            return;

        this.label_SurvivalKill.text = SurvivalUtil.SurvivalMyInfo.killCnt.ToString();
    }

    public void Update()
    {
        // The gauges advance before the buffs are refreshed, once each frame.
        hpGauge.Update();
        shieldGauge.Update();

        UpdateBuff();
    }

    public UISprite hpBarSprite;
}
