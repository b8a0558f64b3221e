/*
 * Popup ranking form whose search and reset buttons both ask the current tab's control to reload
 * its data; reset first puts the search field's label back to its default text.
 */
using UnityEngine;
using System;

public class PvpTotalRankingForm : BaseTabForm
{
    public UIInput m_SearchName;

    public override E_STYLE Style { get { return E_STYLE.POPUP; } }
    public override EFormType Type { get { return EFormType.PvpTotalRankingForm; } }

    private enum E_TAB
    {
        PRESENT,
        RECEIVE,
        SEND
    }


    public override void Show()
    {
        base.Show();
    }

    public void RankingListReset()
    {
        m_SearchName.label.text = m_SearchName.defaultText;
        TabControls[currentType].UpdateData();
    }

    public void SearchButton()
    {
        TabControls[currentType].UpdateData();
    }
}
