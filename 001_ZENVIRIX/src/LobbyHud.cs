/*
 * Drives the lobby's main HUD. Init stores the scene that the navigation handlers go through, so
 * it must run before any button is pressed. Many handlers start a coroutine from that scene to
 * open a form, while others open shop tabs or popups directly. Show slides the HUD in or out with
 * its tweeners and toggles the lobby menu. The platform achievement and leaderboard buttons pass
 * through a social-login check that can delay the view until a connect attempt.
 */
using ShopDataHelp;
using System;
using UnityEngine;

public class LobbyHud : MonoBehaviour
{
    private BaseFormScene baseScene;

    public UITweener[] tweeners;

    public GameObject ChantMessageObj;
    public UILabel chatMessageLabel;

    public GameObject lobbyMenu;

    #region New UI
    [SerializeField]
    private UILabel ServeyLabel;
    [SerializeField]
    private GameObject ServeyButton;
    [SerializeField]
    private GameObject GooglePlayButton;
    [SerializeField]
    private GameObject GameCenterButton;
    [SerializeField]
    private GameObject PlatformButtons;
    [SerializeField]
    private GameObject HotTimeBuffButton;
    [SerializeField]
    private LobbyQuestStateButton QuestStateButton;
    #endregion

    private bool isShow;

    private bool needBattleMenuCutSceneHide;

    public void Init(BaseFormScene scene)
    {
        baseScene = scene;
        chatMessageLabel.text = String.Empty;
        ChantMessageObj.SetActive(false);

        // The Google Play button shows the connect state at the time of Init; the Game Center
        // button is always hidden.
        OnShowGoogleButton();
    }

    public void Show(bool bShow)
    {
        // Repeated calls with the same value do nothing.
        if (isShow != bShow)
        {
            if (bShow)
            {
                SetServey();
                // Showing plays the tweeners in reverse and hiding plays them forward, so their
                // forward end is the hidden layout.
                for (int i = 0; i < tweeners.Length; i++)
                {
                    tweeners[i].PlayReverse();
                }
            }
            else
            {
                for (int i = 0; i < tweeners.Length; i++)
                {
                    tweeners[i].PlayForward();
                }
            }

            NGUITools.SetActive(lobbyMenu, bShow);

            isShow = bShow;
        }
    }

    /// <summary>
    /// Registers for language changes while enabled; OnDisable removes the same delegate, so the
    /// UIManager stops calling this HUD once it is disabled.
    /// </summary>
    private void OnEnable()
    {
        Singleton<UIManager>.I.AddLanguageChangeList(SetServey);
    }

    private void OnDisable()
    {
        Singleton<UIManager>.I.RemoveLanguageChangeList(SetServey);
    }

    private void SetServey()
    {
    }

    private void OnFinishBattleMenu()
    {
        if (needBattleMenuCutSceneHide)
        {
            needBattleMenuCutSceneHide = false;
        }
    }

    public void SettingArenaInfo()
    {
    }

    public void OnShowMyInfo()
    {
    }

    public void OnShowGoogleButton()
    {
        GooglePlayButton.SetActive(UnitySingletonPersistent<SocialManager>.I.GetMainPlatformState() == ConnectState.CONNECTED);
        GameCenterButton.SetActive(false);
    }

    public void OnShowBag()
    {
        // After the form is shown, the callback resets the inventory relocator; if the current
        // form is not an InventoryForm, the cast yields null and the resulting exception is
        // swallowed.
        StartCoroutine(baseScene.AsyncShowFormType(EFormType.SurvivalInventoryForm, delegate
        {
            try
            {
                InventoryForm inven = baseScene.currentForm as InventoryForm;
                inven.ResetRelocator();
            }
            catch
            {
            }
            return;
        }));
    }

    public void OnShowSkill()
    {
        StartCoroutine(baseScene.AsyncShowFormType(EFormType.SurvivalSkillForm, null));
    }

    public void OnEventPopup()
    {
        // The event popup opens only when the control tower does not block events.
        if (!Cache.ControlTower.BlockEvent())
        {
            EventModulePopup.CreateEventPopup();
        }
    }

    public void OnShowDaily()
    {
        StartCoroutine(baseScene.AsyncShowFormType(EFormType.ChallengeForm, null));
    }

    public void OnPointShop()
    {
    }

    public void OnShowStore()
    {
        ShopDataHelper.OpenShop(0);
    }

