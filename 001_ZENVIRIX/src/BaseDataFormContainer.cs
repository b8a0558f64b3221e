/*
 * Builds and refreshes a scrollable NGUI icon grid of BaseDataForm-derived slots bound to a list
 * of BaseDataForm.BaseData records. The constructor creates the grid and a first batch of slots.
 * Each ItemDataUpdate stores or appends records; ItemUdpate then creates more slots when needed,
 * fills one slot per record, shows empty placeholder slots up to a minimum count or to the end of
 * the last line, and hides the rest. Objects registered with AddObject are placed just past the
 * last filled slot after each refresh, and a drag that ends past the far edge raises endEvent.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// T is the component added to every created slot GameObject.
/// </summary>
public class BaseDataFormContainer<T> //컨테이너 제너릭 상속 받을 때 명시해주어야한다 ex) PlayerIconInfoDataContainer
    where T : BaseDataForm
{
    public delegate void ScrollEndEvent();

    /// <summary>
    /// Slot components in grid order, one per created GameObject; slots are only ever added, never
    /// removed, so this list only grows.
    /// </summary>
    public List<T> ItemList = new List<T>();
    /// <summary>
    /// Stored records; record i is drawn by slot i of ItemList.
    /// </summary>
    private List<BaseDataForm.BaseData> itemList = new List<BaseDataForm.BaseData>();
    /// <summary>
    /// Extra objects registered through AddObject, repositioned after the last filled slot on every
    /// refresh.
    /// </summary>
    private List<GameObject> tempObjList = new List<GameObject>();

    private UIGrid grid;
    private UIGrid.Arrangement gridSortType;
    private UIScrollView scrollView;
    private Vector3 tempPos = Vector3.zero;
    private UIWidget tempWidget = null;

    /// <summary>
    /// Minimum number of visible slots: with fewer records, placeholders fill up to this count. It
    /// also gives the line count (maxslotNum / maxPerLine) used for the cell size.
    /// </summary>
    private int maxslotNum = 12;
    private int maxPerLine = 4;


    public ScrollEndEvent endEvent;

    /// <summary>
    /// Sets the panel depth one above the nearest parent panel so the list draws over it, then runs
    /// an update with no records, which creates the grid and maxslotNum placeholder slots.
    /// </summary>
    public BaseDataFormContainer(UIScrollView _scrollView, int _maxPerLine, int _maxSlotNum, UIGrid.Arrangement _gridSortType)
    {
        maxslotNum = _maxSlotNum;
        maxPerLine = _maxPerLine;

        scrollView = _scrollView;
        gridSortType = _gridSortType;

        scrollView.panel.depth = NGUITools.FindInParents<UIPanel>(scrollView.transform.parent).depth + 1;

        scrollView.onDragFinished = new UIScrollView.OnDragNotification(ScrollEndEventFunc);

        ItemUdpate(true);
    }

    /// <summary>
    /// With reNew the stored records are replaced and the scroll position is reset; otherwise the
    /// new records are appended after the existing ones and the position is kept.
    /// </summary>
    public void ItemDataUpdate(List<BaseDataForm.BaseData> _data, bool reNew)
    {
        if (reNew)
            itemList.Clear();

        for (int i = 0; i < _data.Count; i++)
        {
            itemList.Add(_data[i]);
        }

        ItemUdpate(reNew);
    }

    private void ItemUdpate(bool reNew)
    {
        // Grid and slots are created before filling so every record already has a slot.
        makeIconGrid();

        AutoMakeItem();

        int slotIdx = 0;

        for (int i = 0; i < itemList.Count; i++)
        {
            ItemList[slotIdx].SetActive(true);
            ItemList[slotIdx].VisibleData(true);
            ItemList[slotIdx].UpdateItemData(itemList[i]);

            slotIdx = i + 1;
        }
        // emptyCount is the number of slots without a record. Example with maxPerLine 4,
        // maxslotNum 12 and 16 slots: 5 records leave 11 empty, and since 5 < 12, leftCount
        // becomes 7 placeholders filling up to 12 while the other 4 slots are hidden. With 14
        // records, 2 empty slots give leftCount 2 % 4 = 2, so both stay visible as placeholders.
        int emptyCount = ItemList.Count - itemList.Count;

        int leftCount = emptyCount % maxPerLine;

        if (slotIdx < maxslotNum)
        {
            leftCount = maxslotNum - slotIdx;
        }

        emptyCount -= leftCount;

        for (int i = 0; i < leftCount; i++)
        {
            // Placeholders get a new empty record and stay active with their data hidden, so the
            // grid keeps its shape.
            ItemList[slotIdx].UpdateItemData(new BaseDataForm.BaseData());
            ItemList[slotIdx].SetActive(true);
            ItemList[slotIdx].VisibleData(false);
            slotIdx++;
        }

        for (int i = 0; i < emptyCount; i++)
        {
            // Remaining slots are deactivated rather than destroyed, ready for later data.
            ItemList[slotIdx].SetActive(false);
            slotIdx++;
        }

        // Reposition runs after the activation changes so the layout reflects this refresh.
        grid.Reposition();
        if (reNew)
            scrollView.ResetPosition();

        // The anchor for extra objects is the world position of the last filled slot, or of the
        // first slot when there are no records.
        slotIdx = itemList.Count;
        if (slotIdx > 0)
            tempPos = ItemList[slotIdx - 1].transform.position;
        else
            tempPos = ItemList[0].transform.position;

        float gridWidth = grid.cellWidth;
        float gridHeight = grid.cellHeight;

        for (int i = 0; i < tempObjList.Count; i++)
        {
            if (tempObjList[i].activeSelf)
            {
                // In Vertical arrangement an extra object is moved along x by half a cell plus
                // half its own width; otherwise it is moved along y by half a cell plus half its
                // height. Inactive objects and objects without a UIWidget are left where they are.
                if (gridSortType == UIGrid.Arrangement.Vertical)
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
    }

    /// <summary>
    /// Runs its body only once; later calls find the grid and do nothing. Cells split the panel
    /// clip region: with Horizontal arrangement, a 400 x 300 clip, 4 per line and 12 slots, cells
    /// are 400 / 4 = 100 wide and 300 / (12 / 4) = 100 high, the integer division giving the line
    /// count.
    /// </summary>
    private void makeIconGrid()
    {
        if (grid == null)
        {
            GameObject gridObj = new GameObject("Grid__Icon");
            gridObj.transform.parent = scrollView.transform;
            gridObj.transform.localScale = Vector3.one;
            gridObj.transform.localRotation = Quaternion.identity;
            grid = gridObj.AddComponent<UIGrid>();

            grid.animateSmoothly = true;
            grid.arrangement = gridSortType;
            grid.maxPerLine = maxPerLine;

            if (gridSortType == UIGrid.Arrangement.Horizontal)
            {
                grid.cellWidth = scrollView.panel.baseClipRegion.z / maxPerLine;
                grid.cellHeight = scrollView.panel.baseClipRegion.w / (maxslotNum / maxPerLine);
            }
            else
            {
                grid.cellHeight = scrollView.panel.baseClipRegion.w / maxPerLine;
                grid.cellWidth = scrollView.panel.baseClipRegion.z / (maxslotNum / maxPerLine);
            }

            // The grid starts at the clip region's centre offset.
            Vector3 firstPosition = Vector3.zero;
            firstPosition.x = scrollView.panel.baseClipRegion.x;
            firstPosition.y = scrollView.panel.baseClipRegion.y;
            grid.transform.localPosition = firstPosition;

            grid.keepWithinPanel = true;

            // A collider the size of the clip region with a UIDragScrollView goes under the scroll
            // view's parent, so drags on empty parts of the list still scroll it.
            GameObject dragBackObj = NGUITools.AddChild(scrollView.transform.parent.gameObject);
            BoxCollider boxCollier = dragBackObj.AddComponent<BoxCollider>();
            boxCollier.center = scrollView.transform.localPosition;
            boxCollier.size = new Vector3(scrollView.panel.baseClipRegion.z, scrollView.panel.baseClipRegion.w, 0);
            UIDragScrollView dragBack = dragBackObj.gameObject.AddComponent<UIDragScrollView>();
            dragBackObj.gameObject.AddComponent<UIWidget>();
            dragBack.scrollView = scrollView;

        }

    }

    /// <summary>
    /// Adds enough slots for every record. While both the record and slot counts are below
    /// maxslotNum, a full maxslotNum slots are added, so the first call makes 12 when maxslotNum is
    /// 12. Otherwise the shortfall is rounded up to whole lines: 14 records on 12 slots is a
    /// shortfall of 2, rounded to 4, giving 16 slots.
    /// </summary>
    private void AutoMakeItem()  //자동 생성
    {
        int emptyCount = itemList.Count - ItemList.Count;

        if (itemList.Count < maxslotNum && ItemList.Count < maxslotNum)
            emptyCount = Mathf.Max(maxslotNum, emptyCount);

        if (emptyCount > 0)
        {
            if (emptyCount % maxPerLine != 0)
            {
                emptyCount = (emptyCount / maxPerLine + 1);
                emptyCount *= maxPerLine;
            }

            for (int i = 0; i < emptyCount; i++)
                MakeItem();
        }
    }

    /// <summary>
    /// Each slot is a new GameObject under the grid carrying T, the grid's layer, a cell-sized
    /// collider and a UIDragScrollView, so dragging on a slot also scrolls the list.
    /// </summary>
    private void MakeItem()
    {
        GameObject itemObj = new GameObject("Item");
        T newItem = itemObj.AddComponent<T>();

        itemObj.transform.parent = grid.gameObject.transform;

        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        itemObj.transform.localRotation = Quaternion.identity;

        itemObj.layer = grid.gameObject.layer;

        BoxCollider dragBack = itemObj.gameObject.AddComponent<BoxCollider>();
        dragBack.size = new Vector3(grid.cellWidth, grid.cellHeight, 0);

        // The collider centre is shifted by half the clip region's offset on the axis across the
        // scroll direction.
        if (scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            dragBack.center = new Vector3(0, scrollView.panel.baseClipRegion.y * 0.5f, 0);
        }
        else
        {
            dragBack.center = new Vector3(scrollView.panel.baseClipRegion.x * 0.5f, 0, 0);
        }

        itemObj.AddComponent<UIDragScrollView>();
        itemObj.AddComponent<UIWidget>();
        ItemList.Add(newItem);
    }

    public void SetActive(bool isActive)
    {
        if (grid != null)
        {
            grid.gameObject.SetActive(isActive);
        }
    }
    /// <summary>
    /// Reports false until the grid exists.
    /// </summary>
    public bool IsActive()
    {
        if (grid != null)
        {
            return grid.gameObject.activeSelf;
        }
        return false;
    }
    /// <summary>
    /// Returns the local position of the highest-index active slot, which may be a placeholder, or
    /// Vector3.zero when no slot is active.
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
    /// is restored; it is only positioned by ItemUdpate if it is active at that time.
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
    /// Runs when a drag finishes and does nothing without an endEvent. The panel's constrain offset
    /// for the content bounds is read on the scroll axis: a negative value is treated as the end
    /// and raises endEvent, while a positive value marks the beginning and triggers nothing here.
    /// </summary>
    private void ScrollEndEventFunc()
    {
        if (endEvent == null)
            return;

        Vector3 constraint = scrollView.panel.CalculateConstrainOffset(scrollView.bounds.min, scrollView.bounds.max);

        if (scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            if (constraint.x > 0)
            {
                //begin
            }
            else if (constraint.x < 0)
            {
                //end
                endEvent();
            }
        }
        else
        {
            if (constraint.y > 0)
            {
                //begin
            }
            else if (constraint.y < 0)
            {
                //end
                endEvent();
            }
        }
    }
}
