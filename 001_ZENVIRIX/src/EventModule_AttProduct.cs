/*
 * Event module for an event tied to one product: it shows the days left once the player has
 * joined, shows the product's price, and offers buy and receive buttons. The product id comes from
 * the "pid" key of the event's Extension JSON. IAP products take their price from the store list,
 * which is fetched first when missing, while other products show their in-game amount. Buying and
 * receiving go through the base class's OnBuy and RequestEventAction.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using ShopDataHelp;

/// <summary>
/// 이 이벤트는 특별한 규칙 없이 
/// </summary>
public class EventModule_AttProduct : EventModuleBase
{
    [SerializeField]
    private UILabel label_RemainDay;
    [SerializeField]
    private UILabel label_Price;

    public override void Hide()
    {
        // Only drops the notification subscription that OnBuy adds.
        SetNotiCallback(false);
    }

    public override void SetData()
    {
        setting_Info();
        setting_Price();
    }

    private void setting_Info()
    {
        switch (eventElement.State)
        {
            case EEventJoinStatus.BeforeJoin:
                if (label_RemainDay != null)
                {
                    label_RemainDay.gameObject.SetActive(false);
                }
                break;
            default:
                if (label_RemainDay != null)
                {
                    label_RemainDay.gameObject.SetActive(true);
                }
                long remainSecond = 0;
                if (jsonObj != null)
                {
                    remainSecond = jsonObj.Value<long>("stepRemainTick");   // 스탭 관계 없이 남은 시간
                }

                // TimeSpan(long) takes ticks of 100 ns, so the value is read as ticks:
                // 864000000000 gives 1 day. Without JSON it is 0 and the label shows 0 days.
                TimeSpan span = new TimeSpan(remainSecond);

                string message = LocalSwitch.GetLocalEventUIString(208);
                if (label_RemainDay != null)
                {
                    label_RemainDay.text = string.Format(message, span.Days);
                }
                break;
        }
    }

    private void setting_Price()
    {
        // No pid, or a pid with no product, leaves label_Price as it was.
        int pid = jsonObj.Value<int>("pid");
        if (pid == 0)
            return;

        l_Product product = l_Product.List.Find(x => x.ProductId == pid);
        if (product == null)
            return;

        if (product.MoneyType == ItemSubCategory.IAP)
        {
            // The price is filled in by set_IapPrice once the store list is available.
            OnRequestIapInfo(set_IapPrice);
        }
        else
        {
            // Grouped thousands with no decimals: 12500 becomes 12,500 under a culture that groups
            // with commas.
            label_Price.text = string.Format("{0:#,##0}", product.MoneyAmount);
        }
    }

    private void set_IapPrice()
    {
        // Stays empty when the store has no entry for the pid, which clears the price label.
        string priceString = string.Empty;
        int pid = jsonObj.Value<int>("pid");
        Pelvedex.ProductInfo product = GetProductInfo(pid);
        
        if (product != null)
        {
            priceString = string.Format("{0} {1}", product.priceCurrencyCode, product.price);
        }

        label_Price.text = priceString;
    }

    Pelvedex.ProductInfo GetProductInfo(int id)
    {
        Debug.Log("GetProductInfo>>>>> ID : " + id);
        Pelvedex.ProductInfo _p = null;
        // Returns null when there is no store manager, no product list or no matching productId.
        if (!UnitySingletonPersistent<GameManager>.Instance.IsNullStoreMgr)
        {
            if (UnitySingletonPersistent<GameManager>.Instance.StoreProductList != null)
            {
                _p = UnitySingletonPersistent<GameManager>.Instance.StoreProductList.Find(delegate (Pelvedex.ProductInfo x)
                {
                    return x.productId == id;
                });
            }
        }

        return _p;
    }

    public void Click_Buy()
    {
        int pid = jsonObj.Value<int>("pid");

        OnBuy(pid);
    }

    public void Click_Receive()
    {
        // The toast is shown before the request is sent, whatever its outcome.
        showReceiveToastPopup();
        RequestEventAction(null);
    }

    private void showReceiveToastPopup()
    {
        string message = LocalSwitch.GetLocalUIString(373);
        SimpleToastPopup.CreateSimpleToastPopup(message, null, 2300);
    }
}