    public void OnShowEventStore()
    {
        // The event store opens only while a new shop event name is cached.
        if (!string.IsNullOrEmpty(Cache.Me.newShopEvent))
        {
            int shopType = ShopDataHelper.GetShopTabIndex(DirectType.Shortcut);
            ShopDataHelp.ShopDataHelper.OpenShop(shopType);
        }
    }

    public void OnShowAchievement()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.ChallengeForm, false));
    }

    public void OnShowRanking()
    {
        // Shows survival rankings while survival is open, and the regular ranking form otherwise.
        if (SurvivalUtil.SurvivalOpen())
        {
            StartCoroutine(baseScene.FadeShowForm(EFormType.SurvivalRankingForm, false));
        }
        else
        {
            StartCoroutine(baseScene.FadeShowForm(EFormType.RankingForm, false));
        }
    }

    public void OnShowSeasonReward()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.PVPSeasonRewardPopup, false));
    }

    public void OnShowFriend()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.FriendForm, false));
    }

    public void OnShowPost()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.PostForm, false));
    }

    public void OnShowChat()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.ChattingForm, false));
    }

    public void OnShowAttandance()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.AttendancePopup));
    }

    public void OnShowQuest()
    {
        // Does nothing while PacketHolder reports the attendance packet as sent.
        if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.ATTENDANCE_CBT))
        {
            return;
        }

        StartCoroutine(baseScene.FadeShowForm(EFormType.QuestPopup));
    }

    public void OnShowArenaInfo()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.ArenaInfoForm, false));
    }

    public void OnShowRivalRanking()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.RivalRankingViewPopup));
    }

    public void OnShowNationalRanking()
    {
        StartCoroutine(baseScene.FadeShowForm(EFormType.NationalRankingForm));
    }

    public void OnShowAttendance_Daily()
    {
        AttendanceUtil.ShowAttendancePopup(true);
    }

    public void OnShowServey()
    {
        baseScene.ShowPopUpType(EPopUpType.ServeyPopup);
    }

    public void OnShowPlatformButtons()
    {
        // Each press flips the platform button group between shown and hidden.
        PlatformButtons.SetActive(!PlatformButtons.activeSelf);
    }

    public void OnShowPlatformAchievement()
    {
        CheckPlatformLogin(ShowAchievment);
    }

    public void OnShowPlatformLeaderboard()
    {
        CheckPlatformLogin(ShowLeaderboard);
    }

    public void OnShowItemBook()
    {
        StartCoroutine(baseScene.AsyncShowFormType(EFormType.ItemBookForm));
    }

    public void OnShowHotTimeBuffPopup()
    {
        HotTimePopup.CreateHotTimePopup();
    }

    public void SetAcitveQuestButton(bool active)
    {
        // Activates or deactivates only on a change, but always refreshes the quest state.
        if (QuestStateButton.gameObject.activeSelf != active)
        {
            QuestStateButton.gameObject.SetActive(active);
        }

        QuestStateButton.UpdateQuest();
    }

    private void CheckPlatformLogin(Action showCallback)
    {
        // A null callback is ignored before any connect state is refreshed.
        if (showCallback == null)
        {
            return;
        }
        // Refreshes first, so the check below sees the latest state.
        UnitySingletonPersistent<SocialManager>.I.RefreshConnectState();

        if (UnitySingletonPersistent<SocialManager>.I.GetMainPlatformState() == ConnectState.CONNECTED)
        {
            showCallback();
        }
        else
        {
            // Only Google Play is used, so this branch always stores the callback as
            // SocialManager's SuccessLoginCallback and starts the connect coroutine.
            LoginCode socialType = LoginCode.End;
            socialType = LoginCode.GooglePlay;
            if (socialType != LoginCode.End)
            {
                UnitySingletonPersistent<SocialManager>.I.SuccessLoginCallback = showCallback;
                StartCoroutine(UnitySingletonPersistent<SocialManager>.I.ConnectSocial(socialType));
            }
        }
    }

    private void ShowAchievment()
    {
        Midavex.SDK.KGGoogleGamesAchievements.ShowAchievementView();
    }

    private void ShowLeaderboard()
    {
        // Time span 2: the all-time scores.
        Midavex.SDK.KGGoogleGamesLeaderboards.ShowLeaderboardView(SocialAchievementUtil.AOSReaderboardCode, 2);
    }

    public void OnNoticeBoard()
    {
        // The result is cast with as, so it is null unless this popup type produces a
        // WebViewPopup_Notice.
        var popup = baseScene.ShowResourcePopUp(EPopUpType.WebViewPopup_Notice) as WebViewPopup_Notice;
        popup.OpenNoticeBoard();
    }
}
