/*
 * Tracks three buff items for PVE, with item ids 60005, 60006 and 60007 in slots 0, 1 and 2,
 * counting how many the player owns and whether each is ticked. OnInit must run before OnRefresh,
 * because refreshing indexes both dictionaries by these ids. A refresh recounts owned items and
 * updates each slot's count label, select mark and disabled cover. Clicking a slot flips its tick
 * only when the player owns some of that item.
 */
using System.Collections.Generic;
using UnityEngine;

public class PVEBuffItem : MonoBehaviour
{
    private const int True = 1;
    private const int False = 0;

    /// <summary>
    /// Set while the component is enabled and cleared when it is disabled, so IsAlive reports
    /// whether an enabled instance exists.
    /// </summary>
    public static PVEBuffItem Instance = null;
    public static bool IsAlive
    {
        get { return (Instance == null) ? false : true; }
    }

    #region Comps
    /// <summary>
    /// 버프 아이템 0, 1, 2
    /// </summary>
    [SerializeField]
    BuffItem[] BuffItemArry;
    #endregion

    #region Data
    /// <summary>
    /// 체크 여부
    /// </summary>
    public Dictionary<int, bool> SelectDic;

    /// <summary>
    /// 버프 개수 저장용
    /// </summary>
    public Dictionary<int, int> BuffDic;
    #endregion

    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

    #region OnInit & OnRefresh
    public void OnInit()
    {
        SelectDicDefaultSetting();
        BuffDicDefaultSetting();
    }

    void SelectDicDefaultSetting()
    {
        SelectDic = new Dictionary<int, bool>();
        SelectDic.Add(60005, false);
        SelectDic.Add(60006, false);
        SelectDic.Add(60007, false);
    }

    void BuffDicDefaultSetting()
    {
        BuffDic = new Dictionary<int, int>();
        BuffDic.Add(60005, 0);
        BuffDic.Add(60006, 0);
        BuffDic.Add(60007, 0);
    }   

    public void OnRefresh()
    {
        if (BuffItemArry == null)
        {
            Debug.LogWarning("BuffItemArry is NULL!");
            return;
        }
        DefaultSetting();
    }    

    public void DefaultSetting()
    {
        SetItem();
    }
    void SetItem()
    {
        for (int i = 0; i < BuffItemArry.Length; ++i)
        {
            SetBuffDic(i);
            SetSelectDic(i);

            BuffItemArry[i].Count.text = string.Format("{0}", BuffDic[GetDicIndex(i)]);
        }
    }

    void SetBuffDic(int index)
    {
        int itemId = 0;
        int myItemCount = 0;
        switch (index)
        {
            case 0:
                itemId = 60005;
                break;
            case 1:
                itemId = 60006;
                break;
            case 2:
                itemId = 60007;
                break;
        }

        if (itemId != 0)
        {
            // Owned stacks with the same id are summed, e.g. stacks of 3 and 2 store 5.
            var playerItems = Cache.Me.ListPlayerItem.FindAll(playeritem => playeritem.Item.Id == itemId);
            for (int i = 0; i < playerItems.Count; ++i)
            {
                myItemCount += playerItems[i].Count;
            }
        }

        if (BuffDic.ContainsKey(itemId))
        {
            BuffDic[itemId] = myItemCount;
        }
    }

    void SetSelectDic(int index)
    {
        int count = BuffDic[GetDicIndex(index)];
        bool select = SelectDic[GetDicIndex(index)];

        // The select mark shows only when the player owns the item and it is ticked; the disabled
        // cover shows when none are owned.
        BuffItemArry[index].Select.SetActive(count <= 0 ? false : (select ? true : false));
        NGUITools.SetActive(BuffItemArry[index].DisableObj, count <= 0 ? true : false);
        // A ticked item whose count drops to 0 is unticked, so it stays off if the item is bought
        // again.
        if (count <= 0 && select)
        {
            SelectDic[GetDicIndex(index)] = false;
        }
    }
    #endregion

    #region Utils
    int GetDicIndex(int index)
    {
        int dicIndex = 0;
        switch (index)
        {
            case 0:
                dicIndex = 60005;
                break;
            case 1:
                dicIndex = 60006;
                break;
            case 2:
                dicIndex = 60007;
                break;
        }
        return dicIndex;
    }

    void ClickBuff(int index)
    {
        // Clicks on slots with no owned items are ignored.
        if (BuffDic[GetDicIndex(index)] <= 0)
        {
            return;
        }

        bool select = false;
        // The new tick is read from the mark's visible state, so the mark, not the dictionary,
        // decides the toggle.
        select = !BuffItemArry[index].Select.activeInHierarchy;
        SelectDic[GetDicIndex(index)] = select;
        SetSelectDic(index);
    }

    #endregion

    #region Event Handler

    public void OnBuff01()
    {
        ClickBuff(0);
    }

    public void OnBuff02()
    {
        ClickBuff(1);
    }

    public void OnBuff03()
    {
        ClickBuff(2);
    }

    #endregion
    [System.Serializable]
    class BuffItem
    {
        public GameObject DisableObj;
        public UILabel Name;
        public UILabel Count;
        public GameObject Select;
        public UIButton Button;
    }
}
