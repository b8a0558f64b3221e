/*
 * Base behaviour for one event's panel inside EventModulePopup. The popup hands it an event
 * element through SetEventData; the base parses its Extension JSON, switches the state objects,
 * and sets the title and remaining time, leaving the event-specific view to the subclass's
 * SetData. Player actions go to the server through RequestEventAction. Both that reply and server
 * notifications flow through Refresh, after the popup's copy of the event is updated. Subclasses
 * implement SetData and Hide, and can use the shared helpers for the end timer, reward item lookup
 * and purchases.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ShopDataHelp;

public abstract class EventModuleBase : MonoBehaviour
{
    /// <summary>
    /// Ids into the local event UI strings used by startEndTimer: the end-time text, a
    /// days-and-hours format and an hours format.
    /// </summary>
    protected const int MessageId_EndTime = 34;
    protected const int MessageId_Day = 32;
    protected const int MessageId_Hour = 33;
    #region Label
    [SerializeField]
    protected UILabel label_Title;
    [SerializeField]
    protected UILabel label_EndTimer;
    #endregion
    #region Target_Object
    [SerializeField]
    protected GameObject obj_BeforeState;
    [SerializeField]
    protected GameObject obj_OffState;
    [SerializeField]
    protected GameObject obj_OnState;
    [SerializeField]
    protected GameObject obj_EndState;
    #endregion

    /// <summary>
    /// Set in Start; until then SetEventData and Refresh skip SetData and Start runs it once, so
    /// SetData never runs before the object has started.
    /// </summary>
    private bool startObj;

    /// <summary>
    /// True from starting an in-app purchase in OnBuy until its success or failure callback;
    /// further OnBuy calls are ignored meanwhile. SetEventData resets it.
    /// </summary>
    protected bool isIapGoing;

    protected vv_EventElement eventElement;
    protected EventModulePopup parentsPopup;
    /// <summary>
    /// Parsed Extension JSON; an empty Extension leaves the previous object in place.
    /// </summary>
    protected Newtonsoft.Json.Linq.JObject jsonObj;

    /// <summary>
    /// Device-clock time at which the event's remaining time runs out, set only when the JSON has a
    /// positive remaintime.
    /// </summary>
    protected System.DateTime remainTime;

    private void Start()
    {
        if (!startObj)
        {
            startObj = true;

            SetData();
        }
    }

    /// <summary>
    /// Handles an action reply or a notification: drops the notification subscription first, then
    /// rebuilds the view from the new element as SetEventData does, but leaves parentsPopup and
    /// isIapGoing as they are.
    /// </summary>
    protected virtual void Refresh(EventResult result)
    {
        SetNotiCallback(false);
        eventElement = result.EventElement;
        if (!string.IsNullOrEmpty(eventElement.Extension))
        {
            jsonObj = JObject.Parse(eventElement.Extension);
        }
        
        Setting_ActiveState();
        Setting_DefaultView();
        setting_RemainTime();

        if (startObj)
        {
            SetData();
        }
    }

    private void OnDestroy()
    {
        // Unsubscribes so a destroyed module is no longer called by the notification event.
        SetNotiCallback(false);
    }

    public void SetEventData(EventModulePopup parents, vv_EventElement element)
    {
        isIapGoing = false;
        parentsPopup = parents;
        eventElement = element;
        if (!string.IsNullOrEmpty(eventElement.Extension))
        {
            jsonObj = JObject.Parse(eventElement.Extension);
        }
        
        Setting_ActiveState();
        Setting_DefaultView();
        setting_RemainTime();

        if (startObj)
        {
            SetData();
        }
    }

    /// <summary>
    /// OnBuy subscribes this for an in-app purchase; Refresh, OnDestroy and
    /// EventModule_AttProduct.Hide drop it.
    /// </summary>
    public void SetNotiCallback(bool set)
    {
        if (set)
        {
            Singleton<Rpc>.I.eventAchievementNotiRpcProcessor.OnEventReflesh += EventNotiCallback;
        }
        else
        {
            Singleton<Rpc>.I.eventAchievementNotiRpcProcessor.OnEventReflesh -= EventNotiCallback;
        }
    }

    /// <summary>
    /// Never ends on its own: it runs every frame, but coolTime starts at 60 so the label is filled
    /// on the first frame and then refreshed once about sixty seconds of Time.deltaTime have built
    /// up. Does nothing without label_EndTimer.
    /// </summary>
    protected IEnumerator startEndTimer(System.DateTime endTime)
    {
        if (label_EndTimer == null)
            yield break;

        float coolTime = 60f;
        string endTimeMessage = LocalSwitch.GetLocalEventUIString(MessageId_EndTime);
        while (true)
        {
            coolTime += Time.deltaTime;
            if (coolTime < 60f)
            {
                yield return null;
                continue;
            }

            coolTime = 0f;
            System.TimeSpan span = endTime - UIHelp.UIHelper.GetNowServerTime();
            string message;
            // A span of 2 days 5 hours gives the day format with 2 and 5; 5 hours 30 minutes gives
            // the hour format with 5; anything under an hour, including a passed end time, shows 0
            // hours.
            if (span.Days > 0)
            {
                message = LocalSwitch.GetLocalEventUIString(MessageId_Day);
                message = string.Format(message
                            , span.Days
                            , span.Hours);
            }
            else if (span.Hours > 0)
            {
                message = LocalSwitch.GetLocalEventUIString(MessageId_Hour);
                message = string.Format(message, span.Hours);
            }
            else
            {
                message = LocalSwitch.GetLocalEventUIString(MessageId_Hour);
                message = string.Format(message, 0);
            }
            label_EndTimer.text = string.Format(endTimeMessage, message);

            // Once the end time passes, the element is marked CannotJoin locally and the state
            // objects below switch to the end view.
            if (span.TotalSeconds <= 0)
            {
                eventElement.State = EEventJoinStatus.CannotJoin;
            }

            Setting_ActiveState();
            yield return null;
        }
    }

    /// <summary>
    /// Maps the reward to a single item id for display. An item reward is used directly, a reward
    /// group gives the item of the first entry under key (RewardId, 0), and a product gives its
    /// ItemId. Other tables, missing groups or unknown products give 0.
    /// </summary>
    protected int getRewardItemId()
    {
        int itemId = 0;
        // 기획상 Mail, 갯수 같은 처리는 넣지 않기로 함
        if (eventElement.RewardTable == ERewardTable.Item)
        {
            itemId = eventElement.RewardId;
        }
        else if (eventElement.RewardTable == ERewardTable.RewardGroup)
        {
            ItemGroupKey key = new ItemGroupKey(eventElement.RewardId, 0);
            if (l_ItemGroup.DicTable.ContainsKey(key))
            {
                l_ItemGroup group = l_ItemGroup.DicTable[key][0];

                itemId = group.ItemID;
            }
        }
        else if (eventElement.RewardTable == ERewardTable.Product)
        {
            l_Product iapProduct = l_Product.List.Find(x => x.ProductId == eventElement.RewardId);

            if (iapProduct != null)
            {
                itemId = iapProduct.ItemId;
            }
        }

        return itemId;
    }

    /// <summary>
    /// BeforeJoin, Joined and Achieved each show their own object, CannotJoin and Completed share
    /// the end object, and any other state hides all four. Null objects are skipped, and SetActive
    /// is called only when the active flag differs.
    /// </summary>
    private void Setting_ActiveState()
    {
        EEventJoinStatus state = eventElement.State;
        if (obj_BeforeState != null && obj_BeforeState.activeSelf != (state == EEventJoinStatus.BeforeJoin))
        {
            obj_BeforeState.SetActive(state == EEventJoinStatus.BeforeJoin);
        }

        if (obj_OffState != null && obj_OffState.activeSelf != (state == EEventJoinStatus.Joined))
        {
            obj_OffState.SetActive(state == EEventJoinStatus.Joined);
        }

        if (obj_OnState != null && obj_OnState.activeSelf != (state == EEventJoinStatus.Achieved))
        {
            obj_OnState.SetActive(state == EEventJoinStatus.Achieved);
        }

        if (obj_EndState != null)
            if (obj_EndState.activeSelf != (state == EEventJoinStatus.CannotJoin || state == EEventJoinStatus.Completed))
            {
                obj_EndState.SetActive(state == EEventJoinStatus.CannotJoin || state == EEventJoinStatus.Completed);
            }
    }

    private void Setting_DefaultView()
    {
        if (label_Title != null)
        {
            label_Title.text = LocalSwitch.GetLocalEventUIString(eventElement.TitleTopId);
        }
    }

    private void setting_RemainTime()
    {
        if (jsonObj == null)
            return;

        // remaintime is in seconds: 3600 gives a remainTime one hour after the device's current
        // time. Zero or negative leaves remainTime unchanged.
        long remainSecond = jsonObj.Value<long>("remaintime");
        if (remainSecond > 0)
        {
            remainTime = DateTime.Now.AddSeconds(remainSecond);
        }
    }

    /// <summary>
    /// Opens the shop at the given tab and product, then closes the whole event popup, not just
    /// this module.
    /// </summary>
    public void Click_GotoShopBase(int tabIndex = 0, int productId = 0)
    {
        ShopDataHelper.OpenShop(tabIndex, productId);
        parentsPopup.OnClose();
    }

    public void Click_RequestAction()
    {
        RequestEventAction(null);
    }

	// EventModuleAttProduct.
	public void RequestEventAction(string jsonParam)
    {
        // The reply updates the energy display, reports the reward items, replaces the popup's
        // copy of the event and then refreshes this module.
        vv_EventElement element = this.eventElement;

        EventAchievementRpcHelper.ActionEvent(element.EventId, jsonParam,
        (EventResult result) =>
        {
            if (UIManager.BaseScene.topHud != null)
            {
                UIManager.BaseScene.topHud.UpdateEnergyInfo();
            }
            TalkingDataUtil.OnTDReward(result.RewardItems, "Reward Event");

            parentsPopup.SetChangingEvent(result);

            Refresh(result);
        });
    }

    /// <summary>
    /// Server notification path; does the same work as the RequestEventAction reply.
    /// </summary>
    public void EventNotiCallback(EventResult result)
    {
        if (UIManager.BaseScene.topHud != null)
        {
            UIManager.BaseScene.topHud.UpdateEnergyInfo();
        }

        TalkingDataUtil.OnTDReward(result.RewardItems, "Reward Event");
        
        parentsPopup.SetChangingEvent(result);

        Refresh(result);
    }

    public abstract void SetData();
    public abstract void Hide();

    /// <summary>
    /// Requests the store product list only when it is missing or empty, passing the callback
    /// along; otherwise runs the callback at once. A null callback is allowed.
    /// </summary>
    public void OnRequestIapInfo(Action callback)
    {
        if (UnitySingletonPersistent<GameManager>.Instance.StoreProductList == null || UnitySingletonPersistent<GameManager>.Instance.StoreProductList.Count == 0)
        {
            UnitySingletonPersistent<GameManager>.I.RequsetIAP(callback);
        }
        else
        {
            if (callback != null)
            {
                callback();
            }
        }
    }

    /// <summary>
    /// A purchase already in progress, a pid of 0 or an unknown product does nothing. A product not
    /// paid by IAP is claimed directly through RequestEventAction with no parameters; an IAP
    /// product starts store billing instead.
    /// </summary>
    public void OnBuy(int pid)
    {
        if (isIapGoing)
        {
            return;
        }

        if (pid == 0)
        {
            return;
        }
        l_Product product = l_Product.List.Find(x => x.ProductId == pid);
        if (product == null)
            return;

        if (product.MoneyType != ItemSubCategory.IAP)
        {
            RequestEventAction(null);
        }
        else
        {
            isIapGoing = true;
            // Removing before adding keeps repeated purchases from stacking another copy of the
            // handler, so the event notification reaches EventNotiCallback once.
            SetNotiCallback(false);
            SetNotiCallback(true);

            string marketPid = Pelvedex.ProductInfo.MarketPidWithPid(product.ProductId);
            ShopDataHelper.CheckGuestBilling(marketPid, IapSuc, IapFail);
        }
    }

    private void IapSuc()
    {
        // Success and failure only clear isIapGoing; the view update arrives through the
        // notification subscription.
        isIapGoing = false;
    }

    private void IapFail(ShopProduct sp)
    {
        isIapGoing = false;
    }
}
