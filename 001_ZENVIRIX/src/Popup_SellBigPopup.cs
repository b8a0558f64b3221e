/*
 * Sell confirmation showing a big item card and the total sale price; confirming runs the link
 * callback once and then closes.
 */
using UnityEngine;
using System;
using Thrift.Collections;
using System.Linq;

public class Popup_SellBigPopup : BaseDialog
{
    public override EPopUpType Type
    {
        get { return EPopUpType.Popup_SellBigPopup; }
    }

    [SerializeField]
    UILabel _priceLabel;

    [SerializeField]
    GameObject _itemPos;

    ItemCard _itemCardView;

    public System.Action eventOkFuncLink;

    public override void Show()
    {
        base.Show();
    }

    public void SetItemInfo(vt_PlayerItem itemInfo, Action LinkFunc)
    {
        // The card is allocated from the pool once and reused on later calls.
        if (_itemCardView == null)
        {
            GameObject card = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            card.SetActive(true);
            _itemCardView = card.GetComponent<ItemCard>();
            _itemCardView.transform.SetParent(_itemPos.transform, false);
        }

        _itemCardView.UpdateItem(ItemCard.ItemCardSize.Big, itemInfo, false);

        // The total is the unit sell price times the count, e.g. 3 × 250 gives "750"; "#,#"
        // renders 0 as an empty string.
        _priceLabel.text = string.Format("{0:#,#}", (itemInfo.Item.SellCoinCount * itemInfo.Count));

        eventOkFuncLink = LinkFunc;
    }

    public void ClickConfirm()
    {
        // With no callback set, confirming does nothing and the popup stays open.
        if (eventOkFuncLink == null)
        {
            return;
        }

        eventOkFuncLink();
        eventOkFuncLink = null;
        OnClose();
    }
}
