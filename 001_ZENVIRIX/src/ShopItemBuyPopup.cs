/*
 * Shows one shop product for purchase and decides how it can be bought. Init resolves the client
 * product record from the server ShopProduct, then builds the item card, the name and description,
 * and the buy buttons, in that order. Show registers Refresh as ShopDataHelper.BuyCallback and
 * OnClose clears it, so a purchase result re-runs Init while the popup is open. OnBuy sends the
 * purchase either to in-game currency or to store billing. Closing through OnCloseNormal tells the
 * list item that opened the popup to refresh.
 */
using UnityEngine;
using System;
using Pelvedex;//! ProductInfo


public class ShopItemBuyPopup : BaseDialog
{
    #region Variables

    /// <summary> 아이템 이름 </summary>
    [SerializeField]
    private UILabel NameLabel;

    /// <summary> 아이템 설명 </summary>
    [SerializeField]
    private UILabel DescLabel;

    /// <summary> 가격 아이콘 </summary>
    [SerializeField]
    private UITexture PriceIcon;

    /// <summary> 가격 </summary>
    [SerializeField]
    private UILabel PriceLabel;

    /// <summary> 이벤트 무료 </summary>
    [SerializeField]
    private UITexture FreeIcon;

    /// <summary> 아이템 카드 위치 </summary>
    [SerializeField]
    private Transform ItemCardPos;

    /// <summary> 가격 버튼 </summary>
    [SerializeField]
    private GameObject PriceButton;

    /// <summary> 무료 버튼 </summary>
    [SerializeField]
    private GameObject FreeButton;

    /// <summary> IAP 버튼 </summary>
    [SerializeField]
    private GameObject IapButton;
    [SerializeField]
    private UILabel IapPriceLabel;

    /// <summary> 구매 확인 버튼 </summary>
    [SerializeField]
    private GameObject AvgButton;
    /// <summary> 구매중 버튼 </summary>
    [SerializeField]
    private GameObject BuyingButton;
    /// <summary> 구매 비활성 버튼 </summary>
    [SerializeField]
    private GameObject DisableButton;

    /// <summary> 구매수량 </summary>
    [SerializeField]
    private UILabel BuyCountLabel;



    /// <summary> 클라이언트 상품 DB </summary>
    private l_Product _ProductData;
    /// <summary> 서버 상품 정보 </summary>
    private ShopProduct _ShopProduct;
    /// <summary>
    /// The list item that opened the popup. Init keeps the old value when it is passed null, so
    /// Refresh can re-initialise with it, and OnCloseNormal calls RefreshAfter on it.
    /// </summary>
    private BaseShopListItem _buyItem;
    /// <summary>
    /// Store-side product entry matched by product id. It is null when there is no store manager or
    /// no match, and OnBuy then falls back to NormalItemBuy.
    /// </summary>
    private ProductInfo _ProductInfo;

    /// <summary> 아이템 카드 </summary>
    private ItemCard card;
    #endregion

    public override EPopUpType Type { get { return EPopUpType.ShopItemBuyPopup; } }

    #region Implementation
    public override void Show()
    {
        base.Show();
        // From here until OnClose, purchase results from ShopDataHelper are routed into Refresh on
        // this popup.
        ShopDataHelp.ShopDataHelper.BuyCallback = Refresh;
    }
    public override void OnClose()
    {
        // The callback is cleared before closing so the helper no longer calls into a closed
        // popup.
        ShopDataHelp.ShopDataHelper.BuyCallback = null;
        base.OnClose();
    }

    public void Refresh(ShopProduct data)
    {
        if (_buyItem != null)
        {
            // The list item is refreshed first, even when the popup itself is already destroyed.
            _buyItem.RefreshAfter(data);
        }
        // Unity's overloaded == reports a destroyed component as null, so a popup destroyed after
        // the purchase is not re-initialised.
        if (this == null)
        {
            return;
        }
        if (data != null)
        {
            Init(data, _buyItem);
        }
        else
        {
            // A null result re-initialises with the last known ShopProduct, which redraws the
            // buttons without new sale counts.
            Init(_ShopProduct, _buyItem);
        }
    }

    public void Init(ShopProduct data, BaseShopListItem buyItem = null)
    {
        if (buyItem != null)
        {
            _buyItem = buyItem;
        }

        _ProductData = ShopDataHelp.ShopDataHelper.GetProductData(data.ProductId);
        _ShopProduct = data;

        // _ShopProduct is already stored at this point, but the card, labels and buttons keep
        // whatever they showed before.
        if(_ProductData == null)
        {
            Debug.LogError("_ProductData is NULL!");
            return;
        }

        // 아이템 카드 생성
        CreateItemCard();

        // 아이템 이름 & 설명 셋팅
        InfoSetting();

        // 가격 셋팅
        PriceInfoSetting();
    }

