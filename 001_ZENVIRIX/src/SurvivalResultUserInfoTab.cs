/*
 * Base for the survival result panel that holds the choice buttons. MakeInfoTab picks a prefab by
 * result type, allocates it under the given parent and calls InitSurvivalInfo. That call sets a
 * choice deadline from the server clock, fills the battle time, builds the buttons from the result
 * table and starts the countdown. Button presses report choices to the parent SurvivalResultForm.
 * For an unranked, non-winning result, the countdown calls the form's OnNextButton itself when it
 * reaches 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UIHelp;


public class SurvivalResultUserInfoTab : MonoBehaviour
{
    [SerializeField]
    UILabel label_BattleTime;   //전투 시간
    [SerializeField]
    GameObject obj_BattleTime;   //전투 시간

    [SerializeField]
    UILabel label_CountDown;   //선택 취소 시간
    [SerializeField]
    GameObject obj_TimeInfo;   //카운트 다운 시간

    [SerializeField]
    GameObject obj_Buttons;
    [SerializeField]
    Transform[] tran_Buttons;
    
    protected int iSelectButton;
    protected SurvivalResultForm parentForm;
    protected BattleSurvivalResult resultData;
    protected List<SurvivalResultListItem> listResultItem;

    protected DateTime choiceFinishTime;

    public static SurvivalResultUserInfoTab MakeInfoTab(
        BattleSurvivalResult result,
        SurvivalResultForm parentForm,
        GameObject parentObj)
    {
        string tabName = string.Empty;

        // Maps each result type to a prefab name; any other type leaves the name empty.
        switch (result.ResultType)
        {
            case ESurvivialResultType.Win:
                tabName = "SurvivalPVPWin2";
                break;
            case ESurvivialResultType.Defeat:
                tabName = "SurvivalPVPLose2";
                break;
            case ESurvivialResultType.Runaway:
                tabName = "SurvivalPVPMyEscapeSuccess";
                break;
            case ESurvivialResultType.EnermyRunaway:
                tabName = "SurvivalPVPEnemyEscape";
                break;
            case ESurvivialResultType.TimeOut:
                tabName = "SurvivalPVPTimeOut";
                break;
            case ESurvivialResultType.MatchTimeout:
                tabName = "SurvivalPVPMatchTimeOut";
                break;
        }

        SurvivalResultUserInfoTab tab = null;
        // Returns null when the prefab can't be allocated or has no SurvivalResultUserInfoTab
        // component; only a found tab is initialised.
        GameObject jointObj = GameObjectAllocator.Allocate(tabName, "commonui.assetbundle", parentObj);
        if (jointObj != null) 
            tab = jointObj.GetComponent<SurvivalResultUserInfoTab>();

        if (tab != null)
            tab.InitSurvivalInfo(parentForm, result);

        return tab;
    }

    public virtual void InitSurvivalInfo(SurvivalResultForm parent, BattleSurvivalResult result)
    {
        this.parentForm = parent;
        this.resultData = result;

        int choiceLimitTime = l_SystemVariable.GetData<int>(SystemVariable.SurvivalChoiceCount);
        // The deadline is fixed here, before StartCountDown reads it: server now plus
        // SurvivalChoiceCount seconds.
        choiceFinishTime = UIHelper.GetNowServerTime().AddSeconds(choiceLimitTime);

        setting_BattleTime();
        setting_Buttons();
        StartCoroutine(StartCountDown());
    }

    void setting_Buttons()
    {
        if(obj_Buttons == null)
            return;

        // Choice buttons only appear for an unranked result (Rank 0).
        obj_Buttons.SetActive(resultData.Rank == 0);

        if (tran_Buttons.Length == 0)
            return;

        if(listResultItem == null)
            listResultItem = new List<SurvivalResultListItem>();

        listResultItem.Clear();

        // MatchTimeout looks up table row type 0; every other type uses its enum value.
        int resutlType = resultData.ResultType == ESurvivialResultType.MatchTimeout ? 0 : (int)resultData.ResultType;
        l_SurvivalBattleResult data = l_SurvivalBattleResult.List
            .Find(x => x.BattleResultType == resutlType);

        // With both choices on, slots 0 and 1 get choice 1 (left) and 2 (right); otherwise a
        // single choice 1 goes to slot 2, so tran_Buttons needs three entries. Either way
        // listResultItem[0] is the left choice.
        if (data.Choice1 == 1 && data.Choice2 == 1)
        {
            listResultItem.Add(SurvivalResultListItem.CreateSurvivalResultListItem(1, data, tran_Buttons[0], OnLeftButton));
            listResultItem.Add(SurvivalResultListItem.CreateSurvivalResultListItem(2, data, tran_Buttons[1], OnRightButton));
        }
        else
            listResultItem.Add(SurvivalResultListItem.CreateSurvivalResultListItem(1, data, tran_Buttons[2], OnLeftButton));
    }
    
    void setting_BattleTime()
    {
        if(obj_BattleTime == null)
            return;

        obj_BattleTime.SetActive(true);

        TimeSpan playTimeSpan = new TimeSpan(resultData.BattleDuration);
        string playTimeText = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalCommonTimeCount);

        // Minutes are total minutes, not capped at 59: 3725 s gives "62" and "05".
        int playTime = (int)playTimeSpan.TotalMinutes;
        int playTime2 = playTimeSpan.Seconds;

        playTimeText = playTimeText.Replace(new MinutesSecondsParams<string, string>(playTime.ToString("D2"), playTime2.ToString("D2")));
        label_BattleTime.text = playTimeText;
    }

    /// <summary>
    /// Used by the form when it forces the left choice: enables the first button and disables a
    /// second one if present.
    /// </summary>
    public void OnLeftButtonCompulsion()
    {
        listResultItem[0].SetButtonEnable(enable: true);
        if (listResultItem.Count > 1)
        {
            listResultItem[1].SetButtonEnable(enable: false);
        }
    }

    public virtual void OnLeftButton(bool bChangeItem)
    {
        if(parentForm.IsEndSceneStarting)
            return;

        parentForm.SetSelectButtonIndex(1, bChangeItem);
        listResultItem[0].SetButtonEnable(enable: true);
        // iSelectButton is the listResultItem index that SetSelectItem writes to.
        iSelectButton = 0;

        if (listResultItem.Count > 1)
        {
            listResultItem[1].SetButtonEnable(enable: false);
        }
    }

    public virtual void OnRightButton(bool bChangeItem)
    {
        if(parentForm.IsEndSceneStarting)
            return;

        parentForm.SetSelectButtonIndex(2, bChangeItem);
        // Only the left button is disabled here, and only when two exist.
        iSelectButton = 1;

        if (listResultItem.Count > 1)
        {
            listResultItem[0].SetButtonEnable(enable: false);
        }
    }

    public void SetSelectItem(vt_PlayerItem item)
    {
        listResultItem[iSelectButton].SetSelectItem(item);
    }
    
    /// <summary>
    /// Locks every choice button; the form calls this as the end sequence starts.
    /// </summary>
    public void SetButtonLock()
    {
        listResultItem[0].SetButtonLock();

        if (listResultItem.Count > 1)
        {
            listResultItem[1].SetButtonLock();
        }
    }
    
    IEnumerator StartCountDown()
    {
        // A win or a ranked result needs no choice, so the time display is hidden and no countdown
        // runs.
        if(resultData.ResultType == ESurvivialResultType.Win || resultData.Rank != 0)
        {
            if (obj_TimeInfo != null) obj_TimeInfo.SetActive(false);
            yield break;
        }

        int limitCount = l_SystemVariable.GetData<int>(SystemVariable.SurvivalChoiceCount);
        string msg = LocalSwitch.GetLocalUIString(1903);
        // The label first shows the full limit, then is refreshed each frame with the remaining
        // seconds.
        label_CountDown.text = string.Format(msg, limitCount);

        int count = 0;
        while(true)
        {
            TimeSpan ts = choiceFinishTime - UIHelper.GetNowServerTime();
            // Uses the whole remaining seconds from ts.TotalSeconds. Negative
            // values are clamped to 0.
            count = (int)ts.TotalSeconds;
            if(count < 0)
                count = 0;

            if(label_CountDown != null)
                label_CountDown.text = string.Format(msg, count);

            if(count <= 0)
                break;

            yield return null;
        }

        // Reaching 0 advances the form just as its next button would.
        parentForm.OnNextButton();
    }
}
