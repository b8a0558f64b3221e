/*
 * Standard shop row that adds the name, icon, limited-time countdown, event and multiplier texts
 * and buy button states to the base refresh. In-app purchase products show the store's price
 * label. When store info exists, they are bought through market billing, and the result comes back
 * through RefreshAfter and an optional callback. Other products use the base price buttons and
 * Buy. _NowTime holds server-adjusted time and must be set before the base SetData triggers
 * Refresh. FixedUpdate ticks the countdown while _TimeUse is set and tells the shop form to change
 * tab once the limit passes.
 */
using UnityEngine;
using System.Collections.Generic;
using Pelvedex;
using System;
using ShopDataHelp;
using UIHelp;

public class ShopListItem : BaseShopListItem
{
    [SerializeField] private UILabel NameLabel;
    [SerializeField] private UITexture IconTexture;
    
    [SerializeField] private GameObject ButtonPossible;
    [SerializeField] private GameObject ButtonImPossible;
	[SerializeField] private GameObject ButtonGoldBuy;
    [SerializeField] private GameObject ButtonGoldBuyOff;
	[SerializeField] private GameObject ButtonBuying;

    [SerializeField] private timeInfo TimeInfo;
    [SerializeField] private GameObject DescInfoObj;
    [SerializeField] private UILabel DescInfoLabel;

    [SerializeField] private GameObject EventObj;
    [SerializeField] private UILabel EventDescLabel;

    [Serializable]
    private struct timeInfo
    {
        public UILabel Label;
        public GameObject TimeObj;
    }

    private bool _TimeUse = false;
    private DateTime _NowTime;
    private TimeSpan _SpanTime;
    private Action<ShopProduct> _refreshFunc = null;
    private ProductInfo _ProductInfo = null;

