#pragma warning disable 168

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using PVEDataHelp;
using UIHelp;

// Animator 기본 세팅
// 짧은단추 : Chapter
// 긴단추 : Stage

/// <summary>
/// 월드 맵 초기화.
/// </summary>
public class PVEChapterForm : BaseForm
{
    //Const
    const int cDefaultID = 0;

    //-- PVE
    /// <summary>
    /// StageName
    /// </summary>
    [SerializeField]
    private UILabel StageNameLabel;
    /// <summary>
    /// ChapterInfo
    /// </summary>
    [SerializeField]
    private UILabel ChapterInfoLabel;
    /// <summary>
    /// 클리어시 황금
    /// </summary>
    [SerializeField]
    private UILabel ClearRewardLabel;

    /// <summary>
    /// 왼쪽 화살표
    /// </summary>
    [SerializeField]
    private GameObject LeftArrowObj;
    /// <summary>
    /// 오른쪽 화살표
    /// </summary>
    [SerializeField]
    private GameObject RightArrowObj;

    /// <summary>
    /// ChapterStage 잠금
    /// </summary>
    [SerializeField]
    private GameObject ChapterLockObj;

    /// <summary>
    /// StageSelectNoti
    /// </summary>
    [SerializeField]
    private GameObject StageSelectNotiObj;
    /// <summary>
    /// ChapterInfo
    /// </summary>
    [SerializeField]
    private GameObject ChapterInfoObj;
    /// <summary>
    /// 추천 능력치
    /// </summary>
    [SerializeField]
    private RecommendValue Recommendvalue;
    //-- Stage
    /// <summary>
    /// Stage
    /// </summary>
    [SerializeField]
    private ChapterController ChapterController;

    /// <summary>
    /// 클리어보상 STAMP
    /// </summary>
    [SerializeField]
    private GameObject ClearRewardStamp;

    /// <summary>
    /// 챕터 번호
    /// </summary>
    private int _ChapterID = 1;
    /// <summary>
    /// 선택된 Stage
    /// </summary>
    private l_Stage _SelectStage = null;

    /// <summary>
    /// PVEStageDataManager
    /// </summary>
    PVEStageDataManager _DataMgr;

    /// <summary>
    /// 챕터 최소 번호
    /// </summary>
    private int _ChapterMin = 1;
    /// <summary>
    /// 챕터 최대 번호
    /// </summary>
    private int _ChapterMax = 8;
    /// <summary>
    /// 실행
    /// </summary>
    private bool initStage = false;

    /// <summary>
    /// Form Style
    /// </summary>
    public override BaseForm.E_STYLE Style
    {
        get { return BaseForm.E_STYLE.NORMAL; }
    }

    /// <summary>
    /// Form Type
    /// </summary>
    public override EFormType Type
    {
        get { return EFormType.PVEChapterForm; }
    }

    /// <summary>
    /// 챕터 번호
    /// </summary>
    private int ChapterID
    {
        get { return _ChapterID; }
        set
        {
            // Clamps to the open chapter range, so OnPrevChapter at the minimum or OnNextChapter
            // at the maximum leaves the value unchanged.
            if (value < _ChapterMin)
                _ChapterID = _ChapterMin;
            else if (value > _ChapterMax)
                _ChapterID = _ChapterMax;
            else
                _ChapterID = value;

            // Persists every assignment, clamped value included, so stepping past either end still
            // rewrites the saved chapter; the helper skips the save when the value falls outside
            // its own fixed range of 1 to 8.
            PVEDataHelper.SetSaveChapterID(_ChapterID);
        }
    }

    /// <summary>
    /// 선택된 Stage
    /// </summary>
    public l_Stage SelectStage
    {
        get { return _SelectStage; }
    }

    /// <summary>
    /// Chapter_log
    /// </summary>
    public void ChapterLog(string str)
    {
    }

    /// <summary>
    /// Awake.
    /// </summary>
    private void Awake()
    {
        // Replaces the default maximum of 8 with the configured open limit before any chapter is
        // chosen; ArrowSetting and the ChapterID clamp both read this value.
        _ChapterMax = l_SystemVariable.GetData<int>("ChapterOpenLimit");
    }

