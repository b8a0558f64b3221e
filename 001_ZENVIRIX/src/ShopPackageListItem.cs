/*
 * Tab button for a package category. SetData finds the tab by id, shows its name in both title
 * labels and collects the tab's products in display order. OnClick passes the index, cast to
 * ePackageType, and the product list to the stored callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShopPackageListItem : UIScrollListBase
{
    [SerializeField] private UILabel TitleLabel;
    [SerializeField] private UILabel TitleDisableLabel;
    [SerializeField] private UISprite IconSpr;

    public System.Collections.Generic.List<l_Product> _ProductList = new System.Collections.Generic.List<l_Product>();
    private List<l_TabView> _TabviewList = new List<l_TabView>();

    //callback
    private Action<ePackageType, List<l_Product>> _ClickCallback;
    private int _Index;
    private l_Tab _TabData;

    public void SetData(int tabId, int index, Action<ePackageType, List<l_Product>> callback)
    {
        // An unknown tab id leaves the labels, index, callback and products unchanged.
        _TabData = l_Tab.List.Find(x => x.TabId == tabId);

        if (_TabData != null)
        {
            TitleLabel.text = _TabData.TabName;
            TitleDisableLabel.text = _TabData.TabName;

            _Index = index;
            _ClickCallback = callback;

            SetProductList(tabId);
        }
    }

    private void SetProductList(int tabId)
    {
        // FindAll returns an empty list rather than null when no rows match. Rows are sorted
        // ascending by Order, so the products follow that order.
        _TabviewList = l_TabView.List.FindAll(x => x.TabId == tabId);
        if (_TabviewList != null)
        {
            _TabviewList.Sort((a, b) => a.Order.CompareTo(b.Order));
        }
        _SetProductList();
    }

    private void _SetProductList()
    {
        _ProductList = new System.Collections.Generic.List<l_Product>();
        for (int idx = 0; idx < _TabviewList.Count; ++idx)
        {
            // The list is rebuilt on each call, so calling SetData again does not repeat the
            // products.
            _ProductList.Add(_TabviewList[idx].Product);
        }
    }


    /// <summary>
    /// Does nothing until SetData has stored a callback for a known tab.
    /// </summary>
    public void OnClick()
    {
        if (_ClickCallback != null)
        {
            _ClickCallback((ePackageType)_Index, _ProductList);
        }
    }
}