    /// <summary> 아이템 카드 생성 </summary>
    private void CreateItemCard()
    {
        // The big card is taken from the pool only once and then reused by later Init calls.
        if (card == null)
        {
            GameObject prefab = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            if (prefab != null)
            {
                card = prefab.GetComponent<ItemCard>();
            }
        }

        if (card != null)
        {
            card.CreateSetting(ItemCardPos);

            // The card shows the product's item id and bundle count, not the price.
            var item = new vt_PlayerItem { ItemId = _ProductData.ItemId, Count = _ProductData.ItemCount };
            if (item != null)
            {
                card.UpdateItem(ItemCard.ItemCardSize.Big, item , true, BodyType.None, 0);
            }
        }
    }

    private void InfoSetting()
    {
        ShopMessage local = LocalSwitch.GetLocalShopMessage(_ShopProduct.ProductId);
        NameLabel.text = ShopDataHelp.ShopDataHelper.GetTitleStr(_ProductData, local);
        DescLabel.text = local.ProductDetail;

        // 확률 정보 버튼
        NGUITools.SetActive(AvgButton, false);
        // The probability button appears only for Gacha and Package products.
        if (_ProductData != null && (_ProductData.ProductType == ProductType.Gacha || _ProductData.ProductType == ProductType.Package))
        {
            NGUITools.SetActive(AvgButton, true);
        }
        // This reads _buyItem, so Init must have received a list item at least once. The
        // sales/stock line is shown only on the daily tab, formatted with UI string 1437.
        NGUITools.SetActive(BuyCountLabel.gameObject, _buyItem.IsDailyTab);
        string comment = LocalSwitch.GetLocalUIString(1437);
        BuyCountLabel.text = string.Format(comment, _ShopProduct.Sales, _ShopProduct.Stock);
    }

    private void PriceInfoSetting()
    {
        bool b_Iap = _ProductData.MoneyType == ItemSubCategory.IAP ? true : false;
        bool b_free = ShopDataHelp.ShopDataHelper.IsFree(_ProductData, _ShopProduct);
        // Sold out means sales have reached a non-zero stock. For example, Stock 3 and Sales 3 is
        // sold out, while Stock 0 and Sales 5 is not.
        bool b_sold = _ShopProduct.Stock == _ShopProduct.Sales && _ShopProduct.Stock != 0;

        // Exactly one purchase button ends up visible. When sold out only DisableButton shows;
        // otherwise Free wins, then IAP, then the price button.
        NGUITools.SetActive(FreeButton, b_free && !b_sold);
        NGUITools.SetActive(PriceButton, !b_free && !b_Iap && !b_sold);
        NGUITools.SetActive(IapButton, !b_free && b_Iap && !b_sold);
        NGUITools.SetActive(BuyingButton, false);
        NGUITools.SetActive(DisableButton, b_sold);

        _ProductInfo = GetProductInfo(_ProductData.ProductId);

        if (!b_free)
        {
            // The price rises by MoneyExtraAmount for each past sale. For example, MoneyAmount
            // 100, extra 50 and Sales 2 give 200, shown as "200"; 1250 would be shown as "1,250".
            int price = _ProductData.MoneyAmount + (_ProductData.MoneyExtraAmount * _ShopProduct.Sales);

            string label = string.Format("{0:#,##0}", price);
            PriceLabel.text = label;
            bool enough = UIHelp.UIHelper.IsEnoughGoods((int)_ProductData.MoneyType, price);
            // The price turns red when the player's balance of that currency is below the price.
            PriceLabel.color = (enough ? Color.white : Color.red);
        }

        // IAP products show the store's price text; every other product puts its currency icon on
        // both the price and free icons.
        if (b_Iap)
        {
            IapLabelSetting();
        }
        else
        {
            IconSetting(PriceIcon);
            IconSetting(FreeIcon);
        }
    }

    private void buyingButtonSetting()
    {
        NGUITools.SetActive(PriceButton, false);
        NGUITools.SetActive(FreeButton, false);
        NGUITools.SetActive(IapButton, false);
        NGUITools.SetActive(AvgButton, false);

        NGUITools.SetActive(BuyingButton, true);
        NGUITools.SetActive(DisableButton, false);
    }

    private void IapLabelSetting()
    {
        string label = string.Empty;
        if (_ProductInfo != null)
        {
            // Formats the currency code followed by the store price string. The label stays empty
            // when no store entry was found.
            label = string.Format("{0} {1}", _ProductInfo.priceCurrencyCode, _ProductInfo.price);
        }
        IapPriceLabel.text = label;
    }



    /// <summary> 골드 or 방울 or 돌다이아 or 이벤트 아이콘 사용 </summary>
    private void IconSetting(UITexture texture)
    {
        // 일반 아이콘.
        Texture2D tex = ShopDataHelp.ShopDataHelper.GetPriceIcon(_ProductData);
        if (tex != null)
        {
            texture.mainTexture = tex;
        }
        // 알파 아이콘.
        Texture2D alpha = ShopDataHelp.ShopDataHelper.GetPriceIconAlpha(_ProductData);
        // The alpha texture is set only on GameUITexture instances; a plain UITexture gets just
        // the main texture.
        if (alpha != null && texture is GameUITexture)
        {
            GameUITexture gameUITexture = texture as GameUITexture;
            gameUITexture.alphaTexture = alpha;
        }
    }

