/*
 * Drives a gacha event panel that offers a fixed set of products. The product ids come from the
 * event's JSON under the pids key, and the chosen product comes from selectedId. SetData runs in a
 * fixed order: the JSON is parsed into pidList first, because the selection toggles and the price
 * labels index into it. Then the event end timer starts, and for joined players a countdown to the
 * next server midnight starts too. Prices of in-app purchase products are filled only after
 * OnRequestIapInfo calls back, since they come from GameManager's store product list.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class EventModule_Gacha3 : EventModuleBase
{
    [SerializeField] private List<GameObject> list_OffItem;
    [SerializeField] private List<GameObject> list_OnItem;
    [SerializeField] private List<UILabel>    list_PriceLabel;
    [SerializeField] private UILabel          label_DayRemainTime;
    [SerializeField] private UILabel          label_Price;

    /// <summary>
    /// Product ids in display order, where index i matches entry i of list_OffItem, list_OnItem and
    /// list_PriceLabel. It stays null until setting_JsonObj finds a JSON object.
    /// </summary>
    private List<int> pidList = null;

    public override void SetData()
    {
        setting_JsonObj();
        setting_EndTimer();
        setting_DayEndTimer();
        setting_SelectProduct();
        setting_Price();
        OnRequestIapInfo(setting_PriceLabelList);
    }
    public override void Hide()
    {
        
    }
    /// <summary>
    /// The base class applies the event result first, then the whole panel is rebuilt from the
    /// updated data.
    /// </summary>
    protected override void Refresh(EventResult result)
    {
        base.Refresh(result);
        SetData();
    }
    public void Click_Buy()
    {
        // Buys the product id that the event JSON currently records as selected, not one picked on
        // this screen.
        int id = jsonObj.Value<int>(EJsonKey.selectedId.ToString());
        OnBuy(id);
    }

    #region Setting
    private void setting_JsonObj()
    {
        if (jsonObj == null) return;

        pidList = ((JArray)jsonObj[EJsonKey.pids.ToString()]).ToObject< List<int> >();
    }
    private void setting_Price()
    {
        // Shows the selected product's price only to joined players with a non-zero selection.
        // Table-priced products are formatted with thousands separators at once, so 1234567
        // becomes "1,234,567". In-app products wait for the store info callback.
        if (eventElement.State != EEventJoinStatus.Joined) return;

        int pid = jsonObj.Value<int>(EJsonKey.selectedId.ToString());
        if (pid == 0) return;

        l_Product line = l_Product.List.Find(x => x.ProductId == pid);
        if (line == null) return;

        if (line.MoneyType == ItemSubCategory.IAP)
            OnRequestIapInfo(set_IapPrice);
        else
            label_Price.text = string.Format("{0:#,##0}", line.MoneyAmount);
    }
    /// <summary>
    /// Fills one label per product once store info is available, with label i showing the price of
    /// pidList[i]. A product missing from l_Product.List leaves its label unchanged.
    /// </summary>
    private void setting_PriceLabelList()
    {
        if (eventElement.State != EEventJoinStatus.Joined) return;

        if (list_PriceLabel == null || list_PriceLabel.Count == 0) return;

        if (UnitySingletonPersistent<GameManager>.Instance.StoreProductList == null
            || UnitySingletonPersistent<GameManager>.Instance.StoreProductList.Count == 0) return;

        l_Product line = null;

        for (int i = 0; i < list_PriceLabel.Count; i++)
        {
            line = l_Product.List.Find(x => x.ProductId == pidList[i]);
            if (line == null) continue;

            if (line.MoneyType == ItemSubCategory.IAP)
                set_IapPrice(list_PriceLabel[i], pidList[i]);
            else
                list_PriceLabel[i].text = string.Format("{0:#,##0}", line.MoneyAmount);
        }
    }
    private void setting_EndTimer()
    {
        // Counts down to remainTime while it is ahead of the local clock, and otherwise to the
        // event's own end time.
        if (remainTime > DateTime.Now)
            StartCoroutine(startEndTimer(remainTime));
        else
            StartCoroutine(startEndTimer(eventElement.EndTime));
    }
    private void setting_DayEndTimer()
    {
        if (eventElement.State != EEventJoinStatus.Joined) return;

        StartCoroutine(dayRemainTimer());
    }
    /// <summary>
    /// Counts down each frame to the next midnight in server time. At 21:30:15 the target is
    /// 00:00:00 of the next day, so ts is 2:29:45 and "02", "29" and "45" are passed for hours,
    /// minutes and seconds.
    /// </summary>
    private IEnumerator dayRemainTimer()
    {
        string StrRemain = null;
        DateTime now = UIHelper.GetNowServerTime();
        DateTime dt  = new DateTime(now.Year, now.Month, now.Day).AddDays(1);
        while (true)
        {
            now = UIHelper.GetNowServerTime();
            TimeSpan ts = dt - now;

            if (ts.TotalSeconds > 0)
            {
                StrRemain = LocalSwitch.GetLocalEventUIString(LocalSwitch.EEventUIString.EventDayRemainTime);
                label_DayRemainTime.text = StrRemain.Replace(((int)ts.TotalHours).ToString("D2"), ts.Minutes.ToString("D2"), ts.Seconds.ToString("D2"));
            }
            else
            {
                // Once midnight passes, the parent popup reloads its schedule and the loop ends. A
                // new countdown starts only when SetData runs again.
                parentsPopup.RefreshSchedule();
                break;
            }
            yield return null;
        }
    }
    private void setting_SelectProduct()
    {
        // Highlights the selected product: entry i shows its on object when pidList[i] equals the
        // selected id, and its off object otherwise. Nothing changes when the selected id is 0.
        if (eventElement.State != EEventJoinStatus.Joined) return;

        int pid = jsonObj.Value<int>(EJsonKey.selectedId.ToString());
        if (pid == 0) return;

        for (int i = 0; i < pidList.Count; i++)
        {
            list_OffItem[i].SetActive(pidList[i] != pid);
            list_OnItem [i].SetActive(pidList[i] == pid);
        }
    }
    private void set_IapPrice()
    {
        int pid = jsonObj.Value<int>(EJsonKey.selectedId.ToString());
        set_IapPrice(label_Price, pid);
    }
    /// <summary>
    /// Writes the currency code and price, so a code of USD and a price of 4.99 give "USD 4.99".
    /// When the id has no store entry, the label is set to an empty string.
    /// </summary>
    private void set_IapPrice(UILabel label, int pid)
    {
        string price = string.Empty;
        
        Pelvedex.ProductInfo _ProductInfo = GetProductInfo(pid);

        if (_ProductInfo != null)
        {
            price = string.Format("{0} {1}", _ProductInfo.priceCurrencyCode,_ProductInfo.price);
            Debug.Log(string.Format("SetPrice " + _ProductInfo.price));
        }
        else
        {
            Debug.Log("_ProductInfo is NULL!");    
        }
        
        label.text = price;
    }
    #endregion
    #region ProductInfo
    /// <summary>
    /// Looks the id up in GameManager's store product list. It returns null when the store manager
    /// is missing, the list is null or no entry has that productId, and each of these cases is only
    /// logged.
    /// </summary>
    private Pelvedex.ProductInfo GetProductInfo(int id)
    {
        Debug.Log("GetProductInfo>>>>> ID : " + id);
        Pelvedex.ProductInfo _ProductInfo = null;
        if (!UnitySingletonPersistent<GameManager>.Instance.IsNullStoreMgr)
        {
            if (UnitySingletonPersistent<GameManager>.Instance.StoreProductList != null)
            {
                _ProductInfo = UnitySingletonPersistent<GameManager>.Instance.StoreProductList.Find(x => x.productId == id);
                if (_ProductInfo != null)
                {
                    Debug.Log(string.Format("GetProductInfo :::: {0} / {1} / {2}", _ProductInfo.productId, _ProductInfo.priceCurrencyCode, _ProductInfo.price));
                }
                else
                {
                    Debug.Log("info is NULL!");
                }
            }
            else
            {
                Debug.Log("StoreProductList is NULL!");    
            }
        }
        else
        {
            Debug.Log("StoreMgr is NULL!");    
        }
        return _ProductInfo;
    }
    #endregion
}
