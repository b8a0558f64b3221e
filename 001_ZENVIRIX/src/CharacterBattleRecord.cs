/*
 * Shows the recent battle records in a scroll list. Init fetches the list from RecentBattleRecord,
 * and SetScroll binds each record to a BattleRecordListItem by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterBattleRecord : MonoBehaviour 
{
    public UIDraggablePanel2 ScrollContent;

    private List<BattleRecord> BattleRecordList;

    public void Init()
    {
        BattleRecordList = Singleton<RecentBattleRecord>.Instance.GetListWithLoading();
        SetScroll();
    }

    public void SetScroll()
    {
        ScrollContent.RemoveAll();

        // If no list came back, the scroll stays empty after RemoveAll.
        if(BattleRecordList != null)
        {
            int rowCount = BattleRecordList.Count;

            // One row per record, each filled from the record at the same index.
            ScrollContent.Init(rowCount, (item, index) =>
            {
                BattleRecordListItem listItem = item.Target.GetComponent<BattleRecordListItem>();

                if (listItem != null && index >= 0)
                {
                    listItem.SetData(BattleRecordList[index]);
                }

                return;
            }, null, null);

            ScrollContent.ResetPosition();
        }
    }
}
