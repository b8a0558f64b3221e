/*
 * Runs the survival-mode lobby screen. On Show it blanks the labels, rejects friendly matches and
 * requests the player's detail page. The RPC result then fills in the score, the season or
 * accumulated stats, the member list, the buttons and the daily restriction text. Most setters
 * branch on SurvivalUtil.bMatchStart, so they can be re-run whenever the matching state changes.
 * While matching, SurvivalManager callbacks registered through setting_Callback push member
 * refreshes and countdown toasts, and OnClose removes them. A coroutine polls server time once a
 * second to open or close the start button inside the configured window.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UIHelp;

public class SurvivalForm : BaseForm
{
    [SerializeField] private GameObject obj_SurvivalOff;
    [SerializeField] private GameObject obj_SurvivalOn;
    [SerializeField] private GameObject obj_TimeOff;
    [SerializeField] private GameObject obj_TimeOn;
    [SerializeField] private GameObject obj_StartButtonOff;
    [SerializeField] private GameObject obj_StartButtonOn;
    [SerializeField] private GameObject obj_StartButtonCancel;
    [SerializeField] private GameObject obj_StartButtonStart;
    [SerializeField] private GameObject obj_ToastPopupB;
    [SerializeField] private GameObject obj_ToastPopupR;
    [SerializeField] private GameObject obj_InvenButtonOff;
    [SerializeField] private GameObject obj_InvenButtonOn;
    [SerializeField] private GameObject obj_SkillButtonOff;
    [SerializeField] private GameObject obj_SkillButtonOn;
    [SerializeField] private GameObject obj_NeedGoldenArrow;
    [SerializeField] private GameObject obj_LimitItem;
    [SerializeField] private GameObject obj_CurMember;
    [SerializeField] private UILabel label_CurMember;
    [SerializeField] private UILabel label_CurTime;
    [SerializeField] private UILabel label_Point;
    [SerializeField] private UILabel label_Ranking;
    [SerializeField] private UILabel label_InfoBestRanking;
    [SerializeField] private UILabel label_InfoBestKill;
    [SerializeField] private UILabel label_InfoBestLifeTime;
    [SerializeField] private UILabel label_InfoJoinCount;
    [SerializeField] private UILabel label_InfoTopCount;
    [SerializeField] private UILabel label_InfoTop3Count;
    [SerializeField] private UILabel label_InfoAccureKill;
    [SerializeField] private UILabel label_InfoPerKD;
    [SerializeField] private UILabel label_InfoAccureLifeTime;
    [SerializeField] private UILabel label_InfoAccureEscape;
    [SerializeField] private UILabel label_InfoAccureChasing;
    [SerializeField] private UILabel label_NeedGoldenArrow;
    [SerializeField] private UILabel label_ToastPopupB;
    [SerializeField] private UILabel label_ToastPopupR;
    [SerializeField] private UILabel label_LimitWeek;
    [SerializeField] private UILabel label_LimitInfo;
    [SerializeField] private UIDraggablePanel2 scroll_Member;

    /// <summary>
    /// Golden arrow cost shown beside the start button, loaded in setting_Default.
    /// </summary>
    private int _needGoldenArrow;
    /// <summary>
    /// Opening hour of the survival window; 0 makes setting_SurvivalTime accept every hour.
    /// </summary>
    private int _openHourTime;
    /// <summary>
    /// Window bounds within the hour: open while _openMinuts &lt;= minute &lt; _closeMinuts.
    /// </summary>
    private int _openMinuts;
    private int _closeMinuts;
    /// <summary>
    /// 0 selects season stats; any other value selects accumulated stats.
    /// </summary>
    private int _selectInfo;
    /// <summary>
    /// Match capacity; the member list gets one empty trailing slot while below it.
    /// </summary>
    private int _macMatchUser;
    /// <summary>
    /// Detail page from the last RPC; null until resultRpc runs.
    /// </summary>
    private vSurvivalDetailInfo _myInfo;

    public override EFormType Type { get { return EFormType.SurvivalForm; } }

    public override void Show()
    {
        base.Show();

        init();
    }

    /// <summary>
    /// Returning false keeps the form open. Back is ignored during a battle or an already requested
    /// match, and while matching it asks to cancel instead of closing.
    /// </summary>
    public override bool OnBack()
    {
        if (true == SurvivalUtil.bInnerBattle || true == SurvivalUtil.IsMatchingAlreadyRequested())
        {
            return false;
        }
        else if (true == SurvivalUtil.bMatchStart)
        {
            showMatchCancelPopup();
            return false;
        }
            
        return base.OnBack();
    }

    /// <summary>
    /// Unhooks the manager callbacks first, so member refreshes and countdowns stop writing to this
    /// form's widgets once it closes.
    /// </summary>
    public override void OnClose()
    {
        setting_Callback(false);

        base.OnClose();
    }

    /// <summary>
    /// Only placeholders are set here; everything that needs server data waits for resultRpc.
    /// </summary>
    private void init()
    {
		SurvivalUtil.IntoSurvival();

        setting_Init();
        FriendlyMatcRpcHelper.FriendlyMatchReject();

		requestRpc();
    }

    /// <summary>
    /// Raised by SurvivalManager when the match roster changes. It re-runs only the match-state
    /// setters, not the stats or the timer, and hides the manager's top buttons while matching.
    /// </summary>
    private void recv_RefreshMatchMember()
    {
        setting_MemberCount();
        setting_ToastPopup();
        setting_BattleReadyInfo();
        setting_MemberScrollView();
        setting_BattleStartButton();
        setting_SettingButton();
        setting_Restriction();

        UnitySingleton<SurvivalManager>.I.SetActiveTopButton(!SurvivalUtil.bMatchStart);
    }

    /// <summary>
    /// General countdown: shows the blue toast only while matching, hides the red one, and writes
    /// the count into the shared start message.
    /// </summary>
    private void recv_AllCountDown(int count)
    {
        setActiveObject(obj_ToastPopupB, SurvivalUtil.bMatchStart);
        setActiveObject(obj_ToastPopupR, false);

        label_ToastPopupB.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyStart2, new object[] { count });
    }

    /// <summary>
    /// Same message as recv_AllCountDown, but it moves the text to the red toast and hides the blue
    /// one.
    /// </summary>
    private void recv_FiveCountDown(int count)
    {
        setActiveObject(obj_ToastPopupB, false);
        setActiveObject(obj_ToastPopupR, SurvivalUtil.bMatchStart);

        label_ToastPopupR.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyStart2, new object[] { count });
    }

	private void requestRpc()
	{
		SurvivalLobbyRpcHelper.GetDetailPage( resultRpc );
	}

    /// <summary>
    /// Order matters. setting_Default must run first because setting_Label and the timer coroutine
    /// read the values it loads. Callbacks are registered here only if matching is already under
    /// way; otherwise startMatch registers them.
    /// </summary>
    private void resultRpc(vSurvivalDetailInfo info)
    {
        _myInfo = info;

        setting_Default();
        setting_Callback(SurvivalUtil.bMatchStart);
        setting_ToastPopup();
        setting_BattleReadyInfo();
        setting_MemberScrollView();
        setting_BattleStartButton();
        setting_Object();
        setting_Label();
        setting_SettingButton();
        setting_Restriction();
    }

    /// <summary>
    /// Hides the stat labels and timers and clears the texts, so no stale values show before the
    /// RPC answers.
    /// </summary>
    private void setting_Init()
    {
        setting_ActiveLabel(false);

        setActiveObject(obj_TimeOff, false);
        setActiveObject(obj_TimeOn, false);
        setActiveObject(obj_CurMember, false);

        label_Point.text = string.Empty;
        label_Ranking.text = string.Empty;
        label_NeedGoldenArrow.text = string.Empty;
        label_LimitWeek.text = string.Empty;
        label_LimitInfo.text = string.Empty;
    }

    /// <summary>
    /// Assigning replaces any previously registered handler; passing false sets all three to null.
    /// </summary>
    private void setting_Callback(bool active)
    {
        if (true == active)
        {
            UnitySingleton<SurvivalManager>.I.CB_RefreshMember = new SurvivalManager.RefreshMember(recv_RefreshMatchMember);
            UnitySingleton<SurvivalManager>.I.CB_AllCountDown = new SurvivalManager.AllCountDown(recv_AllCountDown);
            UnitySingleton<SurvivalManager>.I.CB_FiveCountDown = new SurvivalManager.FiveCountDown(recv_FiveCountDown);
        }
        else
        {
            UnitySingleton<SurvivalManager>.I.CB_RefreshMember = null;
            UnitySingleton<SurvivalManager>.I.CB_AllCountDown = null;
            UnitySingleton<SurvivalManager>.I.CB_FiveCountDown = null;
        }
    }

    private void setting_Default()
    {
        _selectInfo = 0;

        _needGoldenArrow = l_SystemVariable.GetData<int>(SystemVariable.SurvivalGoldenArrowCount);
        _openHourTime = l_SystemVariable.GetData<int>(SystemVariable.SurvivalOpenTimeH);
        _openMinuts = l_SystemVariable.GetData<int>(SystemVariable.SurvivalOpenTimeM);
        _closeMinuts = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCloseTimeM);
        _macMatchUser = l_SystemVariable.GetData<int>(SystemVariable.SurvivalUserMax);
    }

    /// <summary>
    /// The limit row is visible only while not matching; the weekday and limit name come from
    /// today's SurvivalUtil entry.
    /// </summary>
    private void setting_Restriction()
    {
        setActiveObject(obj_LimitItem, !SurvivalUtil.bMatchStart);

        l_SurvivalWeekLimit limitInfo = SurvivalUtil.Get_TodaySurvivalLimit();

        label_LimitWeek.text = SurvivalUtil.Get_TodayWeekString();
        label_LimitInfo.text = LocalSwitch.GetLocalUIString(limitInfo.LimitNameId);
    }

    /// <summary>
    /// The blue toast follows the matching state. It gets the initial start text only before the
    /// countdown begins, and after that the countdown callbacks overwrite it.
    /// </summary>
    private void setting_ToastPopup()
    {
        setActiveObject(obj_ToastPopupB, SurvivalUtil.bMatchStart);
        setActiveObject(obj_ToastPopupR, false);

        if (true == SurvivalUtil.bMatchStart && false == SurvivalUtil.bCountDownStart)
        {
            label_ToastPopupB.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyStart1);
        }
        
    }

    /// <summary>
    /// The coroutine has no exit of its own and keeps ticking for as long as Unity runs this
    /// component's coroutines.
    /// </summary>
    private void setting_Object()
    {
        StartCoroutine(setting_SurvivalTime());
    }

    private void setting_Label()
    {
        setting_DefaultView();
        setting_InfoView();
        setting_MemberCount();
    }

    /// <summary>
    /// Expects _myInfo to be set, as it is when called from resultRpc.
    /// </summary>
    private void setting_DefaultView()
    {
        label_Point.text = _myInfo.Score.ToString();
        label_Ranking.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyStatusPoints, new object[] { _myInfo.CurRank });
        label_NeedGoldenArrow.text = _needGoldenArrow.ToString();
    }

    /// <summary>
    /// Chooses season or accumulated stats by _selectInfo; with no info or no stats block, all stat
    /// labels are hidden instead of showing old values.
    /// </summary>
    private void setting_InfoView()
    {
        SurvivalBattleInfo stats = null;

        if (null != _myInfo)
        {
            if (_selectInfo == 0)
            {
                stats = _myInfo.SeasonInfo;
            }
            else
            {
                stats = _myInfo.AccureInfo;
            }
        }

        if (null == stats)
        {
            setting_ActiveLabel(false);
        }
        else
        {
            setting_ActiveLabel(true);

            // Shared count format from localized string 253, reused for the join, win, top-3,
            // escape and chase counts.
            string countFormat = LocalSwitch.GetLocalUIString(253);

            label_InfoBestRanking.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, new object[] { stats.HighRank });
            label_InfoBestKill.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyStatus2_1, new object[] { stats.HighKillCnt });

			// The record is read as TimeSpan ticks. Total minutes are not wrapped, so 75 min 5 s
			// shows "75:05".
			TimeSpan ts = new TimeSpan(stats.HighSurvivedRecord);
			label_InfoBestLifeTime.text = string.Format("{0}:{1}", ((int)(ts.TotalMinutes)).ToString("D2"), ts.Seconds.ToString("D2") );
			
            label_InfoJoinCount.text = string.Format(countFormat, stats.JoinCnt);
            label_InfoTopCount.text = string.Format(countFormat, stats.WinCnt);
            label_InfoTop3Count.text = string.Format(countFormat, stats.TopSurvivalCnt);

            label_InfoAccureKill.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyStatus2_1, new object[] { stats.AccureKillCnt });

            // Zero deaths count as one. 7 kills and 0 deaths gives 7.00, 7 kills and 2 deaths
            // gives 3.50, and no kills stays 0.00.
            float kd = 0;
            int deathCnt = (stats.DeathCnt == 0)? 1:stats.DeathCnt;

            if (0 != stats.AccureKillCnt)
            {
                kd = stats.AccureKillCnt/ (float)deathCnt;
            }

            label_InfoPerKD.text = kd.ToString("F2");

			ts = new TimeSpan( stats.AccureSurviveRecord );
			// Hours are not wrapped into days: 26 h 3 min 9 s shows "26:03:09".
			label_InfoAccureLifeTime.text = string.Format( "{0:D2}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds );

            label_InfoAccureEscape.text = string.Format(countFormat, stats.RunawayCnt);
            label_InfoAccureChasing.text = string.Format(countFormat, stats.ChaseCnt);
		}
    }

    /// <summary>
    /// Reads the maximum from system variables directly, so it works before setting_Default runs;
    /// the member widget is hidden while nobody is in the match.
    /// </summary>
    private void setting_MemberCount()
    {
        int maxUser = l_SystemVariable.GetData<int>(SystemVariable.SurvivalUserMax);
        int inMatchUser = UnitySingleton<SurvivalManager>.I.DicMatchUser.Count;

        setActiveObject(obj_CurMember, !(0 == inMatchUser));
        label_CurMember.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalRewardTab1RewardCountDetail, new object[] { inMatchUser, maxUser });
    }

    private void setting_ActiveLabel(bool active)
    {
        setActiveObject(label_InfoBestRanking.gameObject, active);
        setActiveObject(label_InfoBestKill.gameObject, active);
        setActiveObject(label_InfoBestLifeTime.gameObject, active);
        setActiveObject(label_InfoJoinCount.gameObject, active);
        setActiveObject(label_InfoTopCount.gameObject, active);
        setActiveObject(label_InfoTop3Count.gameObject, active);
        setActiveObject(label_InfoAccureKill.gameObject, active);
        setActiveObject(label_InfoPerKD.gameObject, active);
        setActiveObject(label_InfoAccureLifeTime.gameObject, active);
        setActiveObject(label_InfoAccureEscape.gameObject, active);
        setActiveObject(label_InfoAccureChasing.gameObject, active);
    }

    private void setting_BattleReadyInfo()
    {
        setActiveObject(obj_SurvivalOff, !SurvivalUtil.bMatchStart);
        setActiveObject(obj_SurvivalOn, SurvivalUtil.bMatchStart);
    }

    /// <summary>
    /// Does nothing unless matching. The list is rebuilt from the manager's dictionary on every
    /// call; when it is not full, one null entry is appended, so 3 of 10 users gives 4 rows.
    /// </summary>
    private void setting_MemberScrollView()
    {
        if (false == SurvivalUtil.bMatchStart)
        {
            return;
        }

        List<vt_Profile> matchProfileList = new List<vt_Profile>();
        matchProfileList.AddRange(UnitySingleton<SurvivalManager>.I.DicMatchUser.Values);

        if (matchProfileList.Count < _macMatchUser)
        {
            matchProfileList.Add(null);
        }

        // The callback binds each visible row to the profile at its index; rows that are not
        // SurvivalMemberListItem are skipped.
        scroll_Member.Init(matchProfileList.Count,
        (item, index) => {

            SurvivalMemberListItem SMitem = item.ScrollList as SurvivalMemberListItem;

            if (null != SMitem)
            {
                SMitem.SetData(matchProfileList[index]);
            }
        }, null, null, false);
        scroll_Member.ResetPosition();
    }

    /// <summary>
    /// Start and cancel swap with the matching state; the arrow cost shows only while idle.
    /// </summary>
    private void setting_BattleStartButton()
    {
        setActiveObject(obj_StartButtonStart, !SurvivalUtil.bMatchStart);
        setActiveObject(obj_StartButtonCancel, SurvivalUtil.bMatchStart);
        setActiveObject(obj_NeedGoldenArrow, !SurvivalUtil.bMatchStart);
    }
    
    /// <summary>
    /// Inventory and skill buttons show their disabled look while matching.
    /// </summary>
    private void setting_SettingButton()
    {
        setActiveObject(obj_InvenButtonOff, SurvivalUtil.bMatchStart);
        setActiveObject(obj_InvenButtonOn, !SurvivalUtil.bMatchStart);

        setActiveObject(obj_SkillButtonOff, SurvivalUtil.bMatchStart);
        setActiveObject(obj_SkillButtonOn, !SurvivalUtil.bMatchStart);
    }

    /// <summary>
    /// Example: open hour 0, open minute 0, close minute 30. At 14:12:40 the window is open, limit
    /// becomes 14:30:00 and the label gets 17 and 20. Limit is rebuilt when the hour changes, so
    /// each hour counts down to its own close time. _closeMinuts must stay within 0–59, or the
    /// DateTime constructor throws.
    /// </summary>
    private IEnumerator setting_SurvivalTime()
    {
        DateTime limit = DateTime.MinValue;
        WaitForSeconds wfs = new WaitForSeconds(1.0f);

        string srtTimer = LocalSwitch.GetLocalUIString(1173);

        while (true)
        {
            DateTime now = UIHelper.GetNowServerTime();

            if (0 == _openHourTime || _openHourTime == now.Hour)
            {
                if (_openMinuts <= now.Minute && _closeMinuts > now.Minute)
                {
                    setActiveObject(obj_StartButtonOff, false);
                    setActiveObject(obj_StartButtonOn, true);
                    setActiveObject(obj_TimeOff, false);
                    setActiveObject(obj_TimeOn, true);

                    if (DateTime.MinValue == limit || limit.Hour != now.Hour)
                    {
                        limit = new DateTime(now.Year, now.Month, now.Day, now.Hour, _closeMinuts, 0);
                    }

                    TimeSpan ts = limit - now;

                    label_CurTime.text = string.Format(srtTimer, ((int)ts.TotalMinutes).ToString("D2"), ts.Seconds.ToString("D2"));
                }
                else
                {
                    setActiveObject(obj_StartButtonOff, true);
                    setActiveObject(obj_StartButtonOn, false);
                    setActiveObject(obj_TimeOff, true);
                    setActiveObject(obj_TimeOn, false);
                }
            }
            else
            {
                setActiveObject(obj_StartButtonOff, true);
                setActiveObject(obj_StartButtonOn, false);
                setActiveObject(obj_TimeOff, true);
                setActiveObject(obj_TimeOn, false);
            }

            yield return wfs;
        }
    }

    /// <summary>
    /// Ignores null objects and skips SetActive when the state already matches.
    /// </summary>
    private void setActiveObject(GameObject obj, bool active)
    {
        if (null != obj && obj.activeSelf != active)
        {
            obj.SetActive(active);
        }
    }

    /// <summary>
    /// Joins two localized lines; confirming with OK runs SurvivalManager.LeaveSurvival.
    /// </summary>
    private void showMatchCancelPopup()
    {
        string text = LocalSwitch.GetLocalUIString(1840);
        text += "\n";
        text += LocalSwitch.GetLocalUIString(1841);

        UnitySingleton<SurvivalManager>.I.Show_CommonPopup(text, E_BUTTONSTYLE.BUTTON_OKCANCEL, UnitySingleton<SurvivalManager>.I.LeaveSurvival);
    }

    /// <summary>
    /// Hooks the callbacks before switching to the lobby match scene, so refresh and countdown
    /// events raised after the switch reach this form.
    /// </summary>
    private void startMatch()
    {
        setting_Callback(true);
        UnitySingleton<SurvivalManager>.I.SetScene(SurvivalSceneController.SceneType.LOBBY_MATCH);
    }

    /// <summary>
    /// Switch the stats tab, then redraw only the stat labels.
    /// </summary>
    public void Click_Season()
    {
        _selectInfo = 0;
        setting_InfoView();
    }

    public void Click_Accrue()
    {
        _selectInfo = 1;
        setting_InfoView();
    }

    /// <summary>
    /// Blocked while matching. The rent gear info is fetched and stored in SurvivalUtil before the
    /// fade to the inventory form starts.
    /// </summary>
    public void Click_Inventory()
    {
        if (true == SurvivalUtil.bMatchStart)
        {
            return;
        }

        SurvivalLobbyRpcHelper.GetRentGearInfo( (vSurvivalRentGearInfo r) => {

            SurvivalUtil.Set_RentGearInfo( r );

            StartCoroutine( UIManager.BaseScene.FadeShowFormHistory(EFormType.SurvivalInventoryForm, false, true) );
        } );
    }

	/// <summary>
	/// Reward and restriction views are blocked only during a battle, not while matching.
	/// </summary>
	public void Click_Reward()
	{
        if (true == SurvivalUtil.bInnerBattle)
        {
            return;
        }

		UIManager.BaseScene.ShowFormType( EFormType.SurvivalRewardPopup,false);
	}

    public void Click_Restriction()
    {
        if (true == SurvivalUtil.bInnerBattle)
        {
            return;
        }

        UIManager.BaseScene.ShowPopUpType(EPopUpType.SurvivalRestrictionPopup, null);
    }

    public void Click_Skill()
    {
        if (true == SurvivalUtil.bMatchStart)
        {
            return;
        }

        StartCoroutine(UIManager.BaseScene.FadeShowFormHistory(EFormType.SurvivalSkillForm, false, true));
    }

    /// <summary>
    /// While matching, a toast explains why the ranking is unavailable and the ranking form is not
    /// opened.
    /// </summary>
    public void Click_Ranking()
    {
        if (true == SurvivalUtil.bMatchStart)
        {
            string text = LocalSwitch.GetLocalUIString(1935);
            SimpleToastPopup.CreateSimpleToastPopup(text, null, 2300);

            return;
        }

        RankingForm.CreateRankingForm(RankingForm.TAB_ID.SurvivalRanking);
    }

    /// <summary>
    /// Inside a battle nothing happens, and while matching this acts as cancel. Otherwise the limit
    /// check and then the skill-point check must both pass. The skill check receives Click_Skill
    /// and startMatch, so any follow-up after a false result goes through those delegates, not
    /// through this method.
    /// </summary>
    public void Click_Start()
    {
        if (true == SurvivalUtil.bInnerBattle)
        {
            return;
        }

        if (true == SurvivalUtil.bMatchStart)
        {
            showMatchCancelPopup();
        }
        else
        {
            if (false == UnitySingleton<SurvivalManager>.I.Check_SurvivalLimit())
            {
                return;
            }

            if (false == UnitySingleton<SurvivalManager>.I.Check_SurvivalSkillPoint(Click_Skill, startMatch))
            {
                return;
            }

            startMatch();
        }
    }

    /// <summary>
    /// Hides both toasts; the next countdown tick or refresh can show them again.
    /// </summary>
    public void Click_HideToastPopup()
    {
        setActiveObject(obj_ToastPopupB, false);
        setActiveObject(obj_ToastPopupR, false);
    }
}
