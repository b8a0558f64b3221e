/*
 * Runs the shop screen. On Show it requests the product display list, then splits the cached
 * tables in Cache.Me.ShopDisplayResult into per-tab normal lists (ShopDic) and one merged
 * GoldenZone list (DailyList). It then builds the tab buttons and refreshes both list views after
 * a server time check. Tab clicks update ShopDataHelper.SelectTab and rerun the selection path.
 * When a single table comes back from the server, RefreshData swaps it into the cache and rebinds
 * the remembered buy item and buy popup to the new product data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ShopDataHelp;
using UIHelp;

public class ShopForm2 : BaseForm
{
    /// <summary>
    /// Instance is assigned in Show and cleared in OnClose, so IsAlive reports whether a shown shop
    /// form currently exists.
    /// </summary>
    public static ShopForm2 Instance = null;
    public static bool IsAlive { get { return (null == Instance) ? false : true; } }

    /// <summary>
    /// One inspector-configured tab slot. TabId is filled at runtime by _TabSetting, and
    /// SetTabNewActive and TabSelectSetting use it to match slots to server tables.
    /// </summary>
    [System.Serializable]
    public class TabInfo
    {
        public GameObject TabObj;
        public GameObject SelectObj;
        public UILabel Title;
        public GameObject NewObj;
        public int TabId;
    }

    [SerializeField]
    private List<TabInfo> TabList;

    [SerializeField]
    private ShopListTab2 ShopListTab;

    [SerializeField]
    private ShopListDaily DailyTab;

    /// <summary>
    /// ShopDic maps a tab id to its product list, and DailyList holds every GoldenZone product;
    /// SetData replaces both with fresh collections on each Init.
    /// </summary>
    public Dictionary<int, List<ShopProduct>> ShopDic = new Dictionary<int, List<ShopProduct>>();
    public List<ShopProduct> DailyList = new List<ShopProduct>();

    private bool isInit = false;

    /// <summary>
    /// Set from outside through SetBuyItem and SetBuyPopup, so that RefreshBuyItem can rebind them
    /// when a table is replaced.
    /// </summary>
    private BaseShopListItem buyItem;
    private ShopItemBuyPopup buyPopup;
    /// <summary>
    /// Read once in DefaultSetting; a paid GoldenZone refresh is allowed only while more than this
    /// many seconds remain before the GoldenZone time.
    /// </summary>
    private int PreventionDailyLimitProductRefreshSec;

    public override EFormType Type { get { return EFormType.ShopForm; } }
    public override E_STYLE Style { get { return E_STYLE.NORMAL; } }

    void Awake()
    {
        // Runs once per component, before any Show, so titles and new badges start blank and both
        // list tabs get their default state.
        DefaultSetting();
    }

    public override void Show()
    {
        base.Show();
        Instance = this;

        BgmUtil.PlayShopBgm();

        // Issues the display request and, when it returns, runs ClickTab for whatever
        // ShopDataHelper.SelectTab currently holds.
        DirectGoTab();
    }

  
    /// <summary>
    /// Parameterless wrapper handed to GameManager.RequsetIAP in SetData; calling it requests the
    /// displays again, which runs Init again.
    /// </summary>
    void CallProductDisplays()
    {
        RequestProductDisplays();
    }

    /// <summary>
    /// The reply callback runs Init whether or not an exception came back, and Init reads
    /// Cache.Me.ShopDisplayResult rather than the result argument; tempCallback runs only after
    /// Init has rebuilt the data and tabs.
    /// </summary>
    public void RequestProductDisplays(Action tempCallback = null)
    {
        CatLog("Call ProductDisplays !!!!");
        ShopRpcHelper.ProductDisplays((ShopDisplayResult result, Exception exception) => 
            {
            Init();
            if (null != tempCallback)
            {
                tempCallback();
            }
        });
    }

    /// <summary>
    /// The order matters: SetData must fill ShopDic before TabSetting, because TabSetting only
    /// shows tabs whose id is already a ShopDic key.
    /// </summary>
    void Init()
    {
        SetData();
        TabSetting();

        Refresh();
    }

    /// <summary>
    /// New badges update at once, but the lists refresh only after AttendanceRpcHelper.CheckTime
    /// answers. On error a common popup is shown and neither list refreshes. None refreshes both
    /// lists, Normal only ShopListTab and GoldenZone only DailyTab.
    /// </summary>
    void Refresh(ViewPlace viewplace = ViewPlace.None, bool scrollAni = true)
    {
        SetTabNewActive();

        //시간이 안맞아서 뛰운다..
        AttendanceRpcHelper.CheckTime((DateTime time, Exception e) =>
        {
            if (null != e)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
                return;
            }
            else
            {
                if (ViewPlace.None == viewplace)
                {
                    DailyTab.OnRefresh(scrollAni);
                    ShopListTab.OnRefresh(scrollAni);
                }
                else
                {
                    switch(viewplace)
                    {
                        case ViewPlace.Normal:
                            ShopListTab.OnRefresh(scrollAni);
                            break;
                        case ViewPlace.GoldenZone:
                            DailyTab.OnRefresh(scrollAni);
                            break;
                    }
                }
            }
        });
    }

    /// <summary>
    /// Every cached table with the same TabId is overwritten by the received one. For a Normal view
    /// place, ShopDic must already hold that tab id, since the indexer reads it before reassigning.
    /// </summary>
    public void RefreshData(ShopTable table, bool scrollAni = true)
    {
        for (int i = 0; i < Cache.Me.ShopDisplayResult.Tables.Count; ++i)
        {
            if (Cache.Me.ShopDisplayResult.Tables[i].TabId == table.TabId)
            {
                //받은 데이터로 세팅해준다.
                Cache.Me.ShopDisplayResult.Tables[i] = table;              
            }
        }

        ShopProduct newBuyProductData = null;

        //일반 데이터, 깜짝상점 데이터 리셋
        l_Tab findTable = l_Tab.List.Find(x => x.TabId == table.TabId);
        if (null != findTable)
        {
            switch (findTable.ViewPlace)
            {
                case ViewPlace.Normal:
                    ShopDic[table.TabId].Clear();
                    ShopDic[table.TabId] = table.Products;                  
                    RefreshBuyItem(ShopDic[table.TabId], table.TabId);
                    // 데이터가 동일한지 판단하고 바뀐 데이터로 바인드
                    if (null != buyItem)
                    {
                        newBuyProductData = ShopDic[table.TabId].Find(x => x.ProductId == buyItem.ShopItem.ProductId);
                    }
                    break;
                case ViewPlace.GoldenZone:
                    DailyList = table.Products;
                    // GoldenZone items are rebound with the tab id configured under the "dailytap"
                    // key rather than the received table's id.
                    RefreshBuyItem(DailyList, l_SystemVariable.GetData<int>("dailytap"));
                    break;
            }

            // The scroll animation is turned off only when the caller passed false and the buy
            // item was found in the new Normal list. Example: scrollAni false with the bought
            // product still present gives false; for GoldenZone newBuyProductData stays null, so
            // this is always true.
            Refresh(findTable.ViewPlace, (scrollAni || null == newBuyProductData) ? true : false);
        }
    }

    /// <summary>
    /// Cash-type tables always go into ShopDic whatever their ViewPlace. Other tables are routed by
    /// ViewPlace, and tables with no l_Tab entry are logged and skipped.
    /// </summary>
    void SetData()
    {
        ShopDic = new Dictionary<int, List<ShopProduct>>();
        DailyList = new List<ShopProduct>();

        for (int i = 0; i < Cache.Me.ShopDisplayResult.Tables.Count; ++i)
        {
            l_Tab tempTab = l_Tab.List.Find(x => x.TabId == Cache.Me.ShopDisplayResult.Tables[i].TabId);
            if (null != tempTab)
            {
                //cash 셋팅
                if (tempTab.DirectType == DirectType.Cash)
                {                 
                    // When RequsetIAP returns false, the cached cash table's products are replaced
                    // with an empty list before being added, so that tab shows no items;
                    // CallProductDisplays is the callback handed over for a later reload.
                    bool alreadyIapRequest = UnitySingletonPersistent<GameManager>.Instance.RequsetIAP(CallProductDisplays);
                    CatLog(" alreadyIapRequest is : " + alreadyIapRequest);
                    if (false == alreadyIapRequest)
                    {
                        Cache.Me.ShopDisplayResult.Tables[i].Products = new List<ShopProduct>();
                    }
                    AddShopData(Cache.Me.ShopDisplayResult.Tables[i]);
                }
                else
                {
                    switch (tempTab.ViewPlace)
                    {
                        case ViewPlace.Normal        : AddShopData(Cache.Me.ShopDisplayResult.Tables[i]);
                                                        break;
                        case ViewPlace.GoldenZone     : AddDailyData(Cache.Me.ShopDisplayResult.Tables[i]);
                                                        break;
                    }
                }
            }
            else
            {
                Debug.LogError("tempTab is NULL!");
            }
        }

    }

    /// <summary>
    /// Only the first table seen for a tab id is kept. ShopDic holds the same list object as the
    /// cached table, not a copy.
    /// </summary>
    void AddShopData(ShopTable data)
    {
        if (false == ShopDic.ContainsKey(data.TabId))
        {
            ShopDic[data.TabId] = data.Products;
        }
    }

    /// <summary>
    /// Appends rather than replaces, so several GoldenZone tables merge into the one DailyList.
    /// </summary>
    void AddDailyData(ShopTable data)
    {
        DailyList.AddRange(data.Products);
    }

    /// <summary>
    /// Hides every slot, sorts the Normal l_Tab rows by Order, then fills slots from 0 only for
    /// tabs that have data. Example: ids 1, 3 and 5 in order, with ShopDic holding 1 and 5, puts
    /// tab 1 in slot 0 and tab 5 in slot 1, and every other slot stays hidden. TabList needs at
    /// least as many slots as matching tabs.
    /// </summary>
    void TabSetting()
    {

        for (int i = 0; i < TabList.Count; ++i)
        {
            NGUITools.SetActive(TabList[i].TabObj, false);
        }

        List<l_Tab> tempList = l_Tab.List.FindAll(x => x.ViewPlace == ViewPlace.Normal);
        if (null != tempList && 0 < tempList.Count )
        {
            tempList.Sort((a, b) => a.Order.CompareTo(b.Order));
        }

        int index = 0;
        for (int i = 0; i < tempList.Count; ++i)
        {
            if (ShopDic.ContainsKey(tempList[i].TabId))
            {
                _TabSetting(index, tempList[i]);

                ++index;
            }
        }
    }

    /// <summary>
    /// If the tab object has no UIEventListener, the title and TabId are still set, but clicks on
    /// that slot are not wired.
    /// </summary>
    void _TabSetting(int index, l_Tab data)
    {
        bool activeTab = (index < ShopDic.Keys.Count) ? true : false;

        if (TabList[index].TabObj.activeSelf != activeTab)
        {
            NGUITools.SetActive(TabList[index].TabObj, activeTab);
        }

        TabList[index].Title.text = ShopDataHelper.GetTabTilteStr(data.TabId); 
        TabList[index].TabId = data.TabId;

        UIEventListener listen = TabList[index].TabObj.GetComponent<UIEventListener>();
        if (null == listen)
        {
            return;
        }
        
        // The tab id is boxed into the listener parameter; OnTabClick unboxes it with an int cast.
        listen.parameter = data.TabId;
        listen.onClick = OnTabClick;
    }

    /// <summary>
    /// Shows a slot's new badge from the matching table's New flag; slots with no matching table
    /// keep their current badge state.
    /// </summary>
    void SetTabNewActive()
    {
        for (int i = 0; i < Cache.Me.ShopDisplayResult.Tables.Count; ++i)
        {
            for (int j = 0; j < TabList.Count; ++j)
            {
                if (TabList[j].TabId == Cache.Me.ShopDisplayResult.Tables[i].TabId)
                {
                    bool activeNew = Cache.Me.ShopDisplayResult.Tables[i].New;
                    if (TabList[j].NewObj.activeSelf != activeNew)
                    {
                        NGUITools.SetActive(TabList[j].NewObj, activeNew);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks every slot whose TabId equals tabId as selected and clears the rest.
    /// </summary>
    public void TabSelectSetting(int tabId)
    {
        for(int i = 0; i < TabList.Count; ++i)
        {
            NGUITools.SetActive(TabList[i].SelectObj, (TabList[i].TabId == tabId) ? true : false);
        }
    }

    void DefaultSetting()
    {
        PreventionDailyLimitProductRefreshSec = l_SystemVariable.GetData<int>("PreventionDailyLimitProductRefreshSec");

        for (int i = 0; i < TabList.Count; ++i)
        {
            TabList[i].Title.text = string.Empty;
            NGUITools.SetActive(TabList[i].NewObj, false);
        }

        ShopListTab.DefaultSetting();
        DailyTab.DefaultSetting();
    }

    /// <summary>
    /// The callback runs whether or not the server call failed.
    /// </summary>
    void CallTableApproach(Action callback = null)
    {
        ShopRpcHelper.TableApproach(ShopDataHelper.SelectTab, (Exception expetion) =>
            {
                if (null != callback)
                {
                    callback();
                }
            });
    }


    void CatLog(string log)
    {
    }

    public void DirectGoTab()
    {
        CatLog("DirectGoTab In!");

        RequestProductDisplays(ClickTab);
    }

    /// <summary>
    /// The server is notified of SelectTab, and badges are redrawn before the selected table's New
    /// flag is cleared in the cache. Its badge therefore stays visible until the next
    /// SetTabNewActive, for example in the next Refresh.
    /// </summary>
    void ClickTab()
    {
        CallTableApproach();
        SetTabNewActive();

        for (int i = 0; i < Cache.Me.ShopDisplayResult.Tables.Count; ++i)
        {
            if (Cache.Me.ShopDisplayResult.Tables[i].TabId == ShopDataHelper.SelectTab)
            {
                Cache.Me.ShopDisplayResult.Tables[i].New = false;
            }
        }

        ShopListTab.SetProductList();
    }

    /// <summary>
    /// Clicking the tab that is already selected does nothing; otherwise the previous tab is kept
    /// in SelectbeforeTab before switching.
    /// </summary>
    public void OnTabClick(GameObject go, object parm)
    {
        int tabId = (int)parm;

        if (ShopDataHelper.SelectTab == tabId)
        {
            return;
        }

        ShopDataHelper.SelectbeforeTab = ShopDataHelper.SelectTab;
        ShopDataHelper.SelectTab = tabId;

        ClickTab();
    }

    public void OnRetract()
    {
        // The web view address comes from system variables under the "ConsumerRightofDefenseURL"
        // key.
        string url = l_SystemVariable.GetData<string>("ConsumerRightofDefenseURL");

        var popup_ContractWithdrawal = UIManager.BaseScene.ShowPopUpType(EPopUpType.ContractCanclePopup) as ContractCanclePopup;
        popup_ContractWithdrawal.ShowWebView(url);
    }
    
    public override bool OnBack()
    {
        return base.OnBack();
    }

    public override void OnClose()
    {
        base.OnClose();

        Instance = null;

        // Resetting SelectTab means the next Show starts with no tab id selected.
        ShopDataHelper.SelectTab = 0;
    }

    public void SetBuyItem(BaseShopListItem _buyItem)
    {
        buyItem = _buyItem;
    }

    public void SetBuyPopup(ShopItemBuyPopup _buyPopup)
    {
        buyPopup = _buyPopup;
    }

    /// <summary>
    /// Looks up the product whose ProductId matches the remembered buy item. With no buy item or no
    /// match, neither the item nor the popup is touched, so the popup is rebound only while a buy
    /// item is also set.
    /// </summary>
    public void RefreshBuyItem(List<ShopProduct> dataList, int tapId)
    {
        ShopProduct newBuyProductData = null;
        if (null != buyItem)
        {
            newBuyProductData = dataList.Find(x => x.ProductId == buyItem.ShopItem.ProductId);
        }

        // 아이템셋팅 부분
        if ((null != buyItem) && (null != newBuyProductData))
        {
            buyItem.SetData(newBuyProductData, tapId);
            buyItem.Refresh();
        }

        //팝업셋팅 부분
        if ((null != buyPopup) && (null != newBuyProductData))
        {
            buyPopup.Init(newBuyProductData);
        }
    }

    /// <summary>
    /// Does nothing when a refresh is not allowed. Otherwise it shows a confirmation whose price
    /// button uses the configured cost type and the current refresh price; confirming calls
    /// OnRefreshGoldenZone.
    /// </summary>
    public void OnShowPopupRefreshGoldenZone()
    {
        //is Possible?
        if (false == IsPossibleRefreshGoldenZone())
        {
            return;
        }

        //common confirm
        var popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        int costType = l_SystemVariable.GetData<int>("DailyLimitProductRefreshCostType");
        popup_LabelOnlyPopup.SetTitleLabel(LocalSwitch.GetLocalUIString(1401));
        popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_CAPTION, UIHelp.UIHelper.GetLocalSwitchUI(UI_CAPTION.UICAPTIONWARNING),UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.REFRESH_GOLDENZONECONFIRM));
        popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_PRICE, OnRefreshGoldenZone);
        popup_LabelOnlyPopup.SetPriceButtonString((ItemSubCategory)costType, GetPriceRefreshGoldenZone());
    }

    public void OnRefreshGoldenZone()
    {
        // Checked again because time may pass while the confirmation is open; a refresh is then
        // refused with a sold-out toast.
        if (false == IsPossibleRefreshGoldenZone())
        {
            SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.REFRESH_GOLDENZONESOLDOUT));
            return;
        }
        //call tableRefresh
        int TabIdGoldenZone = l_SystemVariable.GetData<int>("dailytap");
        // On failure the callback does nothing here. On success it updates the top HUD, shows a
        // toast and rebinds the GoldenZone list.
        ShopRpcHelper.TableRefresh(TabIdGoldenZone, 
                                        (ShopTable result, Exception e) =>
                                        {
                                            // result success
                                            if (null == e)
                                            {
                                                //update topHud
                                                if (null != UIManager.BaseScene.topHud)
                                                {
                                                    UIManager.BaseScene.topHud.UpdateEnergyInfo();
                                                }

                                                //td
                                                if (null == e)
                                                {
                                                    int costType = l_SystemVariable.GetData<int>("DailyLimitProductRefreshCostType");
                                                    if (costType == (int)ItemSubCategory.Goldbar)
                                                    {
                                                        // The price is computed before RefreshData replaces
                                                        // the cached table, so it uses the pre-refresh
                                                        // RefreshCount, which is the price just paid.
                                                        TalkingDataUtil.OnTDPurchase("Refresh Daily Product",1, GetPriceRefreshGoldenZone());                                                     
                                                    }
                                                }
                                                
                                                //common confirm
                                                SimpleToastPopup.CreateSimpleToastPopup(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.REFRESH_GOLDENZONECOMPLETE));

                                                //display data
                                                RefreshData(result, true);
                                            }

                                        });
    }

    /// <summary>
    /// Allowed only while the seconds left until Goldenzone are strictly greater than the
    /// threshold. Example: 120 s left with a threshold of 60 gives true, and with a threshold of
    /// 120 gives false. A Goldenzone time already passed gives a negative span and false.
    /// </summary>
    public bool IsPossibleRefreshGoldenZone()
    {
        bool isPossibleRefresh = false;

        TimeSpan cutErase = Cache.Me.ShopDisplayResult.Goldenzone.Subtract(UIHelper.GetNowServerTime());
        if (cutErase.TotalSeconds > PreventionDailyLimitProductRefreshSec)
        {
            isPossibleRefresh = true;
        }

        return isPossibleRefresh;
    }

    /// <summary>
    /// Price is CostValue times CostBase to the power of the GoldenZone table's RefreshCount.
    /// Example: 50 * 2^3 = 400. With no matching table the count stays 0 and the price equals
    /// CostValue. Math.Pow returns a double that is cast to int.
    /// </summary>
    int GetPriceRefreshGoldenZone()
    {
        int tempRefreshGoldenZonePrice = 0;

        int TabIdGoldenZone = l_SystemVariable.GetData<int>("dailytap");

        int tempRefreshPrice = l_SystemVariable.GetData<int>("DailyLimitProductRefreshCostValue");
        int tempRefreshPriceBase = l_SystemVariable.GetData<int>("DailyLimitProductRefreshCostBase");
        int tempRefreshCount = 0;
        for(int i=0; i < Cache.Me.ShopDisplayResult.Tables.Count; i++)
        {
            if(Cache.Me.ShopDisplayResult.Tables[i].TabId == TabIdGoldenZone)
            {
                tempRefreshCount = Cache.Me.ShopDisplayResult.Tables[i].RefreshCount;
                break;
            }
        }

        tempRefreshGoldenZonePrice = tempRefreshPrice * (int)Math.Pow(tempRefreshPriceBase, tempRefreshCount);

        return tempRefreshGoldenZonePrice;
    }
}
