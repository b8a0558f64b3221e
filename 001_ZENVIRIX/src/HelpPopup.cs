/*
 * Help dialog with guide titles listed on the left and the chosen guide's text on the right.
 * GoToHelpPopup sets selectNum from a GuideCode before Initialize, because RefreshScrollView uses
 * it to highlight a row and to choose where the list starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIHelp;
using UnityEngine;

public class HelpPopup : BaseLeftListDialog
{
    [SerializeField]
    private UIScrollView rightScrollView;

    [SerializeField]
    private UIPanel leftUIPanel;

    [SerializeField]
    private UILabel textLabel;

    private List<GuideMessage> msgList;


    public override EPopUpType Type { get { return EPopUpType.HelpPopup; } }

    public static HelpPopup GoToHelpPopup(GuideCode code = GuideCode.None)
    {
        HelpPopup helpPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.HelpPopup, null) as HelpPopup;
        helpPopup.SelectGuide(code);
        helpPopup.Initialize();

        return helpPopup;
    }

    public override void Show()
    {
        base.Show();
    }

    public void Initialize()
    {
        RefreshScrollView();
    }

    public override void RefreshScrollView()
    {
        base.RefreshScrollView();

        // The message list is fetched again on every refresh, and when it is null the scroll stays
        // as it was.
        msgList = GuideMessage.GetGuideMessageList();

        if( msgList == null ) return;

        scrollView.Init(msgList.Count,
            (item, index) =>
            {
                if (index < 0) return;

                LeftListItem tempItem = item.Target.GetComponent<LeftListItem>();

                tempItem.SetItemInfo(this, msgList[index].GuideTitle);

                // The row at selectNum is clicked and the others are released. With a negative
                // selectNum, every row gets ClickItem.
                if (selectNum < 0 ||selectNum == index) tempItem.ClickItem();
                else tempItem.ReleaseItem();
            });
        scrollView.ResetPosition();

        // Clamps the start index to between 0 and Count minus 9. With 20 messages and selectNum
        // 15, 15 is at least 11, so the list starts at 11. With 5 messages the bound is -4, so the
        // list starts at 0.
        int tableDataStartIndex = selectNum;
        if (tableDataStartIndex >= msgList.Count - 9) { tableDataStartIndex = msgList.Count - 9; }
        if (tableDataStartIndex < 0) { tableDataStartIndex = 0; }
        scrollView.StartSetPosition((uint)tableDataStartIndex);
    }

    public override void RefreshSelectItem(LeftListItem item)
    {
        base.RefreshSelectItem(item);

        // After the base call, shows the text of the entry at selectNum and scrolls the text back
        // to the top.
        textLabel.text = msgList[selectNum].Desc;
        rightScrollView.ResetPosition();
    }

    /// <summary>
    /// A code whose value is 3 selects index 2.
    /// </summary>
    public void SelectGuide(GuideCode code)
    {
        // 현재 helpPopUp의 기본 시작값이 0이 아니기 때문에
        selectNum = (int) (code - 1);   
    }
}
