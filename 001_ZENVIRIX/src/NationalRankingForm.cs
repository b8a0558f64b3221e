/*
 * Shows the national ranking screen with two tabs. One tab is a ranking list with the player's own
 * nation row; the other is a reward list with score thresholds and the season's remaining time.
 * Show sends the ranking request, and its callback stores the result and redraws the current tab.
 * ChangeTabToggle reads which toggle is checked and redraws. The ranking tab draws nothing until
 * the result has arrived.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NationalRankingForm : BaseForm
{
    #region Components
    [SerializeField]
    List<UIToggle> TopTabList;
    [SerializeField]
    GameObject Obj_MyNation;
    [SerializeField]
    GameObject Obj_NationalListOn;
    [SerializeField]
    GameObject Obj_NationalListOff;
    [SerializeField]
    GameObject Obj_NationalReward;
    [SerializeField]
    Transform Transform_MyNationPos;
    [SerializeField]
    UIDraggablePanel2 RankingScroll;
    [SerializeField]
    UIDraggablePanel2 BuffScroll;
    [SerializeField]
    UILabel Label_NormalScore;
    [SerializeField]
    UILabel Label_NationalScore;
    [SerializeField]
    UILabel Label_SeasonEndTime;
    #endregion

    int tabSelectNum;

    vNationRankingInfo nationRankingInfo;

    #region API Component
    public override EFormType Type { get { return EFormType.NationalRankingForm; } }
    #endregion
    public override void Show()
    {
        base.Show();
        initialize();
    }

    #region Change Tab
    /// <summary>
    /// 탭 바뀔때 호출
    /// </summary>
    public void ChangeTabToggle()
    {
        // If no toggle is checked the index stays -1, which tabSetting treats as the reward tab,
        // since only 0 selects the ranking tab.
        int nCurrPage = -1;

        // 체크된 토글을 찾는다.
        for (int i = 0; i < TopTabList.Count; ++i)
        {
            if (TopTabList[i].value)
            {
                nCurrPage = i;

                break;
            }
        }
        tabSelectNum = nCurrPage;
        tabSetting();
    }
    #endregion

    #region Initialize
    private void initialize()
    {
        requestRpc();
    }

    private void requestRpc()
    {
        // On error a common popup is shown, and the stored result is left unchanged.
        ArenaRpcHelper.GetNationRankings(0, 100, (result, e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e, null);
                return;
            }
            // tabSetting_Ranking skips building the ranking tab until this callback has stored
            // the result.
            nationRankingInfo = result;
            tabSetting();
        });
    }

    private void tabSetting()
    {
        NGUITools.SetActive(Obj_MyNation, tabSelectNum == 0);
        NGUITools.SetActive(Obj_NationalListOn, tabSelectNum == 0);
        // Both list objects are first shown for the ranking tab; tabSetting_Ranking then keeps
        // only the one that matches whether the list is empty.
        NGUITools.SetActive(Obj_NationalListOff, tabSelectNum == 0);

        NGUITools.SetActive(Obj_NationalReward, tabSelectNum == 1);

        if (tabSelectNum == 0)
        {
            tabSetting_Ranking();
        }
        else
        {
            tabSetting_Reward();
        }
    }

    NationalRankingListItem myNationItem;
    private void tabSetting_Ranking()
    {
        if (nationRankingInfo == null)
            return;
        NGUITools.SetActive(Obj_NationalListOn, nationRankingInfo.Rankings.Count != 0);
        NGUITools.SetActive(Obj_NationalListOff, nationRankingInfo.Rankings.Count == 0);
        myItemSetting();
        scrollSetting_Ranking();
    }

    private void tabSetting_Reward()
    {
        // Both thresholds are read from system variables on every redraw of this tab.
        Label_NormalScore.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaScroe, l_SystemVariable.GetData<int>("NormalNationalRankPoint"));
        Label_NationalScore.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaScroe, l_SystemVariable.GetData<int>("SpecialNationalRankPoint"));
        Label_SeasonEndTime.text = getSeasonTimer();

        scrollSetting_Reward();
    }

    private void myItemSetting()
    {
        // The own-nation row is built and filled only once, so later redraws reuse it without new
        // data.
        if (myNationItem == null)
        {
            myNationItem = CreateRankingItem<NationalRankingListItem>(RankingScroll.TemplatePrefab);
            myNationItem.OnSetData(nationRankingInfo.MyRank);
        }
    }

    private void scrollSetting_Ranking()
    {
        var count = nationRankingInfo.Rankings.Count;
        RankingScroll.Init(count, (item, index) => 
        {
            var itemComp = item.Target.GetComponent<NationalRankingListItem>();
            if (itemComp == null)
                return;

            // A negative index leaves the item as it is.
            if (index >= 0)
            {
                var data = nationRankingInfo.Rankings[index];
                if (data != null)
                {
                    itemComp.OnSetData(data);
                }
            }
            else
            {
                // 아무내용 없음.
            }
        });
        RankingScroll.ResetPosition();
    }

    private void scrollSetting_Reward()
    {
        var packs = getRankRewardViewList();
        var count = packs.Count;
        BuffScroll.Init(count, (item, index) => 
        {
            var itemComp = item.Target.GetComponent<PVPSeasonRewardItem>();
            if (itemComp == null)
                return;

            if (index >= 0)
            {
                var data = packs[index];
                if (data != null)
                {
                    itemComp.OnSetItemData(index, data);
                }
            }
            else
            {
                // 아무내용 없음.
            }
        });
        BuffScroll.ResetPosition();
    }
    #endregion

    #region Event Handler
    #endregion

    private List<List<l_NationalRankReward>> getRankRewardViewList()
    {
        var list = l_NationalRankReward.List;
        var result = new List<List<l_NationalRankReward>>();
        for (int i = 0; i < list.Count; i++)
        {
            // Rewards are grouped four per row, e.g. 10 rewards give rows of 4, 4 and 2; each row
            // is one scroll item.
            if (i % 4 == 0)
            {
                result.Add(new List<l_NationalRankReward>());
            }
            result[i/4].Add(list[i]);
        }
        return result;
    }

    private string getSeasonTimer()
    {
        // The remaining time is the season end value minus the server clock, and only whole days
        // and hours are shown; e.g. 2 days 5 hours 40 minutes shows 2 and 5.
        TimeSpan ts = Cache.Me.ArenaInfo.PreSeasonRemainTime.Subtract(UIHelp.UIHelper.GetNowServerTime());
        return UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaFreeSeasonTimeCount2).Replace(new DaysHoursParams<string, string>(ts.Days.ToString(), ts.Hours.ToString()));
    }

    #region Method
    T CreateRankingItem<T>(GameObject tempObj)
    {
        // The template is cloned under the own-nation anchor with its local position kept, so the
        // row sits outside the scrolled list.
        GameObject root = GameObject.Instantiate(RankingScroll.TemplatePrefab) as GameObject;
        root.transform.SetParent(Transform_MyNationPos, false);

        var record = root.GetComponent<T>();
        return record;
    }
    #endregion
}
