/*
 * Uses the same paging scheme as the page list for ItemIconForm slots, fed from vt_PlayerItem or
 * NetItemInfoDetail arrays, with each entry copied into a new ItemIconForm.Data. ItemUdpate also
 * toggles the item icon and the empty-icon sprite, and on a full renewal clears each filled slot's
 * check mark and selection. A width or height other than the 100 default, given to the second
 * constructor, switches slot creation to one slot per record and lays the slots out over that size
 * instead of the root widget's.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemIconContainer<T>
   where T : ItemIconForm
{



    public delegate void OnItemUpdateDelegate();

    public OnItemUpdateDelegate OnItemUpdate;

    private const int defaultW = 100;
    private const int defaultH = 100;

    public List<T> ItemList = new List<T>();
    private List<ItemIconForm.Data> itemData = new List<ItemIconForm.Data>();
    int nowPageNum;
    int startIdx;
    int nowPageItemNum;

    int maxSlotNum = 100;

    int colNum = 5;
    int rowNum = 4;

    int maxPageNum = 1;

    GameObject rootObj;

    /// <summary>
    /// Layout area overrides; leaving both at 100 keeps the root widget size and page-sized slot
    /// creation.
    /// </summary>
    private float Setwidth = defaultW;
    private float Setheight = defaultH;

    private Vector3 padding = new Vector3(4.0f, 4.0f, 0.0f);

    public bool isEmptyIconRender = true;

    public ItemIconContainer(GameObject _root, int _maxSlot, int _col, int _row)
    {
        maxSlotNum = Mathf.Max(1, _maxSlot);
        colNum = _col;
        rowNum = _row;
        rootObj = _root;

        ItemUdpate(true);
    }
    /// <summary>
    /// With a custom size, the first update here has no records and so creates no slots; slots
    /// appear on the first ItemDataUpdate with renewItem true.
    /// </summary>
    public ItemIconContainer(GameObject _root, int _maxSlot, int _col, int _row, float width, float height)
    {
        maxSlotNum = Mathf.Max(1, _maxSlot);
        colNum = _col;
        rowNum = _row;
        rootObj = _root;
        Setwidth = width;
        Setheight = height;
        ItemUdpate(true);
    }

    /// <summary>
    /// Replaces all records. With renewItem the view returns to page 0 and selections are cleared;
    /// otherwise the current page is kept, clamped to the page count.
    /// </summary>
    public void ItemDataUpdate(vt_PlayerItem[] itemlist, bool renewItem)
    {
        itemData.Clear();

        for (int i = 0; i < itemlist.Length; i++)
        {
            ItemIconForm.Data data = new ItemIconForm.Data();
            data.Copy(itemlist[i]);
            itemData.Add(data);
        }

        ItemUdpate(renewItem);
    }
    public void ItemDataUpdate(NetItemInfoDetail[] itemlist, bool renewItem)
    {
        itemData.Clear();

        for (int i = 0; i < itemlist.Length; i++)
        {
            ItemIconForm.Data data = new ItemIconForm.Data();
            data.Copy(itemlist[i]);
            itemData.Add(data);
        }

        ItemUdpate(renewItem);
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

        int idx = startIdx;
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (i < nowPageItemNum)
            {
                ItemList[i].SetActive(true);
                ItemList[i].IconActive = true;
                ItemList[i].EmptyIconSprite.gameObject.SetActive(true);
                ItemList[i].UpdateItemData(itemData[idx++]);

                // Check mark and selection are cleared only on a full renewal, so paging leaves
                // each slot's check mark and selection as they were.
                if (renewItem)
                {
                    ItemList[i].CheckObj.SetActive(false);
                    ItemList[i].SetSelect(false);
                }
            }
            else
            {
                // Empty slots keep the empty-icon sprite with the item icon turned off, or are
                // deactivated when isEmptyIconRender is false.
                if (isEmptyIconRender)
                {
                    ItemList[i].SetActive(true);
                    ItemList[i].IconActive = false;
                    ItemList[i].EmptyIconSprite.gameObject.SetActive(true);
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
    /// A page past the last record falls back to the previous page; a page starting exactly at the
    /// record count is kept with 0 records.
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

        // There is no lower bound here: 0 gives (-1 / 20) + 1, which truncates to 1 page when a
        // page holds 20.
        maxSlotNum = _maxslot;
        int totalSlot = rowNum * colNum;
        maxPageNum = ((maxSlotNum - 1) / totalSlot) + 1;//10/8=1 -> +1
    }

    /// <summary>
    /// With a custom size the slot target is the record count, so 30 records make 30 slots;
    /// otherwise it is one page. It returns early once enough slots exist, skipping the page count
    /// and the layout.
    /// </summary>
    private void AutoMakeItem()  //자동 생성
    {
        int emptyCount = 0;
        if (Setwidth != defaultW || Setheight != defaultH)
            emptyCount = itemData.Count;
        else
            emptyCount = (rowNum * colNum);
        if (emptyCount <= ItemList.Count)// 만들어진거보다 현재 페이지 슬롯 개수가 작으면
            return;

        emptyCount -= ItemList.Count;

        for (int i = 0; i < emptyCount; i++)
            MakeItem();

        if (maxSlotNum < 1)
            return;

        // 페이지 스크롤 값 변경
        maxPageNum = ((maxSlotNum - 1) / (rowNum * colNum)) + 1;

        //gridSetting
        UIWidget rootWidget = rootObj.GetComponent<UIWidget>();

        float gridAreaWidth = defaultW;
        float gridAreaHeight = defaultH;

        if (rootWidget != null)
        {
            gridAreaWidth = rootWidget.width;
            gridAreaHeight = rootWidget.height;
        }

        // An explicit width or height replaces the matching root widget dimension.
        if (Setwidth != defaultW)
        {
            gridAreaWidth = Setwidth;
        }

        if (Setheight != defaultH)
        {
            gridAreaHeight = Setheight;

        }

        float gridWidth = gridAreaWidth / colNum;
        float gridHeight = gridAreaHeight / rowNum;

        gridAreaWidth = (gridAreaWidth - gridWidth) * 0.5f;
        gridAreaHeight = (gridAreaHeight - gridHeight) * 0.5f;

        // The row is i / colNum, so with one slot per record, rows beyond rowNum continue below
        // the area: with 5 columns, slot 27 lands in row 5.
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
    /// Slots share the root object's layer and are parented to it with a reset transform.
    /// </summary>
    private void MakeItem()
    {
        GameObject itemObj = new GameObject("Item");
        T newItem = itemObj.AddComponent<T>();

        itemObj.transform.parent = rootObj.transform;

        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        itemObj.transform.localRotation = Quaternion.identity;
        itemObj.layer = rootObj.layer;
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

    /// <summary>
    /// Indices at or past the slot count are ignored.
    /// </summary>
    public void SetItemActive(bool isActive, int index)
    {
        if (ItemList.Count <= index)
            return;

        ItemList[index].SetActive(isActive);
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
