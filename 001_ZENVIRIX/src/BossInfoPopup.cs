/*
 * Drives in-battle UI widgets: a serializable bundle of mission labels, a monster HP bar and a
 * damage-number display for the local player. The HP bar adds the HP of every battle player passed
 * to UpdateData into one total, keeping each one's last value in hpGauge.hpDic, and splits that
 * total into equal gauge segments. Init must run first because it caches the transform and hides
 * the aggro label. After that, Update advances the gauge animation and buff state every frame. The
 * damage display prepares all of its sprites and fades in Awake.
 */
using UnityEngine;
using System;

#region ## UIIngameMissionItem 
[Serializable]
public class IngameMissionItem {
    
    public UILabel MissionGoal;
    public UILabel MissionCount;
    public Animation MissionCompleteAni;
    public GameObject MissionPanel;
}
#endregion




#region ## UIMonsterHPBar ##

public class UIMonsterHPBar : UIHPBar
{
    // 공통
    public UILabel monsterNameLabel;
    public UILabel aggroUserLabel;
    public UITexture monsterTexture;

    /// <summary>
    /// Shared gauge state. hpDic, maxHP, curHP, hpList and the segment fields persist across
    /// UpdateData calls, so totals build up across players instead of being reset.
    /// </summary>
    public MultiHPGaugeControl hpGauge = new MultiHPGaugeControl();
    public override void Init()
    {
        base.Init();
        cacheTrans = gameObject.transform;

        hpGauge.Init();

        // The label starts empty and hidden, and SetAggroUserName shows it again the first time a
        // name arrives.
        ClearAggroUserName();
        aggroUserLabel.gameObject.SetActive(false);
    }

	/// <summary>
	/// MVP (어그로 정보) 유저 닉네임 
	/// </summary>
	/// <param name="name"></param>
    public void SetAggroUserName( string name )
    {
        if (!aggroUserLabel.gameObject.activeInHierarchy)
            aggroUserLabel.gameObject.SetActive( true );

        aggroUserLabel.text = name;
    }
    
    public void ClearAggroUserName()
    {
        aggroUserLabel.text = string.Empty;
    }


   
    /// <summary>
    /// Each call replaces this player's earlier HP contribution in the running total, then rebuilds
    /// the segment list from the new total and the monster's gauge count.
    /// </summary>
    public void UpdateData( c_BattlePlayer battlePlayer )
    {
        long monsterIdx = battlePlayer.playerId;
        int playerHP = battlePlayer.Ability.CalcHealth;


        monsterNameLabel.text = LocalSwitch.GetLocalMonsterName(  battlePlayer.monsterId  ).Name;
        hpGauge.activeHP = playerHP;
        hpGauge.activeHPID = battlePlayer.playerId;

        int prevHP = 0;
        // On a known player only the difference is applied: with 300 stored and 250 now, maxHP and
        // curHP each fall by 50.
        if (hpGauge.hpDic.TryGetValue(monsterIdx, out prevHP))
        {

            // An unchanged HP returns before the segments, texture and colour are recomputed, so
            // repeated calls with the same value do no work.
            if (playerHP == prevHP)
                return;

            hpGauge.maxHP -= prevHP;
            hpGauge.curHP -= prevHP;

            hpGauge.hpDic[monsterIdx] = playerHP;

            hpGauge.maxHP += playerHP;
            hpGauge.curHP += playerHP;
        }
        else  
        {
            hpGauge.maxHP += playerHP;
            hpGauge.curHP += playerHP;

            hpGauge.hpDic.Add(monsterIdx, playerHP);
        }

        // GageCount is clamped to at least 1, which keeps the division and modulo below from
        // dividing by zero.
        hpGauge.curGaugeCount = Mathf.Max(battlePlayer.Monster.GageCount, 1);

        int maxHP = hpGauge.maxHP;
        int maxGaugeCount = hpGauge.curGaugeCount;

        hpGauge.hpList.Clear();                    
        
        // Integer split with the remainder added to the last segment: maxHP 1000 over 3 gauges
        // gives 333, 333 and 334.
        int newHP = (maxHP / maxGaugeCount);
        for (int i = 0; i < hpGauge.curGaugeCount; i++)
        {
            hpGauge.hpList.Add(newHP);
        }

        hpGauge.hpList[hpGauge.hpList.Count - 1] += maxHP % maxGaugeCount;

        // Raid-boss matches in DType mode take the portrait from the raid table by monster id, and
        // every other match uses the current stage's icon. A missing row only logs an error and
        // leaves the old texture.
        if (Cache.Room.BattleMode == BattleMode.DType && Cache.Room.MyMatchType == MatchType.PvERaidBoss)
        {
            l_Raid m = l_Raid.List.Find(x => x.MonsterId == battlePlayer.monsterId);
            if (null == m)
            {
                BattleUILog.LogError("l_Raid Monster id ({0}) Not Found", battlePlayer.monsterId);
            }
            else
            {
                monsterTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(m.ProfileAssetName, "image.assetbundle");
            }
        }
        else
        {
            l_Stage stage = Cache.Room.Stage;
            if (null == stage)
            {
                BattleUILog.LogError("l_Mode({0}) Not Found", Cache.Room.stageId);
            }
            else
            {
                monsterTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(stage.IconAssetName, "image.assetbundle");
            }
        }

        // hpList was just filled with curGaugeCount entries (at least 1), so this picks the size
        // of the last segment.
        if (maxGaugeCount <= hpGauge.hpList.Count && maxGaugeCount > 0)
        {
            hpGauge.maxGauge = hpGauge.hpList[maxGaugeCount - 1];
        }
        // The current segment starts full, at the size of the last segment.
        hpGauge.curGauge = hpGauge.maxGauge;

        hpGauge.ChangeHPBarColor();
    }


