/*
 * Lobby form for the adventure modes: raid, campaign and survival. On Show it asks the server for
 * the current time and lights up the raid and survival indicators from the raid schedule and
 * system variables. It also locks the raid button until enough campaign stages are cleared.
 * Closing hides the player's character and vehicle models before the base close.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class AdventureForm : BaseForm
{
    [SerializeField]
    private GameObject _raidOn;

    [SerializeField]
    private UILabel _raidNoti;

    [SerializeField]
    private GameObject _survivalOn;

    [SerializeField]
    private UIButton _raidIn;

    public override EFormType Type
    {
        // The form type reported depends on whether survival is open, so the same form can stand
        // in for either form type.
        get { return SurvivalUtil.SurvivalOpen() ? EFormType.SurvivalAdventureForm : EFormType.AdventureForm; }
    }

    public override E_STYLE Style
    {
        get { return E_STYLE.NORMAL; }
    }

    public override void Show()
    {
        base.Show();
        CharacterRpcHelper.GetUINew((r, e) =>
        {
            // The indicators are set only when the call returns without error; on error they keep
            // their previous state.
            if (null == e)
            {
                setting_Raid(r.ServerTime);
                setting_Survival(r.ServerTime);
            }
        });

        // Raid stays disabled while the last cleared stage id is below 4; stage id 4 or higher
        // enables it.
        if (Cache.Me.LastClearStage.StageId < 4)
        {
            _raidIn.isEnabled = false;
            _raidNoti.text = LocalSwitch.GetLocalUIString(1430); // 캠페인 1-4클리어 시 이용 가능합니다. 
        }
        else
        {
            _raidIn.isEnabled = true; 
            _raidNoti.text = LocalSwitch.GetLocalUIString(1201);
        }

        //서바이벌 나왔는지 체크
        SurvivalUtil.LeaveSurvivalForm();

        //퀘스트 체크
        StartCoroutine(QuestHelper.ShowQuestIndicatorAsync(gameObject));
    }

    void setting_Raid(DateTime now)
    {
        // An entry counts as open when its OpenTime equals the current hour and ElapsedTime / 60
        // is past the current minute. For example, OpenTime 14 with ElapsedTime 1800 gives 30, so
        // 14:20 is open and 14:35 is not.
        var openRaid = l_RaidSchedule.List.Find(x => x.OpenTime == now.Hour && (x.ElapsedTime / 60) > now.Minute);
        _raidOn.SetActive(null != openRaid);
    }

    void setting_Survival(DateTime now)
    {
        // When survival is closed the indicator is left untouched, not hidden.
        if (false == SurvivalUtil.SurvivalOpen())
            return;

        var openTimeH = l_SystemVariable.GetData<int>(SystemVariable.SurvivalOpenTimeH);
        // An hour of 0 skips the hour check, so only the minute window applies.
        if (openTimeH != 0 && openTimeH != now.Hour)
        {
            _survivalOn.SetActive(false);
            return;
        }


        var openTimeM = l_SystemVariable.GetData<int>(SystemVariable.SurvivalOpenTimeM);
        var closeTimeM = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCloseTimeM);
        // The window is [openTimeM, closeTimeM). For example, with 10 and 40, minute 10 and minute
        // 39 are on, and minute 40 is off.
        if (openTimeM > now.Minute || closeTimeM <= now.Minute)
        {
            _survivalOn.SetActive(false);
            return;
        }

        _survivalOn.SetActive(true);
    }

    public override void OnClose()
    {
        // These models are deactivated here because base.OnClose destroys a non-popup form, but
        // not these shared objects.
        if (Singleton<ModelManager>.Instance.MyCharacter != null)
            if (Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject != null)
                Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.SetActive(false);

        if (Singleton<ModelManager>.Instance.MyVechicle != null)
            if (Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject != null)
                Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.SetActive(false);

        base.OnClose();
    }

    public void ClickRaid()
    {
        StartCoroutine(rootMain.AsyncShowFormType(EFormType.WorldRaidReadyForm2));
    }

    public void ClickCampaign()
    {
        StartCoroutine(rootMain.AsyncShowFormType(EFormType.PVEChapterForm));
    }

    public void ClickSurvival()
    {
        StartCoroutine(rootMain.AsyncShowFormType(EFormType.SurvivalForm));
    }
}
