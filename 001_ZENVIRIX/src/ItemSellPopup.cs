/*
 * Confirmation dialog for selling an item. RegistSellInfo stores the target and callback and shows
 * the coin icon and total price; the OK button then sends the sell request. The callback runs and
 * the dialog closes only on success with a callback set, and errors show the common popup.
 */
using UnityEngine;

public class ItemSellPopup : BaseDialog
{
    public delegate void SellCallBack();

    public override EPopUpType Type
    {
        get
        {
            return EPopUpType.SellPopup;
        }
    }

    private vt_PlayerItem sellTargetItem;

    public UILabel sellPriceLabel;
    public UITexture sellCoinTypeIcon;

    public SellCallBack sellCallback;

    /// <summary>
    /// 판매 팝업창 등록 함수.
    /// </summary>
    public void RegistSellInfo(vt_PlayerItem _sellTargetItem, SellCallBack _sellCallback, int count = 1)
    {
        sellTargetItem = _sellTargetItem;
        sellCallback = _sellCallback;

        l_Item item = l_Item.List.Find(e => e.Id == sellTargetItem.ItemId);

        // If the item id is not in l_Item.List, the icon and price label keep their previous
        // contents.
        if (item != null)
        {
            string iconName = ItemInfoParser.GetCoinIconName(item.SellCoinType);

            if (StringUtilEx.IsNullOrEmpty(iconName) == false)
            {
                sellCoinTypeIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(iconName, "image.assetbundle");
            }

            // Example: a sell amount of 50 with count 3 shows 150. Count only affects this label.
            sellPriceLabel.text = (item.SellCoinCount * count).ToString();
        }
    }

    public void OnOkButtonClicked()
    {
        // Enchant materials are sold by item id; all other items are sold by their unique id cast
        // to int.
        if (sellTargetItem.Item.SubCategory == ItemSubCategory.EnchantMaterial)
        {
            InventoryRpcHelper.SellMaterialItem(sellTargetItem.ItemId, (e) =>
            {
                if (e == null)
                {
                    if (sellCallback != null)
                    {
                        sellCallback();
                        OnClose();
                    }
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e);
                }
            });
        }
        else
        {
            InventoryRpcHelper.SellItem((int)sellTargetItem.ItemUiid, (e) =>
            {
                if (e == null)
                {
                    if (sellCallback != null)
                    {
                        sellCallback();
                        OnClose();
                    }
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e);
                }
            });
        }
    }

    public override void OnClose()
    {
        // Clears the target and callback so a reused dialog does not keep them.
        sellTargetItem = null;
        sellCallback = null;

        base.OnClose();
    }

    public void OnCancleButtonClicked()
    {
        OnClose();
    }

    public void OnCloseButtonClicked()
    {
        OnClose();
    }
}