    /// <summary>
    /// Buff lifecycle events are routed by status, with End and Remove handled the same way. Damage
    /// over time is applied as a negative HP change and does not use the shield.
    /// </summary>
    public override void UpdateBuffData( c_BattleFiredBuff firedBuff )
    {
        // 버프 처리 로직
        switch ( firedBuff.status ) {
        case SkillStatus.Start:
            AddBuff(firedBuff);
            break;
        case SkillStatus.Doing:
            DoingBuff( firedBuff );
            break;
        case SkillStatus.End:
        case SkillStatus.Remove:
            EndBuff( firedBuff );
            break;
        }

        if ( 0 != firedBuff.healthDamage) {
            AddHP( -firedBuff.healthDamage, 0 );
        }

        if ( firedBuff.isShieldBreak ) {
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
    /// Only the HP amount reaches the gauge, and the shield argument is ignored.
    /// </summary>
    public override void AddHP( int hp, int shield )
    {
        hpGauge.AddGaugeValue( hp );
    }

    public override void AsyncHP( int hp, int hpDamage, int shield, int shieldDamage )
    {
        BgmUtil.ApplyPlayerState();

        hpGauge.AsyncGaugeValue(hp , hpDamage);

        // Only a negative damage value plays the hit animation. Turning the effect object off and
        // then on restarts it even while it is still showing.
        if(hpDamage < 0 )
        {
            HpDamagedAni.Play();

            DamagedEffect.SetActive(false);
            DamagedEffect.SetActive(true);
        }
    }

    public override void BreakShield()
    {

    }

    public virtual void OnBreakShield()
    {

    }

    public void Update()
    {
        hpGauge.Update();
        // Buff state is refreshed each frame together with the gauge.
        UpdateBuff(); //NOTE: 지속적으로 상태 업데이트
    }

    public void ActiveHP( long accIdx)
    {
        hpGauge.ActiveHP( accIdx);
    }
}
#endregion

#region ## UIMyDamage ##
/// <summary>
/// Awake finds one template sprite under each damage kind (normal, critical, condition, heal and
/// bonus). It stores each sprite name without its last character as a prefix, for example "dmg_0"
/// becomes "dmg_". Each template is hidden and added to its kind's list.
/// </summary>
public class UIMyDamageDisplay : UIBaseDamageDisplay
{
    public void Awake() {
        cachObj = gameObject;
        depthCtrl = NGUITools.AddMissingComponent<UIDepthControl>(cachObj);


        UISprite sprite = null;
        

        sprite = gameObject.transform.FindChild( "Player/Damage/numberSprite" ).GetComponent<UISprite>();
        strNomalSpriteName = sprite.spriteName.Substring( 0, sprite.spriteName.Length - 1 );
        sprite.enabled = false;
        nomalDamageSpriteList.Add( sprite );

        sprite = gameObject.transform.FindChild( "Player/CriticalDamage/numberSprite" ).GetComponent<UISprite>();
        strCriticalSpriteName = sprite.spriteName.Substring( 0, sprite.spriteName.Length - 1 );
        sprite.enabled = false;
        criticalSpriteList.Add( sprite );

        sprite = gameObject.transform.FindChild( "Player/ConditionDamage/numberSprite" ).GetComponent<UISprite>();
        strDotSpriteName = sprite.spriteName.Substring( 0, sprite.spriteName.Length - 1 );
        sprite.enabled = false;
        dotSpriteList.Add( sprite );

        sprite = gameObject.transform.FindChild( "Player/Heal/numberSprite" ).GetComponent<UISprite>();
        strHealSpriteName = sprite.spriteName.Substring( 0, sprite.spriteName.Length - 1 );
        sprite.enabled = false;
        healSpriteList.Add( sprite );

        sprite = gameObject.transform.FindChild( "Player/PlusDamage/numberSprite" ).GetComponent<UISprite>();
        strBonusSpriteName = sprite.spriteName.Substring( 0, sprite.spriteName.Length - 1 );
        sprite.enabled = false;

        bonusSpriteList.Add( sprite );
        

        criticalObj = gameObject.transform.FindChild( "Player/DamageText" ).gameObject;
        criticalAlphaAni = criticalObj.GetComponent<TweenAlpha>();
        // A TweenAlpha is created if the prefab lacks one, so the fade used below always exists.
        if ( null == criticalAlphaAni ) {
            criticalAlphaAni = AddAlphaAnimation( criticalObj );
        }
        // The tween is reset and played, then jumped to its end with tweenFactor 1.0.
        criticalAlphaAni.ResetToBeginningPlay(true);
        criticalAlphaAni.tweenFactor = 1.0f;

        bonusObj = gameObject.transform.FindChild( "Player/PlusDamage/plus" ).gameObject;
        bonusAlphaAni = bonusObj.GetComponent<TweenAlpha>();
        if ( null == bonusAlphaAni ) {
            bonusAlphaAni = AddAlphaAnimation( bonusObj );
        }
        bonusAlphaAni.ResetToBeginningPlay(true);
        bonusAlphaAni.tweenFactor = 1.0f;
    }
}
#endregion
