/*
 * Tracks the selected player's quest progress and steers the lobby UI through it: dialogue popups,
 * a reward request, form navigation and an on-screen indicator that points at the next button to
 * press. The progress is a QUEST_STATE stored in PlayerPrefs under a per-player key, so
 * InitializeQuestHelper must run before any state is read or written. CheckEndQuest is the
 * dispatcher: START plays the start dialogue and moves to LINK, LINK shows an indicator, NOTICE
 * and FINISH play the end dialogue and request the reward, and END only closes the quest popup.
 * Static flags and one-shot callbacks carry state between these calls. QuestLinkUIHelper chooses a
 * form from the quest code's name, and the Tutorial constants are GameObject names that the
 * indicator helpers look up or compare against.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Tutorial;

public static class QuestHelper
{
    #region Variables
    /// <summary>
    /// Format for the PlayerPrefs key, with {0} replaced by the selected player's id; for example,
    /// player id 42 gives "42QuestState".
    /// </summary>
    public const string CURRENT_QUEST_STATE = "{0}QuestState";
    /// <summary>
    /// CheckEndQuest returns at once while this is true.
    /// </summary>
    public static bool RequestRpc = false;
    /// <summary>
    /// Marks the lobby slider as open: HideLobbySlider only toggles it when this is set, and
    /// MakeFriendArrangedIndicator uses it to choose between the friend button and the slider
    /// button.
    /// </summary>
    public static bool EnableSlider = false;
    /// <summary>
    /// One-shot gate for ShowQuestIndicator, which clears it on every pass it gets past.
    /// LinkQuestCode and StartToEnterQuestPopup set it again, and so do the helpers that point at a
    /// first-step lobby button, so the next screen can show its own indicator.
    /// </summary>
    public static bool EnableIndicator = false;
    /// <summary>
    /// Set when the start dialogue finishes and cleared each time CheckEndQuest gets past its early
    /// return; ReadyQuestUI exposes it read-only.
    /// </summary>
    public static bool CheckIndicator = false;
    public static bool ReadyQuestUI { get { return CheckIndicator; } }
    /// <summary>
    /// Stays null until InitializeQuestHelper builds it from CURRENT_QUEST_STATE; every state read
    /// and write goes through this key.
    /// </summary>
    public static string QuestStateKey = null;
    /// <summary>
    /// True while a start or end quest dialogue is on screen; StartToEnterQuestPopup and
    /// ShowQuestCompletedPopup clear it.
    /// </summary>
    public static bool IsSpeaking { get; private set; }

    // 대화창이 열려있을 때 퀘스트가 완료되는 경우
    public static Tutorial_Popup_Dialogue SpeakDialogue { set { dialogue = value; } }

    /// <summary>
    /// Run once and then cleared by StartToEnterQuestPopup; GoToLobby and GoToPost set it to
    /// CheckEndQuest.
    /// </summary>
    public static Action QuestStartSpeakEndCallback = null;
    /// <summary>
    /// Run and then cleared by CloseQuestPopup, so each registered callback fires once.
    /// </summary>
    public static Action QuestPopupCloseCallback = null;
    /// <summary>
    /// Invoked by HideLobbySlider to toggle the lobby slider panel.
    /// </summary>
    public static Action LobbyTogglepanelCallback = null;
    public static Action<vv_Quest> CheckQuestCallback = null;

    /// <summary>
    /// The one indicator created here; ShowIndicator destroys the previous one before it stores a
    /// new one.
    /// </summary>
    private static Tutorial_Indicator indidator = null;
    /// <summary>
    /// The dialogue popup opened by ShowQuestSpeakDialog. While it is non-null, CheckEndQuest does
    /// nothing; HideQuestUI closes it and clears it.
    /// </summary>
    private static Tutorial_Popup_Dialogue dialogue = null;
    #endregion

    #region Public Methods

    /// <summary>
    /// Resets the indicator and speaking flags and builds QuestStateKey from the selected player's
    /// id, so stored progress is kept separately for each player.
    /// </summary>
    public static void InitializeQuestHelper()
    {
        EnableSlider = false;
        EnableIndicator = false;
        CheckIndicator = false;
        IsSpeaking = false;
        QuestStateKey = string.Format(CURRENT_QUEST_STATE, Cache.Me.SelectedPlayer.PlayerId);
    }

    /// <summary>
    /// 마지막 퀘스트 코드를 읽어옵니다.
    /// </summary>
    /// <returns></returns>
    public static QuestCode GetLastQuestCode()
    {
        // With no quest table or an empty one, EquipAnySkill is reported as the last quest.
        if (null == l_Quest.List || 0 == l_Quest.List.Count)
        {
            return QuestCode.EquipAnySkill;
        }

        // The table's final row is taken as the last quest; ShowQuestCompletedPopup compares
        // against it to choose between END and START.
        return (QuestCode)l_Quest.List[l_Quest.List.Count - 1].QuestCode;
    }

    /// <summary>
    /// The current quest is the last entry in the player's quest list, or null when that list is
    /// null or empty.
    /// </summary>
    public static vv_Quest GetCurrentQuest()
    {
        if ((null != Cache.Me.vQuestList) && 0 < Cache.Me.vQuestList.Count)
        {
            return Cache.Me.vQuestList[Cache.Me.vQuestList.Count - 1];
        }
        else
        {
            return null;
        }
    }

    public static QuestCode GetCurrentQuestCode()
    {
        var vQuest = GetCurrentQuest();
        if (null == vQuest)
        {
            // With no current quest, the last quest code stands in, so the indicator and link
            // routing still receive a code.
            return GetLastQuestCode();
        }
        else
        {
            return (QuestCode)vQuest.ActionCode;
        }
    }

    /// <summary>
    /// 현재 퀘스트 진행 상황 데이터
    /// </summary>
    /// <returns></returns>
    public static QUEST_STATE GetCurrentQuestState()
    {
        // With nothing stored, the state reads as END, so a player with no saved progress is
        // treated as having finished the current quest.
        return (QUEST_STATE)PlayerPrefs.GetInt(QuestStateKey, (int)QUEST_STATE.END);
    }

    public static void SetCurrentQuestState(QUEST_STATE state)
    {
        PlayerPrefs.SetInt(QuestStateKey, (int)state);
    }

    /// <summary>
    /// Acts only in NOTICE state; in any other state it runs noCallback (if given) and returns.
    /// Otherwise it stores FINISH before building the popup and removes the indicator.
    /// </summary>
    public static void ShowQuestSuccessPopup(System.Action okCallback, System.Action noCallback = null)
    {
        if (GetCurrentQuestState() != QUEST_STATE.NOTICE)
        {
            if (null != noCallback)
            {
                noCallback();
            }

            return;
        }

        SetCurrentQuestState(QUEST_STATE.FINISH);
        var questId = GetCurrentQuest().QuestId;
        var title = LocalSwitch.GetLocalUIString(631);
        var caption = LocalSwitch.GetLocalUIString(632);
        var quest = LocalSwitch.GetQuestMessage(questId);
        // The localized title template receives the quest id as argument 0 and the quest name as
        // argument 1.
        title = string.Format(title, questId, quest.QuestName);

        var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        popup.SetTitleLabel(LocalSwitch.GetLocalUIString(392));
        popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_QUEST, okCallback, noCallback);
        popup.SetLabeStyle(E_LABELSTYLE.LABEL_CAPTION, title, caption);
        HideIndicator();
    }

    

    /// <summary>
    /// Navigates for the current quest code with no callback, using the shared LinkHelper.
    /// </summary>
    public static void GotoQuestStartUI()
    {
        LinkHelper.LinkQuestCode(QuestHelper.GetCurrentQuestCode(), null);
    }



    /// <summary>
    /// In START state it plays the quest's start dialogue and then calls StartToEnterQuestPopup.
    /// The quest row is the l_Quest entry whose QuestCode equals the current quest's ActionCode.
    /// </summary>
    public static void ShowQuestStartSpeakDialog()
    {
        if (QUEST_STATE.START == QuestHelper.GetCurrentQuestState())
        {
            IsSpeaking = true;
            l_Quest curQuest = l_Quest.List.Find(x => x.QuestCode == QuestHelper.GetCurrentQuest().ActionCode);
            ShowQuestSpeakDialog(curQuest.StartDialogGroup, StartToEnterQuestPopup);
        }
        else
        {
            // Outside START, StartToEnterQuestPopup still runs at once, which rewrites the stored
            // state to LINK whatever it was before.
            StartToEnterQuestPopup();
        }
    }   

    /// <summary>
    /// Plays the quest's end dialogue and then ShowQuestCompletedPopup, but only when no other
    /// dialog is open; otherwise it does nothing.
    /// </summary>
    public static void ShowQuestEndSpeakDialog()
    {
        if (UIManager.BaseScene.isNoDialogOpen == true)
        {
            IsSpeaking = true;
            l_Quest curQuest = l_Quest.List.Find(x => x.QuestCode == QuestHelper.GetCurrentQuest().ActionCode);
            ShowQuestSpeakDialog(curQuest.EndDialogGroup, ShowQuestCompletedPopup);
        }
    }

    /// <summary>
    /// 대화창 연출
    /// </summary>
    public static void ShowQuestSpeakDialog(int dialogGroup, Action callback)
    {
        // Dialogue group 0 means there is no dialogue, so the callback runs at once. Any other
        // group collects every l_QuestDialog row with that group id and hands the callback to the
        // dialogue popup.
        if (0 == dialogGroup)
        {
            if (null != callback)
            {
                callback();
            }
        }
        else
        {
            List<l_QuestDialog> groups = l_QuestDialog.List.FindAll(x => x.DialogGroupId == dialogGroup);
            // The popup is kept in dialogue so that CheckEndQuest waits for it and HideQuestUI can
            // close it.
            dialogue = Tutorial_Popup_Dialogue.CreateTutorialPopupDialogue(groups, callback);
        }
    }

    /// <summary>
    /// 퀘스트 완료 요청 팝업
    /// : 엔(원)을 획득하였습니다.
    /// </summary>
    public static void ShowQuestCompletedPopup()
    {
        // Cleared before the form check, so even an early return ends the speaking state.
        IsSpeaking = false;

        // The reward flow continues only on LobbyMainForm2; on any other form the state is left
        // unchanged.
        if (UIManager.BaseScene.currentForm == null || UIManager.BaseScene.currentForm.Type != EFormType.LobbyMainForm2)
        {
            return;
        }

        var curQuest = QuestHelper.GetCurrentQuest();
        // A quest that is already rewarded goes straight to END and closes the popup, with no
        // request.
        if (null != curQuest && curQuest.IsReward)
        {
            // 보상이 끝났으니 퀘스트를 다음 단계로 끝낸다.
            SetCurrentQuestState(QUEST_STATE.END);
            CloseQuestPopup();
            
            return;
        }

        // 퀘스트 보상 요청
        QuestRpcHelper.QuestCompensate(curQuest.QuestId, e =>
        {
            if (null == e)
            {
                vt_PlayerItem reward = null;
                vt_PlayerItem special = null;

                // After the final quest in the table the state becomes END. After any other quest
                // it becomes START, so the next CheckEndQuest plays the next quest's start
                // dialogue.
                if (curQuest.ActionCode == (int)GetLastQuestCode())
                {
                    SetCurrentQuestState(QUEST_STATE.END);
                }
                else
                {
                    SetCurrentQuestState(QUEST_STATE.START);
                }

                l_Quest readQuest = l_Quest.List.Find(x => x.Id == curQuest.QuestId);
                var title = LocalSwitch.GetLocalUIString(625);
                var strcaption = LocalSwitch.GetLocalUIString(871);
                var caption = string.Format(strcaption, curQuest.QuestId, LocalSwitch.GetQuestMessage(curQuest.QuestId).QuestName);
                var okButton = LocalSwitch.GetLocalUIString(373);

                reward = vt_PlayerItem.CreateItem(0, readQuest.RewardItem, readQuest.RewardCount, false);

                // A special reward item is built only when its item id is non-zero; otherwise
                // special stays null and the popup gets null for it.
                if (0 != readQuest.SpecialRewardItem)
                {
                    special = vt_PlayerItem.CreateItem(0, readQuest.SpecialRewardItem, readQuest.SpecialRewardCount, false);
                }

                var popup = Popup_TitleIconTipPopup.CreateIconTipPopup(title, caption, okButton, reward, special);
                // Closing the reward popup runs CloseQuestPopup, which fires any registered close
                // callback.
                popup.SetCloseCallback(CloseQuestPopup);
            }
            else
            {
                // On failure a common error popup is shown and the stored state stays as it was.
                RpcExceptionHandling.ShowCommonPopup(e, null);
            }
        });                              
    }

    /// <summary>
    /// 퀘스트 인디케이터 보여주기
    /// </summary>
    /// <param name="button"></param>
    public static void ShowIndicator(UIButton button)
    {
        // A null button returns before HideIndicator, so any indicator already on screen stays.
        if (null == button)
        {
            return;
        }

        // Removes the previous indicator so that only one points at a button at a time.
        HideIndicator();
        indidator = Tutorial_Indicator.CreateIndicator(button);
    }

    /// <summary>
    /// Same as the UIButton overload, but anchors the indicator to an event listener.
    /// </summary>
    public static void ShowIndicator(UIEventListener eventListener)
    {
        if (null == eventListener)
        {
            return;
        }

        HideIndicator();
        indidator = Tutorial_Indicator.CreateIndicator(eventListener);
    }

    /// <summary>
    /// Destroys the indicator's GameObject and drops the reference, so a second call does nothing.
    /// </summary>
    public static void HideIndicator()
    {
        if (null != indidator)
        {
            GameObject.Destroy(indidator.gameObject);
            indidator = null;
        }
    }

    /// <summary>
    /// Closes the tracked dialogue and clears the reference, which lets CheckEndQuest run again.
    /// </summary>
    public static void HideQuestUI()
    {
        if (dialogue != null)
        {
            dialogue.OnClose();
            dialogue = null;
        }
    }

#region Popup
    /// <summary>
    /// 퀘스트 팝업 닫기 콜백을 호출하고 해제합니다.
    /// </summary>
    public static void CloseQuestPopup()
    {
        if (null != QuestPopupCloseCallback)
        {
            QuestPopupCloseCallback();
        }
        QuestPopupCloseCallback = null;
    }

#endregion

#region Invidator
    /// <summary>
    /// Coroutine that waits half a second and then runs ShowQuestIndicator; it only runs when
    /// started through StartCoroutine.
    /// </summary>
    public static IEnumerator ShowQuestIndicatorAsync(GameObject targetObject, int chapter = -1, int stage = -1)
    {
        yield return new WaitForSeconds(0.5f);

        ShowQuestIndicator(targetObject, chapter, stage);
    }
    

    /// <summary>
    /// Passes four gates in order: the target is not a loading view, the player has quests, no
    /// tutorial is playing, and EnableIndicator is set. Only in LINK state does it pick one helper
    /// from the quest code, and the first branch that matches wins.
    /// </summary>
    public static void ShowQuestIndicator(GameObject targetObject, int chapter = -1, int stage = -1)
    {        
        // On a GameObject, gameObject returns the object itself, so this checks the target's own
        // name prefix.
        if (targetObject.gameObject.name.StartsWith("LoadingView") || Cache.Me.isQuestEmpty)
        {
            return;
        }

        if (Singleton<TutorialManager>.Instance.IsPlaying) return;

        if (!EnableIndicator) return;

        var questCode = GetCurrentQuestCode();
        var state = GetCurrentQuestState();

        // Consumed before dispatch, so a repeat call shows nothing unless a helper or a link call
        // sets the flag again.
        EnableIndicator = false;

        if (state == QUEST_STATE.LINK)
        {          
            // IndexOf > 0 needs the fragment to appear after the first character, so a code name
            // that begins with "Arena" or "Raid" does not match that test. Because "by" is tested
            // before "Raid" and "Campaign", a name containing both goes to StageIndicator.
            string str_questCode = questCode.ToString();

            //ArenaForm : QuestCode.IceHeadShot2, QuestCode.Steal3, QuestCode.NationalRankPoint10, QuestCode.ShortHeadShot3
            if (str_questCode.IndexOf("Arena") > 0 || QuestCode.IceHeadShot2 == questCode || QuestCode.Steal3 == questCode || QuestCode.Emoticon3 == questCode || QuestCode.NationalRankPoint10 == questCode || QuestCode.ShortHeadShot3 == questCode)
            {
                JoinArenaIndicator(targetObject, questCode);
            }
            //PveStageForm
            else if (str_questCode.IndexOf("by") > 0)
            {
                StageIndicator(targetObject, questCode, chapter, stage);
            }
            //RaidForm
            else if (str_questCode.IndexOf("Raid") > 0)
            {
                JoinRaidIndicator(targetObject, questCode);
            }
            //ChapterForm
            else if (str_questCode.IndexOf("Campaign") > 0 || QuestCode.PracticeDefeatedBattle3 == questCode)
            {
                CampaignIndicator(targetObject);
            }
            //InventoryForm : QuestCode.EnchantAnyGear, QuestCode.GoldEnchant, QuestCode.LimitBreak, QuestCode.AllPartRareEquip, QuestCode.SetItem5, QuestCode.CostumeAllS
            else if (QuestCode.EnchantAnyGear == questCode || QuestCode.GoldEnchant == questCode || QuestCode.LimitBreak == questCode || 
                QuestCode.AllPartRareEquip == questCode || QuestCode.SetItem5 == questCode || QuestCode.CostumeAllS == questCode)
            {
                InventoryIndicator(targetObject, questCode);
            }
            //FriendFindForm
            else if (QuestCode.MakeFriendArranged == questCode)
            {
                MakeFriendArrangedIndicator(targetObject);
            }
            //MailList_Controller
            else if (QuestCode.OpenMail == questCode)
            {
                OpenMailIndicator(targetObject);
            }
            //SkillForm/EquipPactive
            else if (QuestCode.EquipAnySkill == questCode || QuestCode.EquipPassive == questCode)
            {
                SkillFormIndicator(targetObject, questCode);
            }
            //PlayerBoxForm
            else if (QuestCode.OpenStarbox == questCode)
            {
                StarBoxIndicator(targetObject);
            }
        }
    }

    #region ForAT
    /// <summary>
    /// On the root UI it points at the arena button and sets EnableIndicator again for the next
    /// screen; on the battle setting popup it points at the start button. On any other target the
    /// button stays null and nothing is shown.
    /// </summary>
    private static void JoinArenaIndicator(GameObject targetObject, QuestCode code)
    {
        UIButton button = null;

        //ArenaForm:OnArenaButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI))
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.ArenaButton);

            if (null != button)
            {
                EnableIndicator = true;
            }
        }

        //ArenaForm:JoinArena()
        if (targetObject.name.Equals(TutorialUIName.BattleSettingPopUp))
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.ArenaStartButton);
        }

        ShowIndicator(button);
    }

    /// <summary>
    /// On the root UI with no dialog open it points at the skill button. For EquipPassive it points
    /// at the passive tab or the passive enchant button, depending on which form is the target.
    /// Otherwise it points at the first empty skill slot.
    /// </summary>
    private static void SkillFormIndicator(GameObject targetObject, QuestCode code)
    {
        UIButton button = null;

        //MainForm:OnSkillButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI) && UIManager.BaseScene.isNoDialogOpen)
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.SkillButton);
        }
        else if (QuestCode.EquipPassive == code)
        {
            //SkillForm:OnButtonClick()
            if (targetObject.name.Equals(TutorialUIName.SkillForm))
            {
                button = UIManager.BaseScene.GetButton(TutorialButtonName.PassiveTabButton);
            }

            //SurvivalSkillForm.cs:OnButtonPassive()
            if (targetObject.name.Equals(TutorialUIName.SkillForm_Passive))
            {
                button = UIManager.BaseScene.GetButton(TutorialButtonName.PassiveEnchantButton);
            }
        }
        //SurvivalSkillForm.cs:OnButtonActive()
        else if (0 == Cache.Me.Skill.SkillTreeId1)
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.SkillEmpty1Button);
        }
        else if (0 == Cache.Me.Skill.SkillTreeId2)
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.SkillEmpty2Button);
        }
        else
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.SkillEquip1Button);
        }

        ShowIndicator(button);
    }

    private static void InventoryIndicator(GameObject targetObject, QuestCode code)
    {
        UIButton button = null;
        List<UIButton> buttons = null;
        List<ClickController> clicks = null;

        //MainForm:OnInventoryButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI) && UIManager.BaseScene.isNoDialogOpen)
        {
            // On the root UI with no dialog open, the indicator points at the inventory button.
            button = UIManager.BaseScene.GetButton(TutorialButtonName.InvenButton);
        }
        //Shop/InventoryForm
        else if (targetObject.name.Equals(TutorialUIName.InventoryForm))
        {
            // ItemClick
            if(QuestCode.EnchantAnyGear == code)
                clicks = UIManager.BaseScene.GetClickControllers(TutorialButtonName.InventoryItemButton);
        }
        //Common/ItemDetailInfo
        else if (targetObject.name.Equals(TutorialUIName.ItemDetailInfoPopup))
        {
            if(QuestCode.EnchantAnyGear == code)
                buttons = UIManager.BaseScene.GetButtons(TutorialButtonName.ItemEnchantOn);
        }

        ShowIndicator(button);
    }

    private static void EhchantAnySkillIndicator(GameObject targetObject)
    {
        UIButton button = null;
        List<UIButton> buttons = null;

        //MainForm:OnSkillButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI) && UIManager.BaseScene.isNoDialogOpen)
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.SkillButton);
        }
        //SkillForm
        else if (targetObject.name.Equals(TutorialUIName.SkillForm_Active))
        {
            buttons = UIManager.BaseScene.GetButtons(TutorialButtonName.EnchantButton);
        }

        ShowIndicator(button);
    }

    /// <summary>
    /// On the root UI it points at the quest button and sets EnableIndicator again; on the quest
    /// popup it points at the link button.
    /// </summary>
    private static void CampaignIndicator(GameObject targetObject)
    {
        UIButton button = null;

        //MainForm:OnQuestButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI) && UIManager.BaseScene.isNoDialogOpen)
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.SimpleQuestButton);
            if(null != button)
            {
                EnableIndicator = true;
            }
        }
        // TutorialLinkButton.cs : OnLinkButtonClick()
        else if (targetObject.name.Equals(TutorialUIName.QuestPopup))
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.QuestLinkButton);
        }

        ShowIndicator(button);
    }

    private static void StageIndicator(GameObject targetObject, QuestCode code, int _chapter, int _stage)
    {
        UIButton button = null;

        // Reduces the stage to the range 1 to 10: 13 gives 3 and 20 gives 10. The default -1 gives
        // -1, because C# keeps the dividend's sign, so it never matches a parsed stage.
        var nStageNum = _stage % 10;
        nStageNum = 0 == nStageNum ? 10 : nStageNum;

        //MainForm:OnPveBattleStartButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI) && UIManager.BaseScene.isNoDialogOpen)
        {
            // For these three codes it navigates directly through LinkQuestCode instead of showing
            // an indicator.
            if (QuestCode.Clear1by1 == code || QuestCode.SuccessSkillCancel1by3 == code || QuestCode.Clear1by4 == code)
            {
                LinkHelper.LinkQuestCode(code, null);
            }
            else
            {
                button = UIManager.BaseScene.GetButton(TutorialButtonName.SimpleQuestButton);
                if (null != button)
                {
                    EnableIndicator = true;
                }
            }
            
        }
        //TutorialLinkButton.cs : OnLinkButtonClick()
        else if (targetObject.name.Equals(TutorialUIName.QuestPopup))
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.QuestLinkButton);
        }
        //PveStageForm:OnBattleStart(IndicatorClick)
        else if (targetObject.name.Equals(TutorialUIName.StageReadyForm))
        {
            // Points at the battle start button only when no dialog is open and the shown chapter
            // and reduced stage match the numbers parsed from the quest code.
            if (UIManager.BaseScene.DialogCount == 0)
            {
                var chapterStage = GetChapterIDAndStageID(code);

                if (chapterStage[0] == _chapter &&  chapterStage[1] == nStageNum)
                {
                    button = UIManager.BaseScene.GetButton(TutorialButtonName.PvEBattleStartButton);
                }
            }
        }
        else if (targetObject.name.Equals(TutorialUIName.WorldMapForm) || targetObject.name.Equals(TutorialUIName.PVEChapterForm))
        {
            // The parsed quest stages 1, 3 and 4 map to the Stage_01, Stage_03 and Stage_BOSS
            // buttons; any other stage number leaves the button null.
            var chapterStage = GetChapterIDAndStageID(code);

            if (chapterStage[0] == _chapter)
            {
                if (1 == chapterStage[1])
                {
                    button = UIManager.BaseScene.GetChildButton(TutorialButtonName.Stage1Button);
                }
                else if (3 == chapterStage[1])
                {
                    button = UIManager.BaseScene.GetChildButton(TutorialButtonName.Stage3Button);
                }
                else if (4 == chapterStage[1])
                {
                    button = UIManager.BaseScene.GetChildButton(TutorialButtonName.Stage10Button);
                }
            }
        }

        ShowIndicator(button);
    }

    private static void MakeFriendArrangedIndicator(GameObject targetObject)
    {
        UIButton button = null;

        // MainForm:OnFriendButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI) && UIManager.BaseScene.isNoDialogOpen )
        {
            // With the slider open it points at the friend button; otherwise it points at the
            // button that opens the slider first.
            if (QuestHelper.EnableSlider)
            {
                // 내친구
                button = UIManager.BaseScene.GetButton(TutorialButtonName.FriendButton);
            }
            else
            {
                // 슬라이스 버튼 오픈
                button = UIManager.BaseScene.GetButton(TutorialButtonName.LobbySliderButton);
            }

            if (null != button)
            {
                EnableIndicator = true;
            }
        }
        //FriendForm:OnTabChange()
        else if (targetObject.name.Equals(TutorialUIName.FriendForm))
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.AddFriendTabButton);
        }


        ShowIndicator(button);
    }

    private static void OpenMailIndicator(GameObject targetObject)
    {
        // The post button is looked up whatever the target is, so the indicator always points at
        // it when that button can be found.
        UIButton button = UIManager.BaseScene.GetButton(TutorialButtonName.PostButton);

        //MainForm:OnPostButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI))
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.PostButton);
        }

        ShowIndicator(button);
    }

    /// <summary>
    /// On the root UI it navigates through LinkQuestCode and shows no indicator; on other targets
    /// it does nothing.
    /// </summary>
    private static void JoinRaidIndicator(GameObject targetObject, QuestCode code)
    {
        //MainForm:OnRaidButtonClick()
        if (targetObject.name.Equals(TutorialUIName.RootUI))
        {
            LinkHelper.LinkQuestCode(code, null);
        }
    }

    private static void StarBoxIndicator(GameObject targetObject)
    {
        UIButton button = null;

        if (targetObject.name.Equals(TutorialUIName.RootUI))
        {
            button = UIManager.BaseScene.GetButton(TutorialButtonName.StarBox);
        }

        ShowIndicator(button);
    }

    /// <summary>
    /// Runs the indicator logic against the current form only when that form is a
    /// PVPBattleReadyForm, using the default chapter and stage of -1.
    /// </summary>
    public static void CheckPvPReadyForm()
    {
        var readyForm = UIManager.BaseScene.currentForm as PVPBattleReadyForm;
        if (null != readyForm)
        {
            QuestHelper.ShowQuestIndicator(readyForm.gameObject);
        }
    }

    #endregion
    #endregion

    /// <summary>
    /// Parses a code name of the form prefix, chapter, "by", stage. For example, "Clear1by4" is
    /// split on "Clear" and "by" with empty pieces removed, giving ["1","4"] and the result {1,4}.
    /// Any prefix not tested explicitly is treated as SuccessBreakParts. The name must yield at
    /// least two pieces for the indexing below.
    /// </summary>
    public static int[] GetChapterIDAndStageID(QuestCode questCode)
    {
        string str_questCode = questCode.ToString();
        string find = "";
        if(str_questCode.StartsWith("Clear"))
        {
            find = "Clear";
        }
        else if (str_questCode.StartsWith("UseCrystal"))
        {
            find = "UseCrystal";
        }
        else if (str_questCode.StartsWith("SuccessSkillCancel"))
        {
            find = "SuccessSkillCancel";
        }
        else // SuccessBreakParts
        {

            find = "SuccessBreakParts";
        }

        string filter = questCode.ToString();
        var questArray = filter.Split(new string[] { find, "by" }, StringSplitOptions.RemoveEmptyEntries);
             
        return new int[] { StringUtilEx.ToInt32(questArray[0]), StringUtilEx.ToInt32(questArray[1]) };
    }

    
    
    /// <summary>
    /// Ends the start dialogue: it clears speaking, arms both indicator flags and stores LINK
    /// before running the one-shot callback. When that callback is CheckEndQuest, it then takes the
    /// LINK branch and shows the indicator.
    /// </summary>
    public static void StartToEnterQuestPopup()
    {
        QuestHelper.IsSpeaking = false;
        QuestHelper.CheckIndicator = true;
        QuestHelper.EnableIndicator = true;                
        QuestHelper.SetCurrentQuestState(QUEST_STATE.LINK);

        if (null != QuestStartSpeakEndCallback)
        {
            QuestStartSpeakEndCallback();
            QuestStartSpeakEndCallback = null;
        }
    }
    #endregion
    
    #region Queue Methods

    /// <summary>
    /// Shared navigation helper used by GotoQuestStartUI and by the stage and raid indicator
    /// helpers.
    /// </summary>
    public static QuestLinkUIHelper LinkHelper = new QuestLinkUIHelper();

    /// <summary>
    /// Toggles the slider panel only when it is marked open and a toggle callback is registered.
    /// </summary>
    public static void HideLobbySlider()
    {
        if (QuestHelper.EnableSlider && null != LobbyTogglepanelCallback)
        {
            LobbyTogglepanelCallback();
        }
    }

    /// <summary>
    /// Returns while a request is pending, a quest dialogue is tracked, or any dialog is open, so
    /// it can be called again safely until the screen is idle. After that it routes on the stored
    /// state, and closes the popup at once when the player has no quests.
    /// </summary>
    public static void CheckEndQuest()
    {
        if (RequestRpc ||
            dialogue != null ||
            UIManager.BaseScene.isNoDialogOpen == false)
        {
            return;
        }

        QuestHelper.CheckIndicator = false;

        if(Cache.Me.isQuestEmpty)
        {
            QuestHelper.CloseQuestPopup();
            return;
        }

        var state = QuestHelper.GetCurrentQuestState();

        switch (state)
        {
            case QUEST_STATE.START:
                QuestHelper.ShowQuestStartSpeakDialog();           
                break;
            case QUEST_STATE.LINK:
                // The base scene's GameObject is passed as the target; the helpers compare its
                // name with TutorialUIName.RootUI to choose lobby buttons.
                QuestHelper.ShowQuestIndicator(UIManager.BaseScene.gameObject);
                QuestHelper.CloseQuestPopup();
                break;
            // Both states play the end dialogue, which leads on to ShowQuestCompletedPopup and the
            // reward request.
            case QUEST_STATE.NOTICE:
            case QUEST_STATE.FINISH:                
                QuestHelper.ShowQuestEndSpeakDialog();
                break;
            case QUEST_STATE.END:
                QuestHelper.CloseQuestPopup();
                break;
        }
    }
    #endregion
}

public class QuestLinkUIHelper
{
    
    
    /// <summary>
    /// Arms the indicator, closes the slider if it is open, and chooses a destination from the code
    /// name; several branches, and the default, go to the lobby. Here "by" is tested before
    /// "Skill", so "SuccessSkillCancel1by3" goes to GoToPVEStage rather than GoToLobby.
    /// </summary>
    public void LinkQuestCode(QuestCode questCode, System.Action callback)
    {
        QuestHelper.EnableIndicator = true;
        QuestHelper.HideLobbySlider();

        string str_questCode = questCode.ToString();

        // Lobby
        if (str_questCode.IndexOf("Arena") > 0 || str_questCode.IndexOf("Consumable") > 0 ||
            QuestCode.OpenStarbox == questCode || QuestCode.OpenMail == questCode|| QuestCode.IceHeadShot2 == questCode ||
            QuestCode.Steal3 == questCode || QuestCode.Emoticon3 == questCode || QuestCode.NationalRankPoint10 == questCode || 
            QuestCode.ShortHeadShot3 == questCode )
        {
            GoToLobby(callback);
        }
        //PVE
        else if (str_questCode.IndexOf("by") > 0)
        {
            GoToPVEStage(questCode, callback);
        }
        else if (str_questCode.IndexOf("Skill") > 0 || str_questCode.IndexOf("Passive") > 0)
        {

            GoToLobby(callback);
        }
        else if(str_questCode.IndexOf("Raid") > 0)
        {
            GoToPVERaid(callback);
        }
        else if(str_questCode.IndexOf("Campaign") > 0)
        {
            GoToCampaign(callback);
        }
        else if(QuestCode.MakeFriendArranged == questCode)
        {
            GoToLobby(callback);
        }
        // Inventory Button -> InventoryForm
        else if(QuestCode.EnchantAnyGear == questCode || QuestCode.GoldEnchant == questCode || QuestCode.LimitBreak == questCode ||
            QuestCode.AllPartRareEquip == questCode || QuestCode.SetItem5 == questCode || QuestCode.CostumeAllS == questCode)
        {
            GoToLobby(callback);
        }
        // 내 캐릭터 쟁탈전 3점
        else if(QuestCode.PracticeDefeatedBattle3 == questCode)
        {
            GoToCharDetailInfo(2, callback);
        }
        // 랭킹 보기
        else if (QuestCode.RivalRankingRank1 == questCode)
        {
            GoToRivalRanking(callback);
        }
        else
        {
            GoToLobby(callback);
        }
    }

    /// <summary>
    /// Runs the caller's callback first, then registers CheckEndQuest and starts the start
    /// dialogue, so CheckEndQuest runs when that dialogue ends, or at once when there is none.
    /// </summary>
    public void GoToLobby(System.Action callback)
    {
        if (null != callback)
        {
            callback();
        }

        QuestHelper.QuestStartSpeakEndCallback = QuestHelper.CheckEndQuest;
        QuestHelper.ShowQuestStartSpeakDialog();
    }

    /// <summary>
    /// Parses the chapter and stage from the code, confirms the chapter through the server, and
    /// then jumps to the flat stage index stage + (chapter - 1) * 4; chapter 2, stage 3 gives 7.
    /// The chapter form opens only when DirectGoStage returns true.
    /// </summary>
    public void GoToPVEStage(QuestCode questCode, System.Action callback)
    {
        LobbyPopupController.isPlaying = false;

        ChapterAndStage stages = GetChapterIDAndStageID(questCode);

        if (null != stages)
        {
            // 싱글 인증
            BattlePVESingleRPCHelper.GetChapter(stages.Chapter, (result, exception) =>
                {
                    if (null != exception)
                    {
                        RpcExceptionHandling.ShowCommonPopup(exception, null);
                        return;
                    }
                    else
                    {
                        if (PVEDataHelp.PVEDataHelper.DirectGoStage((stages.Stage + ((stages.Chapter - 1) * 4))))
                        {
                            UIManager.BaseScene.ShowFormTypeToAsync(EFormType.PVEChapterForm, callback);
                        }
                    }
                });            
        }       
    }

    /// <summary>
    /// Jumps straight to stage index 1 and opens the chapter form only if that jump succeeds.
    /// </summary>
    public void GoToCampaign(System.Action callback)
    {
        LobbyPopupController.isPlaying = false;
        if (PVEDataHelp.PVEDataHelper.DirectGoStage(1))
        {
            UIManager.BaseScene.ShowFormTypeToAsync(EFormType.PVEChapterForm, callback);
        }
    }

    /// <summary>
    /// Turns off the indicator gate before it opens the raid ready form.
    /// </summary>
    public void GoToPVERaid(System.Action callback)
    {
        LobbyPopupController.isPlaying = false;
        QuestHelper.EnableIndicator = false;
        UIManager.BaseScene.ShowFormTypeToAsync(EFormType.WorldRaidReadyForm2, callback);
    }

    /// <summary>
    /// Turns off the indicator gate before it opens the skill form.
    /// </summary>
    public void GoToPlayerSkillTab(System.Action callback)
    {
        LobbyPopupController.isPlaying = false;
        QuestHelper.EnableIndicator = false;
        UIManager.BaseScene.ShowFormTypeToAsync(EFormType.SurvivalSkillForm, callback);
    }

    /// <summary>
    /// Turns off the indicator gate before it opens the inventory form.
    /// </summary>
    public void GoToPlayerItemTab(System.Action callback)
    {
        LobbyPopupController.isPlaying = false;
        QuestHelper.EnableIndicator = false;
        UIManager.BaseScene.ShowFormTypeToAsync(EFormType.SurvivalInventoryForm, callback);
    }

    /// <summary>
    /// Runs the callback before switching, and opens the friend form only when a LobbyMainForm is
    /// active.
    /// </summary>
    public void GoToFriendTab(System.Action callback)
    {
        LobbyPopupController.isPlaying = false;
        if (null != callback)
        {
            callback();
        }

        LobbyMainForm mainForm = UIManager.BaseScene.GetActiveForm<LobbyMainForm>();
        if(null != mainForm)
        {
            mainForm.GoToFiendForm();
        }
    }

    /// <summary>
    /// Sets the detail view to the selected player rather than a bot, then fades to it. After the
    /// fade it runs the callback and switches to tabId; LinkQuestCode passes 2 for
    /// PracticeDefeatedBattle3.
    /// </summary>
    public void GoToCharDetailInfo(int tabId, System.Action callback)
    {
        LobbyPopupController.isPlaying = false;
        CharDetailInfo.CachedPlayerId = Cache.Me.SelectedPlayer.PlayerId;
        CharDetailInfo.CachedBot = false;
        QuestHelper.EnableIndicator = false;
        
        GameManager.I.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.CharDetailInfo, false, () =>
        {
            if (null != callback)
            {
                callback();
            }

            var curDetail = UIManager.BaseScene.currentForm as CharDetailInfo;
            if (null != curDetail)
            {
                curDetail.GoToTab(tabId);
            }
        }));        
    }

    /// <summary>
    /// Unlike GoToLobby, it starts the dialogue before registering CheckEndQuest, so a
    /// StartToEnterQuestPopup that runs at once finds the earlier callback value, and CheckEndQuest
    /// stays registered for a later call.
    /// </summary>
    public void GoToPost(System.Action callback)
    {
        LobbyPopupController.isPlaying = false;
        QuestHelper.ShowQuestStartSpeakDialog();
        QuestHelper.QuestStartSpeakEndCallback = QuestHelper.CheckEndQuest;
        UIManager.BaseScene.ShowFormTypeToAsync(EFormType.PostForm, callback);
    }

    /// <summary>
    /// Turns off the indicator gate and fades to the rival ranking popup, which receives the
    /// callback.
    /// </summary>
    public void GoToRivalRanking(System.Action callback)
    {
        LobbyPopupController.isPlaying = false;
        QuestHelper.EnableIndicator = false;

        GameManager.I.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.RivalRankingViewPopup,false, callback));
    }

    /// <summary>
    /// Wraps the two-element array from QuestHelper in a ChapterAndStage, as chapter first and
    /// stage second.
    /// </summary>
    private ChapterAndStage GetChapterIDAndStageID(QuestCode questCode)
    {
        var chapterStage = QuestHelper.GetChapterIDAndStageID(questCode);
        var chapter = new ChapterAndStage(chapterStage[0], chapterStage[1]);

        return chapter;
    }

    /// <summary>
    /// Plain holder for a parsed chapter number and stage number.
    /// </summary>
    public class ChapterAndStage
    {
        public int Chapter;
        public int Stage;

        public ChapterAndStage(int _chapter, int _stage)
        {
            Chapter = _chapter;
            Stage = _stage;
        }
    }
}

#region INDICATOR LINK TARGET		// 튜토리얼, 퀘스트용 오브젝트들
namespace Tutorial
{
    /// <summary>
    /// GameObject names that UIManager button lookups search for. Several names share one value:
    /// the arena start, PvE battle start and raid battle start buttons are all
    /// "UI_Lobby_Battle_Start".
    /// </summary>
    public class TutorialButtonName
    {
        public const string QuestLinkButton = "UI_Basic_Button_Link_On";
        public const string SimpleQuestButton = "UI_Main_Button_Quest";
        public const string SkillButton = "UI_Main_Button_Skill";
        public const string ArenaButton = "UI_Arena_Button_PVP";
        public const string ArenaStartButton = "UI_Lobby_Battle_Start";
        public const string InvenButton = "UI_Main_Button_Inven";
        public const string WorldMapButton = "UI_Raid_Button_Raid";
        public const string CampaingnButton = "UI_Main_Button_Campaign";
        public const string Stage1Button = "Stage_01";
        public const string Stage3Button = "Stage_03";
        public const string Stage6Button = "Stage_06";
        public const string Stage9Button = "Stage_09";
        /// <summary>
        /// StageIndicator picks this button when the parsed quest stage is 4.
        /// </summary>
        public const string Stage10Button = "Stage_BOSS";

        public const string PvEBattleStartButton = "UI_Lobby_Battle_Start";
        public const string CrystalButton = "UI_Basic_Button_Eli";

        public const string RaidButton = "UI_Raid_Button_Raid";
        public const string RaidBattleStartButton = "UI_Lobby_Battle_Start";

        public const string LobbySliderButton = "UI_Slide_ButtonSlideArrow";

        public const string PostButton = "UI_Basic_Button_Post";

        // Lobby
        public const string FriendButton = "UI_Basic_Button_Friend";
        public const string AddFriendTabButton = "UI_TabButton3";
        public const string RequestFriendButton = "UI_Basic_Button_ApplyButton";

        // LobbyForm/SkillForm, InventoryForm
        public const string EnchantButton = "UI_Basic_Button_Enchant";

        public const string PVPItem1Button = "UI_Basic_Button_ItemBg01";
        public const string PVPItem2Button = "UI_Basic_Button_ItemBg02";        

        // 정산창 뒤로가기
        public const string TopMenuBackButton	= "UI_Basic_Return_ButtonBack";

        // Skill
        public const string PassiveTabButton = "UI_Tab_Passive";
        public const string PassiveEnchantButton = "UI_Basic_Button_PassiveEnchant";

        public const string SkillEmpty1Button = "SpriteOff_L";
        public const string SkillEmpty2Button = "SpriteOff_R";

        public const string SkillEquip1Button = "TextureL";

        public const string UseCrystal1Button = "ButtonEliminate01";

        public const string InventoryItemButton = "item index";
        public const string ItemEnchantOn = "UI_Basic_Button_Enchant_On";

        // StarBox
        public const string StarBox = "UI_Basic_Button_StarChest";
    }

    /// <summary>
    /// Names compared against targetObject.name in the indicator helpers; note that WorldMapForm
    /// matches an object named "Chapter".
    /// </summary>
    public class TutorialUIName
    {
        public const string RootUI = "RootUI";
        public const string LoadingView = "LoadingView";
        public const string QuestPopup = "QuestPopup";



        // Lobby
        public const string FriendForm = "FriendForm";
        public const string WorldMapForm = "Chapter";
        public const string PVEChapterForm = "PVEChapterForm";
        public const string AdventureForm = "AdventureForm";
        public const string StageReadyForm = "StageBattleReadyForm";
        public const string RaidReadyForm = "WorldRaidReadyForm";
        public const string PVPReadyForm = "PVPBattleReadyForm3";
        public const string PVPReadyItemSlot = "ItemSetting";

        public const string SkillForm_Active = "Active";
        public const string SkillForm_Passive = "Passive";
        public const string SkillForm = "SkillForm";
        public const string InventoryForm = "InventoryForm";

        public const string ShopForm = "ShopForm";

        public const string Chapter01 = "Chapter01";
        public const string Chapter02 = "Chapter02";
        public const string Chapter03 = "Chapter03";
        public const string Chapter04 = "Chapter04";
        public const string Chapter05 = "Chapter05";
        public const string Chapter06 = "Chapter06";
        public const string CrystalPopup = "BattleEliminatePopup";

        public const string ItemDetailInfoPopup = "ItemDetailInfoPopup";
        public const string BattleSettingPopUp = "BattleSettingPopup";
    }
}

#endregion