    public void OnBuy()
    {
        // 구매 할 물품이 인벤토리에 들어가는데 공간이 없을 경우 or 인벤토리 Full
        if (ShopDataHelp.ShopDataHelper.IsItemContainInven(_ProductData) && UIManager.BaseScene.CheckInventoryFull())
        {
            // The popup closes without buying only when the item would go into the inventory and
            // the inventory is full.
            OnCloseNormal();
            return;
        }

        if (_ProductData != null)
        {
            // Billing is used only for IAP products that have a store entry; an IAP product
            // without one takes the currency path.
            if (_ProductInfo == null || _ProductData.MoneyType != ItemSubCategory.IAP)
            {
                NormalItemBuy();
            }
            else
            {
                IapItemBuy();
            }
        }
    }

    public void OnCloseButton()
    {
        OnCloseNormal();
    }

    public void OnCloseNormal()
    {
        if (_buyItem != null)
        {
            _buyItem.RefreshAfter(null);
        }

        OnClose();
    }

    #region Purchase

    private void IapItemBuy()
    {
        // Maps the product id to the market's product id used for billing.
        string currentId = GetMarketId();

        if (ShopForm2.IsAlive == true)
        {
            ShopForm2.Instance.SetBuyItem(_buyItem);
        }
        // The list item is stored on the helper and the guest billing check is started, then the
        // popup closes at once.
        ShopDataHelp.ShopDataHelper.BuyShopListItem = _buyItem;
        ShopDataHelp.ShopDataHelper.CheckGuestBilling(currentId, null, null);

        OnClose();
    }

    private void NormalItemBuy()
    {
        // Same price formula as PriceInfoSetting; both must change together or the shown price and
        // the charged check will differ.
        int price = _ProductData.MoneyAmount + _ProductData.MoneyExtraAmount * _ShopProduct.Sales;
        ItemSubCategory type = _ProductData.MoneyType;
        bool isEnough = UIHelp.UIHelper.IsEnoughGoods((int)type, price);

        if (isEnough)
        {
            BeSufficientCoin();
        }
        else
        {
            BeInsufficientCoin((int)type, price);
        }
    }

    /// <summary> 돈이 충분했을 경우, 구매. </summary>
    private void BeSufficientCoin()
    {
        ShopDataHelp.ShopDataHelper.RequestBuy(_ProductData);

        if (ShopForm2.IsAlive == true)
        {
            ShopForm2.Instance.SetBuyItem(_buyItem);
        }
        // Closes when at most one unit was stocked or sales have reached stock. For example, Stock
        // 5 and Sales 2 keep the popup open in its buying state, registered with ShopForm2 through
        // SetBuyPopup.
        if (_ShopProduct.Stock <= 1 || _ShopProduct.Stock <= _ShopProduct.Sales)
        {
            OnCloseNormal();
        }
        else
        {
            buyingButtonSetting();

            if (ShopForm2.IsAlive == true)
            {
                ShopForm2.Instance.SetBuyPopup(this);
            }
        }
    }

    /// <summary> 돈이 부족할 경우, 구매 실패 </summary>
    private void BeInsufficientCoin(int coinType, long pirce)
    {
        // Computes how much currency is missing, offers a top-up for that amount, then closes.
        long differenceGoods = UIHelp.UIHelper.GetDifferenceGoods(coinType, pirce);
        ShopDataHelp.ShopDataHelper.ShowGoodsCharge(differenceGoods, (ItemSubCategory)coinType);

        OnCloseNormal();
    }
    #endregion

    public void OnShowProbability()
    {
        if (_ProductData != null)
        {
            // The ProbabilityExpose system variable is a format string filled with the gacha
            // language and the item id, then opened in a web view.
            string urlMsg = l_SystemVariable.GetData<string>("ProbabilityExpose");
            urlMsg = string.Format(urlMsg, LocalSwitch.AsGachaUrltLang() , _ProductData.ItemId);

            ContractCanclePopup cancelPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.ContractCanclePopup, null) as ContractCanclePopup;
            cancelPopup.ShowWebView(urlMsg);
        }
    }

    private ProductInfo GetProductInfo(int id)
    {
        ProductInfo marketInfo = null;
        // The store list is searched only when GameManager has a store manager and a product list;
        // otherwise the result is null.
        if( !UnitySingletonPersistent<GameManager>.Instance.IsNullStoreMgr)
        {
            if( UnitySingletonPersistent<GameManager>.Instance.StoreProductList != null )
            {
                marketInfo = UnitySingletonPersistent<GameManager>.Instance.StoreProductList.Find(x => { return x.productId == id; });
            }
        }
        return marketInfo;
    }

    private string GetMarketId()
    {
        return ProductInfo.MarketPidWithPid(_ProductData.ProductId);
    }

    #endregion

}
