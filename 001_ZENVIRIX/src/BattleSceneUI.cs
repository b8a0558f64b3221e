/*
 * Builds and drives the battle screen's HUD: it instantiates battle UI prefabs under the scene's
 * anchors and routes hit, buff, special-option and aggro events to the player, enemy, monster and
 * ally bars. Awake preloads most widgets and the special-buff effects, and AsyncInitialize then
 * creates the player bar, click trigger and part-break group over several frames; partsBreakGroup
 * and PlayerInfo only exist after that coroutine. SetFightMode runs the ready-then-fight sequence,
 * and Refresh is expected to be called each frame to steer the direction arrows. A per-player
 * damage meter feeds raid ranking displays, and every created widget is tracked in one list that
 * ShowHUD toggles and Clear destroys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// The left-hand option (LeftHandMode == 1) is checked at many points to choose a mirrored prefab
/// or a different anchor, so a new widget needs both variants where its layout depends on hand
/// side.
/// </summary>
public class BattleSceneUI : BaseFormScene
{
    /// <summary>Index of the battle UI in UIManager's scene list, for GetScene.</summary>
    public const int NAME = 0;

    /// <summary>Rows of the in-game mission panel (UIInGameMission.Set).</summary>
    public enum Position { MissionCurrent = 0 }

    /// <summary>
    /// Parent for most lazily created widgets (mission bar, target arrows, click trigger); anchors
    /// from the base class hold the rest.
    /// </summary>
    public Transform HUD;
    public BattleTimer BattleTimer;
    public UIBattleSkillSlot LeftSkillSlot;
    public UIBattleSkillSlot RightSkillSlot;
    public UIAimZoom AimZoom;
    /// <summary>
    /// BowAim and CrossBowAim are the two candidates; PlayerUpdate points AimZoom at whichever
    /// matches the equipped weapon and hides the other.
    /// </summary>
    public UIAimZoom BowAim;
    public UIAimZoom CrossBowAim;

    /// <summary>
    /// Created in AsyncInitialize without being added to BattleUIList, so ShowHUD leaves it alone
    /// until SetFightMode registers it for CType or DType rooms.
    /// </summary>
    public BattlePartBreakGroup partsBreakGroup { get; private set; }

    public override LobbyTopHud topHud { get; set; }

    /// <summary>
    /// Normally filled by PreLoadBattleUI; it is destroyed and nulled once the fight starts or a
    /// user leaves, which is how SetFightMode tells whether a countdown is still pending.
    /// </summary>
    private UIReadyFight mReadyFight;
    /// <summary>
    /// Only created for raid boss matches (see PreLoadBattleUI), so pings are skipped in every
    /// other mode.
    /// </summary>
    private SmartPingPool mSmartPingPool;

    /// <summary>
    /// Recreates the wait-for-players prefab under anchors[0] if it has been destroyed; reading it
    /// after the fight started therefore spawns a new instance.
    /// </summary>
    public UIReadyFight ReadyFightUI
    {
        get
        {
            if (mReadyFight == null)
            {
                // Built directly rather than through CreateUIWithComponent, so this widget is not
                // in BattleUIList and ShowHUD and Clear do not touch it.
                mReadyFight = GameObjectAllocator.ResAllocate(BATTLE_UI_PREFABS_PATH + E_HUD.WaitPlayerNotice.ToString(), this.anchors[0]).GetComponent<UIReadyFight>();
            }

            return mReadyFight;
        }
    }

    /// <summary>
    /// Phase accumulator for the alternating target arrow in Refresh; it only grows while the
    /// summon-clone state is active and both targets are off screen.
    /// </summary>
    private float interpT;
    /// <summary>
    /// Chooses which of the two Refresh targets the arrow points to first; set at random each time
    /// an enemy is inserted in PvP or Survival.
    /// </summary>
    private bool useRandomGraphStart;

    public GameObject LeftMode;

    public GameObject RightMode;

    public GameObject TutorialHelpButton;

    public UIPlayerHPBar PlayerInfo { get; private set; }

    public BattleClickTrigger BattleTrigger { get; private set; }

    public UIEnemyPlayerHPBar EnemyPlayerInfo { get; private set; }

    public UIMonsterHPBar EnemyMonsterInfo { get; private set; }

    public UIAllyPlayerHPBarContainer AllyPlayerContainer { get; private set; }

    //UI 검색을 줄여보기위해 임의로
    private UIInGameMission mInGameMissionUI;
    /// <summary>
    /// Picks the mirrored mission bar when LeftHandMode is 1; PreLoadBattleUI normally fills the
    /// field first, so this creation path only runs if that did not happen.
    /// </summary>
    public UIInGameMission InGameMissionUI
    {
        get
        {
            if (mInGameMissionUI == null)
            {
                if (Singleton<OptionInfo>.I.LeftHandMode != 1)
                {
                    mInGameMissionUI = CreateUIWithComponent<UIInGameMission>(E_HUD.MissionBar2, this.HUD);
                }
                else
                {
                    mInGameMissionUI = CreateUIWithComponent<UIInGameMission>(E_HUD.MissionBar2_Left, this.HUD);
                }
            }

            return mInGameMissionUI;
        }
    }

    #region Resources
    /// <summary>
    /// Prefab paths are this prefix plus an E_HUD name, e.g. E_HUD.MissionBar2 loads
    /// "Prefab/Battle/MissionBar2", so enum member names must match prefab file names exactly.
    /// </summary>
    const string BATTLE_UI_PREFABS_PATH = "Prefab/Battle/";
    public enum E_HUD
    {
        Battle_TargetDir,
        Battle_TargetDir_Weak,
        Battle_TargetDir_SkillCancle,
        Battle_SkillCancel,

        Battle_PVPInfo2,
        Battle_PVPInfo2_Left,
        Battle_PVEInfo2,
        Battle_PVEInfo2_Left,
        Battle_BossRaidPlayerBG,

        PVP_ArmorBreak,
        MissionBar2,
        MissionBar2_Left,

        BattlePlayerInfo2,
        BattlePlayerInfo2_Left,

        WaitPlayerNotice,

        BattlePartBreakGroup,
        BattlePartBreakGroup_Left,

        Battle_TargetDir_SmartPing,

        BattleClickTrigger,

        Survival_BattlePlayerInfo,
        Survival_BattlePlayerInfo_Left,
    }
    #endregion

    /// <summary>
    /// Resource name of the player's special-buff effect, switched by hand mode; the empty setter
    /// makes assignments do nothing.
    /// </summary>
    public string SpecialBuffName
    {
        get
        {
            if (Singleton<OptionInfo>.I.LeftHandMode != 1)
                return "Battle_SpecialBuff";
            else
                return "Battle_SpecialBuff_Left";
        }
        private set { }
    }
    public string EnemySpecialBuffName
    {
        get { return "Battle_SpecialBuff_Enemy"; }
        private set { }
    }

    private SpecialBuffDirect SpecialDirect;
    private SpecialBuffDirect EnemySpecialDirect;

    /// <summary>
    /// Routes to the right slot unless LeftHandMode is 1, and the private setter writes to the same
    /// side, so the unused side's slot is never returned.
    /// </summary>
    public UIBattleSkillSlot SkillSlot
    {
        get
        {
            if (Singleton<OptionInfo>.I.LeftHandMode != 1)
                return RightSkillSlot;
            else
                return LeftSkillSlot;
        }
        private set
        {
            if (Singleton<OptionInfo>.I.LeftHandMode != 1)
                RightSkillSlot = value;
            else
                LeftSkillSlot = value;
        }
    }

    private UITargetDir mTargetDir;
    /// <summary>
    /// This and the following navigation getters create their arrow under HUD on first access;
    /// Refresh and the Set...Transform methods read them, so merely checking them for null can
    /// instantiate a prefab.
    /// </summary>
    public UITargetDir TargetDir
    {
        get
        {
            if (mTargetDir == null)
            {
                mTargetDir = CreateUIWithComponent<UITargetDir>(E_HUD.Battle_TargetDir, this.HUD);
            }

            return mTargetDir;
        }
    }

    private UITargetDir mWeakNavigation;
    public UITargetDir WeakNavigation
    {
        get
        {
            if (mWeakNavigation == null)
            {
                mWeakNavigation = CreateUIWithComponent<UITargetDir>(E_HUD.Battle_TargetDir_Weak, this.HUD);
            }

            return mWeakNavigation;
        }
    }

    private UITargetDir mSkillCancleNavigation;
    public UITargetDir SkillCancleNavigation
    {
        get
        {
            if (mSkillCancleNavigation == null)
            {
                mSkillCancleNavigation = CreateUIWithComponent<UITargetDir>(E_HUD.Battle_TargetDir_SkillCancle, this.HUD);
            }

            return mSkillCancleNavigation;
        }
    }

    private UITargetDir mSmartPingNavigation;
    public UITargetDir SmartPingNavigation
    {
        get
        {
            if (mSmartPingNavigation == null)
            {
                mSmartPingNavigation = CreateUIWithComponent<UITargetDir>(E_HUD.Battle_TargetDir_SmartPing, this.HUD);
            }

            return mSmartPingNavigation;
        }
    }


    private UISkillCancle mSkillCancleUI;
    /// <summary>
    /// The lazy path always uses anchors[2], while PreLoadBattleUI uses anchors[8] for left-hand
    /// mode, so the anchor depends on which path created the widget.
    /// </summary>
    public UISkillCancle SkillCancleUI
    {
        get
        {
            if (mSkillCancleUI == null)
            {
                mSkillCancleUI = CreateUIWithComponent<UISkillCancle>(E_HUD.Battle_SkillCancel, this.anchors[2]);
            }
            return mSkillCancleUI;
        }
    }

    /// <summary>
    /// Filled by EnemyListSetting and SummonListSetting; Refresh indexes these, so both must be set
    /// before Refresh runs.
    /// </summary>
    private List<TheBasePlayer> enemyList;
    private List<TheSummon> summonList;

    /// <summary>
    /// Every widget registered through AddBattleUIList: ShowHUD shows or hides them together and
    /// Clear destroys them.
    /// </summary>
    private List<GameObject> BattleUIList = new List<GameObject>();
    /// <summary>
    /// Maps player id to accumulated raid damage; entries are created by AddPlayerDamage and only
    /// existing ids are incremented by AddDamageMeter.
    /// </summary>
    private Dictionary<long, long> DamageMeter = new Dictionary<long, long>();


    /// <summary>
    /// Destroys all tracked widgets and releases both special-buff effects; the list is cleared
    /// last so every entry is destroyed before being dropped.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        for (int i = 0; i < BattleUIList.Count; i++)
        {
            GameObjectAllocator.Destroy(BattleUIList[i], true);
        }

        SpecialDirect.Release();
        SpecialDirect = null;
        EnemySpecialDirect.Release();
        EnemySpecialDirect = null;
        BattleUIList.Clear();
    }

    /// <summary>
    /// IsOpen is reset before base.Awake and the UI camera is disabled; the scene counts as open
    /// only once AsyncInitialize finishes.
    /// </summary>
    protected override void Awake()
    {
        IsOpen = false;

        base.Awake();

        UICamEnable(false);

        PreLoadBattleUI();

        // Both effect holders are created even in the tutorial, where PreLoad is skipped, so Clear
        // can always call Release on them.
        SpecialDirect = new SpecialBuffDirect();
        EnemySpecialDirect = new SpecialBuffDirect();
        // Shows exactly one of the two hand-side layouts; the player's special-buff effect is
        // parented to that layout, while the enemy one always sits under anchors[4].
        if (Singleton<OptionInfo>.I.LeftHandMode != 1)
        {
            LeftMode.SetActive(false);
            RightMode.SetActive(true);

            if (!Singleton<BattleTutorial>.I.TutorialStart)
            {
                SpecialDirect.PreLoad(RightMode.transform, SpecialBuffName);
                EnemySpecialDirect.PreLoad(anchors[4], EnemySpecialBuffName);
            }

        }
        else
        {
            LeftMode.SetActive(true);
            RightMode.SetActive(false);

            if (!Singleton<BattleTutorial>.I.TutorialStart)
            {
                SpecialDirect.PreLoad(LeftMode.transform, SpecialBuffName);
                EnemySpecialDirect.PreLoad(anchors[4], EnemySpecialBuffName);
            }
        }
    }

    /// <summary>
    /// Clears tracked widgets before stopping coroutines, so an AsyncInitialize still running is
    /// also halted.
    /// </summary>
    protected override void OnDestroy()
    {
        IsOpen = false;

        Clear();

        StopAllCoroutines();
    }

    /// <summary>
    /// Eagerly creates the widgets the lazy getters would otherwise build, choosing hand-side
    /// prefabs and anchors, so the first use during combat does not instantiate them.
    /// </summary>
    private void PreLoadBattleUI()
    {
        mReadyFight = GameObjectAllocator.ResAllocate(BATTLE_UI_PREFABS_PATH + E_HUD.WaitPlayerNotice.ToString(), this.anchors[0]).GetComponent<UIReadyFight>();
        if (Singleton<OptionInfo>.I.LeftHandMode != 1)
        {
            mInGameMissionUI = CreateUIWithComponent<UIInGameMission>(E_HUD.MissionBar2, this.HUD);
            mSkillCancleUI = CreateUIWithComponent<UISkillCancle>(E_HUD.Battle_SkillCancel, this.anchors[2]);
        }
        else
        {
            mInGameMissionUI = CreateUIWithComponent<UIInGameMission>(E_HUD.MissionBar2_Left, this.HUD);
            mSkillCancleUI = CreateUIWithComponent<UISkillCancle>(E_HUD.Battle_SkillCancel, this.anchors[8]);
        }

        mTargetDir = CreateUIWithComponent<UITargetDir>(E_HUD.Battle_TargetDir, this.HUD);
        mWeakNavigation = CreateUIWithComponent<UITargetDir>(E_HUD.Battle_TargetDir_Weak, this.HUD);
        mSkillCancleNavigation = CreateUIWithComponent<UITargetDir>(E_HUD.Battle_TargetDir_SkillCancle, this.HUD);
        mSmartPingNavigation = CreateUIWithComponent<UITargetDir>(E_HUD.Battle_TargetDir_SmartPing, this.HUD);

        // The skill-cancel panel starts hidden; SkillCancle_On shows it when needed.
        mSkillCancleUI.SetActive(false);

        // Registers the active skill slot so ShowHUD toggles it with the rest of the HUD.
        AddBattleUIList(SkillSlot.gameObject);

        if(Cache.Room.MyMatchType == MatchType.PvERaidBoss)
        {
            InitSmartPingTransform();
        }
    }

    public override void OnBack()
    {

    }

    private void OnGameFinish()
    {
        BattleSceneManager.Manager.GotoLobby(false);
    }

    /// <summary>
    /// Returns 0 when no skill slot is assigned for the current hand side.
    /// </summary>
    public int GetActiveSkillIndex()
    {
        if (SkillSlot == null)
        {
            return 0;
        }
        return SkillSlot.GetActiveSkillIndex();
    }
    
    public void TutorialHelpButtonClick()
    {
        if (OnTutorialHelpButton != null)
        {
            OnTutorialHelpButton();
        }
    }


    public delegate void TutorialHelpButtonDelegate();
    public TutorialHelpButtonDelegate OnTutorialHelpButton;

    /// <summary>
    /// Refreshes the player's skill list and bar, registers the player in the damage meter and
    /// selects the aim widget by weapon type.
    /// </summary>
    public void PlayerUpdate(c_BattlePlayer battlePlayer)
    {
        SkillSlot.UpdateSkillList(battlePlayer.SkillList);
        PlayerInfo.UpdateData(battlePlayer);

        // DamageMeter.Add throws if this id is already registered, so each player id must reach
        // AddPlayerDamage only once.
        AddPlayerDamage(battlePlayer.playerId);

        // Short, composite and long bows use the bow aim; any other weapon category falls to the
        // crossbow aim.
        if (battlePlayer.Weapon.weaponCategory == ItemSubCategory.ShortBow || battlePlayer.Weapon.weaponCategory == ItemSubCategory.CompositeBow || battlePlayer.Weapon.weaponCategory == ItemSubCategory.LongBow)
        {
            AimZoom = BowAim;
            CrossBowAim.gameObject.SetActive(false);
            BowAim.gameObject.SetActive(true);
        }
        else
        {
            AimZoom = CrossBowAim;
            CrossBowAim.gameObject.SetActive(true);
            BowAim.gameObject.SetActive(false);
        }
    }

    public override void Initialize()
    {
        UIManager.BaseScene.UIRoot = this.gameObject.GetComponent<UIRoot>();
    }

    /// <summary>
    /// Joins the names of the aggro targets with newlines, e.g. ids [1, 2, 3] where only 2 is
    /// missing from the room yield "A\n\nC"; the text is only shown in raid boss matches.
    /// </summary>
    public void OnSetAggroUser(List<long> listTargetUserId)
    {
        StringBuilder sb = new StringBuilder();
        int idx = 0;
        foreach (long tid in listTargetUserId)
        {
            idx++;
            // FirstOrDefault returns null for an id missing from the room list, and that id then
            // adds no name.
            c_BattlePlayer player = Cache.Room.BattlePlayerList.FirstOrDefault(x => x.playerId == tid);
            if (player != null) sb.Append(player.playerName);
            if (listTargetUserId.Count > idx)
            {
                sb.Append('\n');
            }
        }

        if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
        {
            EnemyMonsterInfo.SetAggroUserName(sb.ToString());
        }
    }

    /// <summary>
    /// PvP and Survival use one enemy player bar created on the first insert; other modes use the
    /// monster bar. Later inserts only refresh the existing bar.
    /// </summary>
    public void OnEnemyIsInserted(TheBasePlayer enemy)
    {
        if (Cache.Status.CurrentBattleMode == BattleMode.PvP || Cache.Status.CurrentBattleMode == BattleMode.Survival)
        {
            if (EnemyPlayerInfo == null)
            {
                if (SurvivalUtil.bInnerBattle) 
                {
                    EnemyPlayerInfo = CreateUIWithComponent<UIEnemyPlayerHPBar>(E_HUD.Survival_BattlePlayerInfo_Left, this.anchors[4]);
                }
                else
                {
                    EnemyPlayerInfo = CreateUIWithComponent<UIEnemyPlayerHPBar>(E_HUD.Battle_PVPInfo2, this.anchors[4]);
                }
                EnemyPlayerInfo.Init();
            }

            EnemyPlayerInfo.UpdateData(enemy.BattlePlayer);
            // Needs partsBreakGroup from AsyncInitialize; the part status stays hidden here until
            // SetFightMode shows it.
            partsBreakGroup.ShowBrokenPartStatus(false);

            // Random.Range with int bounds excludes the upper bound, so whoStart is 0 or 1 and
            // each arrow start order is equally likely.
            int whoStart = Random.Range(0, 2);
            if (whoStart == 0)
            {
                useRandomGraphStart = true;
            }
            else
            {
                useRandomGraphStart = false;
            }
        }
        else
        {
            if (EnemyMonsterInfo == null)
            {
                EnemyMonsterInfo = CreateUIWithComponent<UIMonsterHPBar>(E_HUD.Battle_PVEInfo2, this.anchors[4]);
                EnemyMonsterInfo.Init();
            }
            EnemyMonsterInfo.UpdateData(enemy.BattlePlayer);
        }
    }

    public void EnemyListSetting()
    {
        enemyList = Singleton<PlayerManager>.Instance.GetEnemyList();
    }
    public void SummonListSetting()
    {
        summonList = Singleton<PlayerManager>.Instance.GetSumonList();
    }
    /// <summary>
    /// Creates the ally container once under anchors[6], or anchors[7] in left-hand mode, then adds
    /// the ally and registers it in the damage meter.
    /// </summary>
    public void OnAllyIsInserted(TheBasePlayer ally)
    {
        if (AllyPlayerContainer == null)
        {
            if (Singleton<OptionInfo>.I.LeftHandMode != 1)
            {
                AllyPlayerContainer = CreateUIWithComponent<UIAllyPlayerHPBarContainer>(E_HUD.Battle_BossRaidPlayerBG, this.anchors[6]);
                AllyPlayerContainer.Init();
            }
            else
            {
                AllyPlayerContainer = CreateUIWithComponent<UIAllyPlayerHPBarContainer>(E_HUD.Battle_BossRaidPlayerBG, this.anchors[7]);
                AllyPlayerContainer.Init();
            }
        }

        AllyPlayerContainer.AddPlayer(ally.PLAYERID, ally.BattlePlayer);
        AddPlayerDamage(ally.PLAYERID);
    }

    /// <summary>
    /// Does nothing during the tutorial. Otherwise sets every tracked widget's visibility, then
    /// hides the mission bar unless it is in use, regardless of bVisible.
    /// </summary>
    public virtual void ShowHUD(bool bVisible)
    {
        if (Singleton<BattleTutorial>.Instance.TutorialStart)
        {
            return;
        }

        for (int i = 0; i < BattleUIList.Count; i++)
        {
            NGUITools.SetActive(BattleUIList[i], bVisible);
        }

        //이벤트 중에는 숨기지 않음.
        if (!InGameMissionUI.beUsed) NGUITools.SetActive(InGameMissionUI.gameObject, false);
    }

    /// <summary>
    /// Forwards the total time to the timer if one is assigned in the scene.
    /// </summary>
    public void UpdateBattleTimerData(float totalTime)
    {
        if (this.BattleTimer != null)
        {
            this.BattleTimer.UpdateTimerData(totalTime);
        }
    }

    public void SetDestroyReadyfightForUserLeave()
    {
        if (mReadyFight != null)
        {
            Destroy(mReadyFight.gameObject);
            mReadyFight = null;
        }
    }

    /// <summary>
    /// With a pending countdown, the two actions are handed to SetFightState as ready and fight
    /// steps; without one, both run immediately in order. In both paths the part-break group is
    /// shown and added to the HUD list for CType and DType rooms, and BattleUIManager activates the
    /// battle UI.
    /// </summary>
    public void SetFightMode(System.Action onReady, System.Action onFight, bool isSingleBattle)
    {
        if (mReadyFight != null)
        {
            mReadyFight.SetFightState(() =>
            {
                ShowHUD(false);
                GamePause.Instance.DisablePauseButton();
                onReady();
                GameManager.Instance.IsPulling = false;
            },
            () =>
            {
                // The pause button stays disabled for PvP, Survival and raid boss matches and is
                // shown for other modes once the fight begins.
                if (Cache.Status.CurrentBattleMode == BattleMode.PvP || Cache.Status.CurrentBattleMode == BattleMode.Survival || Cache.Room.MyMatchType == MatchType.PvERaidBoss)
                {
                    GamePause.Instance.DisablePauseButton();
                }
                else
                {
                    GamePause.Instance.ShowPauseButton();
                }
                Destroy(mReadyFight.gameObject);
                mReadyFight = null;

                if (Cache.Room.BattleMode == BattleMode.CType || Cache.Room.BattleMode == BattleMode.DType)
                {
                    partsBreakGroup.ShowBrokenPartStatus(true);
                    AddBattleUIList(partsBreakGroup.gameObject);
                }

                onFight();

                Singleton<BattleUIManager>.I.ActiveBattleUI(true);
            }, isSingleBattle);
        }
        else
        {
            // Here IsPulling is reset after onFight, whereas the countdown path resets it in the
            // ready step before the fight step.
            onReady();
            onFight();
            GameManager.Instance.IsPulling = false;

            if (Cache.Room.BattleMode == BattleMode.CType || Cache.Room.BattleMode == BattleMode.DType)
            {
                partsBreakGroup.ShowBrokenPartStatus(true);
                AddBattleUIList(partsBreakGroup.gameObject);
            }

            Singleton<BattleUIManager>.I.ActiveBattleUI(true);
        }
    }

    /// <summary>
    /// Null objects are ignored, so a missing prefab cannot put a null entry into the list.
    /// </summary>
    private void AddBattleUIList(GameObject battleUI)
    {
        if (battleUI != null)
        {
            BattleUIList.Add(battleUI);
        }
    }

    /// <summary>
    /// Instantiates the prefab for eType under parentT and returns its T component; by default the
    /// object is also registered for ShowHUD and Clear. Pass addBattleUIList false for widgets
    /// whose visibility is managed elsewhere.
    /// </summary>
    private T CreateUIWithComponent<T>(E_HUD eType, Transform parentT, bool addBattleUIList = true) where T : Component
    {
        GameObject uiObject = GameObjectAllocator.ResAllocate(BATTLE_UI_PREFABS_PATH + eType.ToString(), parentT);

        if (addBattleUIList)
        {
            AddBattleUIList(uiObject);
        }

        return uiObject.GetComponent<T>();
    }

    #region SkillCancle
    /// <summary>
    /// If the representative player has no health left, the panel is hidden instead of shown.
    /// </summary>
    public void SkillCancle_On(int cancleCount, float skillTime)
    {
        TheHumanHud player = Singleton<PlayerManager>.Instance.RepPlayer;
        if (player.NowHP <= 0)
        {
            SkillCancle_Off();
            return;
        }
        if (SkillCancleUI != null)
        {
            SkillCancleUI.On(cancleCount, skillTime);
        }
    }

    public void SkillCancle_Off()
    {
        if (SkillCancleUI != null)
        {
            SkillCancleUI.OFf();
        }
    }

    /// <summary>
    /// Looks up the named player by id; an unknown id updates the count with an empty name. A dead
    /// representative player hides the panel as in SkillCancle_On.
    /// </summary>
    public void SkillCancle_Update(int cancleCount, long playerId)
    {
        TheHumanHud player = Singleton<PlayerManager>.Instance.RepPlayer;
        if (player.NowHP <= 0)
        {
            SkillCancle_Off();
            return;
        }

        if (SkillCancleUI != null)
        {
            string playerName = string.Empty;
            c_BattlePlayer battlePlayer = Cache.Room.BattlePlayerList.Find(x => x.playerId == playerId);
            if (battlePlayer != null) playerName = battlePlayer.playerName;
            SkillCancleUI.UpdateSkillCancleInfo(cancleCount, playerName);
        }
    }
    #endregion

    /// <summary>
    /// Routes a buff result by target: the player's bar, the enemy bar for the current scene, or
    /// the ally container. Any other id throws.
    /// </summary>
    public void UpdateBuffState(long targetId, c_BattleFiredBuff firedBuff, long _sourceID = 0)
    {
        UIBaseDamageDisplay.DamageType damageType = UIBaseDamageDisplay.DamageType.NORMAL;
        if (firedBuff.healthDamage < 0) //Heal
        {
            damageType = UIBaseDamageDisplay.DamageType.HEAL;
        }
        else if (firedBuff.healthDamage > 0 && firedBuff.status == SkillStatus.Doing) //Dot
        {
            damageType = UIBaseDamageDisplay.DamageType.DOT;
        }

        if (Cache.Room.IsMe(targetId))
        {
            PlayerInfo.UpdateBuffData(firedBuff);
        }
        else if (Cache.Room.IsEnemy(targetId))
        {
            UIHPBar _HPBar = null;
            SceneType curScene = GameManager.Instance.GetCurrentScene();
            if (curScene == SceneType.Pvp || curScene == SceneType.Survival)
            {
                _HPBar = EnemyPlayerInfo;
            }
            else
            {
                _HPBar = EnemyMonsterInfo;
                // As in OnEnemyHitted, the monster bar is only activated once it exists.
                if (EnemyMonsterInfo != null)
                    EnemyMonsterInfo.ActiveHP(targetId);
            }

            if (_HPBar != null)
                _HPBar.UpdateBuffData(firedBuff);

            // In raid boss matches, shield plus health damage from the buff is credited to its
            // source, so heals with negative healthDamage lower that total.
            if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
                AddDamageMeter(_sourceID, firedBuff.shieldDamage + firedBuff.healthDamage);
        }
        else if (Cache.Room.IsAlly(targetId))
        {
            if (AllyPlayerContainer != null)
            {
                AllyPlayerContainer.UpdateBuffState(targetId, firedBuff);
            }
        }
        else
        {
            throw new Hwal2ClientException(YYY.With("Invalid TargetId:{0}", targetId));
        }
    }

    /// <summary>
    /// Meant to run every frame: each weak, skill-cancel and smart-ping arrow shown only while its
    /// target is outside the camera viewport, and the main target arrow steered by the summon-clone
    /// state.
    /// </summary>
    public void Refresh(float deltaTime)
    {
        UnityEngine.Camera camera = MainCamera.Instance.camera;
        // Returns early without a main camera, so no arrow changes that frame.
        if (camera == null)
            return;

        if (WeakNavigation != null && WeakNavigation.gameObject.activeSelf)
        {
            WeakNavigation.NavigationArrowEnable(!WeakNavigation.CalcTargetInViewPort(camera));
        }

        if (SkillCancleNavigation != null && SkillCancleNavigation.gameObject.activeSelf)
        {
            SkillCancleNavigation.NavigationArrowEnable(!SkillCancleNavigation.CalcTargetInViewPort(camera));
        }

        if (SmartPingNavigation != null && SmartPingNavigation.gameObject.activeSelf)
        {
            SmartPingNavigation.NavigationArrowEnable(!SmartPingNavigation.CalcTargetInViewPort(camera));
        }

        if (TargetDir != null)
        {
            if (MainStorage.ClientBattleController.CurSummonCloneState == ClientBattleController.SummonCloneState.Start)
            {
                if (enemyList.Count > 0 && summonList.Count > 0)
                {
                    // When both the first enemy and first summon are rendered, the arrow is hidden
                    // and the method returns.
                    if (enemyList[0].Creature.IsRender() && summonList[0].Creature.IsRender())
                    {
                        TargetDir.NavigationArrowEnable(false);
                        return;
                    }
                    else
                    {
                        // The phase advances 10 radians per second, so sin flips sign about every
                        // 0.314 s and the arrow alternates between the first enemy and the first
                        // summon; adding PI inverts which comes first.
                        interpT += deltaTime * 10f;
                        float result = 0;

                        if (useRandomGraphStart)
                            result = Mathf.Sin(interpT);
                        else
                            result = Mathf.Sin(interpT + Mathf.PI);

                        TheCreature target = null;
                        if (result > 0)
                        {
                            target = enemyList[0].Creature;
                        }
                        else
                        {
                            target = summonList[0].Creature;
                        }

                        TargetDir.targetCreature = target;
                        TargetDir.NavigationArrowEnable(true);
                    }
                }
            }
            else
            {
                // Outside the clone state the arrow follows the first enemy; the loop then hides
                // it as soon as any enemy is rendered.
                if (enemyList.Count > 0)
                {
                    TargetDir.targetCreature = enemyList[0].Creature;
                    TargetDir.NavigationArrowEnable(true);
                }

                bool isTrackingTarget = false;

                for (int i = 0; i < enemyList.Count; i++)
                {
                    isTrackingTarget = false;
                    if (enemyList[i].Creature.IsRender())
                    {
                        TargetDir.NavigationArrowEnable(false);
                        isTrackingTarget = true;
                        // In the tutorial the NavigationArrowOn callback mirrors the arrow: false
                        // once a rendered enemy is found, true for each unrendered enemy checked
                        // before it.
                        if (Singleton<BattleTutorial>.I.TutorialStart && Singleton<BattleTutorial>.I.NavigationArrowOn != null)
                            Singleton<BattleTutorial>.I.NavigationArrowOn(false);
                        break;
                    }
                    else
                    {
                        if (!isTrackingTarget && Singleton<BattleTutorial>.I.TutorialStart && Singleton<BattleTutorial>.I.NavigationArrowOn != null)
                        {
                            Singleton<BattleTutorial>.I.NavigationArrowOn(true);
                        }
                    }
                }
            }
        }
    }

    #region 누군가 적을 공격했을때
    /// <summary>
    /// Animates the enemy bar for a skill hit, forwards it to the ally container, handles shield
    /// break and updates the broken part count; a null skill is ignored.
    /// </summary>
    public void OnEnemyHitted(long id, c_BattleFiredSkill firedSkill)
    {
        if (firedSkill == null)
        {
            return;
        }

        UIHPBar _HPBar = null;
        SceneType curScene = GameManager.Instance.GetCurrentScene();
        if (curScene == SceneType.Pvp || curScene == SceneType.Survival)
        {
            _HPBar = EnemyPlayerInfo;
        }
        else
        {
            _HPBar = EnemyMonsterInfo;
            if (EnemyMonsterInfo != null)
                EnemyMonsterInfo.ActiveHP(id);
        }

        if (_HPBar != null)
        {
            if (curScene == SceneType.Pvp || curScene == SceneType.Survival)
            {
                // When the cached enemy status equals the packet's target values, the bar animates
                // from the packet with the negated damages; otherwise it animates from the cached
                // status, e.g. cached health 500 and target 420 gives a delta of 80.
                if(Cache.Room.Enemy.Status.health == firedSkill.targetHealth && Cache.Room.Enemy.Status.shield == firedSkill.targetShield)
                {
                    _HPBar.AsyncHP(firedSkill.targetHealth, -firedSkill.healthDamage, firedSkill.targetShield, -firedSkill.shieldDamage);
                }
                else
                {
                    _HPBar.AsyncHP(Cache.Room.Enemy.Status.health, Cache.Room.Enemy.Status.health - firedSkill.targetHealth, 
                                    Cache.Room.Enemy.Status.shield, Cache.Room.Enemy.Status.shield - firedSkill.targetShield);
                }
                
            }
            else
            {
                // The monster bar only updates when the packet's health is not above what the
                // gauge shows, so a late packet reporting more health does not raise the bar.
                if (EnemyMonsterInfo.hpGauge.activeHP >= firedSkill.targetHealth)
                {
                    _HPBar.AsyncHP(firedSkill.targetHealth, -firedSkill.healthDamage, firedSkill.targetShield, -firedSkill.shieldDamage);
                }
            }
        }

        //몬스터의 데미지 처리(파티원전용 데미지 표시)
        if (AllyPlayerContainer != null)
        {
            AllyPlayerContainer.OnEnemyHitted(firedSkill.sourceId, firedSkill);
        }

        if (firedSkill.isShieldBreak)
        {
            OnEnemyBreakShield(id);
        }

        // Counts this target's parts whose status is Broken in the room list; partsBreakGroup must
        // already exist from AsyncInitialize.
        List<c_BattlePlayerParts> brokenPartsArray = Cache.Room.BattleBreakablePartsList.FindAll(x => x.playerId == id && x.curPartsStatus == BreakablePartsStatus.Broken);
        partsBreakGroup.UpdateBrokenPartsCount(brokenPartsArray.Count);
    }
    #endregion

    #region PvE ==========================================================================================


    /// <summary>
    /// Dispatches a skill hit by target id to the player, enemy or ally handler; an id in none of
    /// those throws.
    /// </summary>
    public void OnHit(c_BattleFiredSkill firedSkill, long playerId)
    {
        long targetId = playerId;
        if (Cache.Room.IsMe(targetId))
        {
            OnPlayerHitted(firedSkill);
        }
        else if (Cache.Room.IsEnemy(targetId))
        {
            OnEnemyHitted(targetId, firedSkill);
            // Raid boss damage credits shield plus health damage to the skill's source id, only if
            // that id is in the damage meter.
            if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
                AddDamageMeter(firedSkill.sourceId, firedSkill.shieldDamage + firedSkill.healthDamage);
        }
        else if (Cache.Room.IsAlly(targetId))
        {
            OnAllyHitted(targetId, firedSkill);
        }
        else
        {
            throw new Hwal2ClientException(YYY.With("Invalid TargetId:{0}", targetId));
        }
    }

    #region 스페셜 옵션 처리
    /// <summary>
    /// Routing here uses the source id rather than a target; the player and enemy special-buff
    /// effects are played only when the option enters its Start state.
    /// </summary>
    public void OnSpecialOption(c_BattleFiredSpecialOption pption, SpOptState optionState, long sourceID, int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
    {
        if(Cache.Room.IsMe(sourceID))
        {
            OnPlayerSpecialOption(pption, optionState, targetHelath, healthDamage, targetShield, shieldDamage, shieldBreak);

            if (optionState == SpOptState.Start)
            {
                SpecialDirect.ShowingSpecialBuff(pption);
            }
        }
        else if(Cache.Room.IsEnemy(sourceID))
        {
            OnEnemySpecialOption(pption, optionState, sourceID, targetHelath, healthDamage, targetShield, shieldDamage, shieldBreak);
            if (optionState == SpOptState.Start)
            {
                EnemySpecialDirect.ShowingSpecialBuff(pption);
            }
        }
        else if(Cache.Room.IsAlly(sourceID))
        {
            OnAllySpecialOption(pption, optionState, sourceID, targetHelath, healthDamage, targetShield, shieldDamage, shieldBreak);
        }
        else
        {
            throw new Hwal2ClientException(YYY.With("Invalid OnSpecialOption:{0}", sourceID));
        }
    }
    #endregion
    #endregion PvE ========================================================================================

    /// <summary>
    /// Adds the player with zero damage, then refreshes rankings on whichever of the ally container
    /// and player bar exist.
    /// </summary>
    public void AddPlayerDamage(long _sourceID)
    {
        DamageMeter.Add(_sourceID, 0);
        long myDamage = GetTotalDamage();
        if (AllyPlayerContainer != null)
            AllyPlayerContainer.UpdateRanking(myDamage);

        if (PlayerInfo != null)
            PlayerInfo.UpdateRanking(myDamage);
    }

    /// <summary>
    /// Unknown ids are ignored, but rankings are still refreshed; both the ally container and the
    /// player bar are dereferenced without checks, so both must exist.
    /// </summary>
    public void AddDamageMeter(long _sourceID, int _damage)
    {
        if (DamageMeter.ContainsKey(_sourceID))
        {
            DamageMeter[_sourceID] += _damage;
        }

        long myDamage = GetTotalDamage();
        AllyPlayerContainer.UpdateRanking(myDamage);
        PlayerInfo.UpdateRanking(myDamage);
    }

    /// <summary>
    /// Returns the largest single entry, not a sum: {A:50, B:120} gives 120. An empty meter returns
    /// 0.
    /// </summary>
    public long GetTotalDamage()
    {
        long totalDamage = 0;

        foreach (var item in DamageMeter.Values)
        {
            if (totalDamage < item)
                totalDamage = item;
        }

        return totalDamage;
    }

    /// <summary>
    /// The dictionary indexer throws for an id that was never registered.
    /// </summary>
    public long GetDamageMeter(long _iD)
    {
        return DamageMeter[_iD];
    }

    /// <summary>
    /// Returns the zero-based position after sorting by damage descending, e.g. {A:50, B:120, C:80}
    /// ranks C at 1; an unregistered id returns -1. Ties keep no guaranteed order.
    /// </summary>
    public int GetDamageRank(long _iD)
    {
        List<KeyValuePair<long, long>> myList = DamageMeter.ToList();

        myList.Sort(new DamageCompare());

        for (int i = 0; i < myList.Count; i++)
        {
            if (myList[i].Key == _iD)
            {
                return i;
            }
        }
        return -1;
    }


    /// <summary>
    /// Compares y to x so List.Sort puts higher damage first.
    /// </summary>
    public class DamageCompare : IComparer<KeyValuePair<long, long>>
    {
        public int Compare(KeyValuePair<long, long> x, KeyValuePair<long, long> y)
        {
            return y.Value.CompareTo(x.Value);
        }
    }

    /// <summary>
    /// Uses the same matched-versus-cached choice as the enemy path in OnEnemyHitted, then passes
    /// the hit to the skill slot.
    /// </summary>
    public void OnPlayerHitted(c_BattleFiredSkill firedSkill)
    {
        if (firedSkill == null)
        {
            return;
        }

        if (PlayerInfo != null)
        {
            c_BattlePlayer me = Cache.Room.Me;
            if(me.Status.health == firedSkill.targetHealth && me.Status.shield == firedSkill.targetShield)
            {
                PlayerInfo.AsyncHP(firedSkill.targetHealth, -firedSkill.healthDamage, firedSkill.targetShield, -firedSkill.shieldDamage);
            }
            else
            {
                PlayerInfo.AsyncHP(Cache.Room.Me.Status.health, Cache.Room.Me.Status.health - firedSkill.targetHealth,
                                    Cache.Room.Me.Status.shield, Cache.Room.Me.Status.shield - firedSkill.targetShield);
            }

            SkillSlot.SetItemSlotOn(firedSkill);
        }

        if (firedSkill.isShieldBreak)
        {
            PlayerInfo.BreakShield();
        }
    }

    /// <summary>
    /// Applies the values the event supplies directly, without comparing against cached status,
    /// then updates the item slot and option display.
    /// </summary>
    public void OnPlayerSpecialOption(c_BattleFiredSpecialOption pption, SpOptState optionState, int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
    {
        if (PlayerInfo != null)
        {
            PlayerInfo.AsyncHP(targetHelath, -healthDamage, targetShield, -shieldDamage);
            SkillSlot.SetItemSlotOn(targetHelath, targetShield);
            PlayerInfo.UpdateSpecialOptionData(pption, optionState);
        }

        if (shieldBreak)
        {
            PlayerInfo.BreakShield();
        }
    }

    /// <summary>
    /// The enemy bar is chosen by scene type; in other scenes the monster bar only takes health at
    /// or below the gauge's current value, as in OnEnemyHitted.
    /// </summary>
    public void OnEnemySpecialOption(c_BattleFiredSpecialOption pption, SpOptState optionState, long id, int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
    {
        UIHPBar _HPBar = null;
        SceneType curScene = GameManager.Instance.GetCurrentScene();
        if (curScene == SceneType.Pvp || curScene == SceneType.Survival)
        {
            _HPBar = EnemyPlayerInfo;
        }
        else
        {
            _HPBar = EnemyMonsterInfo;
            if (EnemyMonsterInfo != null)
                EnemyMonsterInfo.ActiveHP(id);
        }

        if (_HPBar != null)
        {
            _HPBar.UpdateSpecialOptionData(pption, optionState);

            if (curScene == SceneType.Pvp || curScene == SceneType.Survival)
            {
                _HPBar.AsyncHP(targetHelath, -healthDamage, targetShield, -shieldDamage);
            }
            else
            {
                if (EnemyMonsterInfo.hpGauge.activeHP >= targetHelath)
                {
                    _HPBar.AsyncHP(targetHelath, -healthDamage, targetShield, -shieldDamage);
                }
            }
        }

        if (shieldBreak)
        {
            OnEnemyBreakShield(id);
        }

        // Recounts broken parts after the option, as OnEnemyHitted does after a hit.
        List<c_BattlePlayerParts> brokenPartsArray = Cache.Room.BattleBreakablePartsList.FindAll(x => x.playerId == id && x.curPartsStatus == BreakablePartsStatus.Broken);
        partsBreakGroup.UpdateBrokenPartsCount(brokenPartsArray.Count);
    }

    public void OnAllySpecialOption(c_BattleFiredSpecialOption pption, SpOptState optionState, long id, int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
    {
        if (AllyPlayerContainer != null)
        {
            AllyPlayerContainer.OnSpecialOption(id, targetHelath, healthDamage, targetShield, shieldDamage, shieldBreak, pption,optionState);
        }
    }


    public void OnAllyHitted(long id, c_BattleFiredSkill firedSkill)
    {
        if (AllyPlayerContainer != null)
        {
            AllyPlayerContainer.OnHitted(id, firedSkill);
        }
    }

    /// <summary>
    /// Breaks the shield on the enemy player bar in PvP and Survival scenes, otherwise on the
    /// monster bar; nothing happens if that bar has not been created.
    /// </summary>
    public void OnEnemyBreakShield(long IID)
    {
        UIHPBar _HPBar = null;
        SceneType curScene = GameManager.Instance.GetCurrentScene();
        if (curScene == SceneType.Pvp || curScene == SceneType.Survival)
        {
            _HPBar = EnemyPlayerInfo;
        }
        else
        {
            _HPBar = EnemyMonsterInfo;
        }

        if (_HPBar == null)
        {
            return;
        }

        _HPBar.BreakShield();
    }

    /**
     * Weak 포인트 네비게이션 표시.
     **/
    public void SetWeakTransform(Transform tr)
    {
        // A null transform hides the weak-point arrow; otherwise it is shown and aimed, and
        // Refresh then toggles it by viewport.
        if (WeakNavigation == null)
        {
            return;
        }
        else if (tr == null)
        {
            WeakNavigation.gameObject.SetActive(false);
        }
        else
        {
            WeakNavigation.gameObject.SetActive(true);
            WeakNavigation.SetTargetTransform(tr);
        }
    }

    public void SetSkillCancleTransform(Transform tr)
    {
        if (SkillCancleNavigation == null)
        {
            return;
        }
        else if (tr == null)
        {
            SkillCancleNavigation.gameObject.SetActive(false);
        }
        else
        {
            SkillCancleNavigation.gameObject.SetActive(true);
            SkillCancleNavigation.SetTargetTransform(tr);
        }
    }

    /// <summary>
    /// Creates the ping pool as a child of this UI only once, named so it can be found in the
    /// hierarchy.
    /// </summary>
    private void InitSmartPingTransform()
    {
        if (mSmartPingPool == null)
        {
            GameObject poolObject = NGUITools.AddChild(this.gameObject);
            poolObject.name = "SmartPingPool";
            mSmartPingPool = NGUITools.AddMissingComponent<SmartPingPool>(poolObject);
            mSmartPingPool.InitObject();
        }
    }

    /// <summary>
    /// Like SetWeakTransform, but a valid target also starts a ping at it.
    /// </summary>
    public void SetSmartPingTransform(Transform tr)
    {
        if (SmartPingNavigation == null)
        {
            return;
        }
        else
        {
            if(tr == null)
            {
                SmartPingNavigation.gameObject.SetActive(false);
            }
            else
            {
                SmartPingNavigation.gameObject.SetActive(true);
                SmartPingNavigation.SetTargetTransform(tr);

                PingStart(tr);
            }
        }
    }

    /// <summary>
    /// Does nothing for a null target or when no pool exists, which covers every match that is not
    /// a raid boss.
    /// </summary>
    public void PingStart(Transform tr)
    {
        if(tr == null)
        {
            return;
        }
        else
        {
            if (mSmartPingPool != null)
            {
                mSmartPingPool.Ping(tr);
            }
        }
    }

    /// <summary>
    /// After the base history handling, the top HUD title follows the new form's type when a top
    /// HUD is present.
    /// </summary>
    protected override void FormHistorySetting(BaseForm newForm, bool bHistory)
    {
        base.FormHistorySetting(newForm, bHistory);
        if (topHud != null)
            topHud.UpdateTitle(newForm.Type);
    }

    /// <summary>
    /// Coroutine that spreads widget creation over several frames, setting the loading bar to
    /// progress + 0.01 before each yield; IsOpen becomes true only after the last widget exists.
    /// </summary>
    public IEnumerator AsyncInitialize(float progress)
    {
        UIManager.BaseScene.UIRoot = this.gameObject.GetComponent<UIRoot>();
        LoadingViewerUtil.SetProgress(progress + 0.01f);
        yield return null;

        if (SurvivalUtil.bInnerBattle)
        {
            // Inner Survival battles use a separate player bar prefab; both go under anchors[5].
            PlayerInfo = CreateUIWithComponent<UIPlayerHPBar>(E_HUD.Survival_BattlePlayerInfo, this.anchors[5]);
        }
        else
        {
            PlayerInfo = CreateUIWithComponent<UIPlayerHPBar>(E_HUD.BattlePlayerInfo2, this.anchors[5]);
        }

        LoadingViewerUtil.SetProgress(progress + 0.01f);
        yield return null;

        BattleTrigger = CreateUIWithComponent<BattleClickTrigger>(E_HUD.BattleClickTrigger, this.HUD);

        LoadingViewerUtil.SetProgress(progress + 0.01f);
        yield return null;
        // Init runs a frame after the player bar is created, and the timer joins the tracked HUD
        // list here.
        PlayerInfo.Init();
        AddBattleUIList(this.BattleTimer.gameObject);

        // Always uses the left-hand part group prefab under anchors[7], and skips the HUD list so
        // it stays hidden until the fight starts.
        partsBreakGroup = CreateUIWithComponent<BattlePartBreakGroup>(E_HUD.BattlePartBreakGroup_Left, this.anchors[7], false);

        IsOpen = true;
        partsBreakGroup.ShowBrokenPartStatus(false);
        yield return null;

    }
}