    /// <summary>
    /// Raises the close event.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        DirectDefaultSetting();
    }

    /// <summary>  
    /// Show this instance.
    /// </summary>
    public override void Show()
    {
        // Releases leftover battle memory only once per battle, because the flag is cleared
        // straight after.
        if (UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear)
        {
            UnitySingletonPersistent<GameManager>.I.ClearBattleMemory();
            UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear = false;
        }

        base.Show();

        ArrowActiveSetting(false, false);
        Init();
        // Runs after Init, so the player model is turned on even while the last-clear request is
        // still pending.
        ModelManagerUtil.MyModelSetActive(true);        
    }

    /// <summary>
    /// 이전 스테이터스부터 임무완료 스테이지 까지 체크
    /// </summary>
    public void Init() {
        // Starts with the screen fully shown; RefreshOrRequestRpc fades it, and CreateChapterMap
        // lifts the fade only after initStage has been set.
        rootMain.ScreenFade(true, 0f);
        BgmUtil.PlayPveBgm();
        Singleton<ModelManager>.Instance.SkeletalObjectDisable();

        // The data manager is created once and reused across later Show calls, keeping its back
        // reference to this form.
        if (_DataMgr == null) {
            _DataMgr = new PVEStageDataManager();
            _DataMgr.pveChapterForm = this;
        }

        // A direct move skips the last-clear request and starts the battle at once, using whatever
        // progress is already cached.
        if (Cache.Status.IsWorldMapDirectMove) {
            ChapterLog("IsWorldMapDirectMove is True!");
            Refresh();
            OnDirectBattleStart();
        } else {
            ChapterLog("IsWorldMapDirectMove is False!");
            _DataMgr.RequestLastClearStage();
        }
    }

    /// <summary>
    /// 다시 세팅한다. (PVE ResultProcess -> )
    /// </summary>
    public void Refresh() {

        // Unity's overloaded equality makes this true once the form has been destroyed, which
        // guards the RPC callbacks that reach Refresh late.
        if (this == null) {
            return;
        }

        SetStageData();
        StartCoroutine(CreateChapterMap());
        ArrowSetting();
    }

    #region Public Set Daga
    /// <summary>
    /// Stage Data Set
    /// </summary>
    /// <param name="data">Data.</param>
    public void SetStageData(l_Stage data = null)
    {
        // A stage passed in is only taken when it is playable; otherwise the previous selection is
        // kept and the screen is redrawn for it.
        if (data != null) {
            var isPossible = IsClearStage(data);
            if (isPossible) {
                _SelectStage = data;
            }
        }

        if (_SelectStage != null) {
            // The stamp marks a stage already cleared. For example, with last clear 12, stage 12
            // shows it and stage 13 does not.
            bool result = (_SelectStage.Id <= Cache.Me.LastClearStage.StageId);
            NGUITools.SetActive(ClearRewardStamp, result);
        } else {
            NGUITools.SetActive(ClearRewardStamp, false);
        }


        ChapterLockSetting();

        //[16.05.05 => BTYPE 몬스터 출연예정으로 인해 추가]
        if (_SelectStage  != null) {
            SetChapterInfo();
            RecommendSetting();
        }

    }
    /// <summary>
    /// Chapter Info
    /// </summary>
    void SetChapterInfo()
    {
        var chapterData = LocalSwitch.GetLocalChapterMessage(ChapterID);
        var stageData = LocalSwitch.GetLocalStageMessage(_SelectStage.Id);

        StageNameLabel.text = stageData.Name;
        ChapterInfoLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ChapterNumber, ChapterID, chapterData.Name);
        ClearRewardLabel.text = string.Format("{0}", _SelectStage.GoldBar);
    }

    /// <summary>
    /// 스테이지가 열려있는지 체크하여 lock과 select를 조절한다.
    /// </summary>
    void ChapterLockSetting()
    {
        //마지막 해금 Stage 찾아옴
        var LastClearStage = PVEDataHelper.GetLastClearNextStageData();

        //Lock
        bool isLock = (ChapterID > LastClearStage.ChapterId) ? true : false;
        NGUITools.SetActive(ChapterLockObj, isLock);

        //ChapterInfo, StageSelect
        if (_SelectStage != null) {
            bool isInfo = (ChapterID == _SelectStage.ChapterId) ? true : false;
            NGUITools.SetActive(ChapterInfoObj, isInfo);
            NGUITools.SetActive(StageSelectNotiObj, !isLock && !isInfo);
        } else {
            // This is always true in this branch. The objects are only changed for an unlocked
            // chapter; a locked chapter with no selection keeps their earlier state.
            bool isNoti = (_SelectStage == null) ? true : false;
            if (!isLock && isNoti) {
                NGUITools.SetActive(ChapterInfoObj, !isNoti);
                NGUITools.SetActive(StageSelectNotiObj, isNoti);
            }
        }
    }

    /// <summary>
    /// 맵 생성.
    /// </summary>
    IEnumerator CreateChapterMap()
    {
        // Waits one frame before building the stage map, so the map is built after the caller's
        // current frame.
        yield return null;

        if (this.ChapterController != null)
        {
            // Stages are shown in ascending Id order within the chapter.
            var stageList = l_Stage.List.FindAll(x => x.ChapterId == ChapterID);
            stageList.Sort((a, b) => a.Id.CompareTo(b.Id));

            this.ChapterController.SetStage(ChapterID, stageList);
        }

        yield return new WaitForEndOfFrame();


        //initStage
        if (initStage) {
            SetScreen(false);
        }
        ShowQuestIndicator();
    }

    /// <summary>
    /// quest hint
    /// </summary>
    void ShowQuestIndicator()
    {
    }
    /// <summary>
    /// 추천 스탯 세팅, 내 스탯 세팅
    /// </summary>
    void RecommendSetting()
    {
        // Recommended health is the sum of RecommandHp and RecommandVigor. For example, 1,000 plus
        // 500 gives 1,500, which is compared with the player's viability number.
        int vigorhp = _SelectStage.RecommandHp + _SelectStage.RecommandVigor;
        Recommendvalue.RecommendArry[(int)RecommendValue.eStat.Attack].text = string.Format("{0:#,0}", _SelectStage.RecommandAtt);
        Recommendvalue.RecommendArry[(int)RecommendValue.eStat.Hp].text     = string.Format("{0:#,0}", vigorhp);

        var wearData = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);
        // With no weapon equipped, attack counts as 0, so any recommended attack above 0 takes the
        // shortfall text.
        float dps = 0f;
        if (wearData != null) {
            wearData.calcWeaponAtk();
            wearData.calcWeaponAtk();
            dps = UIHelper.getDPS(wearData, Cache.Me.PlayerStatus);
        }

        var hp = UIHelper.getViabilityNum(Cache.Me.PlayerStatus);

        // The two UI strings are format patterns, and each takes the difference as {0}. The
        // branches below keep that difference positive. For example, a recommendation of 1,200
        // against a DPS of 1,000.5 passes 199.5.
        string attackText = (_SelectStage.RecommandAtt <= dps) ? LocalSwitch.GetLocalUIString(587) : LocalSwitch.GetLocalUIString(588);
        string hpText = (vigorhp <= hp) ? LocalSwitch.GetLocalUIString(587) : LocalSwitch.GetLocalUIString(588);

        if (_SelectStage.RecommandAtt <= dps) {
            Recommendvalue.MyStatArry[(int)RecommendValue.eStat.Attack].text = string.Format("{0:#,0.#} {1}", dps, string.Format(attackText, (dps - _SelectStage.RecommandAtt)));
        } else {
            Recommendvalue.MyStatArry[(int)RecommendValue.eStat.Attack].text = string.Format("{0:#,0.#} {1}", dps, string.Format(attackText, (_SelectStage.RecommandAtt - dps )));
        }

        if (vigorhp <= hp) {
            Recommendvalue.MyStatArry[(int)RecommendValue.eStat.Hp].text = string.Format("{0:#,0.#} {1}", hp, string.Format(hpText, (hp - vigorhp)));
        } else {
            Recommendvalue.MyStatArry[(int)RecommendValue.eStat.Hp].text = string.Format("{0:#,0.#} {1}", hp, string.Format(hpText, (vigorhp - hp)));
        }
    }

    /// <summary>
    /// Screen fade out in
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public void SetScreen(bool value)
    {
        rootMain.ScreenFade(value, 0f);
    }
    #endregion

    /// <summary>
    /// 선택 Stage 갱신 후 챕터 데이터 요청
    /// </summary>
    void CallChapterDataType()
    {
        initStage = true;

        l_Stage stageData = null;
        //-- 선택 Stage 갱신
        if (Cache.Me.DirectGoStageId != 0) {
            // Find returns null for an unknown Id, so the next line assumes DirectGoStageId exists
            // in the stage table.
            stageData = l_Stage.List.Find(x => x.Id == Cache.Me.DirectGoStageId);
            ChapterID = stageData.ChapterId;

            if (!IsClearStage(stageData)) {
                stageData = null;
            }
        } else {
            stageData = GetLastClearStage();
        }

        _SelectStage = stageData;

        //data
        Cache.Me.DirectGoStageId = 0;
        // The direct stage is consumed before chapter data is fetched, so later refreshes fall
        // back to last-clear progress.
        PVEDataHelper.CallChapterDataWithPrev (ChapterID, Refresh);
    }

    /// <summary>
    /// 마지막 클리어 다음 Stage를 찾고 챕터 번호를 맞춘다.
    /// </summary>
    /// <returns>The last clear stage.</returns>
    l_Stage GetLastClearStage()
    {
        l_Stage stageData = null;
        // A last clear of 0 means no stage has been cleared yet, so stage 1 is used.
        if (Cache.Me.LastClearStage.StageId == 0) {
            stageData = l_Stage.List.Find(x => x.Id == 1);
        } else {
            stageData = PVEDataHelper.GetLastClearNextStageData();
        }

        if (stageData != null) {
            ChapterID = stageData.ChapterId;
        } else {
            // Chapter 1 is used when no stage can be resolved.
            ChapterID = 1;
        }
        return stageData;
    }

    /// <summary>
    /// [20.04.26] 게임컨텐츠 100% 최적화 - PVE 다시뛰기 제거
    /// 스테이지가 현재 진행가능한 스테이지 인지 체크여부
    /// </summary>
    /// <param name="stage">Stage data.</param>
    bool IsClearStage(l_Stage stage)
    {
        bool isPossible = false;
        if (Cache.Me.LastClearStage.StageId == 0) {
            if (stage.Id == 1) {
                isPossible = true;
            }
        } else {
            // Every stage up to one past the last clear is playable. For example, with last clear
            // 12, stages 1 to 13 are allowed and 14 is not.
            if (stage.Id <= Cache.Me.LastClearStage.StageId + 1) {
                isPossible = true;
            }
        }
        return isPossible;
    }
 
    /// <summary>
    /// Refreshs or request rpc.
    /// </summary>
    public void RefreshOrRequestRpc()
    {
        SetScreen(true);
        // Fetches the previous chapter first and then this one, and only then redraws; on an RPC
        // error the helper lifts the fade instead.
        PVEDataHelper.CallChapterDataWithPrev(ChapterID, Refresh);
    }

    #region Arrow
    /// <summary>
    /// Arrows the setting.
    /// </summary>
    void ArrowSetting()
    {
        // The minimum is checked first, so when the minimum equals the maximum only the right
        // arrow shows.
        if (_ChapterID == _ChapterMin)
        {
            ArrowActiveSetting(false, true);
        }
        else if (_ChapterID == _ChapterMax)
        {
            ArrowActiveSetting(true, false);
        }
        else
        {
            ArrowActiveSetting(true, true);
        }
    }
    /// <summary>
    /// Arrows the active setting.
    /// </summary>
    /// <param name="left">If set to <c>true</c> left.</param>
    /// <param name="right">If set to <c>true</c> right.</param>
    void ArrowActiveSetting(bool left, bool right)
    {
        // Changes state only when it differs, so repeated refreshes do not toggle the arrow
        // objects.
        if (LeftArrowObj.activeInHierarchy != left)
            NGUITools.SetActive(LeftArrowObj, left);

        if (RightArrowObj.activeInHierarchy != right)
            NGUITools.SetActive(RightArrowObj, right);
    }
    #endregion

    /// <summary>
    /// 다이렉트 세팅 데이터 리셋
    /// </summary>
    void DirectDefaultSetting()
    {
        // Clears all direct-move state on close, so the next Show takes the normal last-clear
        // path.
        Cache.Me.DirectGoChapterId = 0;
        Cache.Me.DirectGoStageId = 0;
        Cache.Status.IsWorldMapDirectMove = false;
    }

    /// <summary>
    /// Battle_Ready()
    /// </summary>
    public void OnReady()
    {
        var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.BattleSettingPopup, null) as BattleSettingPopup;
        if (popup != null)
        {
            popup.SetPopup(BattleSettingPopup.eSettingType.PVE, OnBattleStart);
        }
    }

    /// <summary>
    /// 이전 Chapter
    /// </summary>
    public void OnPrevChapter()
    {
        var oldID = ChapterID;
        ChapterID -= 1;
        if (oldID != ChapterID)
            RefreshOrRequestRpc();
    }

    /// <summary>
    /// 다음 Chapter
    /// </summary>
    public void OnNextChapter()
    {
        var oldID = ChapterID;
        ChapterID += 1;
        if (oldID != ChapterID)
            RefreshOrRequestRpc();
    }

    /// <summary>
    /// Direct Battle_Ready.()
    /// </summary>
    public void OnDirectBattleStart()
    {
        ChapterLog("OnDirectBattleStart : " + Cache.Me.DirectGoStageId);

        // With no direct stage set, stage 1 is used.
        if (Cache.Me.DirectGoStageId == 0) {
            //-- Default Id = 1
            Cache.Me.DirectGoStageId = 1;
        }

        l_Stage stageData = l_Stage.List.Find(x => x.Id == Cache.Me.DirectGoStageId);
        if (stageData != null) {
            Cache.Status.CurrentBattleMode = PVEDataHelper.GetBattleMode(stageData);
            _DataMgr.RequestPVEBattleStart(stageData);
        } else {
            ChapterLog("stageData is NULL!");
        }
    }

    /// <summary>
    /// 배틀 시작한다
    /// </summary>
    public void OnBattleStart()
    {
        if (_SelectStage != null) {
            Cache.Me.selectStage = _SelectStage;
            Cache.Status.CurrentBattleMode = PVEDataHelper.GetBattleMode(_SelectStage);
            _DataMgr.RequestPVEBattleStart(_SelectStage);
        } else {
            Debug.LogError("stageData is NULL!");
        }
    }

    //--------------------
    /// <summary>
    /// [16.07.29 추가]
    /// 추천 능력치/ 내 능력치 배열
    /// </summary>
    [Serializable]
    private class RecommendValue
    {
        public UILabel[] RecommendArry;
        public UILabel[] MyStatArry;

        public enum eStat
        {
            Attack = 0,
            Hp,
            Vigor
        }
    }

    /// <summary>
    /// PVEStageDataManager
    /// </summary>
    private class PVEStageDataManager
    {
        public PVEChapterForm pveChapterForm = null;

        /// <summary>
        /// Requests the last clear stage.
        /// </summary>
        public void RequestLastClearStage()
        {
            // The send flag lets only one last-clear request be in flight; a second Init while it
            // is pending does nothing.
            var isSend = Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.PVE_LASTCLEAR);
            pveChapterForm.ChapterLog(string.Format("RequestLastClearStage : {0}", isSend));

            if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.PVE_LASTCLEAR)) {
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.PVE_LASTCLEAR, true);

                BattlePVESingleRPCHelper.GetLastClearStage((result, exception) => {
                    if (exception == null) {

                    } else {
                        // On failure the screen is unfaded and an error is shown, but the chapter
                        // setup still runs below with cached progress.
                        pveChapterForm.SetScreen(false);
                        RpcExceptionHandling.ShowCommonPopup(exception);
                    }

                    //다시 세팅
                    pveChapterForm.CallChapterDataType();
                    // The flag is reset only inside the callback, so a response that never arrives
                    // blocks further last-clear requests.
                    Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.PVE_LASTCLEAR, false);
                });
            }
        }

        /// <summary>
        /// PVEBattleStart에 대한 RPC 통신 처리
        /// </summary>
        /// <param name="stage">Stage.</param>
        public void RequestPVEBattleStart(l_Stage stage)
        {
            // The same empty list is passed for both list arguments.
            var resultBullet = new List<int>();

            BattlePVESingleRPCHelper.BattlePVESingleStart(stage.ChapterId, stage.Id, resultBullet, resultBullet, (result, exception) => {
                if (exception == null) {
                    Cache.Room.MyMatchType = MatchType.PvE;
                    PVEDataHelper.BattleId = result.BattleId;
                    // Runs before the scene change, while LastClearStage still holds progress from
                    // before this battle.
                    PVEDataHelper.SetFirstStageClearInfo(stage.Id);

                    //전투 씬이동
                    UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.Pve);
                } else {
                    RpcExceptionHandling.ShowCommonPopup(exception);
                }
            });
        }
    }
}
