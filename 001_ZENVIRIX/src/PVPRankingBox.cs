/*
 * Shows a PVP arena ranking list with World and Nation tabs for a PVPBattleReadyForm. InitData
 * stores the owning form, turns on the first tab and runs tab selection. Tab selection clears the
 * cached ranking entries and records which tab is active. RefreshList binds each scroll item to
 * the entry at its index and resets the scroll position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

public class PVPRankingBox : MonoBehaviour
{
    private PVPBattleReadyForm matchingRoom = null;

    public UIToggle[] m_RankingTab = null;
    public UIDraggablePanel2 scrollContent = null;
    public enum E_RankingTab { NONE = -1, World, Nation, MAX };
    private E_RankingTab selectTab = E_RankingTab.NONE;

    private const string Nation = "Global";

    private List<vArenaRanking> rankinfolist = new List<vArenaRanking>();
    private int m_requestLastIndex = 0;
    private bool atFirst = false;

    /// <summary>
    /// OnSelectTab returns early without a root, so the root is stored before the tab is selected.
    /// </summary>
    public void InitData(PVPBattleReadyForm root)
    {
        matchingRoom = root;

        m_RankingTab[0].value = true;

        OnSelectTab();
        atFirst = true;
    }

    /// <summary>
    /// The World toggle is checked first, so if both toggles are on, World wins. The entry list is
    /// cleared on every call, even when the tab does not change.
    /// </summary>
    public void OnSelectTab()
    {
        if (matchingRoom == null)
            return;

        rankinfolist.Clear();
        if ( m_RankingTab[0].value)
        {
            SelectTabWorld();
        }
        else if ( m_RankingTab[1].value )
        {
            SelectTabNation();
        }
    }


    // 탭 변경 시 World 탭일 경우
    private void SelectTabWorld()
    {
        // Selecting World again leaves the state unchanged.
        if (selectTab == E_RankingTab.World)
            return;

        selectTab = E_RankingTab.World;
    }

    private void SelectTabNation()
    {
        selectTab = E_RankingTab.Nation;
    }

    private void ChangeData()
    {
        RefreshList(); // refresh하고 데이터 쌓고 스크롤 위치
    }

    /// <summary>
    /// The scroll panel is initialised with the current entry count. Items with a negative or
    /// out-of-range index, a null entry, or no RankingListItem component are left unbound.
    /// </summary>
    public void RefreshList()
    {
        int totalcnt = rankinfolist.Count;
        if (scrollContent != null)
        {
            scrollContent.Init(totalcnt
                              , (item, index) => {
                                  RankingListItem script = item.Target.GetComponent<RankingListItem>();
                                  if (script == null)
                                      return;

                                  if (index >= 0)
                                  {
                                      if (rankinfolist.Count <= index)
                                          return;

                                      vArenaRanking info = rankinfolist[index];
                                      if (info == null)
                                          return;

                                      script.OnSetItemData(index, info);
                                  }

                              }
                              , NotiHtoT
                              , NotiTtoH
                              , true
                              );


            scrollContent.ResetPosition();

        }

    }

    public void NotiHtoT(int headindex)
    {
    }

    public void NotiTtoH(int tailindex)
    {
    }
}
