/*
 * Builds a fixed grid of item icon slots under a root UI object and binds them to item data by
 * index. The constructor runs ItemUdpate once, and that first call makes rowNum * colNum icons
 * through AutoMakeItem and MakeItem and lays them out. ItemDataUpdate later rebuilds itemData from
 * network item details and runs ItemUdpate again. Each pass binds slot i to itemData[i], shows or
 * hides the remaining slots, adds the shown ones to the UIGrid and then calls OnItemUpdate.
 */
using UnityEngine;
using System.Collections.Generic;
using Zenrobex;

public class InvItemIconContainer<T> where T : ItemIconForm
{
    private const int defaultW = 100;
    private const int defaultH = 100;

    /// <summary>
    /// Set after the first ItemUdpate so icons are created only once; later calls reuse the same
    /// ItemList.
    /// </summary>
    private bool bItemAllocated = false;

    private GameObject rootObj = null;
    //아이템 컨테이너 UIContainerItemList 프리팹에 UIPanel이 있어야 함. 스크롤 뷰를 위해 필요하므로
    //UIScrollView
    //UIPanel
    //UIGrid
    //BoxCollider 부착해야 함. InvItem_ToolTipHolder 해당 이름의 오브젝트 하위에 BoxCollider가 있어야 함
    private UIGrid invGrid = null;
    private UIScrollView invScrollView = null; 

    private int maxSlotNum = 100;

    private int colNum = 5;

    private int rowNum = 20;

    private Vector3 padding = new Vector3(4f, 4f, 0f);

    public bool isEmptyIconRender = true;      ///EmptyIcon을 액티브 시키도록 하기 위함

    public delegate void OnItemUpdateDelegate();
    public OnItemUpdateDelegate OnItemUpdate = null;

    /// <summary>
    /// Slots in creation order; slot i shows itemData[i] and sits at column i % colNum, row i /
    /// colNum.
    /// </summary>
    public List<T> ItemList = new List<T>();

    private List<ItemIconForm.Data> itemData = new List<ItemIconForm.Data>();
    private BoxCollider invItemSpaceCollider = null;

    public InvItemIconContainer(GameObject _root, UIGrid grid, UIScrollView scrollView, int _maxSlot, int _col, int _row, BoxCollider itemSpaceCollider)
    {
        maxSlotNum = Mathf.Max(1, _maxSlot);
        colNum = _col;
        rowNum = _row;
        rootObj = _root;
        invGrid = grid;
        invScrollView = scrollView;
        invItemSpaceCollider = itemSpaceCollider;

        // itemData is still empty here and isEmptyIconRender still true, so every slot starts
        // shown with its empty sprite.
        ItemUdpate(true);
    }

    public GameObject GetItemIconObject(int itemId)
    {
        GameObject iconObject = null;
        // Returns null when no slot's data has this ItemId; the first match wins.
        var item = ItemList.Find(x => x.itemData.itemInfo.ItemId == itemId) as ItemIconForm;
        if (item != null)
            iconObject = item.gameObject;

        return iconObject;
    }

    public void ItemDataUpdate(vt_PlayerItem[] itemlist, bool renewItem)
    {
    }

    public void ItemDataUpdate(NetItemInfoDetail[] itemlist, bool renewItem)
    {
        // Each call replaces the whole list, so an empty array leaves every slot empty.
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
        if (!bItemAllocated)
        {
            AutoMakeItem();
            bItemAllocated = true;
        }

        List<Transform> list = invGrid.GetChildList();
        list.Clear();

        for (int i = 0; i < ItemList.Count; i++)
        {
            // Same as i < itemData.Count: with 3 items and 100 slots, slots 0 to 2 get data and
            // slots 3 to 99 are empty.
            if (i <= itemData.Count - 1)
            {
                ItemList[i].UpdateItemData(itemData[i]);
                ItemList[i].SetActive(true);
            }
            else
            {
                // Hidden slots skip AddChild below, so only shown slots are placed in the grid.
                if (isEmptyIconRender == false) {   // defaultIcon
                    ItemList[i].SetActive(false);
                    continue;
                }
                else {
                    ItemList[i].SetActive(true);     // emptyIcon
                    ItemList[i].IconActive = false;
                    ItemList[i].EmptyIconSprite.gameObject.SetActive(true);
                }
                
            }
            invGrid.AddChild(ItemList[i].gameObject.transform, true);
        }

        if (OnItemUpdate != null)
            OnItemUpdate();
    }

    public void ChangeMaxSlot(int _maxslot)
    {
        maxSlotNum = _maxslot;
        int temp = rowNum * colNum;
    }

    void AutoMakeItem()
    {
        // The slot count comes from the grid size, not maxSlotNum: 5 columns by 20 rows make 100
        // icons.
        int slotCount = rowNum * colNum;
        for (int i = 0; i < slotCount; i++)
            MakeItem();

        if (maxSlotNum < 1)
        {
            CDebug.LogError("MaxSlot Count : {0}", maxSlotNum);
            return;
        }

        UIWidget widget = rootObj.GetComponent<UIWidget>();

        float defaultW = 100.0f;
        float defaultH = 100.0f;
        if (widget != null)
        {
            defaultW = widget.width;
            defaultH = widget.height;
        }

        // Example: a 500 x 400 widget with 5 columns and 20 rows gives 100 x 20 slots and a first
        // slot at (-200, 190); slot 7 (column 2, row 1) lands at (0, 170).
        float slotW = defaultW / colNum;
        float slotH = defaultH / rowNum;

        defaultW = (defaultW - slotW) * 0.5f;
        defaultH = (defaultH - slotH) * 0.5f;

        for (int i = 0; i < ItemList.Count; i++)
        {
            if (widget != null)
            {
                ItemList[i].ChangeDepthOffset(widget.depth);
            }
            ItemList[i].transform.localPosition = new Vector3(-defaultW, defaultH, 0f);
            ItemList[i].transform.localPosition += new Vector3((i % colNum) * slotW, -(i / colNum) * slotH, 0f);
        }
    }

    void MakeItem()
    {
        // Each icon is parented under rootObj with an identity local transform and rootObj's
        // layer. Dragging it scrolls invScrollView, and its tooltip uses the UP direction with the
        // item-space collider.
        GameObject itemObject = new GameObject("Item");
        T icon = itemObject.AddComponent<T>();

        itemObject.transform.parent = rootObj.transform;
        itemObject.transform.localPosition = Vector3.zero;
        itemObject.transform.localScale = Vector3.one;
        itemObject.transform.localRotation = Quaternion.identity;
        itemObject.layer = rootObj.layer;
        itemObject.AddComponent<UIWidget>();
        icon.dragScrollView.scrollView = invScrollView;
        icon.SetToolTipDisplayInfo(new ToolTipDisplayInfo(ToolTipDisplayInfo.EToolTipDisplayDirectionType.UP, invItemSpaceCollider));

        ItemList.Add(icon);
    }

    public void SetActive(bool isActive)
    {
        if (rootObj != null)
            rootObj.SetActive(isActive);
    }

    /// <summary>
    /// Reads activeSelf, so this is true for an active root even when a parent is inactive; a null
    /// root gives false.
    /// </summary>
    public bool IsActive()
    {
        if (rootObj != null)
            return rootObj.gameObject.activeSelf;
        else
            return false;
    }
}
