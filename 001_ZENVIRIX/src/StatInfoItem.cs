/*
 * A panel showing an arena rank name, points, season wins and a scrolling stat list. Awake clears
 * the labels so nothing shows before UpdateData fills them. The close callback is optional: a null
 * one hides the close object, and OnClose then does nothing.
 */
using Thrift.Protocol;
using UnityEngine;
using System.Collections.Generic;
using UIHelp;

/// <summary>
/// 스텟 리스트 ui
/// </summary>
public class StatInfoItem : MonoBehaviour
{
    public UILabel ArenaNameLabel;
    public UILabel ArenaPointLabel;
    public UILabel ArenaSeasonTotalWinLabel;

    public UIDraggablePanel2 statInfosScrollView;

    public GameObject CloseObj;

    System.Action OnCallback;

    private void Awake()
    {
        ArenaNameLabel.text = string.Empty;
        ArenaPointLabel.text = string.Empty;
        ArenaSeasonTotalWinLabel.text = string.Empty;
    }

    //아레나 랭크 포관    
    public void UpdateData(CharacterStatList statList, int ArenaRank, int arenaPoint, int winCount, System.Action onClose)
    {
        if (null != onClose)
        {
            OnCallback = onClose;
        }
        else
        {
            CloseObj.SetActive(false);
        }

        l_ArenaRank rankData = l_ArenaRank.List.Find(x => x.ArenaRankId == ArenaRank);
        if(null != rankData)
        {
            // Rank id 0 shows only the rank name. Other ranks add the number formatted by
            // ArenaNum, so rank 3 shows the name followed by the ArenaNum text for 3. With no
            // matching row, the label keeps its text.
            if(0 == rankData.ArenaRankId)
                ArenaNameLabel.text         = LocalSwitch.GetArenaRankMessage(rankData.ArenaRankId).ArenaName;
            else
                //ui<번호, 명칭>
                ArenaNameLabel.text         = string.Format("{0} {1}", LocalSwitch.GetArenaRankMessage(rankData.ArenaRankId).ArenaName, UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaNum, rankData.ArenaRankId));
        }        

        //ui<아레나 포인트>
        ArenaPointLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaScroe, arenaPoint);
        //ui<승리 횟수>
        ArenaSeasonTotalWinLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.JustNumWin, winCount);

        // The scroll view is set up only when at least one stat exists; with zero stats it is left
        // untouched.
        if(0 < statList.GetStatCount())
            statInfosScrollView.Init(statList.GetStatCount(),
            (UIListItem item, int index) =>
            {
                var content = item.Target.GetComponent<StatInfoListItem>();
                if (null != content)
                {
                    // The index is passed on so each row can pick its alternating background.
                    content.UpdateStat(statList.GetStatFromIndex(index), index);
                }
            });
    }

    /// <summary>
    /// 닫기(ui)
    /// </summary>
    public void OnClose()
    {
        if (null != OnCallback)
            OnCallback();
    }
}
