/*
 * Shows one page of BaseDataForm-derived slots at a time from a full list of BaseDataForm.BaseData
 * records. One page's worth of slots (colNum x rowNum) is created once and laid out over the root
 * widget. ItemDataUpdate replaces all records, SelectPage works out which records the current page
 * covers, and ItemUdpate fills those slots and shows the rest as empty or hides them. The page
 * count comes from maxSlotNum, not from the record count.
 */
using UnityEngine;
using System.Collections.Generic;

//개요
//페이지 형태의 데이터 관리시 사용, emptyItem 포함됨

public class BaseDataFormContainer_PageListVer<T>
    where T : BaseDataForm
{



    public delegate void OnItemUpdateDelegate();

    public OnItemUpdateDelegate OnItemUpdate;

    private const int defaultW = 100;
    private const int defaultH = 100;

    /// <summary>
    /// Slots for a single page, reused for every page.
    /// </summary>
    public List<T> ItemList = new List<T>();
    /// <summary>
    /// All records; page p starts at index p * colNum * rowNum.
    /// </summary>
    private List<BaseDataForm.BaseData> itemData = new List<BaseDataForm.BaseData>();
    int nowPageNum;
    int startIdx;
    int nowPageItemNum;

    int maxSlotNum = 100;

    int colNum = 5;
    int rowNum = 4;

    int maxPageNum = 1;

    GameObject rootObj;

    private Vector3 padding = new Vector3(4.0f, 4.0f, 0.0f);

    /// <summary>
    /// When true, slots past the page's records stay visible with their data hidden; when false
    /// they are deactivated.
    /// </summary>
    public bool isEmptyIconRender = true;

    /// <summary>
    /// maxSlotNum is kept at least 1; the first update creates and lays out the page's slots with
    /// no records.
    /// </summary>
    public BaseDataFormContainer_PageListVer(GameObject _root, int _maxSlot, int _col, int _row)
    {
        maxSlotNum = Mathf.Max(1, _maxSlot);
        colNum = _col;
        rowNum = _row;
        rootObj = _root;

        ItemUdpate(true);
    }

    /// <summary>
    /// Always replaces every record; reNew only decides whether the view returns to page 0 or stays
    /// on the current page, clamped to the page count.
    /// </summary>
    public void ItemDataUpdate(List<BaseDataForm.BaseData> _data, bool reNew)
    {
        itemData.Clear();

        for (int i = 0; i < _data.Count; i++)
        {
            itemData.Add(_data[i]);

        }

        ItemUdpate(reNew);
    }

    public void ItemUdpate(bool renewItem)
    {
        if (renewItem)
        {
            AutoMakeItem();
            SelectPage(0);
        }
        else
        {
            SelectPage(Mathf.Min(nowPageNum, maxPageNum - 1));
        }

        // Slot i shows record startIdx + i for the first nowPageItemNum slots.
        int idx = startIdx;
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (i < nowPageItemNum)
            {
                ItemList[i].SetActive(true);
                ItemList[i].UpdateItemData(itemData[idx++]);
            }
            else
            {
                if (isEmptyIconRender)
                {
                    ItemList[i].SetActive(true);
                    ItemList[i].VisibleData(false);
                }
                else
                {
                    ItemList[i].SetActive(false);
                }
            }

        }
        if (OnItemUpdate != null)
            OnItemUpdate();
    }
    /// <summary>
    /// Out-of-range pages are ignored. With 5 x 4 = 20 per page and 30 records, page 1 covers
    /// records 20 to 29, which is 10 records. Page 2 starts at 40 and gives 30 - 40 = -10, so it
    /// falls back to page 1. A page starting exactly at the record count gets 0 records and is kept
    /// as an empty page.
    /// </summary>
    public void SelectPage(int pagenum)
    {
        if (pagenum >= maxPageNum || pagenum < 0)
            return;

        startIdx = pagenum * (colNum * rowNum);
        nowPageItemNum = Mathf.Min(startIdx + (colNum * rowNum), itemData.Count);
        nowPageItemNum -= startIdx;

        if (nowPageItemNum < 0)
            SelectPage(pagenum - 1);
        else
            nowPageNum = pagenum;
    }
    /// <summary>
    /// SelectPage ignores a move past either end, in which case ItemUdpate just redraws the current
    /// page.
    /// </summary>
    public void NextPage()
    {
        SelectPage(nowPageNum + 1);
        ItemUdpate(false);
    }
    public void PrevPage()
    {
        SelectPage(nowPageNum - 1);
        ItemUdpate(false);
    }

    /// <summary>
    /// 최대 개수 변경
    /// </summary>
    /// <param name="_maxslot"></param>
    public void ChangeMaxSlot(int _maxslot)
    {

        if (_maxslot < 1)
            return;

        // The page count is a ceiling division: 40 slots at 20 per page give 39 / 20 + 1 = 2
        // pages, and 41 give 3. Nothing is redrawn here; the next ItemUdpate uses the new count.
        maxSlotNum = _maxslot;
        int totalSlot = rowNum * colNum;
        maxPageNum = ((maxSlotNum - 1) / totalSlot) + 1;//10/8=1 -> +1
    }

    /// <summary>
    /// Slots are created only while fewer than a page's worth exist; once enough exist, it returns
    /// before the page count or layout is recalculated.
    /// </summary>
    private void AutoMakeItem()  //자동 생성
    {
        int emptyCount = (rowNum * colNum);
        if (emptyCount <= ItemList.Count)// 만들어진거보다 현재 페이지 슬롯 개수가 작으면
            return;

        emptyCount -= ItemList.Count;

        for (int i = 0; i < emptyCount; i++)
            MakeItem();

        if (maxSlotNum < 1)
            return;

        // 페이지 스크롤 값 변경
        maxPageNum = ((maxSlotNum - 1) / emptyCount) + 1;

        //gridSetting
        UIWidget rootWidget = rootObj.GetComponent<UIWidget>();

        float gridAreaWidth = defaultW;
        float gridAreaHeight = defaultH;

        if (rootWidget != null)
        {
            gridAreaWidth = rootWidget.width;
            gridAreaHeight = rootWidget.height;
        }

        // Cells split the root widget, or 100 x 100 when there is none. The first cell's centre is
        // offset from the root centre by half the area minus half a cell: for 500 x 400 with 5
        // columns and 4 rows, cells are 100 x 100, slot 0 sits at (-200, 150) and slot 7 (column
        // 2, row 1) sits at (0, 50).
        float gridWidth = gridAreaWidth / colNum;
        float gridHeight = gridAreaHeight / rowNum;

        gridAreaWidth = (gridAreaWidth - gridWidth) * 0.5f;
        gridAreaHeight = (gridAreaHeight - gridHeight) * 0.5f;

        for (int i = 0; i < ItemList.Count; i++)
        {
            if (rootWidget != null)
            {
                ItemList[i].ChangeDepthOffset(rootWidget.depth);
            }

            ItemList[i].transform.localPosition = new Vector3(-gridAreaWidth, gridAreaHeight, 0.0f);
            ItemList[i].transform.localPosition +=
                new Vector3((i % colNum) * gridWidth, -(i / colNum) * gridHeight, 0.0f);
        }
    }

    /// <summary>
    /// Slots are parented to the root object with a reset transform.
    /// </summary>
    private void MakeItem()
    {
        GameObject itemObj = new GameObject("Item");
        T newItem = itemObj.AddComponent<T>();

        itemObj.transform.parent = rootObj.transform;

        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        itemObj.transform.localRotation = Quaternion.identity;

        itemObj.AddComponent<UIWidget>();
        ItemList.Add(newItem);
    }

    public void SetActive(bool isActive)
    {
        if (rootObj != null)
        {
            rootObj.SetActive(isActive);
        }
    }
    public bool IsActive()
    {
        if (rootObj != null)
        {
            return rootObj.gameObject.activeSelf;
        }
        return false;
    }
    // 현재 페이지 번호
    public int GetNowPageNum()
    {
        return nowPageNum;
    }
    // 전체 페이지 번호
    public int GetTotalPageNum()
    {
        return maxPageNum;
    }
}
