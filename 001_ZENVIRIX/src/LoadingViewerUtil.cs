/*
 * Drives one battle loading screen held in the shared MainStorage.BattleLoadingViewer slot. The
 * create methods fill the slot from a UI prefab, the setters pass progress, labels, images and
 * messages to it, and CloseLoadingViewer closes it and empties it again. Most methods return
 * quietly when the slot is empty. Message and reconnect popups shown over the loading screen are
 * placed under the viewer's uiRoot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;


public static class LoadingViewerUtil
{
    public static bool IsBattleLoading
    {
        //로딩뷰어 객체가 있는지로 확인
        get { return MainStorage.BattleLoadingViewer != null; }
    }

    public static void CreateLoadingViewer(bool visibleLoading = true)
    {
        // Returns early when a viewer already exists, so a second call neither allocates another
        // prefab nor applies its visibleLoading value.
        if (MainStorage.BattleLoadingViewer != null)
            return;

        GameObject loadingObj = GameObjectAllocator.ResAllocate("Prefab/UI/LoadingUI", null);
        MainStorage.BattleLoadingViewer = loadingObj.GetComponent<LoadingViewer>();
        MainStorage.BattleLoadingViewer.Show(visibleLoading, LoadingViewer.E_TYPE.Common);
    }

    public static void CreateLoadingByType(LoadingViewer.E_TYPE eType)
    {
        // An existing viewer is reused whatever prefab it came from; only the Show call below
        // applies the new type.
        if (MainStorage.BattleLoadingViewer == null)
        {
            GameObject loadingObj = null;
            //배틀서바이벌로딩
            if (eType == LoadingViewer.E_TYPE.Survival || eType == LoadingViewer.E_TYPE.SurvivalEnd)
            {
                // Survival and SurvivalEnd load their own prefab; every other type shares the
                // common loading UI.
                loadingObj = GameObjectAllocator.ResAllocate("Prefab/UI/SurvivalLoadingUI", null);
            }
            else
            {
                loadingObj = GameObjectAllocator.ResAllocate("Prefab/UI/LoadingUI", null);
            }

            MainStorage.BattleLoadingViewer = loadingObj.GetComponent<LoadingViewer>();
        }

        MainStorage.BattleLoadingViewer.Show(true, eType);
    }

    /// <summary>
    /// <param name="findKey">.1 등록되어 있는 LoadingGroupId</param>
    /// <param name="bRandom">.2 랜덤 사용 유무</param>
    /// </summary>
    public static void ShowLoadingGroup(int findKey, bool bRandom = false)
    {
        if (MainStorage.BattleLoadingViewer == null)
            return;

        // The GroupId 0 entries are collected once, on first use, and kept in the static field
        // after that.
        if (commonloadingGroups == null)
        {
            commonloadingGroups = l_LoadingImgGroup.List.FindAll(x =>
            {
                return x.GroupId == 0;
            });
        }

        if (findKey != 0)
        {
            // With bRandom false the group is always used. With bRandom true, Range(0, 100) gives
            // 0 to 99, so rolls 0 to 59 (60 of 100) use the group and the other 40 fall through to
            // a common image.
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < 60 || bRandom == false)
            {
                l_LoadingImgGroup group = l_LoadingImgGroup.List.Find(x =>
                {
                    return x.GroupId == findKey;
                });

                // A nonzero key that is not registered throws; it does not fall back to a common
                // image.
                if (group == null)
                    throw new Hwal2ClientException("Not Found Loading ImageGroup : " + findKey, null);

                MainStorage.BattleLoadingViewer.SetImage(group.LoadingType, group.LoadingAseetName);

                return;
            }
        }

        // Reached when findKey is 0 or the roll missed; the int overload of Range excludes its
        // upper bound, so the index stays inside the list.
        int index = UnityEngine.Random.Range(0, commonloadingGroups.Count);

        l_LoadingImgGroup loadingGroup = commonloadingGroups[index];

        MainStorage.BattleLoadingViewer.SetImage(loadingGroup.LoadingType, loadingGroup.LoadingAseetName);
    }

    static List<l_LoadingImgGroup> commonloadingGroups;

    public static void CloseLoadingViewer()
    {
        if (MainStorage.BattleLoadingViewer == null)
            return;

        // Only the stored reference is dropped here; this method does not close the popup itself.
        if (msgBox != null)
        {
            msgBox = null;
        }

        MainStorage.BattleLoadingViewer.OnClose();
        // Emptying the slot lets the next create call allocate a new viewer, and it makes the
        // setters no-ops until then.
        MainStorage.BattleLoadingViewer = null;
    }

    public static void SetProgress(float progress)
    {
        if (MainStorage.BattleLoadingViewer == null)
            return;

        //로딩창 움직이는 슬라이더를 여기서 움직이도록 한다
        MainStorage.BattleLoadingViewer.SetProgress(progress, false);
    }

    public static float GetProgressValue()
    {
        return MainStorage.BattleLoadingViewer.SliderValue;
    }

    public static void SetLoadingProgress(float progress, string label)
    {
        if (MainStorage.BattleLoadingViewer == null)
            return;

        MainStorage.BattleLoadingViewer.SetProgressMsg(progress, label);
    }

    public static void SetLoadingPercent(float progress)
    {
        if (MainStorage.BattleLoadingViewer == null)
            return;

        MainStorage.BattleLoadingViewer.SetPercent(progress);
    }



    public static void SetTipLoadingProgress(float progress)
    {
        if (MainStorage.BattleLoadingViewer == null)
            return;

        // Values above 1 are clamped, so 1.25 becomes 1; values below 0 pass through unchanged.
        if (progress > 1)
            progress = 1;

        MainStorage.BattleLoadingViewer.IsLoginLoading = false;
        MainStorage.BattleLoadingViewer.SetTipLoadingProgress(progress);
    }

    public static void SetLoadingLabel(string label)
    {
        if (MainStorage.BattleLoadingViewer == null)
            return;

        MainStorage.BattleLoadingViewer.SetLabel(label);
    }

    public static bool ClosePVPLoading(out float delayTime)
    {
        // delayTime is assigned before the check because an out parameter must be set on every
        // return path.
        delayTime = 0;

        if (MainStorage.BattleLoadingViewer == null)
            return false;

        return MainStorage.BattleLoadingViewer.ClosePVPLoading(out delayTime);
    }

    public static void ShowLoadingErrorPopup(Exception e)
    {
        Singleton<UIManager>.I.ShowLabelOnlyPopup(
              "Battle Loading Error",
              e.Message,
              E_BUTTONSTYLE.BUTTON_SYSTEM,
              E_LABELSTYLE.LABEL_ONLY,
              null,
              null);

        // The popup shows only the message, while the log gets the full exception text, stack
        // trace included.
        BattleLog.LogError(e.ToString());
    }

    static Popup_LabelOnlyPopup msgBox;

    public static void ShowMessage(string msg, Action actionFunc, string btnLabel = null, string title = null)
    {
        if (MainStorage.BattleLoadingViewer == null)
            return;

        MainStorage.BattleLoadingViewer.ShowProgress(false);

        // A missing title falls back to the localized notice message.
        if (title.IsNullOrEmpty())
        {
            title = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.NOTICE);
        }

        msgBox = Singleton<UIManager>.I.CreateLabelOnlyPopup
            (
            title,
            msg,
            MainStorage.BattleLoadingViewer.uiRoot,
            E_BUTTONSTYLE.BUTTON_SYSTEM,
            E_LABELSTYLE.LABEL_ONLY,
            actionFunc,
            null,
            btnLabel
            );

        msgBox.SetBackButtonIsAppClose();
    }

    public static Popup_ReconnectPopup ShowReconnect(bool visibleLoading)
    {
        Transform popupPanel = null;

        // Over the loading screen the popup needs the viewer's uiRoot, so this path returns null
        // when no viewer exists, hides progress and disables the base scene's UI camera.
        if (visibleLoading)
        {
            if (MainStorage.BattleLoadingViewer == null)
                return null;

            popupPanel = MainStorage.BattleLoadingViewer.uiRoot;

            MainStorage.BattleLoadingViewer.ShowProgress(false);

            //BaseScene을 찾아서 비활성화 시킨다
            if (UIManager.BaseScene != null)
                UIManager.BaseScene.UICamEnable(false);
        }
        else
        {
            popupPanel = UIManager.BaseScene.popupPanel;
        }

        //popup: Popup_ReconnectPopup 생성
        var instObj = GameObjectAllocator.ResAllocate("Prefab/UI/ReconnectPopup", popupPanel);
        // Scale and position are reset after parenting, so the popup sits at its parent's origin
        // at unit scale.
        instObj.transform.localScale = Vector3.one;
        instObj.transform.localPosition = Vector3.zero;

        Popup_ReconnectPopup popup = instObj.GetComponent<Popup_ReconnectPopup>();
        popup.Show();

        popup.Initialize();

        //튜토리얼이 진행되고 있다면 튜토리얼을 멈춘다
        if (Singleton<TutorialManager>.Instance.IsPlaying)
            Singleton<TutorialManager>.Instance.ForceStopTutorial();

        return popup;
    }

    static float checkTimer = 0;

    public static void TimeCheck(bool bStart, string msg = null)
    {
        if (bStart)
        {
            checkTimer = Time.realtimeSinceStartup;
        }
        else
        {
            float timer = Time.realtimeSinceStartup - checkTimer;
        }
    }
}
