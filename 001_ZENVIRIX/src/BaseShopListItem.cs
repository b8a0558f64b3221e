/*
 * Shared base for shop list rows. SetData stores the server product and tab, then looks up the
 * product table row and localized message by product id. Refresh then fills the description,
 * stock, count and event ribbon widgets. Subclasses extend Refresh and call PriceInfoSetting and
 * IconSetting for their own layouts. ShopData, ProductData and ShopMsg are the shared state every
 * setting method reads, so SetData must run with a non-null product before Refresh or Buy. Buy
 * checks inventory space, then opens the purchase popup only when the product status is Normal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ShopDataHelp;
using UIHelp;

public abstract class BaseShopListItem : UIScrollListBase
{
	/// <summary>
	/// True when the tab id equals the system variable "dailytap"; it is computed even when the
	/// product passed to SetData is null.
	/// </summary>
	public bool IsDailyTab { get ; private set ; }
	
    [SerializeField] protected eventInfo EventInfo;
    [SerializeField] protected UILabel DescLabel;
    [SerializeField] protected UILabel CountLabel;
    [SerializeField] protected UILabel StockLabel;
    [SerializeField] protected priceBtnInfo PriceBtnInfo;
	[SerializeField] protected labelBtnInfo LabelBtnInfo;
    [SerializeField] protected saleBtnInfo SaleBtnInfo;

    [SerializeField] protected BoxCollider ButtonCollider;

    /// <summary>
    /// Tab from the last SetData call; RefreshAfter reuses it when binding a new product.
    /// </summary>
    protected int TabId = 0;
	
    protected ShopProduct ShopData = null;
    protected ShopMessage ShopMsg;
    protected l_Product ProductData = null;
	public ShopProduct ShopItem { get { return ShopData; } }
	
	#region SetData
    [Serializable]
    protected struct eventInfo
    {
        public GameObject Parent;
        public UISprite RibbonSprite;
        public UILabel EventLabel;
    }
    [Serializable]
    protected struct priceBtnInfo
    {
        public GameObject Obj;
        public UILabel Label;
        public UITexture Icon;
    }
    [Serializable]
    protected struct saleBtnInfo
    {
        public GameObject Obj;
        public UILabel SaleLabel;
        public UILabel OriginalLabel;
        public UITexture Icon;
    }
    [Serializable]
    protected struct labelBtnInfo
    {
        public GameObject Obj;
        public UILabel Label;
    }

    /// <summary>
    /// ShopData and the tab are stored before the null check, so a null product leaves the previous
    /// ProductData and ShopMsg in place and skips Refresh.
    /// </summary>
    public virtual void SetData(ShopProduct data, int tabId)
    {
        ShopData = data;
        
		TabId = tabId;
		IsDailyTab = TabId == l_SystemVariable.GetData<int>("dailytap");

        if (ShopData == null)
        {
            Debug.LogError("_ShopProduct is NULL!");
            return ;
        }
        
        ProductData = ShopDataHelper.GetProductData(data.ProductId);
        ShopMsg = LocalSwitch.GetLocalShopMessage(ShopData.ProductId);
        
        // Refresh runs last because every setting step reads ProductData and ShopMsg.
        Refresh();
    }
    public virtual void Refresh()
    {
        DescSetting();
        StockSetting();
        CountSetting();
        EventSetting();
    }
    public virtual void RefreshAfter(ShopProduct data )
    {
		// In Unity a destroyed component compares equal to null, so a late callback on a destroyed
		// row does nothing.
		if (this == null)
			return ;
		
		// With a product, SetData rebinds it under the current tab, which already refreshes;
		// Refresh then runs once more either way.
		if(data != null )
		{
			SetData(data , TabId );
		}
        Refresh();
    }
    private void DescSetting()
    {
        if (DescLabel != null)
        {// 설명
            DescLabel.text = ShopMsg.ProductDesc;
        }
    }
    private void CountSetting()
    {
        if (CountLabel != null)
        {// 개수
            // Example: ItemCount 1500 on a Normal product shows "1,500". A count of 1, or any
            // package or buff, hides the label, although text is still written for counts above 1.
            bool isCount = ProductData.ItemCount > 1 ? true : false;
            bool isBuff = ProductData.ProductType == ProductType.Buff ? true : false;
            bool isPackage = ProductData.ProductType == ProductType.Package ? true : false;

            NGUITools.SetActive(CountLabel.gameObject, (isCount && !isPackage && !isBuff));
            if (isCount)
            {
                CountLabel.text = string.Format("{0:#,##0}", ProductData.ItemCount);
            }
        }
    }
    private void StockSetting()
    {
        // A negative Stock hides the label. Otherwise the message gets units sold and the stock
        // limit, and InitType 3 selects the package wording.
        bool isStock = ShopData.Stock < 0 ? false : true;
        NGUITools.SetActive(StockLabel.gameObject, isStock);
        if (isStock)
        {
            int sale = ShopData.Sales;

            switch (ShopData.InitType)
            {
                case 3: // 최초 가격이 등록 기준(패키지)
                    StockLabel.text = UIHelper.GetLocalSwitchUI( UI_MESSAGE.ShopPackageSaleTotalMonthyCount, sale , ShopData.Stock );
                    break;
                default:
                    StockLabel.text = UIHelper.GetLocalSwitchUI( UI_MESSAGE.ShopProductSaleTotalCount, sale, ShopData.Stock);
					break;
            }
        }
    }
    protected void PriceInfoSetting()
    {
        // Exactly one of the three buttons is visible: the plain price when Normal without a
        // discount, the sale button when Normal with a discount, and the status label otherwise.
        bool normal = (ShopData.Status == ProductStatus.Normal) ? true : false;

        NGUITools.SetActive(PriceBtnInfo.Obj, normal && (ShopData.Discount == 0));
        NGUITools.SetActive(SaleBtnInfo.Obj, normal && (ShopData.Discount != 0));
		NGUITools.SetActive(LabelBtnInfo.Obj, !normal);
        
        UITexture icon = null;
        if (ShopData.Status == ProductStatus.Normal)
        {// 구매가능
			if(ShopData.Discount != 0)
			{ // sales
				// Price rises by MoneyExtraAmount for each prior sale, and Discount is added back
				// to form the original. Example: amount 100, extra 20, Sales 3 and Discount 50
				// give a sale price of 160 and an original of 210.
				int firstCost = ProductData.MoneyAmount + (ProductData.MoneyExtraAmount * ShopData.Sales);
				int fullPrice = ProductData.MoneyAmount + (ProductData.MoneyExtraAmount * ShopData.Sales) + ShopData.Discount;
				SaleBtnInfo.OriginalLabel.text = string.Format("{0:#,##0}", fullPrice);
				SaleBtnInfo.SaleLabel.text = string.Format("{0:#,##0}", firstCost);
				icon = SaleBtnInfo.Icon;
				
			}
			else
			{
				// Free products show the localized free text instead of a number.
				if (ShopDataHelper.IsFree(ProductData, ShopData) == true )
				{
					PriceBtnInfo.Label.text = UIHelper.GetLocalSwitchUI( UI_MESSAGE.JustFree );
				}
				else
				{
					PriceBtnInfo.Label.text = string.Format("{0:#,##0}", ProductData.MoneyAmount + (ProductData.MoneyExtraAmount * ShopData.Sales));
				}
				
				icon = PriceBtnInfo.Icon;
			}
        }
        else
        {// 그 외
			LabelBtnInfo.Label.text = ShopDataHelper.GetBuyString(ShopData.Status);
        }
		
		// The currency icon is set only on the price or sale button, and its alpha texture is
		// applied only when the widget is a GameUITexture.
		if( icon != null )
		{
			Texture2D iconTexutre = ShopDataHelper.GetPriceIcon(ProductData);
	        if (iconTexutre != null)
	        {
	            icon.mainTexture = iconTexutre;
	        }
            Texture2D alphaTexutre = ShopDataHelper.GetPriceIconAlpha(ProductData);
            if (alphaTexutre != null && icon is GameUITexture)
            {
                GameUITexture gameIcon = icon as GameUITexture;
                gameIcon.alphaTexture = alphaTexutre;
            }
		}
		
    }
    /// <summary>
    /// Loads the product icon and its alpha companion named with an "_a" suffix, such as "gem" and
    /// "gem_a", from image.assetbundle. A texture that is not found leaves the widget's current
    /// one.
    /// </summary>
    public virtual void IconSetting(UITexture texture)
    {
        Texture2D _icon = ResourceLoader.LoadType<Texture2D>(ProductData.Icon, "image.assetbundle");
        if (_icon != null)
        {
            texture.mainTexture = _icon;
        }

        Texture2D _icon_a = ResourceLoader.LoadType<Texture2D>(ProductData.Icon + "_a", "image.assetbundle");
        if (_icon_a != null && texture is GameUITexture)
        {
            GameUITexture gameTexture = texture as GameUITexture;
            gameTexture.alphaTexture = _icon_a;
        }
    }
    private void EventSetting()
    {
        // The ribbon id is looked up in the event label table. No match hides the whole ribbon; a
        // match sets its localized text and sprite name.
        l_EventLabel eventData = l_EventLabel.List.Find(x => x.EventLabelId == ShopData.Ribbon);
        NGUITools.SetActive(EventInfo.Parent, (eventData == null ? false : true));

        if (eventData != null)
        {
            EventInfo.EventLabel.text = UIHelper.GetLocalSwitchUI((UI_MESSAGE)(eventData.UiMsgId));
            EventInfo.RibbonSprite.spriteName = eventData.AssetName;
        }
    }

	/// <summary>
	/// Returns true only when the bound product's status is Normal.
	/// </summary>
	private bool IsBuyPossible_Stock(ShopProduct shopProduct)
    {
        bool retVal = false;
        if (ShopData.Status == ProductStatus.Normal)
        {// 구매가능
            retVal = true;
        }
        else
        {// 그 외
            retVal = false;
        }
        return retVal;
    }
    /// <summary>
    /// Daily tab products always count. Elsewhere, Normal products other than item ids 1 and 2
    /// count, as do all Gacha and Package products.
    /// </summary>
    private bool IsItemContainInven()
    {
        bool retVal = false;

        int dailyTab = l_SystemVariable.GetData<int>("dailytap");
        if (TabId == dailyTab)
        {
            retVal = true;
        }
        else
        {
            if (ProductData.ProductType == ProductType.Normal && ProductData.ItemId != 1 && ProductData.ItemId != 2)
            {
                retVal = true;
            }
            if (ProductData.ProductType == ProductType.Gacha || ProductData.ProductType == ProductType.Package)
            {
                retVal = true;
            }
        }
        return retVal;
    }
    /// <summary>
    /// When the product goes into the inventory and the inventory is full, the row refreshes and
    /// returns before any popup. AllGiveBox items use checkInventoryFull, so money-type boxes skip
    /// the check.
    /// </summary>
    protected void Buy()
    {
        if (ShopDataHelper.IsItemContainInven(ProductData) == true )
        {
            if(ProductData.SubCategory == ItemSubCategory.AllGiveBox)
            {
                if(checkInventoryFull())
                {
                    Refresh();
                    return;
                }
            }
            else if (UIManager.BaseScene.CheckInventoryFull())
            {
                Refresh();
                return;
            }
        }

        if (IsBuyPossible_Stock(ShopData))
        {            
            ShopItemBuyPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.ShopItemBuyPopup) as ShopItemBuyPopup;
            popup.Init(ShopData, this);
        }
    }
    /// <summary>
    /// Returns false when the item id is absent from the item table or its group key marks a
    /// money-type box; otherwise it defers to the scene's inventory-full check.
    /// </summary>
    protected bool checkInventoryFull()
    {
        l_Item item = null;
        l_Item.DicTable.TryGetValue(ProductData.ItemId, out item);

        if(item != null)
        {
            var key = new ItemGroupKey(item.Id, item.ArenaRank);
            if(!l_ItemGroup.IsMoneyTypeBox(key))
            {
                return UIManager.BaseScene.CheckInventoryFull();
            }
        }
        return false;
    }
    #endregion
}
