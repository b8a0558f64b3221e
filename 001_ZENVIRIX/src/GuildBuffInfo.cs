/*
 * Shows the player's own guild buff in a small panel: its name, its icon and, while the guild's
 * enchant boost covers that buff, the minutes left. SetBuffInfo finds the buff table row for the
 * member's buff type and level. It picks the basic icon from the first buff function and, if the
 * buff is enchanted, switches to the second function's icon. It also turns the server expiry time
 * into a local deadline. Update then calls UpdateEnchantTime every frame, which counts that
 * deadline down and clears the label once it passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UIHelper = UIHelp.UIHelper;

public class GuildBuffInfo : MonoBehaviour
{
    #region // Field
    public UILabel BuffNameLabel;                   // 버프 이름
    public UILabel EnchantBuffExpirationTimeLabel;  // 강화 버프 유지 시간
    public UITexture BuffIconTexture;               // 버프 아이콘
    public GameObject BuffOnObj;                    // 버프 보상 정보
    public GameObject BuffOffObj;                   // 버프 미보유

    // 강화 포션 아이템OnOff
    bool IsEnchantItem = false;
    // 강화 포션 만료시간
    double enchantTime;
    #endregion

    #region // Property
    // 강화 포션 만료시간
    private double EnchantTime
    {
        get
        {
            // The backing field holds an absolute RealTime deadline, so reading gives seconds
            // left. Example: set to 600 at RealTime 100, the field holds 700, and reading at
            // RealTime 400 returns 300.
            return enchantTime - RealTime.time;
        }
        set
        {
            enchantTime = value + RealTime.time;
        }
    }
    #endregion

    #region // Function
    void Awake()
    {
        BuffNameLabel.text = string.Empty;
        EnchantBuffExpirationTimeLabel.text = string.Empty;
        BuffIconTexture.mainTexture = null;
        BuffOnObj.SetActive(false);
        BuffOffObj.SetActive(false);
    }

    void Start()
    {
    }

    void Update()
    {
        UpdateEnchantTime();
    }

    /// <summary>
    /// ** 강화 시간 관련 **
    /// 강화 시간을 받아와서 UpdateEnchantTime() 호출
    /// </summary>
    public void UpdateEnchantTime()
    {
        if (IsEnchantItem)
        {
            if (EnchantTime > 0)
            {
                // The cast applies before the division, so 299.9 seconds becomes 299 and then 4
                // minutes. The display always rounds down to whole minutes.
                EnchantBuffExpirationTimeLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildBuffPopupLeftTime, (int)EnchantTime / 60);
            }
            else
            {
                // 아이템이 켜진 상태에서 시간 만료
                IsEnchantItem = false;
                EnchantBuffExpirationTimeLabel.text = string.Empty;
            }
        }
        else
        {
            EnchantBuffExpirationTimeLabel.text = string.Empty;
            // While no enchant is running, the deadline is re-anchored to the current moment each
            // frame, so a later read starts at or below zero rather than at a stale value.
            EnchantTime = 0;
        }
    }

    public void SetBuffInfo(vt_Guild guildInfo, vt_GuildMember myGuildMember)
    {
        // Both states are hidden first so that exactly one of them is active after the branch
        // below.
        BuffOnObj.SetActive(false);
        BuffOffObj.SetActive(false);

        if (myGuildMember.BuffType != 0)
        {
            BuffOnObj.SetActive(true);

            // 포션 정보 가져오기
            l_GuildBuff GuildBuff = l_GuildBuff.List.FirstOrDefault(x => x.GuildBuffType == myGuildMember.BuffType && x.GuildBuffLevel == myGuildMember.BuffLevel);

            if (GuildBuff != null)
            {
                BuffNameLabel.text = LocalSwitch.GetLocalGuildBuffMessage(GuildBuff.TextId).TitleText;
                // Cleared before the enchant check so that a countdown from an earlier call does
                // not carry over to a buff that is not enchanted.
                IsEnchantItem = false;

                l_Buff Buff = l_Buff.List.Find(x => x.Id == GuildBuff.GuildBuffFunction1);

                if (Buff != null)
                {
                    BuffIconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(Buff.Icon, "image.assetbundle");
                }

                // 강화 포션인지
                if (Cache.Me.IsGuildEnchantBuff(GuildBuff.GuildBuffType, GuildBuff.GuildBuffLevel))
                {
                    // Remaining time is the server expiry minus the server's current time. Storing
                    // it through EnchantTime turns it into a local deadline, so the countdown runs
                    // without further server reads. An expiry in the past gives a negative value,
                    // which the next Update clears.
                    TimeSpan restTimeSpan = guildInfo.EnchantBuffExpirationTime.Subtract(UIHelper.GetNowServerTime());
                    EnchantTime = restTimeSpan.TotalSeconds;
                    IsEnchantItem = true;

                    Buff = l_Buff.List.Find(x => x.Id == GuildBuff.GuildBuffFunction2);

                    if (Buff != null)
                    {
                        BuffIconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(Buff.Icon, "image.assetbundle");
                    }
                }
            }
        }
        else
        {
            BuffOffObj.SetActive(true);
        }
    }

    #endregion
}
