/*
 * Handles Android in-app purchases from the buy request to server confirmation, and keeps a disk
 * record of purchases that are paid but not yet confirmed. StoreManager attaches a store logic
 * component and subscribes to its events. On a buy request it asks the game server for a
 * transaction id, saves that id as the payload in PendingPurchases, then starts the store
 * purchase. When the store reports success, the receipt goes to the server for confirmation. A
 * confirmed or final result finishes the store transaction and removes the pending entry, and the
 * consume callback then shows the result and ends the progress state. PendingPurchases mirrors its
 * dictionary to a JSON file, with a .bak copy used to roll back a failed write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pelvedex;
using UIHelp;
using Newtonsoft.Json;

/// <summary>
/// Unity component that owns the store logic and the purchase state. Awake builds the pending store
/// and subscribes to store events, and OnDestroy removes the same handlers.
/// </summary>
public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// False while a product info request is outstanding. Both the success and the failure handler
    /// set it true, so RequestBuy still proceeds after a failed query and reaches its CanBuy check.
    /// </summary>
    private bool isReady = false;
    public bool IsReady { get { return isReady; } }

    #region ## Enums ##
    /// <summary>
    /// Progress lasts from StartProgress until FinishProgress, and RequestBuy refuses a new
    /// purchase while it holds.
    /// </summary>
    public enum ePurchaseState
    {
        Progress,
        None
    }

    /// <summary>
    /// Codes that GetPlatformErrorMessage_AOS maps to message texts. InvenError is passed by
    /// RequestProductsInfoFailed, and RebootAuto makes the error popup restart the app on OK.
    /// </summary>
    public enum eErrorCode
    {
        InvenError = 12341234,
        PlayformError = 7,
        RebootAuto = -1002,
        UserCancle = -1005
    }
    #endregion
    
    #region ##### Inventory / Start #####
    private Pelvedex.IStoreLogic storeLogic;
    /// <summary>
    /// Maps a market product id to the transaction id last sent for confirmation. PurchaseSucceed
    /// ignores a repeat delivery whose non-empty transaction id matches the stored one.
    /// </summary>
    readonly Dictionary<string, string> _alreadyProcessedTransactions = new Dictionary<string, string>();

    /// <summary>
    /// Created in Initialize, which loads any entries left on disk from an earlier run.
    /// </summary>
    [System.NonSerialized]
    PendingPurchases StorePendingPurchases               = null;
    List<Pelvedex.ProductInfo> _ProductInfoList          = new List<Pelvedex.ProductInfo>();
    public List<Pelvedex.ProductInfo> ProductInfoList { get { return _ProductInfoList; } }
    
    ePurchaseState mPurchaseState = ePurchaseState.None;

    /// <summary>
    /// Set by the last CallFinishTransaction and read by ConsumeSucceed to choose the message shown
    /// after the transaction is finished.
    /// </summary>
    private enum eFinishConfirmType
    {
        Success,
        PayloadNullorEmpty,
        ErrorButFinish,
        ErrorVerify,
    }
    private eFinishConfirmType FinishConfirm = eFinishConfirmType.Success;

    /// <summary>
    /// Products Info Request Callback
    /// </summary>
    System.Action          InvenCallback        = null;
    

    /// <summary>
    /// Retry state for server confirmation. An error handler sets confirmRetryPending,
    /// requestConfirm keeps the receipt and param, and Update resends once both the flag and the
    /// receipt are present. confirmRetryCount counts resends since the last ConfirmPurchase.
    /// </summary>
    bool confirmRetryPending = false;
    Receipt confirmPendingReceipt;
    int confirmRetryCount = 0;
    PurchaseParam confirmPendingParam;

    #endregion
    private System.Action BuySuccessCallback = null;

    #region ##### Unity Functions #####
    void Awake()
    {
        confirmRetryPending = false;

        Initialize();
    }

    /// <summary>
    /// Removes the handlers added in Initialize, so the store logic on this GameObject stops
    /// calling into the destroyed component.
    /// </summary>
    void OnDestroy()
    {
        confirmPendingReceipt = null;

        if (storeLogic == null)
            return;

        storeLogic.OnRequestProductsInfoSucceed -= RequestProductsInfoSucceed;
        storeLogic.OnRequestProductsInfoFailed -= RequestProductsInfoFailed;

        storeLogic.OnPurchaseSucceed -= PurchaseSucceed;
        storeLogic.OnPurchaseFailed -= PurchaseFailed;

        storeLogic.OnConsumeSucceed -= ConsumeSucceed;
        storeLogic.OnConsumeFailed -= ConsumeFailed;

        storeLogic.OnGetMarketProductIds -= GetMarketProductIds;                    // 마켓 아이템 ID 
        storeLogic.OnPendingListCheck -= PendingListCheck;  
    }
    #endregion

    #region ##### Inventory #####
    /// <summary>
    /// Adds the Android store logic as a component of this GameObject, so it lives and dies with
    /// it.
    /// </summary>
    Pelvedex.IStoreLogic attachStoreLogic()
    {
        return gameObject.AddComponent<StoreLogic_Android>();
    }

    public void OnLoginPlayer()
    {
        /// 계정 생성시 캐시 정보가 초기화 되어있기 때문에 별도 Request 하지 않음.
    }

    /// <summary>
    /// Builds PendingPurchases first, which reads the saved file synchronously. If a store logic
    /// already exists, only the product query is repeated. Otherwise the logic is attached and its
    /// eight events are routed here without querying products, so isReady stays false until
    /// RequestProductsInfo is called.
    /// </summary>
    void Initialize()
    {
        StorePendingPurchases = new PendingPurchases();

        if (storeLogic != null)
        {   
            RequestProductsInfo();
            return;
        }

        storeLogic = attachStoreLogic();

        storeLogic.OnRequestProductsInfoSucceed += RequestProductsInfoSucceed;
        storeLogic.OnRequestProductsInfoFailed += RequestProductsInfoFailed;

        storeLogic.OnPurchaseSucceed += PurchaseSucceed;
        storeLogic.OnPurchaseFailed += PurchaseFailed;

        storeLogic.OnConsumeSucceed += ConsumeSucceed;
        storeLogic.OnConsumeFailed += ConsumeFailed;

        storeLogic.OnGetMarketProductIds += GetMarketProductIds;                    // 마켓 아이템 ID 
        storeLogic.OnPendingListCheck += PendingListCheck;
    }

    /// <summary>
    /// json에 저장된 처리되지 않은 pendingList 체크 
    /// OS 에서 한번 호출될뿐... 
    /// </summary>
    void PendingListCheck(Dictionary<string, PurchaseParam> pendingDic)
    {
        // Receives the store's unfinished purchases keyed by market product id, and shows a
        // recovery toast when there are any. Each saved key the store does not list is then
        // removed from the file. Example: the file holds A and B and the store lists only A, so B
        // is removed and the file rewritten.
        if (pendingDic.Count > 0)
            SimpleToastPopup.CreateSimpleToastPopup(UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopRecoveryStart), null, 2300);

        // GetJsonPendingKeys returns a copy, so Remove can change the dictionary while this loop
        // runs.
        List<string> _capJsonPendingKeys = StorePendingPurchases.GetJsonPendingKeys();
        for (int i = 0; i < _capJsonPendingKeys.Count; i++)
        {
            if (!pendingDic.ContainsKey(_capJsonPendingKeys[i]))
                StorePendingPurchases.Remove(_capJsonPendingKeys[i]);
        }
    }

    /// <summary>
    /// IAP Request Product Info
    /// </summary>
    public void RequestProductsInfo(System.Action callback = null)
    {
        // Shows the loading view and clears isReady until one of the two product handlers answers.
        // A new call replaces any callback still waiting.
        if (storeLogic == null)
            return;

        Singleton<UIManager>.I.ShowLoadingView(false);

        InvenCallback = callback;
        isReady = false;
        storeLogic.RequestProductsInfo();
    }   

    /// <summary>
    /// Replaces the cached product list with the store's answer, runs and clears the one-shot
    /// callback, then marks the manager ready and hides the loading view.
    /// </summary>
    void RequestProductsInfoSucceed(List<Pelvedex.ProductInfo> products)
    {
        _ProductInfoList = products;

        if (InvenCallback != null)
        {
            InvenCallback();
            InvenCallback = null;
        }

        isReady = true;

        Singleton<UIManager>.I.HideLoadingView();
    }

    /// <summary>
    /// Drops the waiting callback without running it and shows the inventory error text for
    /// InvenError.
    /// </summary>
    void RequestProductsInfoFailed(string errorMessage)
    {
        isReady = true;

        if (InvenCallback != null)
        {
            InvenCallback = null;
        }

        ErrorSetting(errorMessage, (long)eErrorCode.InvenError);
        Singleton<UIManager>.I.HideLoadingView();
    }
    #endregion

    #region ##### Purchase(Order) #####
    /// <summary>
    /// Purchase Progress Yes or No
    /// </summary>
    /// <returns></returns>
    bool IsProgress()
    {
        return mPurchaseState == ePurchaseState.Progress ? true : false;
    }

    /// <summary>
    /// Blocks further RequestBuy calls until FinishProgress sets the state back to None.
    /// </summary>
    void StartProgress()
    {
        Singleton<UIManager>.I.ShowLoadingView(false);
        mPurchaseState = ePurchaseState.Progress;
    }

    void FinishProgress(string error = "")
    {
        Singleton<UIManager>.I.HideLoadingView();
        mPurchaseState = ePurchaseState.None;
    }

    /// <summary>
    /// 마켓 상품 아이템 구매 요청
    /// </summary>
    /// <param name="marketProductId"></param>
    public void RequestBuy(string marketProductId, System.Action callback = null)
    {
        // ready 확인.
        if (isReady == false)
        {
            return;
        }
        // CanBuy is checked before the progress check, so an id the store cannot sell returns
        // silently even during a purchase.
        if (!storeLogic.CanBuy(marketProductId))
        {
            return;
        }

        // 진행중이면 구매 금지.
        if (IsProgress())
        {
            var productFailLoading = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopPurchaeLoading);
            SimpleToastPopup.CreateSimpleToastPopup(productFailLoading, null, 2300);
            return;
        }

        // 이미 결제된게 있으면 출력만 해준다. 위에 프로그래스 막은 이유.
        if (StorePendingPurchases.IsAlreadyhaveProductId(marketProductId) == true)
        {
            // A saved pending entry for this id means a payment may still await confirmation. A
            // second purchase is refused until finishing or a store failure removes that entry.
            var productAlreadyString = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopAlreadyPurchase);
            ShowErrorPopup(productAlreadyString);
            return;
        }

        // From here the purchase counts as in progress. The market id is mapped to the table
        // product id, which is 0 when the id is not in the table.
        StartProgress();
        BuySuccessCallback = callback;

        int productId = GetProductId(marketProductId);

        string gamerId = string.Empty;

		RequestIssueTransactionId((int)Cache.Me.SelectedPlayer.AccountId, (int)Cache.Me.SelectedPlayer.PlayerId, StoreType.PlayStore.ToString(), productId, marketProductId, gamerId);
    }

    void RequestIssueTransactionId(int accountId, int playerId, string marketCode, int productId, string marketProductId, string authToken)
    {
        // PacketHolder's flag stops a second issue request while one is in flight, and the
        // response clears it on both success and error. A call made while the flag is set sends
        // nothing.
        if (false == Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.IAP_ISSUETRANSACTIONID))
        {
        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.IAP_ISSUETRANSACTIONID, true);
            Singleton<Rpc>.I.IapRpc.IssueIapMaterialEx(marketCode, productId, marketProductId, authToken, (result, e) =>
            {
                if (e == null)
                {
                    // On success the issued Tid, as a string, becomes the purchase payload handed
                    // to IssueTransactionIdCallback.
                    TalkingDataUtil.OnTDChargeRequst(result.Tid.ToString(), ProductInfoList.Find((x) => { return x.productId == productId; }));
                    IssueTransactionIdCallback(marketProductId, result.Tid.ToString(), result.ExtraData);
                }
                else
                {
                    // An RPC error ends the progress and shows the common error popup through
                    // ErrorSetting(Exception).
                    ErrorSetting(e);
                }

                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.IAP_ISSUETRANSACTIONID, false);
            });
        }
    }
    

    /// <summary>
    /// Saves the payload under the market product id before the store purchase starts, so the
    /// server transaction id is on disk when the store later delivers the purchase. If the file
    /// write fails, the store purchase is not started.
    /// </summary>
    void IssueTransactionIdCallback(string marketProductId, string payload, string a_extraData)
    {
        // clover 형식의 payload 저장.
        if (StorePendingPurchases.Set(marketProductId, payload) == false)
        {
            return;
        }

        storeLogic.Purchase(marketProductId, payload, a_extraData);
    }
    #endregion

    #region ##### HowlingWar Callback Server #####
    /// <summary>
    /// Store callback for a paid purchase, and for restore when isRestoreMode is true. It shows the
    /// loading view if hidden and drops a repeat of a transaction already sent. It then fills the
    /// pending entry, calls Set with the entry's payload and hands off to ConfirmPurchase.
    /// </summary>
    void PurchaseSucceed(PurchaseParam param, bool isRestoreMode)
    {
        if (Singleton<UIManager>.I.IsLoadingView() == false)
        {
            Singleton<UIManager>.I.ShowLoadingView(false);
        }

        string prevData;

        // A repeat is recognised only when the transaction id is non-empty and equal to the stored
        // one, so a delivery with an empty id is always confirmed again.
        if (_alreadyProcessedTransactions.TryGetValue(param.marketProductId, out prevData))
        {
            if (!string.IsNullOrEmpty(param.transactionId) && string.Equals(prevData, param.transactionId))
            {
                return; // 同じトランザクションの場合は何もしない
            }
        }

        // Get returns the saved entry, or a new unsaved one when nothing was stored under this id.
        PendingPurchaseData pendingData = StorePendingPurchases.Get(param.marketProductId);

        // 여기서 결제 저장 정보를 갱신한다.
        // 원래는 Receipt를 저장 해야 하지만 IAB 문제로 Transactionid만 저장 해놓는다.
        // 이후 서버에서 검증을 끝내면 저장된 정보는 모두 삭제된다.
        pendingData.purchaseResult.Success = true;
        pendingData.purchaseResult.Receipt = param.receipt;
        // PayType is P when the store gave no transaction id, and C otherwise.
        pendingData.purchaseResult.PayType = string.IsNullOrEmpty(param.transactionId) ? "P" : "C";
        pendingData.purchaseResult.CurrencyCode = param.currencyCode;
        pendingData.purchaseResult.PriceString = param.price;
        pendingData.transactionId = param.transactionId;
        // Set rewrites the entry under its payload and saves the file. A false return means the
        // write failed; that only shows a popup, and confirmation goes on. ConfirmPurchase reads
        // only the payload from this entry.
        if (StorePendingPurchases.Set(param.marketProductId, pendingData.purchaseResult.Payload) == false)
        {
            Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), "CashBuyErrorSavingFileGotoCs", E_BUTTONSTYLE.BUTTON_SYSTEM);
        }
        ConfirmPurchase(param, pendingData, isRestoreMode);
    }

    void ConfirmPurchase(PurchaseParam a_param, PendingPurchaseData pendingData, bool isRestoreMode)
    {
        // Recorded before the server call, so a duplicate store callback that arrives while
        // confirmation runs is ignored by PurchaseSucceed.
        _alreadyProcessedTransactions[a_param.marketProductId] = a_param.transactionId;

        try
        {
            // An empty market id skips the server and finishes the store transaction directly,
            // which also removes the pending entry.
            if (!string.IsNullOrEmpty(a_param.marketProductId))
            {
                Receipt receipt = new Receipt();

                receipt.IsComplete      = true;
                receipt.MarketCode      = StoreType.PlayStore.ToString();
                receipt.AccountId       = Cache.Me.SelectedPlayer.AccountId;
                receipt.PlayerId        = Cache.Me.SelectedPlayer.PlayerId;

                int productId = GetProductId(a_param.marketProductId);
                receipt.ProductId       = productId;
                // The invariant culture makes "4.99" parse to 4.99 on any device locale. A price
                // that does not parse throws and lands in the catch below.
                receipt.Price           = double.Parse(a_param.price, System.Globalization.CultureInfo.InvariantCulture);
                receipt.Currency        = a_param.currencyCode;
                receipt.Receipt_        = a_param.receipt;
                receipt.Signature       = a_param.signature;

                // The payload is the Tid saved by IssueTransactionIdCallback, so "10452" becomes
                // 10452. With no payload, TransactionId is not set.
                if (!string.IsNullOrEmpty(pendingData.purchaseResult.Payload))
                {
                    receipt.TransactionId = long.Parse(pendingData.purchaseResult.Payload);
                }

                // Clears any held retry receipt and restarts the retry count for this new
                // confirmation before the server call.
                confirmPendingReceipt = null;
                confirmRetryCount = 0;

                // 실제 결제 완료후 아이템 지급 부분.
                requestConfirm(a_param, receipt, isRestoreMode);
            }
            else
            {
			// 등록 안된 아이템에 대한 처리.
                CallFinishTransaction(a_param);
            }
        }
        catch (Exception e)
        {
            // Parse failures and other exceptions end the progress and show the common popup. The
            // store transaction stays unfinished and the pending entry stays saved.
            ErrorSetting(e);
        }
    }

    /// <summary>
    /// Sends the receipt for server verification. On error IAPExceptionPopup decides the outcome,
    /// and the receipt is kept for Update to resend only when it returns true. On success the
    /// transaction is finished and the pending entry removed, then the shop list is refreshed and
    /// the purchase is reported with the parsed price.
    /// </summary>
    void requestConfirm(PurchaseParam a_param, Receipt receipt, bool isRestoreMode) 
    {
        Singleton<Rpc>.I.IapRpc.ConfirmTransaction(receipt, (result, e) =>
        {
            // Cleared first, so no receipt is resent unless this response asks for a retry.
            confirmPendingReceipt = null;

            if (e != null)
            {
                confirmPendingParam = a_param;

                if (IAPExceptionPopup(e, a_param, isRestoreMode))
                {
                    confirmPendingReceipt = receipt;
                }
            }
            else
            {
                CallFinishTransaction(a_param);

                TalkingDataUtil.OnTDChargeSuccess(receipt.TransactionId, a_param);

                // 구매목록 갱신 요청
                if (ShopForm2.IsAlive == true)
                {
                    // The shop is refreshed only while its form exists, using the table returned
                    // by the confirm response.
                    ShopForm2.Instance.RefreshData(result.Table);
                }

                UnitySingletonPersistent<SocialManager>.I.FacebookPurchase(float.Parse(a_param.price, System.Globalization.CultureInfo.InvariantCulture), a_param.currencyCode, a_param.marketProductId);
            }
        });
    }

    /// <summary>
    /// Unity calls this every frame. A retry runs only when an error handler set the flag and
    /// requestConfirm kept a receipt. Both are cleared so each failed request is resent once, and
    /// resends always use isRestoreMode false.
    /// </summary>
    void Update()
    {
        if (confirmRetryPending && confirmPendingReceipt != null)
        {
            confirmRetryCount++;
            confirmRetryPending = false;

            requestConfirm(confirmPendingParam, confirmPendingReceipt, false);
            confirmPendingReceipt = null;
        }
    }

    /// <summary>
    /// Records how ConsumeSucceed should report the outcome and finishes the store transaction. It
    /// then removes the pending entry and rewrites the file, so the next RequestBuy for this id is
    /// allowed.
    /// </summary>
    void CallFinishTransaction(PurchaseParam param, eFinishConfirmType confirmType = eFinishConfirmType.Success)
    {
        FinishConfirm = confirmType;

        FinishTransaction(param);

        StorePendingPurchases.Remove(param.marketProductId);
    }

    // 구매시 http 에러 파서. 베리파이 관련.
    bool IAPExceptionPopup(Exception error, PurchaseParam param, bool isRestoreMode)
    {
        // Returns true only for a wait-for-store response outside restore mode, which tells
        // requestConfirm to keep the receipt for a retry. Every other case returns false.
        Hwal2Exception hex = error as Hwal2Exception;

        if (hex != null)
        {
            switch (hex.ErrorCode)
            {
            // The server already granted the item, so the transaction is finished as a success and
            // the complete toast follows.
            case ContentsErrorCode.IapAlreadyProviedProduct:
                CallFinishTransaction(param);
                break;

            // PELVEDEX - IAP Authentication Failed
            case ContentsErrorCode.IapInvalidTransaction:
            case ContentsErrorCode.IapNotVerifiedReceipt:
                // A rejected receipt is finished anyway. In restore mode this is quiet; otherwise
                // ConsumeSucceed shows the not-verified message.
                CallFinishTransaction(param, isRestoreMode ? eFinishConfirmType.ErrorButFinish : eFinishConfirmType.PayloadNullorEmpty);
                break;

            // 워닝성 에러
            case ContentsErrorCode.IapErrorButFinish:
                CallFinishTransaction(param, eFinishConfirmType.ErrorButFinish);
                break;

            // In restore mode a cancel is finished quietly. Otherwise the progress ends and a
            // popup shows, while the store transaction and the pending entry stay as they are.
            case ContentsErrorCode.IapCanceled:
                if (isRestoreMode)
                {
                    CallFinishTransaction(param, eFinishConfirmType.ErrorButFinish);
                }
                else
                {
                    string title = LocalSwitch.GetLocalUIString(1516);
                    FinishProgress(error.ToString());
                    ShowErrorPopup(title);
                }
                break;

            case ContentsErrorCode.IapWaitStoreResponse:
                {
                    // In restore mode the transaction is left unfinished and its recorded id is
                    // dropped, so a later delivery of it is processed again.
                    if (isRestoreMode)
                    {
                        // 복구모드 일때는 일단 끝남.
                        _alreadyProcessedTransactions.Remove(param.marketProductId);
                        FinishProgress(error.ToString());
                    }
                    else
                    {
                        // Update raises confirmRetryCount once per resend, and ConfirmPurchase
                        // resets it. Counts 0 to 4 retry at once with a toast, so the sixth wait,
                        // at count 5, asks the player. The count is then reset: OK starts another
                        // five retries, and Cancel finishes the transaction without a result
                        // message.
                        if (confirmRetryCount > 4)
                        {
                            Singleton<UIManager>.I.HideLoadingView();
                            confirmRetryCount = 0;
                            string errmsg = RpcExceptionHandling.GetErrorString(ContentsErrorCode.IapAskWaiting);
                            Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                            popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, errmsg, string.Empty);
                            popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCANCEL, (() =>
                            {
                                if (Singleton<UIManager>.I.IsLoadingView() == false)
                                {
                                    Singleton<UIManager>.I.ShowLoadingView(false);
                                }
                                confirmRetryPending = true;
                            }),
                            (() =>
                            {
                                confirmRetryPending = false;
                                CallFinishTransaction(param, eFinishConfirmType.ErrorButFinish); // server에는 보낸셈.
                            }));
                        }
                        else
                        {
                            string toast = RpcExceptionHandling.GetErrorString(ContentsErrorCode.IapWaitStoreResponse);
                            SimpleToastPopup.CreateSimpleToastPopup(toast, null, 2000);
                            confirmRetryPending = true;
                        }
                        return true;
                    }
                }
                break;

            // Any other server error code ends the progress and shows the common popup, leaving
            // the transaction unfinished.
            default:
                ErrorSetting(error);
                break;
            }
        }
        else
        {
            // A non-server exception shows the not-verified message first; the common popup
            // follows when the player presses OK.
            string message = RpcExceptionHandling.GetErrorString(ContentsErrorCode.IapNotVerifiedReceipt);
            ShowErrorPopup(message, () =>
            {
                ErrorSetting(error);
            });
        }

        return false;
    }

    /// <summary>
    /// Hands the finished purchase to the store logic. ConsumeSucceed reads the FinishConfirm value
    /// set just before this call.
    /// </summary>
    public void FinishTransaction(PurchaseParam param)
    {
		// InAppBillingPlugin 연결 함수 부분
        storeLogic.FinishTransaction(param);
    }

    /// <summary>
    /// Store callback after a purchase is consumed. It refreshes the HUD energy and picks the
    /// message from FinishConfirm: error popup, nothing, or the complete toast. It then sends a
    /// purchase event named by the table product and calls FinishProgress to end the purchase
    /// state.
    /// </summary>
    void ConsumeSucceed(PurchaseParam param)
    {
        if (UIManager.BaseScene.topHud != null)
        {
            // 소진 처리시 마다 TopHud의 에너지를 갱신한다.
            UIManager.BaseScene.topHud.UpdateEnergyInfo();
        }

        switch (FinishConfirm)
        {
        case eFinishConfirmType.PayloadNullorEmpty:
            string payloadMsg = RpcExceptionHandling.GetErrorString(ContentsErrorCode.IapNotVerifiedReceipt);
            payloadMsg += "\ntransaction Null or Empty";
            ShowErrorPopup(payloadMsg);
            break;

        case eFinishConfirmType.ErrorButFinish:
            break;

        case eFinishConfirmType.Success:
        default:
            string buyCompleteString = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BuyResultPopup_02);
            SimpleToastPopup.CreateSimpleToastPopup(buyCompleteString, null, 2300);
            break;
        }

        UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(
            MarketingBase.ActionName.Purchase,
            param.price, param.currencyCode,
            GetProductName(param.marketProductId));

        // UI 처리 최종 갱신.
        FinishProgress();
    }

    /// <summary>
    /// Store callback for a failed purchase. Removing the pending entry lets the player buy that
    /// product again, and the store's code picks the message, so UserCancle shows the cancel text.
    /// </summary>
    void PurchaseFailed(string productId, string errorMessage, int code)
    {
        if (string.IsNullOrEmpty(productId) == false)
            StorePendingPurchases.Remove(productId);

        ErrorSetting(errorMessage, code);
    }

    void ConsumeFailed(string error)
    {
        ErrorSetting(error);
    }
    #endregion

    #region ##### Error #####
    /// <summary>
    /// Shows the text that GetPlatformErrorMessage_AOS picks for the code, not the incoming
    /// message. RebootAuto attaches an app restart to the popup's OK. FinishProgress runs either
    /// way; example: ConsumeFailed passes code 0, which falls to the common purchase-fail text.
    /// </summary>
    void ErrorSetting(string error, long code = 0)
    {
        error = GetPlatformErrorMessage_AOS(code);

        if (!string.IsNullOrEmpty(error))
        {
            if (code == (long)eErrorCode.RebootAuto)
                ShowErrorPopup(error, NetworkExceptionPolicyUtil.RestartApplication);
            else
                ShowErrorPopup(error);
        }
        FinishProgress(error);
    }

    /// <summary>
    /// Exception Error
    /// </summary>
    /// <param name="error"></param>
    void ErrorSetting(Exception error)
    {
        // Ends the purchase state first, then lets RpcExceptionHandling show its common popup for
        // the exception.
        FinishProgress(error.ToString());
        RpcExceptionHandling.ShowCommonPopup(error);
    }

    /// <summary>
    /// Opens an OK-only label popup. okFunc, when given, runs on OK.
    /// </summary>
    void ShowErrorPopup(string errorStr, Action okFunc = null)
    {
        Popup_LabelOnlyPopup popupForm = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        popupForm.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, errorStr, string.Empty);
        popupForm.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, okFunc);
    }

    /// <summary>
    /// Maps a store or inventory code to localized text. Codes with a template get the code
    /// inserted, so PlayformError shows the platform-error text with its code. The default case
    /// formats the common text with an empty string.
    /// </summary>
    string GetPlatformErrorMessage_AOS(long code)
    {
        string msg = string.Empty;
        string error = string.Empty;

        switch (code)
        {
        case (long)eErrorCode.UserCancle:
            error = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ToastPopup_Cancel);
            msg = error;
            break;
        case (long)eErrorCode.PlayformError:
            error = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PurchaseFail_PlatformError);
            msg = string.Format(error, code);
            break;
        case (long)eErrorCode.RebootAuto:
            error = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PurchaseFail_ReBootAuto);
            msg = string.Format(error, code);
            break;

        case (long)eErrorCode.InvenError:
            error = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.queryInventoryFailed);
            msg = string.Format(error, code);
            break;
        default:
            error = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PurchaseFail_Common);
            msg = string.Format(error, string.Empty);
            break;
        }
        return msg;
    }

    /// <summary>
    /// The cancel code gives the cancel text. Any other code inserts the store's error string into
    /// the common purchase-fail text.
    /// </summary>
    string GetPlatformErrorMessage_IOS(string error, long code = 0)
    {
        string msg = string.Empty;
        string strErrCode = string.Empty;

        switch (code)
        {
        case (int)eErrorCode.UserCancle:
            strErrCode = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ToastPopup_Cancel);
            msg = strErrCode;
            break;
        default:
            strErrCode = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PurchaseFail_Common);
            msg = string.Format(strErrCode, error);
            break;
        }
        return msg;
    }
    #endregion

    #region ##### Market Product Ids #####
    /// <summary>
    /// Answers the store logic's request for market product ids with those from the product table.
    /// </summary>
    string[] GetMarketProductIds()
    {
        return Pelvedex.ProductInfo.GetMarketPids();
    }
    #endregion

    #region ##### Product Lookup #####
    /// <summary>
    /// Looks up the table product by market id. A miss gives 0, and that 0 is what the server
    /// receives in the issue and confirm requests.
    /// </summary>
    int GetProductId(string marketProductId)
    {
        int productId = 0;

        l_Product p = Pelvedex.ProductInfo.FindWithMarketPid(marketProductId);
        if (p != null)
        {
            productId = p.ProductId;
        }

        return productId;
    }

    /// <summary>
    /// Empty when the id is not in the table. The result names the product in the marketing
    /// purchase event.
    /// </summary>
    string GetProductName(string marketProductId)
    {
        string productName = string.Empty;

        l_Product p = Pelvedex.ProductInfo.FindWithMarketPid(marketProductId);
        if (p != null)
        {
            productName = p.ProductName;
        }

        return productName;
    }

    /// <summary>
    /// Calls to this method are compiled only when UNITY_EDITOR or SHOW_LOG is defined.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    [System.Diagnostics.Conditional("SHOW_LOG")]
    private void LogCatDebug(string str)
    {
    }
    #endregion


}

/// <summary>
/// Keeps pending purchases keyed by market product id, and rewrites the whole set to disk on each
/// Set, Remove and RemoveAll so entries survive an app restart. An empty set deletes the file.
/// </summary>
public class PendingPurchases
{
    Dictionary<string, PendingPurchaseData> _PendingPurchases = new Dictionary<string, PendingPurchaseData>();
    /// <summary>
    /// Length of the zero string that Set puts in the receipt field: 10 × 1024 = 10240 characters.
    /// </summary>
    const int CapacityToReserve = 1024 * 10;

    // json 파일 처리 부분.
    public static string DataPath = Application.persistentDataPath + @"/PendingPurchaseData.dat";
    /// <summary>
    /// Backup path for Save and Recover: the data path with .bak appended.
    /// </summary>
    static string BackupDataPath { get { return DataPath + ".bak"; } }

    /// <summary>
    /// Reads the saved file right away, so a new instance starts with the entries left from before.
    /// </summary>
    public PendingPurchases()
    {
        Load();
    }

    void Load()
    {
        // Entries are keyed by their productId, and if the list holds an id twice, the later one
        // wins. Any read or parse error deletes the data file and leaves the dictionary as it was.
        try
        {
            if (System.IO.File.Exists(DataPath))
            {
                var reader = new System.IO.StreamReader(DataPath);
                var json = reader.ReadToEnd();
                List<PendingPurchaseData> capList = JsonConvert.DeserializeObject<List<PendingPurchaseData>>(json);
                reader.Close();

                _PendingPurchases.Clear();
                if (capList != null)
                {
                    capList.ForEach(x =>
                    {
                        _PendingPurchases[x.productId] = x;
                    });
                }
            }
        }
        catch
        {
            // Load에 실패했을 때 파일 자체가 없으면 대응하기 힘들어서 파일 지움.
            System.IO.File.Delete(DataPath);
        }
    }

    /// <summary>
    /// Writes all entries as one JSON list; with no entries it deletes the file and returns true.
    /// Otherwise the current file is moved to .bak, the new one written, and the backup deleted on
    /// success. On failure Recover restores the backup and the method returns false.
    /// </summary>
    bool Save()
    {
        if (_PendingPurchases.Count <= 0)
        {
            if (System.IO.File.Exists(DataPath))
            {
                System.IO.File.Delete(DataPath);
            }

            return true;
        }

        try
        {
            // 기존 파일 백업
            if (System.IO.File.Exists(DataPath))
            {
                System.IO.File.Move(DataPath, BackupDataPath);
            }

            // 저장 시도
            var json = JsonConvert.SerializeObject(_PendingPurchases.Values.ToList());
            var writer = new System.IO.StreamWriter(DataPath);
            writer.Write(json);
            writer.Close();
        }
        catch (Exception)
        {
            // 저장에 실패했을 때 백업 파일을 사용.
            Recover();
            return false;
        }

        // 성공하면 백업파일 삭제.
        if (System.IO.File.Exists(BackupDataPath))
        {
            System.IO.File.Delete(BackupDataPath);
        }

        return true;
    }

    /// <summary>
    /// Puts the backup back as the data file and reloads it, so memory returns to the last saved
    /// state and the change that failed to save is dropped. A backup that does not parse or holds
    /// no entries is deleted, and memory is left as it is.
    /// </summary>
    void Recover()
    {
        if (System.IO.File.Exists(BackupDataPath))
        {
            var reader = new System.IO.StreamReader(BackupDataPath);
            var json = reader.ReadToEnd();
            reader.Close();

            List<PendingPurchaseData> capList = null;
            try
            {
                capList = JsonConvert.DeserializeObject<List<PendingPurchaseData>>(json);
            }
            catch (Exception)
            {
                System.IO.File.Delete(BackupDataPath);
                return;
            }

            if (capList != null && capList.Count > 0)
            {
                //백업 파일이 정상일 경우 복구시도.
                if (System.IO.File.Exists(DataPath))
                {
                    System.IO.File.Delete(DataPath);
                }

                System.IO.File.Move(BackupDataPath, DataPath);
                Load();
            }
            else
            {
                //복구에 실패 했을 때도 백업파일 삭제.
                System.IO.File.Delete(BackupDataPath);
            }
        }
    }

    /// <summary>
    /// Returns a copy of the keys, so callers may remove entries while looping over it.
    /// </summary>
    public List<string> GetJsonPendingKeys()
    {
        return _PendingPurchases.Keys.ToList();
    }

    /// <summary>
    /// 이미 결제중인 productid가 있는지 조회.
    /// </summary>
    /// <param name="productId"></param>
    /// <returns></returns>
    public bool IsAlreadyhaveProductId(string productId)
    {
        bool isHave = false;

        if (_PendingPurchases.ContainsKey(productId))
        {
            isHave = true;
        }

        return isHave;
    }

    /// <summary>
    /// When the id is absent, a new entry carrying that productId is returned but not stored; it is
    /// kept only once passed to Set.
    /// </summary>
    public PendingPurchaseData Get(string productId)
    {
        PendingPurchaseData data;

        if (_PendingPurchases.TryGetValue(productId, out data) == false)
        {
            //NotFound
            data = new PendingPurchaseData(productId);

            return data;
        }

        //Found
        return data;
    }

    /// <summary>
    /// Append(0) appends the digit, so length 3 gives "000".
    /// </summary>
    private string GetZeroPadding(int length)
    {
        var builder = new System.Text.StringBuilder(length);

        for (int i = 0; i < length; ++i)
        {
            builder.Append(0);
        }
        return builder.ToString();
    }

    /// <summary>
    /// Resets the entry for a new payload: the receipt becomes the 10240-character zero string and
    /// the transaction id is emptied. The entry is then stored and the file saved, and the method
    /// returns false only when the save failed.
    /// </summary>
    public bool Set(string productId, string payload)
    {
        PendingPurchaseData data = Get(productId);
        //초기화
        data.purchaseResult.Payload = payload;
        data.purchaseResult.Receipt = GetZeroPadding(CapacityToReserve);
        data.transactionId = string.Empty;

        if (Set(productId, data) == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 결제 정보를 파일에 저장.
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public bool Set(string productId, PendingPurchaseData data)
    {
        // Adds or replaces the entry and returns Save's result.
        _PendingPurchases[productId] = data;

        return Save();
    }

    /// <summary>
    /// Removing an absent id still rewrites the file. A failed write shows a popup after Save has
    /// tried its backup recovery.
    /// </summary>
    public void Remove(string productId)
    {
        if (_PendingPurchases.ContainsKey(productId))
        {
            _PendingPurchases.Remove(productId);
        }

        if (Save() == false)
        {
            Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), "CashBuyErrorSavingFile", E_BUTTONSTYLE.BUTTON_SYSTEM);
        }
    }

    /// <summary>
    /// Replaces the dictionary with an empty one, so Save deletes the file.
    /// </summary>
    public void RemoveAll()
    {
        _PendingPurchases = new Dictionary<string, PendingPurchaseData>();
        Save();
    }
}

/// <summary>
/// One pending purchase as stored in the JSON file. Load uses productId as the dictionary key.
/// </summary>
[Serializable]
public class PendingPurchaseData
{
    public string productId;
    public PurchaseResult purchaseResult;
    public string transactionId;

    public PendingPurchaseData()
    {
        purchaseResult = default(PurchaseResult);
    }

    public PendingPurchaseData(string productId) : this()
    {
        this.productId = productId;
    }
}
