/*
 * Shows the products of the selected normal shop tab in a scroll view. OnRefresh stores the
 * animation flag and calls SetProductList. SetProductList picks the first tab of Parent.ShopDic
 * when no tab is selected, then sets the withdrawal button, the tab highlight and the list. The
 * list is ordered by status: Normal, SoldOut, Empty, Ended. The scroll view is rebuilt only while
 * _IsScrollAni is true, and the flag is set to true after every SetShopScrollview, so later direct
 * SetProductList calls rebuild it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopListTab2 : MonoBehaviour
{
    #region Variables

    [SerializeField]
    private ShopForm2 Parent;

    [SerializeField]
    private UIDraggablePanel2 NormalScroll;

    [SerializeField]
    private GameObject EmptyNotice;

    [SerializeField]
    private GameObject WithdrawalButton;

    private bool _IsScrollAni = false;

    private List<ShopProduct> lstProducts = new List<ShopProduct>();

    #endregion

    #region IMPLEMENTATION
    public void DefaultSetting()
    {
        NGUITools.SetActive(EmptyNotice, false);
        NGUITools.SetActive(WithdrawalButton, false);
    }

    public void OnRefresh(bool scrollAni)
    {
        _IsScrollAni = scrollAni;
        SetProductList();
    }

    #region TabScrollView
    public void SetProductList()
    {
        // A SelectTab of 0 is treated as no selection.
        if (ShopDataHelp.ShopDataHelper.SelectTab == 0)
        {
            ShopDataHelp.ShopDataHelper.SelectTab = GetFirstKeyIndex(Parent.ShopDic);
        }

        WithdrawalButtonSetting(ShopDataHelp.ShopDataHelper.SelectTab);
        Parent.TabSelectSetting(ShopDataHelp.ShopDataHelper.SelectTab);
        SetScrollView(ShopDataHelp.ShopDataHelper.SelectTab);
    }

    /// <summary> 해당 탭의 ScrollView 셋팅 </summary>
    private void SetScrollView(int tabId)
    {
        // When the tab has no entry in ShopDic, the empty notice and the list are left as they
        // were.
        if (Parent.ShopDic.ContainsKey(tabId))
        {
            // 금 결제일 경우 골드 보유수량을 보여주기때문에 오프해준다
            l_Tab _tab = l_Tab.List.Find(x => { return x.TabId == tabId; });
            if (_tab != null)
            {
                // Cash tabs never show the empty notice; other tabs show it only when they have
                // zero products.
                if (_tab.DirectType == DirectType.Cash)
                {
                    NGUITools.SetActive(EmptyNotice, false);
                }
                else
                {
                    NGUITools.SetActive(EmptyNotice, Parent.ShopDic[tabId].Count > 0 ? false : true);
                }
            }

            SetShopScrollview(Parent.ShopDic, tabId);
        }
    }

    private void SetShopScrollview(Dictionary<int, List<ShopProduct>> productDic, int tabid)
    {
        lstProducts = new List<ShopProduct>();
        // Products are grouped by status, and any product with another status is left out. For
        // example, [Ended, Normal, SoldOut] becomes [Normal, SoldOut, Ended].
        lstProducts.AddRange(productDic[tabid].FindAll(x => { return x.Status == ProductStatus.Normal; }));
        lstProducts.AddRange(productDic[tabid].FindAll(x => { return x.Status == ProductStatus.SoldOut; }));
        lstProducts.AddRange(productDic[tabid].FindAll(x => { return x.Status == ProductStatus.Empty; }));
        lstProducts.AddRange(productDic[tabid].FindAll(x => { return x.Status == ProductStatus.Ended; }));

        if (_IsScrollAni)
        {
            FmodAudioController.I.playOneShot("UI", "UI_Goods_Low", 0f);

            NormalScroll.Init(lstProducts.Count, (item, index) =>
            {
                if (index >= 0)
                {
                    ShopListItem shopItem = item.Target.GetComponent<ShopListItem>();
                    
                    if (shopItem != null)
                    {
                        
                        shopItem.SetData(lstProducts[index], tabid);
                    }
                }
            }, null, null, _IsScrollAni);

            NormalScroll.ResetPosition();

            // A remembered product is kept only when the tab did not change; on a tab switch it is
            // reset to 0.
            if ((ShopDataHelp.ShopDataHelper.SelectbeforeTab != ShopDataHelp.ShopDataHelper.SelectTab) && (ShopDataHelp.ShopDataHelper.SelectProductId != 0))
            {
                ShopDataHelp.ShopDataHelper.SelectProductId = 0;
            }

            if (ShopDataHelp.ShopDataHelper.SelectProductId > 0)
            {
                // Scrolls to the product's position in the status-ordered list, not in the raw
                // ShopDic list.
                int i = lstProducts.FindIndex(x => { return x.ProductId == ShopDataHelp.ShopDataHelper.SelectProductId; });
                NormalScroll.StartSetPosition((uint)i);
            }
        }

        _IsScrollAni = true;
    }

    private void WithdrawalButtonSetting(int tabId)
    {
        // The withdrawal button appears only under the "KO" locale on a Cash tab. Under KO, an
        // unknown tab leaves the button as it was.
        if (LocalSwitch.IsLocal("KO"))
        {
            l_Tab _tab = l_Tab.List.Find(x => { return x.TabId == tabId; });
            if (_tab != null)
            {
                NGUITools.SetActive(WithdrawalButton, _tab.DirectType == DirectType.Cash ? true : false);
            }
        }
        else
        {
            NGUITools.SetActive(WithdrawalButton, false);
        }

    }
    #endregion

    /// <summary> 딕셔너리 첫번째 키 구하기 </summary>
    private int GetFirstKeyIndex(Dictionary<int, List<ShopProduct>> tempDic)
    {
        if (tempDic == null)
        {
            // Returning 0 here leaves SetProductList treating the tab as unselected.
            return 0;
        }

        var dicEnum = tempDic.GetEnumerator();
        dicEnum.MoveNext();
        // The result is whichever key the dictionary enumerates first.
        int key = dicEnum.Current.Key;

        return key;
    }
    #endregion
}