    private bool IsNullProductInfo 
    {
        get 
        {
            return _ProductInfo == null ? true : false;
			
        } 		
    }
	void LogCatDebug(string str)
	{
	}
    public override void SetData(ShopProduct data, int tabId)
    {
        // Server-corrected time is computed before base.SetData because the Refresh it triggers
        // reads _NowTime in LimiteTimeSetting.
        _NowTime = DateTime.Now - Cache.Me.ServerTimeInterval;

        base.SetData(data, tabId);
    }
    /// <summary>
    /// Stores a callback that RefreshAfter invokes with the product once the base refresh is done.
    /// </summary>
    public void SetRefreshFunc(Action<ShopProduct> refresh)
    {
        _refreshFunc = refresh;
    }
    public override void Refresh()
    {
        base.Refresh();
        IconSetting(IconTexture);
        LimiteTimeSetting();

        NameLabel.text = ShopDataHelper.GetTitleStr(ProductData, ShopMsg);

        // IAP products show only a label with the store price and skip the base price buttons.
        bool isOnlylabel = (ProductData.MoneyType == ItemSubCategory.IAP) ? true : false; //무조건 표기만
		
		if (isOnlylabel)
		{
			LogCatDebug("isIAP : " + isOnlylabel);
			PriceLabelTypeSetting(isOnlylabel);
			SetPriceOnly();
		}
		else
		{
		    PriceInfoSetting();		    
		}
		
		
        bool normal = (ShopData.Status == ProductStatus.Normal) ? true : false;
		
        // Purchase buttons are reset on every refresh, which undoes the buying state set by OnBuy.
        NGUITools.SetActive(ButtonGoldBuy, true);
        NGUITools.SetActive(ButtonGoldBuyOff, false);
		NGUITools.SetActive(ButtonBuying, false);
		
		NGUITools.SetActive(ButtonPossible, normal);
		NGUITools.SetActive(ButtonImPossible, !normal);
		
        SetEventLabel();
		
        // Status text is dimmed to 0.7 alpha when the product cannot be bought.
        LabelBtnInfo.Label.alpha = (normal == true) ? 1f : 0.7f;
    }
    public override void RefreshAfter(ShopProduct data )
    {
        base.RefreshAfter(data);
        if (_refreshFunc != null)
        {
            _refreshFunc(data);
        }
    }
    /// <summary>
    /// The event text is formatted with EventParam only when that value is nonzero. A product with
    /// a nonzero MultipleValue shows UI string 1792 formatted with it; otherwise the info object is
    /// hidden.
    /// </summary>
    public void SetEventLabel()
    {
        string Text = string.Empty;
        NGUITools.SetActive(EventObj, (ShopData.EventType != 0));

        Text = LocalSwitch.GetLocalEventUIString(ShopData.EventType);
        if(ShopData.EventParam != 0)
        {
            Text = string.Format(Text, ShopData.EventParam);
        }

        EventDescLabel.text = Text;

        l_Product _product = l_Product.List.Find(x => x.ProductId == ShopData.ProductId);
        if(_product != null && _product.MultipleValue != 0)
        {
            Text = LocalSwitch.GetLocalUIString(1792);
            DescInfoObj.SetActive(true);
            DescInfoLabel.text = string.Format(Text, _product.MultipleValue);
        }
        else
        {
            DescInfoObj.SetActive(false);
        }
    }
    /// <summary>
    /// The timer object shows whenever the limit is still ahead, and ended or empty products show
    /// the reset notice. The countdown itself is written by FixedUpdate, and only for Normal
    /// products.
    /// </summary>
    private void LimiteTimeSetting()
    {
        _TimeUse = IsTimeUse();
        bool isTime = IsRemainingTime();
        NGUITools.SetActive(TimeInfo.TimeObj, isTime);

        if (isTime)
        {// 기간이 있을때

            if (ShopData.Status == ProductStatus.Ended || ShopData.Status == ProductStatus.Empty)
            {// 판매종료
                TimeInfo.Label.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopResetNotice);
            }

        }
    }
    /// <summary>
    /// True only when Limited is strictly later than _NowTime.
    /// </summary>
    private bool IsRemainingTime()
    {
        bool isRemainingTime = false;

        int term = DateTime.Compare(ShopData.Limited, _NowTime);
        if (term <= 0)
        {
            isRemainingTime = false;
        }
        else
        {
            isRemainingTime = true;
        }

        return isRemainingTime;
    }
    private bool IsTimeUse()
    {
        bool retVal = false;
        bool isLimitedTime = IsRemainingTime();
        
        if (isLimitedTime == false || ShopData.Status != ProductStatus.Normal)
        {
            retVal = false;
        }
        else
        {
            retVal = true;;
        }
        return retVal;
    }
	
	/// <summary>
	/// Fills the label with the store currency code and price, such as "USD 0.99"; without store
	/// info the label is emptied. The lookup result is cached in _ProductInfo, which OnBuy reads.
	/// </summary>
	private void SetPriceOnly()
	{
		string _Price = string.Empty;
		_ProductInfo = GetProductInfo(ProductData.ProductId); 
		if (_ProductInfo != null )
		{
			_Price = string.Format( "{0} {1}", _ProductInfo.priceCurrencyCode , _ProductInfo.price );
			LogCatDebug( string.Format( "SetPrice " + _ProductInfo.price ));
		} 
		else 
		{
			LogCatDebug( "_ProductInfo is NULL!");
		}
		
		LabelBtnInfo.Label.text = _Price;
	}
	private void PriceLabelTypeSetting(bool isOnlylabel)
	{
		NGUITools.SetActive(LabelBtnInfo.Obj, isOnlylabel);
        NGUITools.SetActive(PriceBtnInfo.Obj, !isOnlylabel );
   	}
	
	
	/// <summary>
	/// Returns null when the store manager, its product list or a matching productId is absent.
	/// </summary>
	private ProductInfo GetProductInfo(int id)
	{
		LogCatDebug( "GetProductInfo>>>>> ID : " + id );
		ProductInfo returnItem = null;

		if (!UnitySingletonPersistent<GameManager>.Instance.IsNullStoreMgr)
		{
			if ( UnitySingletonPersistent<GameManager>.Instance.StoreProductList != null )
			{			
				returnItem = UnitySingletonPersistent<GameManager>.Instance.StoreProductList.Find( x => x.productId == id);
				
				if( returnItem != null )
				{
					LogCatDebug( string.Format("GetProductInfo :::: {0} / {1} / {2}", returnItem.productId , returnItem.priceCurrencyCode , returnItem.price ));
				}
				else
				{
					LogCatDebug( "info is NULL!");
				}
			}
			else
			{
				LogCatDebug( "StoreProductList is NULL!");
			}
		}
		else
		{
			LogCatDebug("StoreMgr is NULL!");
		}
		
		return returnItem;
	}
	/// <summary>
	/// Example: 1 day 2 h 3 min 4 s left uses the day message with 1, 2, 3 and 4; with less than a
	/// day left, the day count is dropped.
	/// </summary>
	private void FixedUpdate()
	{
        if (_TimeUse)
        {
            _NowTime = DateTime.Now - Cache.Me.ServerTimeInterval;
            _SpanTime = ShopData.Limited.Subtract(_NowTime);

            if (_SpanTime.Days != 0)
            {				
                TimeInfo.Label.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopProductSaleDayOFF, _SpanTime.Days, _SpanTime.Hours, _SpanTime.Minutes, _SpanTime.Seconds);
            }
            else
            {
                TimeInfo.Label.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopProductSaleTimeOFF, _SpanTime.Hours, _SpanTime.Minutes, _SpanTime.Seconds);
            }

            // Once the limit passes, the countdown stops and an open shop form is told to change
            // tab through DirectGoTab.
            if( this.IsRemainingTime() == false )
			{
				_TimeUse = false;
				if (ShopForm2.IsAlive)
				{
					ShopForm2.Instance.DirectGoTab();
				}
			}
        }
	}
	public void OnBuy()
	{
		if (ProductData != null )
		{
            
            // The buying button replaces the buy buttons until the next Refresh restores them.
            NGUITools.SetActive(ButtonGoldBuy, false);
            NGUITools.SetActive(ButtonGoldBuyOff, false);
			NGUITools.SetActive(ButtonBuying, true);
			
			// Store billing is used only for non-package IAP products whose store info was cached
			// by SetPriceOnly; everything else goes through the base Buy.
			if( IsNullProductInfo == true || ( ProductData.MoneyType != ItemSubCategory.IAP || ProductData.ProductType == ProductType.Package))
			{
			    Buy();
			}
			else
			{
				string billingMarketId = GetMarketId();
				// The form is handed this row before billing starts, and RefreshAfter is passed as
				// the completion callback.
				ShopForm2.Instance.SetBuyItem(this);
				ShopDataHelper.CheckGuestBilling(billingMarketId, null, RefreshAfter);
			}
		}
	}
	/// <summary>
	/// Maps the product id to the market's product id through ProductInfo.
	/// </summary>
	private string GetMarketId()
	{
		return ProductInfo.MarketPidWithPid( ProductData.ProductId );
	}
}
