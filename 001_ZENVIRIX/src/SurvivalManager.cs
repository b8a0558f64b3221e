/*
 * Holds survival-mode match state across scene loads and drives its timers. Match notifications
 * add and remove users in DicMatchUser. Battle messages fill ListSurvivalMessage and record
 * eliminated players with their rank in DicDeadUser. UI code hears of changes through the CB_
 * delegates. Coroutines run the pre-battle countdowns, push the remaining match time every 0.1 s
 * and poll for the battle result. Clear_All empties the containers, resets the models, notifies
 * and drops the callbacks, and stops the timer coroutines; LeaveSurvivalRequest runs it once a
 * cancel is not refused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;



using UIHelp;
using PresetDataHelp;

public class SurvivalManager : UnitySingleton<SurvivalManager>
{
    public delegate void SurvivalMessage(BattleSurvivalMessage message);
    public delegate void RefreshMember();
    public delegate void AllCountDown(int count);
    public delegate void FiveCountDown(int count);

    public delegate void LifeTimer(TimeSpan remainTime);

    /// <summary>
    /// Only one countdown runs at a time; starting a new one stops the coroutine held here first.
    /// </summary>
    Coroutine coroutine_Count;
    Coroutine coroutine_LifeTime;
    Coroutine coroutine_SearchResult;

    SurvivalSceneController sceneCtrl = null;
    SurvivalSceneUI sceneUI = null;

    public RefreshMember CB_RefreshMember;
    public AllCountDown CB_AllCountDown;
    public FiveCountDown CB_FiveCountDown;
    public LifeTimer CB_LifeTimer;
    public SurvivalMessage CB_SurvivalMessage;

    /// <summary>
    /// Keyed by player id; an id already present keeps its first profile.
    /// </summary>
    public Dictionary<long, vt_Profile> DicMatchUser { get; private set; }

    public List<BattleSurvivalMessage> ListSurvivalMessage { get; private set; }
    /// <summary>
    /// Player name to final rank; the first rank recorded for a name is kept.
    /// </summary>
    public Dictionary<string, int> DicDeadUser { get; private set; }

    protected override void Awake()
    {
        base.Awake();

        // Initialize runs after base.Awake, and the containers exist only from then on, so nothing
        // may add users before Awake.
        Initialize();
    }

    private void Initialize()
    {
        DontDestroyOnLoad(gameObject);

        DicMatchUser = new Dictionary<long, vt_Profile>();

        ListSurvivalMessage = new List<BattleSurvivalMessage>();

        DicDeadUser = new Dictionary<string, int>();
    }

    public void LeaveSurvival()
    {
        SetScene(SurvivalSceneController.SceneType.NONE);
    }

    public void LeaveSurvivalRequest(Action callback)
    {
        SurvivalLobbyRpcHelper.MatchRequestCancel((e) =>
        {
            // A refusal with SurvivalMatchDoesnotCancle means matching has already begun, so
            // nothing is cleared and callback is not called. Any other error, like success, falls
            // through to the clean-up.
            if (e != null)
            {
                if (e is Hwal2Exception)
                {
                    var hwalEx = e as Hwal2Exception;
                    if (hwalEx.ErrorCode == ContentsErrorCode.SurvivalMatchDoesnotCancle)
                    {
                        //이미 생존모드 매칭이 시작 돼서
                        //생존모드 매칭을 중지할 수 없는거라 받는곳
                        return;
                    }
                }
            }

            SurvivalUtil.Set_MatchRequestedFlag(false);
            SurvivalUtil.LeaveSurvivalMatch();
            SurvivalUtil.Clear_Cache();
            Clear_All();

            if (callback != null)
            { callback(); }
        });
    }

    /// <summary>
    /// Containers are cleared before the callbacks, so the final CB_RefreshMember call in
    /// Clear_Callback sees an empty member list.
    /// </summary>
    public void Clear_All()
    {
        Clear_Container();
        Clear_SurvivalModel();
        Clear_Callback();
        Stop_Coroutine();
    }

    public void Clear_Container()
    {
        DicMatchUser.Clear();
        DicDeadUser.Clear();
        ListSurvivalMessage.Clear();
    }

    public void Clear_SurvivalModel()
    {
        ModelManagerUtil.ResetMyModels();
    }

    public void Clear_Callback()
    {
        if (CB_RefreshMember != null)
        {
            CB_RefreshMember();
        }

        CB_RefreshMember = null;
        CB_AllCountDown = null;
        CB_FiveCountDown = null;
        CB_SurvivalMessage = null;
    }

    public void Init_SurvivalMatchingModel()
    {
        // Without the player's survival info there is no look to apply, so the models are left
        // unchanged.
        if (SurvivalUtil.SurvivalMyInfo == null)
            return;

        BodyType body = Cache.Me.SelectedPlayer.BodyType;
        PlayerLook look = SurvivalUtil.SurvivalMyInfo.playerLook;
        NetLookInfo netLook = new NetLookInfo(body, look);

        // Creates and registers the character when none exists; otherwise only swaps its parts to
        // the survival look.
        if (Singleton<ModelManager>.I.MyCharacter == null ||
            Singleton<ModelManager>.I.MyCharacter.SkeletalGameObject == null)
        {
            SkeletalModel model = Singleton<ModelManager>.I.CreateHumanModel(netLook);
            Singleton<ModelManager>.Instance.AddCharModel(Cache.Me.Account.LastPlayerId, model);
            model.accountId = Cache.Me.SelectedPlayer.AccountId;
            model.playeridx = Cache.Me.SelectedPlayer.PlayerId;
            Singleton<ModelManager>.Instance.MyCharacter = Singleton<ModelManager>.Instance.FindSkeletalModelBy(model.SkeletalGameObject);
        }
        else
        {
            Singleton<ModelManager>.I.ChangeMyPartWithCostumeCompulsion(netLook);
        }

        // A new vehicle takes the vehicle from the character's costume; an existing one is
        // restyled and linked back to the character.
        if (Singleton<ModelManager>.I.MyVechicle == null)
        {
            Singleton<ModelManager>.I.MyVechicle = Singleton<ModelManager>.Instance.CreateVechicleModel(Singleton<ModelManager>.Instance.MyCharacter, Singleton<ModelManager>.Instance.MyCharacter.Costume.vehicle);
        }
        else
        {
            Singleton<ModelManager>.Instance.ChangeMyVechicleWithCostume(netLook);
            Singleton<ModelManager>.I.MyCharacter.vehicleModel = Singleton<ModelManager>.I.MyVechicle;
        }

        // A shield of zero or below shows the cracked shield-break body.
        if (SurvivalUtil.SurvivalMyInfo.status.shield <= 0)
        {
            SetShieldBreakModel(Singleton<ModelManager>.I.MyCharacter, body);
        }
    }

    public void AddRangeMatchUser(List<vt_Profile> matchUsers)
    {
        // Refresh is suppressed for each user and fired once after the loop, so the UI redraws a
        // single time for the whole batch.
        for (int i = 0; i < matchUsers.Count; i++)
        {
            AddMatchUser(matchUsers[i], false);
        }

        if (CB_RefreshMember != null)
        {
            CB_RefreshMember();
        }
    }

    public void AddMatchUser(vt_Profile user, bool refresh = true)
    {
        // A duplicate id is ignored, but the refresh below still fires.
        if (!DicMatchUser.ContainsKey(user.PlayerId))
        {
            DicMatchUser.Add(user.PlayerId, user);
        }

        if (CB_RefreshMember != null && refresh == true)
        {
            CB_RefreshMember();
        }
    }

    public void AddBattleSurvivalMessage(BattleSurvivalMessage message)
    {
        // newMessage refers to the same object, so rewriting TargetName also changes the caller's
        // message.
        BattleSurvivalMessage newMessage = message;

        if (message.MsgType == BattleSurvivalMessage.EMType.DeadMessage)
        {
            string userName = message.TargetName;
            string userRank = "0";

            // A dead message's TargetName carries the rank after its last comma, and earlier
            // tokens are rejoined so names containing commas survive. Example: "ab,c,3" gives name
            // "ab,c" and rank 3, while "abc" keeps rank 0.
            string[] tokens = message.TargetName.Split(',');
            if (tokens.Length > 1)
            {
                userName = string.Empty;
                userRank = tokens[tokens.Length - 1];

                for (int i = 0; i < tokens.Length - 1; i++)
                {
                    if (i != 0)
                        userName += ",";
                    userName += tokens[i];
                }
            }

            // If the last token is not a number, as in "ab,c", the whole TargetName is recorded
            // with rank 0.
            try
            {
                AddDeadUser(userName, int.Parse(userRank));
            }
            catch
            {
                userName = message.TargetName;
                AddDeadUser(userName, 0);
            }
            newMessage.TargetName = userName;
        }

        ListSurvivalMessage.Add(newMessage);
        if (CB_SurvivalMessage != null)
        {
            CB_SurvivalMessage(newMessage);
        }
    }

    /// <summary>
    /// Records ranks from a battle result; a rank of 0 for the local player means no rank, so
    /// nothing is recorded for them.
    /// </summary>
    public void AddResultDeadUser(BattleSurvivalResult result)
    {
        //해당 사용자
        if (result.Rank != 0)
        { AddDeadUser(Cache.Me.SelectedPlayer.PlayerName, result.Rank); }

        if (result.ResultType == ESurvivialResultType.AllKill)
        {
            // In an all-kill result where the local player placed second, the enemy is recorded as
            // first.
            if (result.Rank == 2) 
            {
                AddDeadUser(SurvivalUtil.SurvivalEnemyInfo.player.PlayerName, 1);
            }
        }
        else if (result.ResultType == ESurvivialResultType.MatchTimeout)
        {
            // On a match timeout every matched user gets the local player's rank, unless a rank
            // was already recorded for that name.
            foreach (vt_Profile user in DicMatchUser.Values)
            {
                AddDeadUser(user.PlayerName, result.Rank);
            }
        }
    }

    public void AddDeadUser(string name, int rank)
    {
        if (!DicDeadUser.ContainsKey(name))
        { DicDeadUser.Add(name, rank); }
    }

    public void RemoveMatchUser(long playerId)
    {
        if (DicMatchUser.ContainsKey(playerId))
        {
            DicMatchUser.Remove(playerId);
        }

        // Notifies even when the id was not present.
        if (CB_RefreshMember != null)
        {
            CB_RefreshMember();
        }
    }

    public void SetShieldBreakModel(SkeletalModel model, BodyType bodyType)
    {
        CharacterPartsData shield_eff = Singleton<ModelManager>.I.FindPrefabWithId(1011, bodyType, ItemMainCategory.Armor, ItemSubCategory.Chest);

        // The body part name is read before Attach and set back afterward, so the model keeps the
        // name it had before the effect was attached.
        string bodyPartName = model.BodyPartName;

        model.Attach(shield_eff, CharacterPartsType.BODY, true);
        model.Body.ChangeCrackTexture(bodyPartName, bodyType);
        model.SetBodyPartName(bodyPartName);

        // The fetched part goes back to the pool once the crack texture is applied.
        Pools.Despawn(shield_eff.transform);
    }

    public void SetScene(SurvivalSceneController.SceneType type)
    {
        // The scene controller is created on first use and reused afterward.
        if (sceneCtrl == null)
        {
            sceneCtrl = new SurvivalSceneController();
        }
        sceneCtrl.SetScene(type);
    }

    #region Get Function

    public TimeSpan GetSurvivalRemainTime()
    {
        // DateTime.MinValue marks an unset limit and yields zero; once the limit has passed, the
        // result turns negative.
        if (SurvivalUtil.SurvivalLimitTime == DateTime.MinValue)
        {
            return new TimeSpan(0);
        }
        return SurvivalUtil.SurvivalLimitTime - UIHelper.GetNowServerTime();
    }

    public BattleSurvivalMessage GetLastBattleSurvivalMessage()
    {
        // Returns null when no messages exist.
        if (ListSurvivalMessage == null || ListSurvivalMessage.Count == 0)
            return null;

        return ListSurvivalMessage[ListSurvivalMessage.Count - 1];
    }
    #endregion Get Function

    #region Common CountDown
    public void StopCountDown()
    {
        if (coroutine_Count != null)
        {
            StopCoroutine(coroutine_Count);
        }
        coroutine_Count = null;
    }

    public void StartAllCountDown(DateTime startTime)
    {
        if (coroutine_Count != null)
        {
            StopCoroutine(coroutine_Count);
        }

        // Seconds until startTime, truncated: 12.7 s ahead gives 12, and a time already past gives
        // zero or a negative start.
        TimeSpan time = startTime - UIHelper.GetNowServerTime();

        int total = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCountDownTotal);
        int last = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCountDownLast);

        // Counts down to the SurvivalCountDownLast value without changing scene; the remaining
        // seconds are left to StartFiveCountDown.
        coroutine_Count = StartCoroutine(StartCountDown((int)time.TotalSeconds, last));
    }

    public void StartFiveCountDown()
    {
        if (coroutine_Count != null)
        {
            StopCoroutine(coroutine_Count);
        }

        int last = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCountDownLast);

        // Counts from SurvivalCountDownLast to 0 and then switches to the INNER_SURVIVAL scene.
        coroutine_Count = StartCoroutine(StartCountDown(last, 0, SurvivalSceneController.SceneType.INNER_SURVIVAL));
    }

    IEnumerator StartCountDown(int start, int end, SurvivalSceneController.SceneType sceneType = SurvivalSceneController.SceneType.NONE)
    {
        WaitForSeconds wfs = new WaitForSeconds(1f);

        int redCount = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCountDownLast);
        int count = start;

        while (true)
        {
            // Values at or below SurvivalCountDownLast go to CB_FiveCountDown, higher ones to
            // CB_AllCountDown.
            if (count <= redCount)
            {
                if (CB_FiveCountDown != null)
                {
                    CB_FiveCountDown(count);
                }
            }
            else
            {
                if (CB_AllCountDown != null)
                {
                    CB_AllCountDown(count);
                }
            }

            // Both ends are inclusive: start 3, end 0 reports 3, 2, 1, 0 with one-second waits
            // between, then exits without a final wait. If start is already below end, its value
            // is still reported once.
            count--;
            if (count < end)
                break;

            yield return wfs;
        }

        // Only StartFiveCountDown passes a scene to switch to at the end.
        if (sceneType != SurvivalSceneController.SceneType.NONE)
        {
            SetScene(sceneType);
        }
        // Marks that no countdown is running, so StopCountDown and the start methods have nothing
        // left to stop.
        coroutine_Count = null;
    }
    #endregion Common CountDoown

    #region LifeTimer
    public void Start_LifeTimer()
    {
        // Does nothing while a life timer is already running.
        if (coroutine_LifeTime == null)
        {
            coroutine_LifeTime = StartCoroutine(StartLifeTimer());
        }
    }

    IEnumerator StartLifeTimer()
    {
        WaitForSeconds wfs = new WaitForSeconds(0.1f);

        // Runs until Stop_Coroutine stops it, reporting the remaining time to CB_LifeTimer, if
        // set, every 0.1 seconds.
        while (true)
        {
            if (CB_LifeTimer != null)
            {
                CB_LifeTimer(GetSurvivalRemainTime());
            }

            yield return wfs;
        }
    }

    #endregion
    #region Searching Result
    public void StartResultSearching()
    {
        // Restarts polling, stopping any earlier search first.
        if (coroutine_SearchResult != null)
        {
            StopCoroutine(coroutine_SearchResult);
        }

        coroutine_SearchResult = StartCoroutine(StartResultSearchingCoroutine());
    }

    IEnumerator StartResultSearchingCoroutine()
    {
        WaitForSeconds wait = new WaitForSeconds(0.5f);
        BattleSurvivalResult result = null;

        while(true)
        {
            // Ends quietly, with no result, once the battle is no longer ongoing.
            if (!SurvivalUtil.bOngoingBattle)
                break;

            result = SurvivalUtil.Get_SurvivalBattleResult();

            // The first result found is handed to the client battle controller and polling ends;
            // otherwise it checks again every half second.
            if (result != null)
            {
                MainStorage.ClientBattleController.OnBattleSurvivalResultImpl(result);
                break;
            }

            yield return wait;
        }

        coroutine_SearchResult = null;
    }

    #endregion

    #region UI
    public void SetActiveTopButton(bool active)
    {
        if (UIManager.BaseScene.topHud != null)
        {
            UIManager.BaseScene.topHud.SetActiveQuickMenuButton(active);
        }
    }

    public SurvivalSceneUI GetSurvivalSceneUI()
    {
        // On first use selects the survival UI scene and caches its SurvivalSceneUI.
        if (sceneUI == null)
        {
            Singleton<UIManager>.I.SceneSelect(SceneType.Survival);
            sceneUI = Singleton<UIManager>.Instance.GetScene<SurvivalSceneUI>();
        }
        return sceneUI;
    }

    public bool Check_SurvivalLimit()
    {
        l_SurvivalWeekLimit limit = SurvivalUtil.Get_TodaySurvivalLimit();
        List<l_SurvivalLimitId> ids = SurvivalUtil.Get_TodaySurvivalLimitId();
        // Stops at the first of today's limits that the current setup breaks, shows why in a popup
        // and returns false. With no limits, or none broken, it returns true.
        for (int i = 0; i < ids.Count; i++)
        {
            if (beOutOfAttendance(ids[i]))
            {
                string msg = LocalSwitch.GetLocalUIString(1838);
                string name = LocalSwitch.GetLocalUIString(limit.LimitNameId);

                msg += "\n\n";
                msg += UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalLobbyPopUpLimit2, SurvivalUtil.Get_TodayWeekString(), name);

                Show_CommonPopup(msg);
                return false;
            }
        }

        return true;
    }

    public bool Check_SurvivalSkillPoint(Action gotoSkill, Action gotoBattle)
    {
        int use = PresetDataHelper.GetUseTotalSP(true);
        int total = PresetDataHelper.GetTotalSp(true);

        // Only when used points equal the total is the popup shown and false returned; the popup
        // is given gotoSkill and gotoBattle as its button actions.
        if (use == total)
        {
            string title = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE);
            string msg = LocalSwitch.GetLocalUIString(1595);
            string left = LocalSwitch.GetLocalUIString(1596);
            string right = LocalSwitch.GetLocalUIString(245);

            Popup_LabelOnlyPopup popup = Singleton<UIManager>.Instance.ShowLabelOnlyPopupWithPosChanage(title, msg, E_BUTTONSTYLE.BUTTON_OKCANCEL, E_LABELSTYLE.LABEL_ONLY, gotoSkill, gotoBattle, left, right);

            popup.SetOnlyClose();

            return false;
        }

        return true;
    }

    public void Show_CommonPopup(string message, E_BUTTONSTYLE buttonStyle = E_BUTTONSTYLE.BUTTON_OKONLY, Action okFunc = null)
    {
        var title = LocalSwitch.GetLocalUIString(1750);

        Singleton<UIManager>.I.ShowLabelOnlyPopup(title, message, buttonStyle, E_LABELSTYLE.LABEL_ONLY, okFunc, null);
    }

    public void Show_CombackSurvivalForm()
    {
        UIManager.BaseScene.ClearDialog();

        SurvivalForm form = UIManager.BaseScene.currentForm as SurvivalForm;

        // Opens the survival form asynchronously only if it is not already the current form;
        // dialogs are cleared either way.
        if (form == null)
        {
            StartCoroutine(UIManager.BaseScene.AsyncShowFormType(EFormType.SurvivalForm));
        }
    }
    #endregion

    /// <summary>
    /// Stops the life timer and the result search; the countdown is stopped separately by
    /// StopCountDown.
    /// </summary>
    public void Stop_Coroutine()
    {
        if(coroutine_LifeTime != null)
        {
            StopCoroutine(coroutine_LifeTime);
        }

        if(coroutine_SearchResult != null)
        {
            StopCoroutine(coroutine_SearchResult);
        }

        coroutine_LifeTime = null;
        coroutine_SearchResult = null;
    }

    #region Check Limit

    private bool beOutOfAttendance(l_SurvivalLimitId limit)
    {
        // LimitType 1 checks item subcategories, 2 a specific item id and 3 a stat option group;
        // any other type never blocks. True means the limit is broken.
        switch (limit.LimitType)
        {
            case 1:
                return check_ItemSubCategoryLimit((ItemSubCategory)limit.LimitValue);
            case 2:
                return check_ItemLimit(limit.LimitValue);
            case 3:
                return check_StatOptionLimit(limit.LimitValue);
        }

        return false;
    }

    private bool check_ItemSubCategoryLimit(ItemSubCategory sc)
    {
        // True if any item in the current set has the barred subcategory.
        List<vt_PlayerItem> items = SurvivalUtil.Get_CurrentSetItem();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Item.SubCategory == sc)
            {
                return true;
            }
        }
        return false;
    }

    private bool check_ItemLimit(int itemId)
    {
        List<vt_PlayerItem> items = SurvivalUtil.Get_CurrentSetItem();
        for (int i = 0; i < items.Count; i++)
        {
            // True if any item in the current set has this item id.
            if (items[i].ItemId == itemId)
            {
                return true;
            }
        }
        return false;
    }

    private bool check_StatOptionLimit(int statId)
    {
        // Looks up the stat option group by id and reports a hit when any skill on the current
        // page has the group's stat type.
        l_StatOptionGroup group = l_StatOptionGroup.List.Find(x => x.Id == statId);
        List<vt_StatOption> skills = SurvivalUtil.DetailInfo.SkillPage.Skills;
        for (int i = 0; i < skills.Count; i++)
        {
            if ((int)skills[i].StatType == group.StatType)
            {
                return true;
            }
        }
        return false;
    }
    #endregion Check Limit
}
