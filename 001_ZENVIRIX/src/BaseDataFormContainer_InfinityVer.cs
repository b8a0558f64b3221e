/*
 * Drives an NGUI scroll view through an InfinityScView component, binding one BaseDataForm-derived
 * slot to each BaseDataForm.BaseData record. The constructor computes the cell size from the panel
 * clip region and creates the ItemContainer object, but makes no slots. ItemDataUpdate merges
 * records at the tail or the head, optionally capped by maxItemCount. ItemUdpate then creates
 * slots, hands them to InfinityScView, fills, pads or hides them, and refreshes. Records inserted
 * at the head shift InfinityScView's current index by their count, and finished drags past either
 * edge raise beginEvent or endEvent.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseDataFormContainer_InfinityVer<T>
    where T : BaseDataForm
{
    public delegate void ScrollEndEvent();

    /// <summary>
    /// Slot components in record order; entries for destroyed objects are dropped before new slots
    /// are made.
    /// </summary>
    public List<T> ItemList = new List<T>();
    /// <summary>
    /// Stored records; record i is drawn by slot i.
    /// </summary>
    private List<BaseDataForm.BaseData> itemList = new List<BaseDataForm.BaseData>();
    private List<GameObject> tempObjList = new List<GameObject>();

    /// <summary>
    /// When true, ItemDataUpdate keeps the total record count at or below maxItemCount.
    /// </summary>
    public bool ItemLimit = false;
    public int maxItemCount = 30;

    /// <summary>
    /// Number of records inserted at the head by the latest ItemDataUpdate; zero for tail
    /// additions.
    /// </summary>
    private int idxOffset;

    private UIScrollView scrollView;
    private Vector3 tempPos = Vector3.zero;
    private UIWidget tempWidget = null;

    private int maxslotNum = 12;
    private int maxPerLine = 4;


    public ScrollEndEvent endEvent;
    public ScrollEndEvent beginEvent;

    InfinityScView infinity;

    /// <summary>
    /// Unlike the grid version, no slots are created here; the first ItemDataUpdate creates them.
    /// </summary>
    public BaseDataFormContainer_InfinityVer(UIScrollView _scrollView, int _maxPerLine, int _maxSlotNum)
    {
        maxslotNum = _maxSlotNum;
        maxPerLine = _maxPerLine;

        scrollView = _scrollView;

        scrollView.panel.depth = NGUITools.FindInParents<UIPanel>(scrollView.transform.parent).depth + 1;

        scrollView.onDragFinished = new UIScrollView.OnDragNotification(ScrollEndEventFunc);

        #region 무한스크롤 세팅
        int itemW = 0;
        int itemH = 0;

        // Clip sizes are truncated to int before integer division. For vertical movement, a 400 x
        // 300 clip with 4 per line and 12 slots gives 400 / 4 = 100 wide and 300 / (12 / 4) = 100
        // high; a 350-wide clip would give 87.
        if (scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            itemH = (int)scrollView.panel.baseClipRegion.w / maxPerLine;
            itemW = (int)scrollView.panel.baseClipRegion.z / (maxslotNum / maxPerLine);
        }
        else
        {
            itemW = (int)scrollView.panel.baseClipRegion.z / maxPerLine;
            itemH = (int)scrollView.panel.baseClipRegion.w / (maxslotNum / maxPerLine);
        }


        Vector4 tmpBase = scrollView.panel.baseClipRegion;

        GameObject tmpObj = new GameObject("ItemContainer");
        tmpObj.transform.parent = scrollView.transform;
        InfinityScView.InitTransform(tmpObj.transform);

        infinity = tmpObj.AddComponent<InfinityScView>();

        // The container sits at the clip centre on the cross axis and at 0 on the scroll axis.
        if (scrollView.movement == UIScrollView.Movement.Vertical)
        {
            tmpBase.y = 0;
        }
        else
        {
            tmpBase.x = 0;
        }

        tmpObj.transform.localPosition = new Vector3(tmpBase.x, tmpBase.y, 0);

        infinity.InitSetting(itemW, itemH, maxPerLine, Vector3.zero);

        #endregion


    }

    /// <summary>
    /// When the cap applies, the caller's _data list is trimmed or cleared in place before its
    /// records are inserted.
    /// </summary>
    public void ItemDataUpdate(List<BaseDataForm.BaseData> _data, bool reNew, bool addTail = true)
    {
        if (reNew)
            itemList.Clear();
        idxOffset = 0;
        // Example with maxItemCount 30 and 25 stored records: adding 10 at the tail keeps only the
        // first 5 of them, while adding 10 at the head keeps all 10 and trims the stored list to
        // its first 20. If the stored list alone is over the cap, tail mode cuts it to the cap and
        // adds nothing.
        if (this.ItemLimit == true)
        {
            //limit
            int tempMaxItemNum = _data.Count;
            tempMaxItemNum = Mathf.Min(itemList.Count + tempMaxItemNum, this.maxItemCount);
            if (addTail == true)
            {
                //add tail
                if (itemList.Count > tempMaxItemNum)
                {
                    itemList.RemoveRange(tempMaxItemNum, itemList.Count - tempMaxItemNum);
                    _data.Clear();
                }
                else
                {
                    tempMaxItemNum -= itemList.Count;
                    if (_data.Count > tempMaxItemNum)
                        _data.RemoveRange(tempMaxItemNum, _data.Count - tempMaxItemNum);
                }
            }
            else
            {
                //add head
                if (_data.Count > tempMaxItemNum)
                {
                    // In head mode, a new batch larger than the cap is cut to the cap and replaces
                    // every stored record.
                    _data.RemoveRange(tempMaxItemNum, _data.Count - tempMaxItemNum);
                    itemList.Clear();
                }
                else
                {
                    tempMaxItemNum -= _data.Count;
                    if (itemList.Count > tempMaxItemNum)
                    {
                        //기존 리스트에서 잘라줌
                        itemList.RemoveRange(tempMaxItemNum, itemList.Count - tempMaxItemNum);
                    }
                }
            }
        }

        if (addTail == true)
            itemList.InsertRange(itemList.Count, _data);
        else
        {
            // A head insert moves every stored record forward by the batch size; ItemUdpate
            // applies this offset to InfinityScView's current index.
            idxOffset += _data.Count;

            itemList.InsertRange(0, _data);
        }

        ItemUdpate(reNew);
    }

    /// <summary>
    /// On a full renewal, InfinityScView.DestoryTempPlaceItem runs before slots are made, and
    /// afterwards the whole slot list is passed to InfinityScView.ItemUpdate. Otherwise new slots
    /// reach InfinityScView only through AddItem in MakeItem.
    /// </summary>
    private void ItemUdpate(bool reNew)
    {
        if (reNew)
            infinity.DestoryTempPlaceItem();

        AutoMakeItem();

        if (reNew)
        {
            List<GameObject> itemObj = new List<GameObject>();
            for (int i = 0; i < ItemList.Count; i++)
            {
                itemObj.Add(ItemList[i].gameObject);
            }

            infinity.ItemUpdate(itemObj);
        }

        int slotIdx = 0;

        for (int i = 0; i < itemList.Count; i++)
        {
            ItemList[i].SetActive(true);
            ItemList[slotIdx].VisibleData(true);
            ItemList[i].UpdateItemData(itemList[i]);

            slotIdx = i + 1;
        }

        // AutoMakeItem leaves at least one slot per record. Example with maxslotNum 12 and
        // maxPerLine 4: 5 records on 12 slots give 7 placeholders. If 15 records later remain on
        // 20 slots, 5 % 4 = 1 placeholder is shown and 4 slots are hidden.
        int emptyCount = ItemList.Count - itemList.Count;

        int leftCount = emptyCount % maxPerLine;

        if (slotIdx < maxslotNum)
        {
            leftCount = maxslotNum - slotIdx;
        }

        emptyCount -= leftCount;

        for (int i = 0; i < leftCount; i++)
        {
            ItemList[slotIdx].UpdateItemData(new BaseDataForm.BaseData());
            ItemList[slotIdx].SetActive(true);
            ItemList[slotIdx].VisibleData(false);
            slotIdx++;
        }

        for (int i = 0; i < emptyCount; i++)
        {
            ItemList[slotIdx].SetActive(false);
            slotIdx++;
        }

        // The anchor for extra objects is the last filled slot's world position, or the first
        // slot's when there are no records.
        slotIdx = itemList.Count;
        if (slotIdx > 0)
            tempPos = ItemList[slotIdx - 1].transform.position;
        else
            tempPos = ItemList[0].transform.position;

        float gridWidth = infinity.mCellWidth;
        float gridHeight = infinity.mCellHeight;

        for (int i = 0; i < tempObjList.Count; i++)
        {
            if (tempObjList[i].activeSelf)
            {
                // Here the direction follows the scroll movement: horizontal moves the object
                // along x by half a cell plus half its width, otherwise it moves along y by half a
                // cell plus half its height.
                if (scrollView.movement == UIScrollView.Movement.Horizontal)
                {
                    tempWidget = tempObjList[i].GetComponent<UIWidget>();

                    if (tempWidget != null)
                    {
                        tempObjList[i].transform.position = tempPos;
                        tempObjList[i].transform.localPosition += new Vector3(gridWidth * 0.5f + tempWidget.width * 0.5f, 0, 0);
                    }
                }
                else
                {
                    tempWidget = tempObjList[i].GetComponent<UIWidget>();

                    if (tempWidget != null)
                    {
                        tempObjList[i].transform.position = tempPos;
                        tempObjList[i].transform.localPosition += new Vector3(0, gridHeight * 0.5f + tempWidget.height * 0.5f, 0);
                    }
                }
            }
        }

        // The offset is added before the scroll view update and InfinityScView.Refresh, so both
        // see the shifted index.
        infinity.mCurIndex += idxOffset;

        // A full renewal resets the scroll position; a partial update keeps it and only updates
        // it.
        if (reNew)
        {
            scrollView.ResetPosition();
        }
        else
        {
            scrollView.UpdatePosition();
        }

        infinity.Refresh();

    }

    /// <summary>
    /// Destroyed slots compare equal to null in Unity and are removed first. One slot is then added
    /// per missing record, with no rounding to whole lines. While both counts are below maxslotNum,
    /// a full maxslotNum slots are added instead, so a first update with 5 records makes 12 when
    /// maxslotNum is 12.
    /// </summary>
    private void AutoMakeItem()  //자동생성
    {
        ItemList.RemoveAll((e) => e == null);

        int emptyCount = itemList.Count - ItemList.Count;

        if (itemList.Count < maxslotNum && ItemList.Count < maxslotNum)
            emptyCount = Mathf.Max(maxslotNum, emptyCount);

        if (emptyCount > 0)
        {
            for (int i = 0; i < emptyCount; i++)
                MakeItem();
        }
    }

    /// <summary>
    /// The slot is not parented here; InfinityScView.AddItem receives it after it is added to
    /// ItemList. Its collider matches InfinityScView's cell size, and UIDragScrollView lets drags
    /// on a slot scroll the list.
    /// </summary>
    private void MakeItem()
    {
        GameObject itemObj = new GameObject("Item");
        T newItem = itemObj.AddComponent<T>();

        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        itemObj.transform.localRotation = Quaternion.identity;

        BoxCollider dragBack = itemObj.gameObject.AddComponent<BoxCollider>();
        dragBack.size = new Vector3(infinity.mCellWidth, infinity.mCellHeight, 0);

        itemObj.AddComponent<UIDragScrollView>();
        itemObj.AddComponent<UIWidget>();
        ItemList.Add(newItem);

        infinity.AddItem(itemObj);
    }

    public void SetActive(bool isActive)
    {
        infinity.gameObject.SetActive(isActive);
    }

    public bool IsActive()
    {
        if (infinity.gameObject != null)
        {
            return infinity.gameObject.activeSelf;
        }
        return false;
    }
    /// <summary>
    /// Returns the local position of the highest-index active slot, placeholders included, or
    /// Vector3.zero when none is active.
    /// </summary>
    public Vector3 LastItemLocalPos()
    {
        int activeNum = -1;

        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].gameObject.activeSelf)
                activeNum = i;
        }

        if (activeNum > -1)
        {
            return ItemList[activeNum].transform.localPosition;
        }

        return Vector3.zero;
    }

    /// <summary>
    /// The object is reparented under the scroll view while active, then its earlier active state
    /// is restored; only active objects are positioned on the next ItemUdpate.
    /// </summary>
    public void AddObject(GameObject obj)
    {
        bool isActive = obj.activeSelf;
        obj.SetActive(true);
        obj.transform.parent = scrollView.transform;
        UIManager.InitializeTransform(obj.transform);
        tempObjList.Add(obj);
        obj.SetActive(isActive);
    }
    /// <summary>
    /// Counts stored records, not slots.
    /// </summary>
    public int ItemCount()
    {
        return itemList.Count;
    }

    /// <summary>
    /// Unlike the grid version, both edges are reported: a positive constrain offset on the scroll
    /// axis raises beginEvent, a negative one raises endEvent, and each is raised only when set.
    /// </summary>
    private void ScrollEndEventFunc()
    {
        Vector3 constraint = scrollView.panel.CalculateConstrainOffset(scrollView.bounds.min, scrollView.bounds.max);

        if (scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            if (constraint.x > 0)
            {
                //begin
                if (beginEvent != null)
                    beginEvent();
            }
            else if (constraint.x < 0)
            {
                //end
                if (endEvent != null)
                    endEvent();

            }
        }
        else
        {
            if (constraint.y > 0)
            {
                //begin
                if (beginEvent != null)
                    beginEvent();
            }
            else if (constraint.y < 0)
            {
                //end
                if (endEvent != null)
                    endEvent();
            }
        }
    }
}
