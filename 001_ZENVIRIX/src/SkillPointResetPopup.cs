/*
 * Confirms a reset of the selected skill stat page. OnReset clears the page stats locally and asks
 * the server to clear the page, using the survival call or the call for the current preset page.
 * The reply callback shows the success toast, and the popup closes at once.
 */
using System;
using UnityEngine;

public class SkillPointResetPopup : BaseDialog
{
    #region Static
    public static SkillPointResetPopup Instance = null;
    #endregion

    public override EPopUpType Type
    {
        get
        {
            return EPopUpType.SkillPointResetPopup;
        }
    }

    public override void OnClose()
    {
        base.OnClose();

        Instance = null;
    }
    public override void Show()
    {
        base.Show();

        // Instance is set in Show, not in Awake, and cleared in OnClose.
        Instance = this;

        // If the tutorial is running, showing the popup advances it.
        if (Singleton<TutorialManager>.Instance.IsPlaying)
        {
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }
    }

    #region OnButton
    public void OnReset()
    {
        PresetDataHelp.PresetDataHelper.ResetPageStat(SurvivalUtil.bInnerSurvival);

        if (SurvivalUtil.bInnerSurvival)
        {
            SurvivalLobbyRpcHelper.ClearSkillStatPage(() =>
            {
                PresetDataHelp.PresetDataHelper.RefreshToast(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ResetSuccess));
            }
            );
        }
        else
        {
            SkillStatRpcRpcHelper.ClearSkillStatPage(
                Cache.Me.SelectPresetPage,
                (Exception except) =>
                {
                    PresetDataHelp.PresetDataHelper.RefreshToast(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ResetSuccess));
                });
        }

        OnClose();
    }
    #endregion
}
