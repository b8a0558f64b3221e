/*
 * Shows a survival-mode player's HP and shield gauges, level, nickname, rank, damage meter, buffs
 * and hit markers, together with the dead, revived and disconnected states. UpdateData sets the
 * maxima and labels from a battle player. Buff, HP and sync calls then move the gauges, and Update
 * advances the gauges and buffs every frame. Once Disconnect clears isConnect, later HP changes
 * and the dead display do nothing, and isDead decides whether the revival effect plays when HP
 * returns.
 */
using UnityEngine;
using System.Collections.Generic;
using Hwal2;
using UIHelp;

public class UISurvivalHPBar : UIHPBar
{
    public HPGaugeControl hpGauge = new HPGaugeControl();
    public GaugeControl shieldGauge = new GaugeControl();
    public GameObject shiledObject;
    public UILabel levelLabel;
    public UILabel multi_nickNameLabel;
    public UILabel multi_rankLabel;
    public GameObject Dimmedlayer;
    public GameObject DisconnectObj;
    public GameObject DeadObj;

    public int maxShield = 100;
    public int maxHP = 100;

    private bool isDead = false;
    public TweenScale RevivalObj;
    private bool isConnect = true;

    public override void Init()
    {
        base.Init();
        hpGauge.Init();
        // When the revival tween finishes, it hides its own object.
        RevivalObj.onFinished.Add(new EventDelegate(RevivalEffectActiveOff));
    }

    public void UpdateData(c_BattlePlayer battlePlayer)
    {
        if (battlePlayer == null)
            return;

        maxHP = battlePlayer.Ability.CalcHealth;
        maxShield = battlePlayer.Ability.CalcShield;

        hpGauge.maxGauge = maxHP;
        hpGauge.curGauge = hpGauge.maxGauge;
        shieldGauge.maxGauge = maxShield;
        shieldGauge.curGauge = shieldGauge.maxGauge;

        attackDamageMeter.value = 0.01f;
        attackDamageLabel.text = "0";
        attackDamageMeter.gameObject.SetActive(false);

        // The labels are written while the object is active, and its earlier active state is
        // restored afterwards.
        bool isActive = this.gameObject.activeSelf;
        this.gameObject.SetActive(true);
        {
            multi_nickNameLabel.text = UIHelper.GetNationalAthleteName(battlePlayer.profile);
            levelLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM).Replace("@VALUE@", battlePlayer.playerLevel.ToString());
            // The rank label starts at contribution level 1, and UpdateRanking replaces it later.
            GameInfoParser.GetBattleContributionLevel(ref this.multi_rankLabel, 1);
        }
        this.gameObject.SetActive(isActive);
    }

    public void UpdateRanking(int nRank)
    {
        GameInfoParser.GetBattleContributionLevel(ref this.multi_rankLabel, nRank);
    }

    [SerializeField]
    private GameObject attackPointPos;
    [SerializeField]
    private GameObject attackPointViewer;

    private List<Battle_AttackPointTexture> hitTexList = new List<Battle_AttackPointTexture>();
    [SerializeField]
    private UISlider attackDamageMeter;
    [SerializeField]
    private UILabel attackDamageLabel;

    public void UpdateDamageMeter(long total, long damage)
    {
        // The meter appears on the first non-zero damage and stays visible after that.
        if (damage != 0 && !attackDamageMeter.gameObject.activeSelf)
        {
            attackDamageMeter.gameObject.SetActive(true);
        }

        // Damage above 1000 is shown in thousands, so 2500 gives 2.5 and the label "2.5 K".
        // Exactly 1000 leaves temp at 0 and uses the plain "n0" format.
        float temp = 0;
        if (damage > 1000)
        {
            temp = (float)damage / 1000;
        }

        attackDamageMeter.value = damage / (float)total;

        if (temp != 0)
        {
            attackDamageLabel.text = temp.ToString("#,#.##") + " K";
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
                {
                    AddBuff(firedBuff);
                }
                break;
            case SkillStatus.Doing:
                {
                    DoingBuff(firedBuff);
                }
                break;
            case SkillStatus.End:
            case SkillStatus.Remove:
                {
                    EndBuff(firedBuff);
                }
                break;
        }
        // The gauge is first set to its value before this hit, and then the negated damage goes
        // through AddHP, which does nothing after a disconnect.
        if (firedBuff.shieldDamage != 0)
        {
            shieldGauge.curGauge = firedBuff.targetShield + firedBuff.shieldDamage;
            AddHP(0, -firedBuff.shieldDamage);
        }
        if (firedBuff.healthDamage != 0)
        {
            hpGauge.curGauge = firedBuff.targetHealth + firedBuff.healthDamage;
            AddHP(-firedBuff.healthDamage, 0);
        }

        if (firedBuff.isShieldBreak)
        {
            BreakShield();
        }
    }

    public override void AddHP(int hp, int shield)
    {
        if (!isConnect)
            return;

        hpGauge.AddGaugeValue(hp);
        shieldGauge.AddGaugeValue(shield);
    }

    private void RevivalEffectActiveOff()
    {
        this.RevivalObj.gameObject.SetActive(false);
    }

    public override void AsyncHP(int hp, int hpDamage, int shield, int shieldDamage)
    {
        if (!isConnect)
            return;

        // When a dead player has HP above zero again, the revival effect is switched off and on to
        // restart it, and the dead overlay is cleared.
        if (isDead && hp > 0)
        {
            this.RevivalObj.gameObject.SetActive(false);
            this.RevivalObj.gameObject.SetActive(true);
            this.RevivalObj.ResetToBeginningPlay(true);
            isDead = false;
            Dimmedlayer.SetActive(false);
            DeadObj.SetActive(false);
        }
        hpGauge.AsyncGaugeValue(hp, hpDamage);
        shieldGauge.AsyncGaugeValue(shield, shieldDamage);

        // Zero or negative HP marks the player dead. While disconnected, SetDead only hides the
        // revival effect.
        if (hp <= 0)
        {
            SetDead();
        }
    }

    void SetDead()
    {
        this.RevivalObj.gameObject.SetActive(false);

        if (!isConnect)
            return;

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


    public void Update()
    {
        hpGauge.Update();
        shieldGauge.Update();
        UpdateBuff();
    }

    public override void Disconnect()
    {
        isConnect = false;

        DeadObj.SetActive(false);
        Dimmedlayer.SetActive(true);
        DisconnectObj.SetActive(true);
    }

    private int accuWeakCount = 0;

    public override void OnHitPoint(HitPoint point, int damage)
    {
        base.OnHitPoint(point, damage);

        // Hit markers are pooled: an idle one is reused, and otherwise a new one is created under
        // attackPointPos and added to the list.
        Battle_AttackPointTexture tex = hitTexList.Find(x => x.IsPlaying == false);
        if (tex == null)
        {
            GameObject tempObj = GameObject.Instantiate(this.attackPointViewer) as GameObject;
            tempObj.transform.SetParent(attackPointPos.transform, false);
            tex = tempObj.GetComponent<Battle_AttackPointTexture>();
            hitTexList.Add(tex);
        }

        // A weak-point hit shows the enemy's current weak combo count from the room cache, and any
        // other hit resets the count to 0.
        if (point == HitPoint.WeakPoint)
        {
            c_BattleWeakCombo weakCount = Cache.Room.BattleWeakCombo.Find(x => x.userId == Cache.Room.Enemy.playerId);
            accuWeakCount = weakCount.ComboCount;
        }
        else
        {
            accuWeakCount = 0;
        }
        tex.PlayAnimation(point, accuWeakCount, damage);
    }
}
