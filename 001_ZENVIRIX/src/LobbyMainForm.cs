/*
 * Runs the lobby screen. Show frees leftover human and vehicle models, loads the selected
 * character, and picks a lobby model by arena rank; InitModel then places the character, vehicle
 * and rank flag on dummy points in that model. InitLobby starts the new-mark popups and the
 * time-box chain. The chain goes RequestTimeBoxes, then a server time check, then
 * OnServerTimeCallback, which refreshes chests, buffs and, when due, arena info. Server new-mark
 * pushes fill Cache.Me flags, lobby popups run, and EndLobbyPopup refreshes the buttons. Starting
 * an arena match passes a settings popup, fatigue, preseason, chest and skill point checks before
 * StartArena switches to matchmaking.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;
using PELVEDEX.Hwal2.Net;
using UIHelp;

/// <summary>
/// rootMain, modelPrefab and modelGo are inherited from BaseModelForm; Type reports
/// EFormType.LobbyMainForm2 and Style reports the LOBBY style.
/// </summary>
public class LobbyMainForm : BaseModelForm
{
    #region NewMark
    /// <summary>
    /// New-mark badges. The check methods near the end toggle them from Cache.Me flags, and
    /// OnShowNewMark(true) hides all of them except InvenNewMark, which only checkNewInven drives.
    /// </summary>
    public GameObject SlideNewMark = null;
    public GameObject ChallengeNewMark = null;
    public GameObject GuildNewMark = null;
    public GameObject RankingNewMark = null;

    public GameObject FriendNewMark = null;
    public GameObject PointNewMark = null;
    public GameObject InvenNewMark = null;
    public GameObject SkillNewMark = null;
    public GameObject QuestNewMark = null;
    public GameObject ShopNewMark = null;
    public GameObject EventNewMark = null;

    /// <summary>
    /// CheckGuildEntrance shows this lock object and writes the required level into
    /// GuildLockLvLabel when the player is below the guild join level.
    /// </summary>
    public GameObject GuildLockObj = null;
    public UILabel GuildLockLvLabel = null;
    #endregion

    #region Variable
    [SerializeField]
    private GameObject _eventObject = null;
    [SerializeField]
    private TweenPosition _leftTween = null;
    [SerializeField]
    private LobbyStarBox _starBoxController = null;

    /// <summary>
    /// One anchor per arena chest slot; its length fixes the size of _ArenaTimeBox, and a null
    /// entry makes RefreshTimeBoxes skip that slot.
    /// </summary>
    [SerializeField]
    private GameObject[] _timeBoxesPosition;
    /// <summary>
    /// RefreshTimeBoxes sets this to battles counted divided by the ConditionWinCountGetArenaBox
    /// system variable; RequestTimeBoxes resets it to 0 before each request.
    /// </summary>
    [SerializeField]
    private UISlider _ArenaBoxRewardBattleCount;
    /// <summary>
    /// Hidden in Awake and shown together with its shadow label only when the arena info reports
    /// more than one consecutive win.
    /// </summary>
    [SerializeField]
    private UILabel _WinningSteakLabel;
    [SerializeField]
    private UILabel _WinningSteakShadowLabel;

    // 라이벌 랭킹
    [SerializeField]
    private GameObject _RivalRankingBtnObj;  // 라이벌 랭킹 버튼
    [SerializeField]
    private ElectronicDisplayContoller _RivalRankingDisplayCtl; // 라이벌 전광판
    [SerializeField]
    private UILabel _RivalRankingAnimationRankLabel;    // 라이벌 랭킹 에니메이션용 랭킹
    [SerializeField]
    private UILabel _RivalRankingAnimationUpDownLabel;  // 라이벌 랭킹 에니메이션용 랭킹 증감치
    

    [SerializeField]
    private GameObject EventShopButton;
    [SerializeField]
    private UITexture EventShopTexutre;

    /// <summary>
    /// Refilled on every RefreshTimeBoxes with only those player buffs whose table entry has a name
    /// message and is not marked BuffForManage 1.
    /// </summary>
    [SerializeField]
    private UIDraggablePanel2 _bufferScroll;
    /// <summary>
    /// Shown by RefreshHotTimeBuff whenever Cache.Me.HotBuffers holds at least one entry.
    /// </summary>
    [SerializeField]
    private GameObject _hotBuffButton;
    /// <summary>
    /// Shown only when the chest battle count is one short of the maximum and a chest slot is still
    /// blank.
    /// </summary>
    [SerializeField]
    private GameObject _winCountMax;

    /// <summary>
    /// Filled in InitModel with the player's nation flag, with no condition.
    /// </summary>
    [SerializeField]
    private UITexture _NationFlagTexture;
    [SerializeField]
    private GameObject _NationRankingObj;

    #endregion

    private Animation characterFacialAnimation = null;
    private Animation cameraAnimation = null;
    //============================================
    private PlayerAnimationLobby characterAni;
    private PlayerAnimationLobby vehicleAni;
    /// <summary>
    /// Found in InitModel as children of the lobby model. LinkVechicle parents the vehicle to
    /// CenterVehicleLinkPoint, so these must be set before linking.
    /// </summary>
    private Transform CenterCharacterLinkPoint;
    private Transform CenterVehicleLinkPoint;
    /// <summary>
    /// Taken from this GameObject in Show. The chat handlers, SettingArenaInfo and CheckSkillStat
    /// all dereference it, so they rely on Show having run.
    /// </summary>
    private LobbyHud lobbyHud;

    /// <summary>
    /// TutorialArena is played from EndLobbyPopup when no other tutorial is running; the other two
    /// only through PlayTutorialRivalRanking and PlayTutorialGuild.
    /// </summary>
    public TutorialUIArena TutorialArena;
    public TutorialUIRivalRanking TutorialRivalRanking;
    public TutorialUIGuild TutorialGuild;

    public override EFormType Type { get { return EFormType.LobbyMainForm2; } }
    public override E_STYLE Style { get { return E_STYLE.LOBBY; } }

    /// <summary>
    /// Created on first use in AddNewMarkCallback; until then newRefresh does nothing, so server
    /// new-mark data is stored but no popups start.
    /// </summary>
    public LobbyPopupController lobbyPopupController;
    /// <summary>
    /// One chest widget per entry of _timeBoxesPosition, built by InitializeTimeBox or, if still
    /// null, by RefreshTimeBoxes.
    /// </summary>
    private ArenaChestTime[] _ArenaTimeBox;
    /// <summary>
    /// Flag for the current arena rank. InitModel deactivates the previous one before allocating a
    /// replacement, so only the latest flag stays visible.
    /// </summary>
    private GameObject _FlagObject;

    /// <summary>
    /// Set by StartArena when it starts the arena and cleared only in Awake, so at most one arena
    /// start goes through per lifetime of this form.
    /// </summary>
    private bool m_someActionAlreadyChoosed = false;    // 이미 뭔가를 했다.
    /// <summary>
    /// Set in InitLobby; until then Update neither asks the server for new marks nor finishes the
    /// popup wake-up.
    /// </summary>
    private bool m_thisBeenShown = false;
    /// <summary>
    /// Cleared by the ReadyToShowLobbyPopup callback. It is set again by EndLobbyPopup or by
    /// Update, which then also calls LobbyPopupController.EndIgnore to close the ignore started in
    /// Awake.
    /// </summary>
    private bool m_doneUxWakeup = true;

    /// <summary>
    /// Resets per-instance state and hides the rival ranking button and streak labels until
    /// RequestArenaInfo decides whether to show them.
    /// </summary>
    void Awake()
    {
        m_someActionAlreadyChoosed = false;

        m_thisBeenShown = false;
        m_doneUxWakeup = true;

        _RivalRankingBtnObj.SetActive(false);
        _WinningSteakLabel.gameObject.SetActive(false);
        _WinningSteakShadowLabel.gameObject.SetActive(false);

        // Only OnClose removes this subscription; OnDisable does not.
        Singleton<Rpc>.Instance.authNotiRpcProcessor.EvtOnUINew += OnUINewEx;

        if (Cache.ControlTower != null)
            Cache.ControlTower.LobbyMinimalRefresh();

        // Paired with the LobbyPopupController.EndIgnore call that Update makes once
        // m_doneUxWakeup has been cleared by the popup flow.
        LobbyPopupController.StartLobbyIgnore();
    }

    /// <summary>
    /// Order matters. Leftover models are freed before the character is loaded, MyCharacter is
    /// registered before the facial component is read from it, and the lobby model name is set
    /// before base.Show.
    /// </summary>
    public override void Show()
    {
        Singleton<Hwal2.Replay.ReplayManager>.I.IsReplayMode = false;

        // Hides the whole parent of the event badge, that is the event button, when the control
        // tower blocks events.
        if (Cache.ControlTower != null && Cache.ControlTower.BlockEvent() && EventNewMark != null && EventNewMark.transform.parent != null)
            EventNewMark.transform.parent.gameObject.SetActive(false);


        //
        RaidFailProcess();
        //

        GameObject charModel = LoadCharacter();
        // MyCharacter is resolved from the GameObject LoadCharacter returned; the facial lookup
        // below reads it without a null check.
        Singleton<ModelManager>.Instance.MyCharacter = Singleton<ModelManager>.Instance.FindSkeletalModelBy(charModel);

        // May be null for a player with no cached vehicle; InitModel then creates and registers
        // one.
        Singleton<ModelManager>.Instance.MyVechicle = Singleton<ModelManager>.Instance.GetCharVehicle(Cache.Me.Account.LastPlayerId);

        PlayerAnimationFacial facial = Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.GetComponent<PlayerAnimationFacial>();
        if (facial != null)
        {
            facial.PlayAnimationByName("Lobby");
        }

        // Alignment 0 adds no padding, and "00" zero-pads the rank to two digits: rank 3 gives
        // "Lobby03" and rank 12 gives "Lobby12".
        string modelName = string.Format("Lobby{0, 0:00}", Cache.Me.SelectedPlayer.ArenaRank);
        this.modelPrefab = modelName;
        base.Show();
        BgmUtil.PlayLobbyBgm();


        lobbyHud = base.gameObject.GetComponent<LobbyHud>();
        // The HUD is initialised with rootMain, which is only needed once base.Show has run.
        lobbyHud.Init(rootMain);
        lobbyHud.Show(true);

        _leftTween.PlayReverse();
        CheckLastChatMessage();  // CHATTING ADD
        AddChatCallback();
        //튜토리얼
        if (Singleton<TutorialManager>.Instance.IsPlaying)
        {
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }

        // Clears battle memory once and resets the flag, so later Shows skip the clear until
        // something sets it again.
        if (UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear)
        {
            UnitySingletonPersistent<GameManager>.I.ClearBattleMemory();
            UnitySingletonPersistent<GameManager>.I.NeedBattleMemoryClear = false;
        }

        Singleton<Hwal2.Replay.ReplayManager>.I.Reset();

        // 매치메이킹 스타일
        Cache.Me.MatchingStyle = EMatchingStyle.Arena;

        NetHwal2.LeptonController.Battle.isEmulMode = false;


        InitLobby();
    }

    /// <summary>
    /// Declared with new, so only calls made through a LobbyMainForm-typed reference run this body;
    /// a BaseModelForm-typed call reaches the base version.
    /// </summary>
    new public void InitLobby()
    {

        m_thisBeenShown = true;
        m_doneUxWakeup = true;

        UnitySingletonPersistent<GameManager>.Instance.RequsetIAP();

        AddNewMarkCallback();
        // The dirty flag picks the mode. When true, every badge is hidden and the dirty flag is
        // set again so Update asks the server. When false, badges are redrawn from the cached
        // Cache.Me flags.
        OnShowNewMark(NetHwal2.UiNewDirty_Get());//new mark

        CheckGuildEntrance();
        InitializeButton();
        InitializeTimeBox();
        // Starts the chain RequestTimeBoxes, then GetServerTimeInterval, then
        // OnServerTimeCallback, which fills chests, buffs and arena info.
        RequestTimeBoxes();

        Singleton<UIManager>.I.SetLastInvenTab(ItemMainCategory.Weapon);
        InventoryRpcHelper.ReCalculateStatus();


        SurvivalUtil.LeaveSurvivalForm();

        // Any exception from reading or changing the scene state is swallowed, so InitLobby always
        // completes.
        try
        {
            // PVP, 매칭 도중 돌아왔으면 홈으로
            if (MainSceneManager.Instance.StateControl.GetCurrentStateId() == SceneStateId.PvpMatching)
                MainSceneManager.Instance.StateControl.ChangeState(SceneStateId.Lobby);
        }
        catch { }
    }

    /// <summary>
    /// Frees every human model in ModelManager's list together with its vehicle, then empties the
    /// list. Null entries are skipped, and a vehicle is unlinked from its rider before both are
    /// freed.
    /// </summary>
    private void RaidFailProcess()
    {
        VehicleModel vehicleModel;
        SkeletalModel humanModel;

        for (int i = 0; i < Singleton<ModelManager>.Instance.GetHumanModelListCount(); i++)
        {
            humanModel = Singleton<ModelManager>.Instance.GetHumanModelElementInList(i);
            if (humanModel == null)
                continue;

            vehicleModel = humanModel.vehicleModel;
            vehicleModel.Unlink();

            Singleton<ModelManager>.Instance.FreeModel(humanModel);
            Singleton<ModelManager>.Instance.FreeModel(vehicleModel);
        }

        Singleton<ModelManager>.Instance.ClearListHumanModel();
    }

    #region Time Box
    /// <summary>
    /// The slider is zeroed first. Only a null error leads on to the server time check; on failure
    /// nothing further runs, so chests, buffs and the slider keep their reset or earlier state.
    /// </summary>
    public void RequestTimeBoxes()
    {
        _ArenaBoxRewardBattleCount.value = 0.0f;
        InventoryRpcHelper.GetTimeBoxes((e) =>
        {
            if (e == null)
            {
                if (Cache.ControlTower != null)
                    Cache.ControlTower.TimeStamp_Timebox = UnityEngine.Time.realtimeSinceStartup;

                GetServerTimeInterval(OnServerTimeCallback);
            }
        });
    }

    /// <summary>
    /// The callback runs only when the time check succeeds and this form still exists. Unity's
    /// overloaded == makes a destroyed component compare equal to null.
    /// </summary>
    public void GetServerTimeInterval(Action serverTimeCallback)
    {
        AttendanceRpcHelper.CheckTime(delegate (DateTime serverTime, System.Exception e)
        {
            if (null == e)
            {
                if (this == null)
                    return;

                if (serverTimeCallback != null)
                    serverTimeCallback();
            }
        });
    }

    /// <summary>
    /// On success, stamps the arena info time. When CompareForRefresh reports a change against
    /// Cache.Me.ArenaInfo, it moves the ranking stamp an hour before startup, then updates the
    /// rival button, arena points and win streak.
    /// </summary>
    public void RequestArenaInfo()
    {
        ArenaRpcHelper.GetArenaInfo((r, e) =>
        {
            if (null == e)
            {
                if (Cache.ControlTower != null)
                {
                    Cache.ControlTower.TimeStamp_ArenaInfo = UnityEngine.Time.realtimeSinceStartup;

                    if (r != null)
                        if (r.CompareForRefresh(Cache.Me.ArenaInfo) == true)
                            Cache.ControlTower.TimeStamp_Ranking = -3600f;
                }

                //50305	[v2.1.3]라이벌 랭킹전 남은 시간 로비에 계속 표시
                RefreshRivalRankingInfo(r.RivalRankingInfo.State != RivalRankingState.None);

                UIManager.BaseScene.topHud.SetArenaPoint(r.ArenaPoint);
                // Example: 3 consecutive wins show both labels with the localized count; 1 or 0
                // hide them. Only the main label's text is set here.
                if (r.ContinuityWinCount > 1)
                {
                    _WinningSteakLabel.gameObject.SetActive(true);
                    _WinningSteakShadowLabel.gameObject.SetActive(true);
                    _WinningSteakLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.VictoryNum_02, r.ContinuityWinCount);
                }
                else
                {
                    _WinningSteakLabel.gameObject.SetActive(false);
                    _WinningSteakShadowLabel.gameObject.SetActive(false);
                }
            }
        });
    }

    void InitializeButton()
    {
        // Visible when the UDW system is not in review state, or regardless of that state when
        // model_test.isIOSUDWOn is set.
        if (_eventObject != null)
            _eventObject.SetActive(UnitySingletonPersistent<GameManager>.I.UdwSystem.IsReviewState == false || model_test.isIOSUDWOn);
    }

    private void InitializeTimeBox()
    {
        // Builds the chests only when the array does not yet exist, so later calls do nothing.
        // Each chest first gets SetTimeBoxInfo with no box data.
        if (_ArenaTimeBox == null)
        {
            _ArenaTimeBox = new ArenaChestTime[_timeBoxesPosition.Length];

            for (int i = 0; i < _ArenaTimeBox.Length; ++i)
            {
                if (_ArenaTimeBox[i] == null)
                {
                    _ArenaTimeBox[i] = LobbyArenaBoxUtil.GetArenaChestBox(_timeBoxesPosition[i].transform);
                    _ArenaTimeBox[i].SetTimeBoxInfo(this);
                }
            }
        }
    }

    /// <summary>
    /// The end of the time-box chain. Arena info is fetched again only when the control tower says
    /// it is due.
    /// </summary>
    private void OnServerTimeCallback()
    {
        RefreshTimeBoxes();
        RefreshHotTimeBuff();

        if (Cache.ControlTower != null)
            if (Cache.ControlTower.NeedToRefreshArenaInfo())
                RequestArenaInfo();
    }

    /// <summary>
    /// Walks the chest slots and Cache.Me.ListTimeBox in step. A box with State -2 is skipped
    /// without using a slot, and slots left over after the list runs out get null box info.
    /// </summary>
    private void RefreshTimeBoxes()
    {
        if (_ArenaTimeBox == null)
        {
            _ArenaTimeBox = new ArenaChestTime[_timeBoxesPosition.Length];
        }

        int boxInfoCount = 0;
        int boxInfoLength = Cache.Me.ListTimeBox.Count;
        TimeBox boxInfo = null;

        for (int i = 0; i < _ArenaTimeBox.Length; ++i)
        {
            boxInfo = null;

            if (boxInfoLength > boxInfoCount)
            {
                boxInfo = Cache.Me.ListTimeBox[boxInfoCount++];
            }

            // Example with states [0, -2, 1] and three slots: slot 0 gets box 0; box 1 rolls i
            // back so slot 1 gets box 2; slot 2 gets null.
            if ((boxInfo != null) && (-2 == boxInfo.State))
            {
                --i;
                continue;
            }

            // A slot without an anchor is skipped after a box has already been taken, so that box
            // is shown in no slot.
            if (_timeBoxesPosition[i] == null)
                continue;
            if (_ArenaTimeBox[i] == null)
            {
                _ArenaTimeBox[i] = LobbyArenaBoxUtil.GetArenaChestBox(_timeBoxesPosition[i].transform);
            }

            _ArenaTimeBox[i].SetTimeBoxInfo(this, boxInfo);
            _ArenaTimeBox[i].gameObject.name = string.Format("ArenaChestTime{0}", i);
        }

        var isBlank = Cache.Me.IsBlankTimeBox();

        int maxBarCount = l_SystemVariable.GetData<int>("ConditionWinCountGetArenaBox");
        // Example: with a maximum of 3 and 2 battles counted, the bar shows 2/3, about 0.67. The
        // cast to float avoids integer division to 0.
        _ArenaBoxRewardBattleCount.value = Cache.Me.ArenaBoxRewardBattleCount / (float)maxBarCount;
        // Example: with a maximum of 3, the marker appears only at a count of 2 and only if
        // IsBlankTimeBox reports a free slot.
        if (Cache.Me.ArenaBoxRewardBattleCount == maxBarCount - 1)
        {
            _winCountMax.SetActive(!isBlank);
        }
        else
        {
            _winCountMax.SetActive(false);
        }

        _starBoxController.gameObject.SetActive(true);
        _starBoxController.SetStarBoxInfo();

        // 버프 스크롤 뷰어
        List<Buff> lstBuff = Cache.Me.Buffers.Where(buff =>
        {
            l_Buff findBuff = l_Buff.List.Find(y => { return y.Id == buff.BuffId; });
            if (findBuff != null)
                if (findBuff.NameMsgId != 0)
                    if (findBuff.BuffForManage != 1)
                        return true;

            return false;
        }).ToList();

        // Old items are removed before Init rebuilds the list, and ResetPosition returns the
        // scroll to its start for the new count.
        _bufferScroll.RemoveAll();
        _bufferScroll.Init(lstBuff.Count, (item, itemIndex) =>
        {
            // Negative indices are ignored, so only real list positions get a BuffItem filled with
            // the buff and the server time interval.
            if (itemIndex >= 0)
            {
                var script = item.Target.GetComponent<BuffItem>();
                script.SetBuffItem(lstBuff[itemIndex], Cache.Me.ServerTimeInterval);
            }
        });

        _bufferScroll.ResetPosition();

        // 튜토리얼에서 아레나 정보 요청
        if (Singleton<TutorialManager>.Instance.IsPlaying)
            Singleton<TutorialManager>.Instance.CurrentTutorialUIBase.CompleteRpc = true;
    }

    public void RefreshHotTimeBuff()
    {
        // The callback ignores its result argument and reads Cache.Me.HotBuffers, and it returns
        // early if the form was destroyed before the reply.
        EventAchievementRpcHelper.GetEventBuffList((r) =>
        {
            if (this == null)
                return;

            _hotBuffButton.SetActive(!(Cache.Me.HotBuffers.Count == 0));
        });
    }

    /// <summary>
    /// Shows or hides the rival ranking button; the electronic display animation starts only when
    /// it is shown.
    /// </summary>
    public void RefreshRivalRankingInfo(bool a_active = false)
    {
        _RivalRankingBtnObj.SetActive(a_active);
        if (a_active == true)
        {
            _RivalRankingDisplayCtl.PlayElctronicDisplay();
        }
    }

    private IEnumerator ShowAttendPopup()
    {
        // Waits until the end of the current frame before opening the attendance popup with false.
        yield return new WaitForEndOfFrame();
        Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>ShowAttendPopup");
        AttendanceUtil.ShowAttendancePopup(false);
    }
    #endregion

    protected override void InitModel()
    {
        // The camera is rooted at DummyCameraRoot and placed at CameraStart inside the
        // rank-specific lobby model.
        Transform cameraPivot = modelGo.transform.FindChild("DummyCameraRoot");
        MainSceneManager.CameraHandler.SetRootTransform(cameraPivot);
        Transform cameraStart = modelGo.transform.FindChild("CameraStart");
        MainSceneManager.CameraHandler.SetTransform(cameraStart);

        if (Singleton<ModelManager>.Instance.MyVechicle == null)
        {
            // The new vehicle is built from the character's costume and registered under
            // LastPlayerId, so GetCharVehicle in the next Show finds it.
            Singleton<ModelManager>.Instance.MyVechicle = Singleton<ModelManager>.Instance.CreateVechicleModel(Singleton<ModelManager>.Instance.MyCharacter, Singleton<ModelManager>.Instance.MyCharacter.Costume.vehicle);
            Singleton<ModelManager>.Instance.AddVehicleModel(Cache.Me.Account.LastPlayerId, Singleton<ModelManager>.Instance.MyVechicle);
        }
        else
        {
            // A reused vehicle is detached from its saddle before being relinked at the lobby
            // point.
            PlayerSaddle saddle = Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.GetComponent<PlayerSaddle>();
            if (saddle != null)
                saddle.Unlink(null);
        }

        Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.GetComponent<VehicleRunEffect>().EnableRunEffect(false);

        Singleton<ModelManager>.Instance.MyCharacter.IsFacingCameraEnable = false;
        Singleton<OptionInfo>.I.ResetShadows();

        CenterCharacterLinkPoint = modelGo.transform.FindChild("Dummy_Character_Lobby");
        CenterVehicleLinkPoint = modelGo.transform.FindChild("Dummy_Vehicle_Lobby");

        // The models stay hidden while they are reparented and their animations change, and are
        // shown again only once both are placed.
        ModelManagerUtil.MyModelSetActive(false);
        // The vehicle is linked before the character, and this must precede the "Idle" call
        // because that call uses the vehicleAni set here.
        LinkVechicle(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject);
        LinkCharacter(Singleton<ModelManager>.Instance.MyCharacter);
        Singleton<ModelManager>.Instance.MyCharacter.SetLobbyAnimation();
        Singleton<ModelManager>.Instance.MyCharacter.IsFacingCameraEnable = false;

        MainSceneManager.Instance.CharacterModelHandler.SetLinkPoint(CenterCharacterLinkPoint.transform);
        MainSceneManager.Instance.CharacterModelHandler.SetModel(Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject);

        MainSceneManager.Instance.VehicleModelHandler.SetLinkPoint(CenterVehicleLinkPoint.transform);
        MainSceneManager.Instance.VehicleModelHandler.SetModel(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject);

        Singleton<ModelManager>.Instance.MyCharacter.PlaySkillAnimation("StandBranch", 0.0f);
        vehicleAni.PlayAnimation("Idle");

        ModelManagerUtil.MyModelSetActive(true);


        LobbyMainAction action = modelGo.GetComponent<LobbyMainAction>();
        // Hands this form to the lobby model's action component.
        action.Init(this);

        // 플레이어 국적 이미지 조건 없이 표시
        #region Player National View
        Singleton<UIManager>.I.GetMyPictureAndNationFlag(null, _NationFlagTexture);
        #endregion

        Transform d_flag = modelGo.transform.FindChild("Dummy_Flag");
        // The rank is appended after "Flag0" with no padding; for example, rank 3 gives "Flag03".
        string model_name = "Flag0" + Cache.Me.SelectedPlayer.ArenaRank;

        if (_FlagObject != null)
            _FlagObject.SetActive(false);

        _FlagObject = GameObjectAllocator.Allocate(model_name, "arenaui.assetbundle");

        // If allocation fails, no flag is shown. Otherwise the flag is parented under Dummy_Flag,
        // its local transform is reset, it is put on layer 0 and its animation is played.
        if (_FlagObject != null)
        {
            _FlagObject.SetActive(true);
            _FlagObject.transform.SetParent(d_flag);
            _FlagObject.transform.localPosition = Vector3.zero;
            _FlagObject.transform.localScale = Vector3.one;
            _FlagObject.transform.localRotation = Quaternion.identity;
            NGUITools.SetLayer(_FlagObject, 0);
            _FlagObject.GetComponent<AnimationWrapper>().PlayForMode();
        }
    }

    /// <summary>
    /// Removes the server and chat subscriptions and hides the player's models before the base
    /// close. StartArena relies on this when it leaves the lobby.
    /// </summary>
    public override void OnClose()
    {
        Singleton<Rpc>.Instance.authNotiRpcProcessor.EvtOnUINew -= OnUINewEx;

        RemoveNewMarkCallback();
        RemoveChatCallback();

        QuestHelper.HideQuestUI();

        if (Singleton<ModelManager>.Instance.MyCharacter != null && Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject != null)
            Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.SetActive(false);

        if (Singleton<ModelManager>.Instance.MyVechicle != null && Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject != null)
            Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.SetActive(false);

        base.OnClose();
    }

    /// <summary>
    /// Removing a delegate that is not subscribed does nothing, so running this after OnClose is
    /// harmless.
    /// </summary>
    void OnDisable()
    {
        RemoveNewMarkCallback();
        RemoveChatCallback();
    }

    public void SettingArenaInfo()
    {
        lobbyHud.SettingArenaInfo();
    }

    /// <summary>
    /// Reuses the cached model for LastPlayerId, or builds one from the selected costume and items
    /// and caches it, so the next Show skips the build.
    /// </summary>
    public GameObject LoadCharacter()
    {
        SkeletalModel charModel = Singleton<ModelManager>.Instance.GetCharModel(Cache.Me.Account.LastPlayerId);
        if (charModel == null)
        {
            NetLookInfo lookInfo = null;

            List<vt_PlayerItem> playerItems = Cache.Me.ListPlayerItem;
            BodyType bodyType = Cache.Me.SelectedPlayer.BodyType;
            PlayerLook playerLook = vt_PlayerCostume.GetPlayerLook
                (Cache.Me.SelectedPlayerCostume, playerItems, Cache.Me.SelectedPlayer);
            Cache.Practice.SavedLook = playerLook;
            lookInfo = new NetLookInfo(bodyType, playerLook);
            charModel = Singleton<ModelManager>.Instance.CreateHumanModel(lookInfo);

            Singleton<ModelManager>.Instance.AddCharModel(Cache.Me.Account.LastPlayerId, charModel);
        }
        else if (Cache.Practice.SavedLook.PlayerIdx != Cache.Me.Account.LastPlayerId)
            Cache.Practice.SavedLook = vt_PlayerCostume.GetPlayerLook(Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem, Cache.Me.SelectedPlayer);

        ModelManagerUtil.ChangeModelAnimationData(GameStateManager.GameState.GOTO_LOBBY);

        vt_Player player = null;
        player = Cache.Me.SelectedPlayer;

        GameObject charModelGO = null;

        // Each call stamps the model with the selected player's account and player ids and starts
        // the StandBranch animation; InitModel later turns facing-camera off again.
        charModel.accountId = player.AccountId;
        charModel.playeridx = player.PlayerId;
        charModel.PlayAnimation("StandBranch", 0f, null);
        charModelGO = charModel.SkeletalGameObject;

        charModel.IsFacingCameraEnable = true;

        return charModelGO;
    }

    public void LinkCharacter(SkeletalModel character_)
    {
        // Keeps the character's lobby animation component and facial animation for this form.
        characterAni = character_.SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
        characterFacialAnimation = character_.FacialAnimation;
    }

    public void LinkVechicle(GameObject vehicle)
    {
        // Parents the vehicle under the lobby vehicle point and resets its transform, then keeps
        // its lobby animation component in vehicleAni.
        vehicle.transform.SetParent(CenterVehicleLinkPoint.transform);
        SkeletalModel.InitializeTransform(vehicle.transform);
        vehicleAni = vehicle.GetComponent<PlayerAnimationLobby>();
    }

    #region PvE, PvP, Ranking !!
    public void OnStageBattle()
    {
        StartCoroutine(rootMain.AsyncShowFormType(EFormType.PVEChapterForm));
    }

    public void OnRaidBattle()
    {
        StartCoroutine(rootMain.AsyncShowFormType(EFormType.WorldRaidReadyForm2));
    }

    private void CheckGuildEntrance()
    {
        // Example: with a required level of 10, a level 9 player sees the lock and a level 10
        // player does not.
        int guildLockLv = UIHelper.GetSystemVariable(SystemVariable.GuildJoinNeedLevel);
        GuildLockLvLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, guildLockLv);

        if (guildLockLv > Cache.Me.SelectedPlayer.Level)
        {
            GuildLockObj.SetActive(true);
        }
        else
        {
            GuildLockObj.SetActive(false);
        }
    }

    public void OnGuild()
    {
        int guildLockLv = UIHelper.GetSystemVariable(SystemVariable.GuildJoinNeedLevel);

        // Uses the same level rule as CheckGuildEntrance. A player below the level gets a toast
        // naming the required level instead of the guild form.
        if (guildLockLv > Cache.Me.SelectedPlayer.Level)
        {
            SimpleToastPopup.CreateSimpleToastPopup(UIHelper.GetLocalSwitchUI(UI_MESSAGE.ToastPopup_Level, guildLockLv), null, 2300);
            return;
        }

        StartCoroutine(rootMain.AsyncShowFormType(EFormType.GuildForm));
    }

    /// <summary>
    /// In preseason, the info popup is shown once until the flag resets, and its OK button
    /// continues to StartArenaAfterChecking. Outside preseason the flag is cleared so the next
    /// preseason shows it again.
    /// </summary>
    public void OnMultiBattle2()
    {
        if (Cache.Me.ArenaInfo.PreSeason == true)
        {
            if (Cache.Me.IsShowPreseasonPopup == false)
            {
                // Hours and Minutes are components, not totals: 1 day, 2 hours and 5 minutes
                // remaining shows hour 2 and minute 5.
                TimeSpan span = Cache.Me.ArenaInfo.PreSeasonRemainTime.Subtract(UIHelper.GetNowServerTime());
                Popup_LabelOnlyPopup popUp = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                popUp.SetTitleLabel(UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaFreeSeasonTltle));
                popUp.SetLabeStyle(E_LABELSTYLE.LABEL_POINT,
                                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaFreeSeasonTimeCount1),
                                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaFreeSeasonTimeCount2).Replace(
                                    new { hour = span.Hours.ToString(), minute = span.Minutes.ToString() }),
                                    UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaFreeSeasonDesc)
                                    );
                popUp.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, StartArenaAfterChecking);
                Cache.Me.IsShowPreseasonPopup = true;
            }
            else
            {
                StartArenaAfterChecking();
            }
        }
        else
        {
            //시즌이 들어갔지만 위에껀 false일때
            Cache.Me.IsShowPreseasonPopup = false;
            StartArenaAfterChecking();
        }
    }

    public void OnMultiBattle()
    {
        // First step of the arena flow; _OnMultiBattle runs only through the settings popup
        // callback.
        BattleSettingPopup popUp = UIManager.BaseScene.ShowPopUpType(EPopUpType.BattleSettingPopup) as BattleSettingPopup;
        if (popUp != null)
            popUp.SetPopup(BattleSettingPopup.eSettingType.PVP, _OnMultiBattle);
    }

    /// <summary>
    /// A running tutorial goes straight to StartArena. A tired buff shows an info popup whose OK
    /// leads to OnMultiBattle2; otherwise OnMultiBattle2 runs directly.
    /// </summary>
    private void _OnMultiBattle()
    {
        // 튜토리얼
        if (Singleton<TutorialManager>.Instance.IsPlaying)
            StartArena();
        else if (Cache.Me.GetTiredBuff())
        {
            Popup_LabelOnlyPopup label_popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
            label_popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, LocalSwitch.GetLocalUIString(1373));
            label_popup.SetTitleLabel(LocalSwitch.GetLocalUIString(1371));
            label_popup.SetOkBtnLabel(LocalSwitch.GetLocalUIString(369));
            label_popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, OnMultiBattle2);
        }
        else
            OnMultiBattle2();
    }

    public void StartArenaAfterChecking()
    {
        // When the chest warning applies, the popup's callback leads to CheckSkillStat, so both
        // paths reach the skill point check.
        if (LobbyArenaBoxUtil.CheckArenaBoxWarning() == true)
        {
            showArenaBoxWarnningPopup();            // 아레나 상자 경고
        }
        else
        {
            CheckSkillStat();
        }
    }

    public void OpenStarBox(Action endCallback)
    {
        // Does nothing if the star box controller is not assigned.
        if (_starBoxController != null)
        {
            _starBoxController.OpenStarBox(endCallback);
        }
    }
    #endregion

    public void CheckSkillStat()
    {
        bool check = false;
        int usedSp = PresetDataHelp.PresetDataHelper.GetUseTotalSP(false);
        int totalSp = Cache.Me.SkillBookInfo.SkillPoints;
        // Example: 30 of 30 skill points used at arena rank 1 opens the popup; 25 of 30, or rank
        // 0, starts the arena at once.
        if (usedSp > 0 && totalSp > 0 && usedSp == totalSp && Cache.Me.SelectedPlayer.ArenaRank > 0)
        {
            check = true;
        }

        if (check)
        {
            // The popup's two callbacks are lobbyHud.OnShowSkill and StartArena, so one button
            // goes to the skill screen and the other still starts the match.
            Singleton<UIManager>.Instance.ShowLabelOnlyPopupWithPosChanage(
                LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE),
                LocalSwitch.GetLocalUIString(1595),
                E_BUTTONSTYLE.BUTTON_OKCANCEL,
                E_LABELSTYLE.LABEL_ONLY,
                lobbyHud.OnShowSkill,
                StartArena,
                LocalSwitch.GetLocalUIString(1596),
                LocalSwitch.GetLocalUIString(245)
                );
        }
        else
        {
            StartArena();
        }

    }

    public void StartArena()
    {
        if (m_someActionAlreadyChoosed == true)
            return;

        // Nothing happens while a skill group request is still in flight. The one-shot flag stays
        // clear in that case, so a later start still goes through.
        if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SKILL_GROUPREQUEST_START))
        {
            m_someActionAlreadyChoosed = true;

            // The form closes before the matching room opens, which removes its event
            // subscriptions and hides the models.
            OnClose();
            Cache.Practice.ClearMatchInfo();
            AnteroomAndMatchingLogic.InitMatchUp();
            UIManager.BaseScene.ShowFormType(EFormType.PVPMatchingRoomForm, false);

            // The scene state changes to PvpMatching only when no match request is pending, after
            // the fixed-opponent flag has been cleared.
            if (!AnteroomAndMatchingLogic.IsMatchingAlreadyRequested())
            {
                // 아레나 상대 정보 리셋
                Cache.Me.alreadyFixedMatching = false;

                MainSceneManager.Instance.StateControl.ChangeState(SceneStateId.PvpMatching);
            }
        }
    }

    private void showArenaBoxWarnningPopup()
    {
        string title = LocalSwitch.GetLocalUIString(178);
        string msg = LocalSwitch.GetLocalUIString(1408);

        E_LABELSTYLE style = E_LABELSTYLE.LABEL_ONLY;
        Singleton<UIManager>.I.ShowLabelOnlyPopup(title, msg, E_BUTTONSTYLE.BUTTON_OKCLOSE, style, CheckSkillStat);
    }


    #region Chatting
    public void OnShowChattingForm()
    {
        StartCoroutine(rootMain.FadeShowForm(EFormType.ChattingForm));
    }

    public void CheckLastChatMessage()  // CHATTING CHECK
    {
        // Does nothing while chat is off; otherwise the last message, if any, fills the lobby chat
        // line.
        if (Singleton<ChattingManager>.Instance.IsChatOn == false)
            return;

        string lastMessage = Singleton<ChattingManager>.Instance.GetLastChatMessage();
        if (!lastMessage.IsNullOrEmpty())
            OnReceiveChatMessage(lastMessage);
    }

    /// <summary>
    /// The three receive handlers differ only in where the text comes from: a plain string,
    /// ChatMessage.Text or GuildMessage.Message.
    /// </summary>
    public void OnReceiveChatMessage(string message)
    {
        if (lobbyHud.ChantMessageObj.activeSelf == false)
            lobbyHud.ChantMessageObj.SetActive(true);

        UILabel messageLabel = lobbyHud.chatMessageLabel;
        messageLabel.text = message;

        CheckOverflowChatMessage(messageLabel);
    }

    public void OnReceiveChatMessage(ChatMessage message)
    {
        if (lobbyHud.ChantMessageObj.activeSelf == false)
            lobbyHud.ChantMessageObj.SetActive(true);

        UILabel messageLabel = lobbyHud.chatMessageLabel;
        messageLabel.text = message.Text;

        CheckOverflowChatMessage(messageLabel);
    }

    public void OnReceiveGuildMessage(GuildMessage message)
    {
        if (lobbyHud.ChantMessageObj.activeSelf == false)
            lobbyHud.ChantMessageObj.SetActive(true);

        UILabel messageLabel = lobbyHud.chatMessageLabel;
        messageLabel.text = message.Message;

        CheckOverflowChatMessage(messageLabel);
    }

    /// <summary>
    /// processedText holds what the label fits. When the full text is longer, it is cut to the
    /// fitted text less a gap and "..." is appended. For example, fitted "Hello wor" becomes "Hello
    /// wo...".
    /// </summary>
    private void CheckOverflowChatMessage(UILabel chatLabel)
    {
        if (chatLabel.processedText.IsNullOrEmpty())
            return;

        if (chatLabel.text.Length > chatLabel.processedText.Length)
        {
            int cutTextSize = GetLobbyChatSubStringLength(chatLabel.processedText);
            string subText = chatLabel.processedText.Substring(0, cutTextSize) + "...";
            chatLabel.text = subText;
        }
    }

    /// <summary>
    /// The gap depends on the last fitted character: ']' removes 4 characters, '-' removes 3, '['
    /// removes 2 and anything else removes 1. The caller already excludes empty text, which Last()
    /// would reject.
    /// </summary>
    private int GetLobbyChatSubStringLength(string text)
    {
        int GAP = 1; // 잘려나가는 문자길이

        char lastChar = text.Last();
        if (lastChar.Equals(']'))
        {
            GAP += 3; //  ...] 3길이를 제외해준다.
        }
        else if (lastChar.Equals('-'))
        {
            GAP += 2; //  ./.] 2길이를 제외해준다.
        }
        else if (lastChar.Equals('['))
        {
            GAP += 1; // .]
        }

        return (text.Length - GAP);
    }

    public void OnChangeChannel(int no)
    {
        // Clears the lobby chat line whenever the chat channel changes.
        lobbyHud.chatMessageLabel.text = string.Empty;
    }

    public void AddChatCallback()
    {
        // Show subscribes these four handlers; OnClose and OnDisable remove them, and a second Add
        // without a Remove would make each handler run twice.
        Singleton<ChattingManager>.Instance.onCallbackChangeChannel += OnChangeChannel;
        Singleton<ChattingManager>.Instance.onCallbackChatMessage += OnReceiveChatMessage;
        Singleton<ChattingManager>.Instance.onCallbackBroadCastMessage += OnReceiveChatMessage;
        Singleton<ChattingManager>.Instance.onCallbackGuildMessage += OnReceiveGuildMessage;
    }

    public void RemoveChatCallback()
    {
        Singleton<ChattingManager>.Instance.onCallbackChangeChannel -= OnChangeChannel;
        Singleton<ChattingManager>.Instance.onCallbackChatMessage -= OnReceiveChatMessage;
        Singleton<ChattingManager>.Instance.onCallbackBroadCastMessage -= OnReceiveChatMessage;
        Singleton<ChattingManager>.Instance.onCallbackGuildMessage -= OnReceiveGuildMessage;
    }
    #endregion
    //==============

    public void ClickEventPack()
    {
        UIManager.BaseScene.ShowPopUpType(EPopUpType.ShopPackagePopup);
    }

    public void ClickEventPop()
    {
        // Opens the notice web view popup on the lobby board.
        WebViewPopup_Notice popUp = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.WebViewPopup_Notice) as WebViewPopup_Notice;
        popUp.OpenLobbyBoard();
    }

    public void ClickCharSelect()
    {
        // Fades to character select, then marks that form so it returns to the main form.
        StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.CharSelectForm, false, () =>
        {
            CharSelectForm charSelectForm = UIManager.BaseScene.GetActiveForm<CharSelectForm>();
            charSelectForm.hasBackMainForm = true;
        }));
    }

    public void GoToFiendForm()
    {
        lobbyHud.OnShowFriend();
    }

    /// <summary>
    /// Starts the lobby popup coroutine. Its second callback clears m_doneUxWakeup, and
    /// EndLobbyPopup runs when the popups finish.
    /// </summary>
    public void AddNewMarkCallback()
    {
        if(lobbyPopupController == null)
        {
            lobbyPopupController = new LobbyPopupController();
        }
        StartCoroutine(lobbyPopupController.ReadyToShowLobbyPopup(EndLobbyPopup, () =>
        {
            m_doneUxWakeup = false;
        }));
    }

    public void RemoveNewMarkCallback()
    {
        // Detaches checkNewChallenge from the daily achievement callback.
        Singleton<UIManager>.I.OnCheckNewAchievementDailyCallback -= checkNewChallenge;
    }

    public void OnShowNewMark(bool b_forcely = true)
    {
        if (b_forcely == true)
        {
            SlideNewMark.SetActive(false);
            ChallengeNewMark.SetActive(false);
            GuildNewMark.SetActive(false);
            RankingNewMark.SetActive(false);
            FriendNewMark.SetActive(false);
            PointNewMark.SetActive(false);
            SkillNewMark.SetActive(false);
            QuestNewMark.SetActive(false);
            EventNewMark.SetActive(false);
            
            NGUITools.SetActive(ShopNewMark, false);


            // Marks new-mark data dirty so Update requests fresh data from the server.
            NetHwal2.UiNewDirty();
        }
        else
        {
            newRefreshButtons();
        }
    }

    private void NewMarkServer()
    {
        CharacterRpcHelper.GetUINewEx();
    }

    /// <summary>
    /// Copies only the entries present in the packet into Cache.Me, so absent entries keep their
    /// earlier values. Any exception inside is swallowed.
    /// </summary>
    private void OnUINewEx(UINewEx ui)
    {
        try
        {
            // 이제 로비 폼이 아닌데 온 패킷은 무시, 아마 Null?
            if (this == null || this.gameObject == null)
                return;

            NetHwal2.UiNewClean();

            if (ui.hasValue(EUINewBasic.Mail))
                Cache.Me.newPostFlag = ui.isNew(EUINewBasic.Mail);

            if (ui.hasValue(EUINewBasic.Achievement))
                Cache.Me.newAchievement = ui.isNew(EUINewBasic.Achievement);

            int newval;
            // Only a value of exactly 1 marks event achievements as new; any other value clears
            // the flag.
            if (ui.GetValue(EUINewExtra.EventAchievement, out newval))
                Cache.Me.newAchievementEvent = newval == 1;

            if (ui.hasValue(EUINewBasic.DailyAchievement))
                Cache.Me.newAchievementDaily = ui.isNew(EUINewBasic.DailyAchievement);

            if (ui.hasValue(EUINewBasic.Reward))
                Cache.Me.newAttendanceReward = ui.isNew(EUINewBasic.Reward);

            // [v2.1.4] 출석부 2종류 체크
            if (ui.hasValue(EUINewBasic.AccrueAttendance))
                Cache.Me.newAttendance_Accrue = ui.isNew(EUINewBasic.AccrueAttendance);

            if (ui.hasValue(EUINewBasic.ContinueAttendance))
                Cache.Me.newAttendance_Continue = ui.isNew(EUINewBasic.ContinueAttendance);

            if (ui.hasValue(EUINewBasic.Friend))
                Cache.Me.newFriendInviteList = ui.isNew(EUINewBasic.Friend);

            if (ui.hasValue(EUINewBasic.Skill))
                Cache.Me.newSkill = ui.isNew(EUINewBasic.Skill);

            if (ui.hasValue(EUINewBasic.Inventory))
                Cache.Me.newInven = ui.isNew(EUINewBasic.Inventory);

            if (ui.hasValue(EUINewBasic.Shop))
                Cache.Me.newShop = ui.isNew(EUINewBasic.Shop);

            if (ui.hasValue(EUINewBasic.ArenaRankingReward))
                Cache.Me.newArenaSeasonFinish = ui.isNew(EUINewBasic.ArenaRankingReward);

            if (ui.hasValue(EUINewBasic.ArenaSeasonStart))
                Cache.Me.newArenaSeasonStart = ui.isNew(EUINewBasic.ArenaSeasonStart);

            if (ui.hasValue(EUINewBasic.RivalRankingResult))
                Cache.Me.newRivalRankingResult = ui.isNew(EUINewBasic.RivalRankingResult);

            if (ui.hasValue(EUINewBasic.Guild))
                Cache.Me.newGuild = ui.isNew(EUINewBasic.Guild);

            if (ui.hasValue(EUINewBasic.Event))
                Cache.Me.newEvent = ui.isNew(EUINewBasic.Event);

            string new_string;
            // The sign-board string is the texture name CheckNewShop loads for the event shop
            // button; an empty string hides that button.
            if (ui.GetValue(EUINewExtra.ShopSignBoard, out new_string))
                Cache.Me.newShopEvent = new_string;

            if (ui.GetValue(EUINewExtra.NationalAthlete, out newval))
                Cache.Me.NationalAthlete = newval;

            if (ui.hasValue(EUINewBasic.Advertisement))
                Cache.Me.advertiseEnabled = ui.isNew(EUINewBasic.Advertisement);

            if (ui.GetValue(EUINewExtra.ExpectedNextAdEnable, out newval))
                Singleton<AdsManager>.Instance.RemainSecs = newval;

            // The badges are not redrawn here; newRefresh starts the popups, and EndLobbyPopup
            // redraws the buttons afterwards.
            newRefresh();
        }
        catch
        {
        }
    }

    private void newRefresh()
    {
        // The dirty flag is cleaned before popups begin.
        if (lobbyPopupController != null)
        {
            NetHwal2.UiNewCleanDirtyFlag();
            lobbyPopupController.BeginToShowLobbyPopup();
        }
    }

    private void newRefreshButtons()
    {
        if (this == null)
            return;

        // Non-short-circuit | merges three flags: any one of normal, daily or event achievement
        // shows the challenge badge.
        checkNewChallenge(Cache.Me.newAchievement | Cache.Me.newAchievementDaily | Cache.Me.newAchievementEvent);

        checkNewFriendInviteList(Cache.Me.newFriendInviteList);
        checkNewSkill(Cache.Me.newSkill);
        CheckNewShop(Cache.Me.newShop);
        CheckNewGuild(Cache.Me.newGuild);
        ChechNewEvent(Cache.Me.newEvent);

        CheckNationalAthlete(Cache.Me.NationalAthlete != 0);

        checkNewInven();

        // The slide badge lights when there are new achievements, daily achievements or friend
        // invites; event achievements are not included.
        var ba = Cache.Me.newAchievement | Cache.Me.newAchievementDaily | Cache.Me.newFriendInviteList;
        CheckNewSlideBar(ba);
    }

    public void EndLobbyPopup()
    {
        // Marks the wake-up done and redraws the badges. It may start the arena tutorial, then
        // refreshes time boxes.
        m_doneUxWakeup = true;
        newRefreshButtons();

        if (!Singleton<TutorialManager>.Instance.IsPlaying && TutorialArena.CheckTutorial())
            TutorialArena.Play();

        // A due refresh requests fresh boxes from the server; otherwise cached data is redrawn by
        // calling OnServerTimeCallback directly.
        if (Cache.ControlTower != null && Cache.ControlTower.NeedToRefreshTimebox())
            RequestTimeBoxes();
        else
            OnServerTimeCallback();
    }

    public void PlayTutorialRivalRanking()
    {
        TutorialRivalRanking.Play();
    }

    public void PlayTutorialGuild()
    {
        TutorialGuild.Play();
    }

    private void Update()
    {
        if (QuestHelper.ReadyQuestUI)
            QuestHelper.CheckEndQuest();

        // The new-item flag is consumed once, so the inventory badge is rechecked only after it is
        // set again.
        if (Cache.Me.bNewItemUpdate)
        {
            Cache.Me.bNewItemUpdate = false;
            checkNewInven();
        }

        NetHwal2.UiNew_TimeGo();

        // Nothing below runs while lobby popups are playing or before InitLobby has run.
        if (LobbyPopupController.isPlaying == false)
        {
            if (m_thisBeenShown == true)
            {
                // The server is asked only when this form is the current one and the dirty flag is
                // taken. Otherwise a pending wake-up is finished once, calling EndIgnore.
                if (UIManager.BaseScene.currentForm == this && NetHwal2.UiNewDirty_TakeAndInit() == true)
                {
                    NewMarkServer();
                }
                else if (m_doneUxWakeup == false)
                {
                    m_doneUxWakeup = true;
                    LobbyPopupController.EndIgnore();
                }
            }
        }
    }

    private void checkNewSkill(bool isNew)
    {
        SkillNewMark.SetActive(isNew);
    }
    private void checkNewChallenge(bool isNew)
    {
        // Calls SetActive only when the state changes; CheckNewShop, ChechNewEvent, CheckNewGuild
        // and CheckNewSlideBar do the same.
        if (ChallengeNewMark.activeSelf != isNew)
        {
            ChallengeNewMark.SetActive(isNew);
        }
    }
    private void checkNewFriendInviteList(bool isNew)
    {
        if (FriendNewMark.activeSelf != isNew)
        {
            FriendNewMark.SetActive(isNew);
        }
    }
    private void CheckNewShop(bool isNew)
    {
        if (ShopNewMark.activeSelf != isNew)
        {
            ShopNewMark.SetActive(isNew);
        }

        // Shows the event shop button when a sign-board texture name is set. If loading from
        // image.assetbundle fails, the old texture stays.
        bool activeEvent = !string.IsNullOrEmpty(Cache.Me.newShopEvent) ? true : false;
        NGUITools.SetActive(EventShopButton, activeEvent);
        if (activeEvent)
        {
            Texture2D load = ResourceLoader.LoadType<Texture2D>(Cache.Me.newShopEvent, "image.assetbundle");
            if (load != null)
                EventShopTexutre.mainTexture = load;
        }
    }

    private void ChechNewEvent(bool isNew)
    {
        if (EventNewMark.activeSelf != isNew)
        {
            EventNewMark.SetActive(isNew);
        }
    }

    private void CheckNewGuild(bool isNew)
    {
        if (GuildNewMark.activeSelf != isNew)
        {
            GuildNewMark.SetActive(isNew);
        }
    }

    private void CheckNationalAthlete(bool isNationalAthlete)
    {
        // Does nothing when the top HUD is absent.
        if (UIManager.BaseScene.topHud != null)
        {
            UIManager.BaseScene.topHud.SetNationalAthlete(isNationalAthlete);
        }
    }

    private void checkNewInven()
    {
        // The inventory badge is lit when at least one player item still has IsNew set.
        List<vt_PlayerItem> newItemList = Cache.Me.ListPlayerItem.FindAll(x => x.IsNew == true ? true : false); //First time getting items.

        if (newItemList.Count == 0)
        {
            InvenNewMark.SetActive(false);
        }
        else
        {
            InvenNewMark.SetActive(true);
        }
    }

    public void CheckNewSlideBar(bool isNew)
    {
        if (SlideNewMark.activeSelf != isNew)
        {
            SlideNewMark.SetActive(isNew);
        }
    }

    public void ClickAdventure()
    {
        // Opens the survival adventure form while survival is open, otherwise the regular
        // adventure form.
        if (SurvivalUtil.SurvivalOpen())
        {
            StartCoroutine(rootMain.AsyncShowFormType(EFormType.SurvivalAdventureForm));
        }
        else
        {
            StartCoroutine(rootMain.AsyncShowFormType(EFormType.AdventureForm));
        }
    }
    //==============
}
