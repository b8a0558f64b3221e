/*
 * Form with a skill tab and a stat tab, only one of which is visible at a time. Show stores the
 * open form in the static Instance and always starts on the skill tab. It shows a new marker when
 * the selected player has unspent stat points. It also swaps the stat button for a gray one until
 * the current quest code reaches 5, and that gray button opens an OK-only alert. OnClose clears
 * Instance, so IsAlive becomes false.
 */
using UnityEngine;

public class SkillForm : BaseForm
{
    public static SkillForm Instance = null;
    public static bool IsAlive
    {
        get
        {
            return Instance == null ? false : true;
        }
    }

    public override EFormType Type
    {
        get
        {
            return EFormType.SkillForm;
        }
    }

    public override E_STYLE Style
    {
        get { return E_STYLE.NORMAL; }
    }

    [SerializeField]
    SkillTab_Active SkillTab;

    [SerializeField]
    SkillTab_Passive StatTab;

    [SerializeField]
    GameObject StatNewObj;

    [SerializeField]
    GameObject StatTabButton;

    [SerializeField]
    GameObject GrayStatButton;

    private enum ActiveType
    {
        Skill,
        Stat
        
    }

    /// <summary>
    /// Tracks the visible tab so that OnSkill and OnStat can skip reselecting it.
    /// </summary>
    private ActiveType SelectTab = ActiveType.Skill;

    public override void Show()
    {
        base.Show();
        Instance = this;

        ActiveTab(ActiveType.Skill);
        NewIconActiveSetting();

        BgmUtil.PlayLobbySubBgm();

        bool activeState = IsStatTabActive();
        NGUITools.SetActive(StatTabButton, activeState);
        NGUITools.SetActive(GrayStatButton, !activeState);
    }

    public override void OnClose()
    {
        base.OnClose();
        Instance = null;
    }

    public void NewIconActiveSetting()
    {
        // Read only when the form is shown, so points spent afterwards leave the marker on until
        // NewIconActiveSetting is called again.
        StatNewObj.SetActive(Cache.Me.SelectedPlayer.StatPoint > 0 ? true : false);
    }

    private void ActiveTab(ActiveType activeType)
    {
        SelectTab = activeType;
        SkillTab.gameObject.SetActive(activeType == ActiveType.Skill ? true : false);
        StatTab.gameObject.SetActive(activeType == ActiveType.Stat ? true : false);
    }

    private bool IsStatTabActive()
    {
        // Quest codes below 5 keep the stat tab locked.
        if ((int)QuestHelper.GetCurrentQuestCode() < 5)
        {            
            return false;
        }

        return true;
    }

    public void OnSkill()
    {
        if (SelectTab == ActiveType.Skill)
        {
            return;
        }
        
        ActiveTab(ActiveType.Skill);
    }

    public void OnStat()
    {
        if (SelectTab == ActiveType.Stat)
        {
            return;
        }

        ActiveTab(ActiveType.Stat);
    }

    public void OnLockStat()
    {
        // Shows a label-only alert with an OK button. Nothing appears if the popup is not a
        // Popup_LabelOnlyPopup.
        Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;

        if (popup != null)
        {
            popup.SetLabeStyle(
                    E_LABELSTYLE.LABEL_ONLY,
                    LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.StatNotAvailableAlert)
                    );
            popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null, null);
        }
    }
}
