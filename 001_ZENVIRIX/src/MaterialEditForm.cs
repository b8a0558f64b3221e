/*
 * Drives a material inventory screen. It filters the cached player item list into weapon-material
 * or item-material entries and shows them in either a big-card or a small-card scroll view. It
 * also shows details of the one card the player taps. Show calls InitSetting, which picks the big
 * view and the weapon filter; MakeItemList then fills _listItems, RefreshItem binds that list to
 * the active scroll view, and RefreshTargetItem fills the left detail panel. Selling goes through
 * a confirm popup and two server calls. Disassembly opens MaterialEditPopup, which calls
 * RefreshItmes when it closes so the list is rebuilt from Cache.Me.
 */
using System;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class MaterialEditForm : BaseForm
{
    // 선택된 아이템 정보가 있는 곳
    [SerializeField]
    private GameObject      _leftItemInfo;          // 선택된 아이템 정보가 보이는 것들
    [SerializeField]
    private GameObject      _leftItemInfoNotShow;   // 선택된 아이템 정보가 없을 때 보여줘야 할 UI

    // 아이템 리스트 부분
    [SerializeField]
    private GameObject      _rightNoHaveItem;

    // 아이템 정보부분
    [SerializeField]
    private GameObject      _itemObject;            // 선택된 아이템 원본
    [SerializeField]
    private UILabel         _itemName;              // 선택된 아이템 이름
    [SerializeField]
    private UILabel         _itemCount;             // 선택된 아이템 개수
    [SerializeField]
    private UILabel         _itemTip;               // 선택된 아이템 설명

    [SerializeField]
    private GameObject      _UI_Basic_Button_Off;
    [SerializeField]
    private GameObject      _UI_Basic_Button_Sell_Off;

    // 목록부분
    [SerializeField]
    private UIDraggablePanel2 _bigScrollView;
    [SerializeField]
    private UIDraggablePanel2 _smallScrollView;

    [SerializeField]
    private GameObject        _bigScrollIcon;       // 큰 아이템 스크롤(On,Off) 
    [SerializeField]
    private GameObject        _smallScrollIcon;     // 작은 아이템 스크롤(On,Off)

    // 뭔가 적용 상태	
    private bool _showBigScroll;
    /// <summary>
    /// Selects the filter in MakeItemList: true keeps WeaponMaterial items and false keeps
    /// ItemMaterial items. _showBigScroll, above, tells RefreshItem which of the two scroll views
    /// to bind.
    /// </summary>
    private bool _showWeaponMaterial;
    // 선택된 아이템 정보
    private List<vt_PlayerItem> _listItems;
    /// <summary>
    /// _listItems is the filtered list that the scroll view binds to by index. _targetItem is the
    /// entry shown in the detail panel, and null means nothing is selected, which hides that panel.
    /// </summary>
    private vt_PlayerItem _targetItem;

    // 카드와 아이템 상태
    private ItemCard _targetItemCard;
    /// <summary>
    /// _targetItemCard is the detail panel's card, taken from the pool once and then reused.
    /// _selectItemCard is the list card that is currently highlighted, kept so OnClickInven can
    /// clear its highlight when another card is tapped.
    /// </summary>
    private ItemCard _selectItemCard;

    public MaterialEditForm()
    { }

    public override EFormType Type
    {
        get { return EFormType.MaterialEditForm; }
    }

    public override BaseForm.E_STYLE Style
    {
        get { return BaseForm.E_STYLE.NORMAL; }
    }

    // fucntions
    public override void Show()
    {
        base.Show();
        // InitSetting runs after base.Show, so every open resets to the big view and the weapon
        // filter and rebuilds the list from the cache.
        this.InitSetting();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    // 아이템 판매
    public void ClickSellItem()
    {
        Popup_SellBigPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_SellBigPopup) as Popup_SellBigPopup;
        // OnSelling is handed to the popup as its callback, and the sale uses whatever _targetItem
        // holds when that callback runs.
        popup.SetItemInfo(this._targetItem, this.OnSelling);
    }

    /// <summary>
    /// Clears the selection first, so RefreshTargetItem hides the detail panel and the rebuilt list
    /// shows no highlighted card.
    /// </summary>
    public void RefreshItmes()
    {
        this._targetItem = null;
        this._selectItemCard = null;
        this.RefreshTargetItem();
        this.MakeItemList();
        this.RefreshItem();
    }

    // 아이템 분해
    public void ClickDissambleItem()
    {
        MaterialEditPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.MaterialEditPopup) as MaterialEditPopup;
        // RefreshItmes is passed as the after-close event, so this list is rebuilt once the popup
        // closes.
        popup.SetTargetItem(this._targetItem, this.RefreshItmes);
    }

    // icon 크기 변경
    public void ClickChangeItemScale()
    {
        this.ChangeIcon(!this._showBigScroll);
    }

    // 심플버튼
    public void ClickSimple()
    {
    }

    // 무기 재료
    public void ClickWeaponMaterial()
    {
        // The list is filtered and bound first, then the selection is cleared and the detail panel
        // hidden.
        this._showWeaponMaterial = true;
        this.MakeItemList();
        this.RefreshItem();
        this._targetItem = null;
        this.RefreshTargetItem();
    }

    // 방어구 재료
    public void ClickArmorMaterial()
    {
        this._showWeaponMaterial = false;
        this.MakeItemList();
        this.RefreshItem();
        this._targetItem = null;
        this.RefreshTargetItem();
    }
    // serverRPC
    private void OnSelling()
    {
        // The loading view stays up only until the sell call answers; the inventory reload that
        // follows runs without it.
        Singleton<UIManager>.I.ShowLoadingView(false);
        InventoryRpcHelper.SellItem(this._targetItem.ItemUiid, delegate(Exception exc)
        {
            Singleton<UIManager>.I.HideLoadingView();

            if (exc == null)
            {
                InventoryRpcHelper.GetInventoryItem(delegate(Exception exc2)
                {
                    if (exc2 == null)
                    {
                        // The price is the selected item's unit sell price times its count; for
                        // example, 50 coins each with a count of 4 gives 200, which is inserted
                        // into UI string 703 for the toast.
                        int sellPrice = (this._targetItem.Item.SellCoinCount * this._targetItem.Count);

                        SimpleToastPopup.CreateSimpleToastPopup(string.Format(LocalSwitch.GetLocalUIString(703), sellPrice), null, 2300);
                        // After a sale the selection is cleared and the list is re-filtered, so
                        // the sold entry disappears if the cache no longer holds it.
                        this._targetItem = null;
                        this.SetItemInfoShow(false);
                        this.RefreshTargetItem();
                        this.MakeItemList();
                        this.RefreshItem();
                    }
                    else
                    {
                        RpcExceptionHandling.ShowCommonPopup(exc2);
                    }
                });
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(exc);
            }
        });
    }

   // 시작 기본 화면 처리
    private void InitSetting()
    {
        // ChangeIcon runs before MakeItemList. On the first open its own RefreshItem call returns
        // early because _listItems is still null, and the RefreshItem call below does the binding.
        this.ChangeIcon(true);

        this._showWeaponMaterial = true;

        this.MakeItemList();
        this.RefreshItem();
        this.RefreshTargetItem();
    }

    private void ChangeIcon(bool isBigIcon)
    {
        this._showBigScroll = isBigIcon;

        // Only one of the two views and its toggle icon is active at a time.
        this._bigScrollView.gameObject.SetActive(this._showBigScroll);
        this._bigScrollIcon.SetActive(this._showBigScroll);

        this._smallScrollView.gameObject.SetActive(!this._showBigScroll);
        this._smallScrollIcon.SetActive(!this._showBigScroll);

        // The current list is rebound into whichever view has just become visible.
        this.RefreshItem();
    }

    // 목록
    private void MakeItemList()
    {
        if (this._showWeaponMaterial) // 무기 재료
        {
            // FindAll returns a new list; when nothing matches, the result is empty and
            // RefreshItem shows the no-item placeholder.
            this._listItems = Cache.Me.ListPlayerItem.FindAll(x => (x.Item.MainCategory == ItemMainCategory.WeaponMaterial));
        }
        else // 방어구 재료
        {
            this._listItems = Cache.Me.ListPlayerItem.FindAll(x => ((x.Item.MainCategory == ItemMainCategory.ItemMaterial)));
        }
    }

    // 아이템 정보
    private void SetItemInfoShow(bool bShow)
    {
        this._leftItemInfo.SetActive(bShow);
        this._leftItemInfoNotShow.SetActive(!bShow);
    }

    private void RefreshTargetItem()
    {
        if (this._targetItem == null)
        {
            this.SetItemInfoShow(false);
            return;
        }
        else
        {
            this.SetItemInfoShow(true);
        }

        // 생성해 놓고 재사용
        if (_targetItemCard == null)
        {
            // The card is taken from the pool only on the first selection and parented under
            // _itemObject with its local layout kept; later selections just update it.
            var targetItem = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
            targetItem.SetActive(true);
            _targetItemCard = targetItem.GetComponent<ItemCard>();
            _targetItemCard.transform.SetParent(this._itemObject.transform, false);
        }

        this._targetItemCard.UpdateItem(ItemCard.ItemCardSize.Small, this._targetItem, true);

        ItemMessage itemMessage = ItemMessage.GetItemMessage(this._targetItem.ItemId);
        // The item name is wrapped in a colour that matches its rank by UIHelper.GetRankColorStr.
        this._itemName.text = UIHelper.GetRankColorStr(itemMessage.Name, this._targetItem.Item.Rank);
        this._itemTip.text = itemMessage.Desc;
        // The "{0:#,0}" format prints the count with group separators.
        this._itemCount.text = string.Format("{0:#,0}", _targetItem.Count);
    }

    private void RefreshItem()
    {
        // _listItems is null only before MakeItemList has first run.
        if (this._listItems == null)
            return;

        if (this._listItems.Count == 0)
        {
            this._rightNoHaveItem.SetActive(true);
        }
        else
        {
            this._rightNoHaveItem.SetActive(false);
        }

        if (this._showBigScroll)
        {
            // Init receives the row count and a binder that is called for each row, and rows with
            // a negative index are skipped. Each bound card gets the click handler and is
            // highlighted only when its ItemUiid matches the selection, so the highlight follows
            // the data bound to the row.
            this._bigScrollView.Init(this._listItems.Count, (UIListItem item, int index) =>
            {
                if (index >= 0)
                {
                    var itemCard = item.Target.GetComponent<ItemCard>();
                    itemCard.UpdateItem(ItemCard.ItemCardSize.Big, this._listItems[index], true);
                    itemCard.SetClick(this.OnClickInven, false);

                    if (this._targetItem != null)
                    {
                        if (this._targetItem.ItemUiid == this._listItems[index].ItemUiid)
                        {
                            itemCard.SelectActive(true);
                        }
                        else
                        {
                            itemCard.SelectActive(false);
                        }
                    }
                    else
                    {
                        itemCard.SelectActive(false);
                    }
                }
            }, null, null, true);
            // ResetPosition moves the list back to its start after every rebind.
            this._bigScrollView.ResetPosition();
        }
        else
        {
             // This is the same binding as the big view, but with small cards.
             this._smallScrollView.Init(this._listItems.Count, (UIListItem item, int index) =>
            {
                if (index >= 0)
                {
                    var itemCard = item.Target.GetComponent<ItemCard>();
                    itemCard.UpdateItem(ItemCard.ItemCardSize.Small, this._listItems[index], true);
                    itemCard.SetClick(this.OnClickInven, false);

                    if (this._targetItem != null)
                    {
                        if (this._targetItem.ItemUiid == this._listItems[index].ItemUiid)
                        {
                            itemCard.SelectActive(true);
                        }
                        else
                        {
                            itemCard.SelectActive(false);
                        }
                    }
                    else
                    {
                        itemCard.SelectActive(false);
                    }
                }
            }, null, null, true);
             this._smallScrollView.ResetPosition();
        }
    }

    private void OnClickInven(System.Object invenItem, ItemCard card)
    {
        // Clearing the previous highlight first keeps at most one card highlighted.
        if (this._selectItemCard != null)
        {
            this._selectItemCard.SelectActive(false);
        }

        this._selectItemCard = card;
        this._selectItemCard.SelectActive(true);

        // The click passes the item bound to the card as an object, which is cast back to
        // vt_PlayerItem here.
        this._targetItem = (vt_PlayerItem)invenItem;
        this.RefreshTargetItem(); // 오른족 아이템 정보
    }
}
