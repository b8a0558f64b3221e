/*
 * Shows an event shop in which the event JSON's costId picks the currency item whose icon and
 * owned amount are displayed. The product list comes from the server and is bound to a scroll
 * view. Each row gets Refresh as its callback, which redraws the currency amount and replaces the
 * matching product in _products. setting_Cost must run before setting_Info, because the amount
 * label depends on costItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventModule_Shop : EventModuleBase
{
    [SerializeField] private GameUITexture          tex_Icon;
    [SerializeField] private UILabel                label_eventCoin;
    [SerializeField] private UIDraggablePanel2      scroll_List;

    private l_Item costItem;
    /// <summary>
    /// True until the first list is bound, and passed to the scroll's Init.
    /// </summary>
    private bool isReset = true;

    private List<ShopProduct> _products = new List<ShopProduct>();

    public override void SetData()
    {
        setting_Cost();
        setting_Info();
        setting_Scroll();

        if (remainTime > DateTime.Now)
            StartCoroutine(startEndTimer(remainTime));
        else
            StartCoroutine(startEndTimer(eventElement.EndTime));
    }
    public override void Hide()
    {
        
    }
    public void Refresh(ShopProduct sp)
    {
        setting_Info();
        RefreshProductItem(sp);
    }
    public void RefreshProductItem(ShopProduct sp)
    {
        // Replaces the first product with the same ProductId in place, so later row binds use the
        // new data. It does nothing for a null product or an unknown id.
        if (_products == null || sp == null) return;
        for (int i = 0; i < _products.Count; i++)
        {
            if (_products[i].ProductId == sp.ProductId)
            {
                _products[i] = sp;
                return;
            }
        }
    }
#region Setting
    /// <summary>
    /// Loads the cost item's icon from the image bundle, with the alpha texture stored under the
    /// asset name plus "_a". An unknown costId leaves costItem null.
    /// </summary>
    private void setting_Cost()
    {
        int costId = jsonObj.Value<int>(EJsonKey.costId.ToString());
        if (l_Item.DicTable.ContainsKey(costId))
        {
            costItem = l_Item.DicTable[costId];
            tex_Icon.mainTexture = ResourceLoader.LoadType<Texture2D>(costItem.AssetName, "image.assetbundle");
            tex_Icon.alphaTexture = ResourceLoader.LoadType<Texture2D>(costItem.AssetName + "_a", "image.assetbundle");
        }
    }
    private void setting_Info()
    {
        // Shows how much of the cost item's currency type the player owns, or "-" when no cost
        // item was found.
        if (costItem != null)
            label_eventCoin.text = Cache.Me.GetCostToType(costItem.SubCategory).ToString();
        else
            label_eventCoin.text = "-";
    }
    private void setting_Scroll()
    {
        _products.Clear();
        EventAchievementRpcHelper.GetEventProductDisplays(
            eventElement.EventId,
            (List<ShopProduct> result) =>
            {
                // The server's list replaces the cleared one, so _products holds this new
                // reference from here on.
                _products = result;
                SetScrollView();
            });
    }

    private void SetScrollView()
    {
        scroll_List.Init(_products.Count, (item, index) =>
        {
            if (index >= 0)
            {
                ShopListItem shopItem = item.Target.GetComponent<ShopListItem>();
                if (shopItem == null) return;
                shopItem.SetData(_products[index], -1);
                shopItem.SetRefreshFunc(Refresh);
            }
        }, null, null, isReset);

        scroll_List.ResetPosition();
        isReset = false;
    }
#endregion
}
