/*
 * Runs the daily shop tab: the countdown to the next product reset, the refresh buttons and the
 * daily item scroll list. Each frame, Update measures the time left until
 * Cache.Me.ShopDisplayResult.Goldenzone on the server clock and writes it to TimeLabel. It also
 * sets the refresh buttons from Parent.IsPossibleRefreshGoldenZone. Once the reset time passes
 * while the lobby is connected, it asks ShopForm2 to DirectGoTab a single time. OnRefresh fills
 * the scroll view from Parent.DailyList. CreateDailyItem and DestroyShopDailyItem build and remove
 * one item per fixed slot transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopListDaily : MonoBehaviour
{
    [SerializeField]
    private ShopForm2 Parent;

    [SerializeField]
    private UILabel TimeLabel;

    [SerializeField]
    private GameObject RefreshPossible;

    [SerializeField]
    private GameObject RefreshImPossible;

    /// <summary> 스크롤 없는 상점 아이템 위치 변경하지 않고 하나씩 넣어줌 </summary>
    [SerializeField]
    private List<Transform> DailyItemTransList;
    [SerializeField]
    private GameObject Prefab;
    [SerializeField]
    private UIDraggablePanel2 _dailyScrollView;

    private List<ShopDailyItem> DailyItemList;

    #region Variables
    private System.DateTime _NowTime;
    private System.TimeSpan _SpanTime;

    private bool _IsScrollAni = false;
    #endregion


    #region Implementation

    #region Methods
    public void OnRefresh(bool scrollAni)
    {
        // The dailytap system value is passed to every daily item's SetData.
        int dailytap = l_SystemVariable.GetData<int>("dailytap");
        // With scrollAni false nothing is rebuilt and the list keeps its current items.
        if (scrollAni)
        {
            _dailyScrollView.Init(Parent.DailyList.Count, (item, index) =>
            {
                // Negative indices are skipped, so only real list rows receive data.
                if (index >= 0)
                {
                    ShopDailyItem shopItem = item.Target.GetComponent<ShopDailyItem>();
                    shopItem.SetData(Parent.DailyList[index], dailytap);
                }
            }, null, null, true);
            _dailyScrollView.ResetPosition();
        }
    }

    private void TimeSetting()
    {
        if (!TimeLabel.gameObject.activeSelf)
        {
            NGUITools.SetActive(TimeLabel.gameObject, true);
        }

        // Fixed arguments 0, 1 and 2 are passed here, unlike the live hours, minutes and seconds
        // that Update writes.
        TimeLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopProductResetTime, 0, 1, 2);
    }


    private void CreateDailyItem()
    {
        // The items are built only once; later calls do nothing until DestroyShopDailyItem sets
        // the list to null again.
        if (DailyItemList == null)
        {
            DailyItemList = new List<ShopDailyItem>();
            for (int i = 0; i < DailyItemTransList.Count; i++)
            {
                GameObject item = Instantiate(Prefab) as GameObject;
                if (item != null)
                {
                    // Each instance is parented to its slot and reset to local identity, so the
                    // slot alone decides its position.
                    item.transform.parent = DailyItemTransList[i];
                    item.transform.localScale = Vector3.one;
                    item.transform.localRotation = Quaternion.identity;
                    item.transform.localPosition = Vector3.zero;
                    ShopDailyItem shopDailyItem = item.GetComponent<ShopDailyItem>();
                    DailyItemList.Add(shopDailyItem);
                }
            }
        }
    }

    private void DestroyShopDailyItem()
    {
        if (DailyItemList != null)
        {
            for (int i = 0; i < DailyItemList.Count; i++)
            {
                GameObjectAllocator.Destroy(DailyItemList[i].gameObject, false);
            }
            DailyItemList.Clear();
            // Setting the list to null lets CreateDailyItem rebuild the items.
            DailyItemList = null;
        }
    }
    #endregion

    private void Start()
    {
        // Only Start clears this flag, so after the one DirectGoTab call it stays set for the rest
        // of this component's life.
        onceUpdated = false;
    }

    private bool onceUpdated = false;
    private void Update()
    {
        // Server time is local now minus ServerTimeInterval. For example, local 12:05 with a
        // 5-minute interval gives 12:00.
        _NowTime = System.DateTime.Now - Cache.Me.ServerTimeInterval;
        _SpanTime = Cache.Me.ShopDisplayResult.Goldenzone.Subtract(_NowTime);

        TimeLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopProductResetTime, _SpanTime.Hours, _SpanTime.Minutes, _SpanTime.Seconds);

        EnableButtonRefreshGoldenZone(Parent.IsPossibleRefreshGoldenZone());

        // A Compare result of 0 or less means the reset time has been reached or passed.
        if (!onceUpdated && System.DateTime.Compare(Cache.Me.ShopDisplayResult.Goldenzone, _NowTime) <= 0 &&
            PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.LobbyConnected)
        {
            onceUpdated = true;
            if (ShopForm2.IsAlive == true)
            {
                ShopForm2.Instance.DirectGoTab();
            }
        }
    }

    public void DefaultSetting()
    {
        NGUITools.SetActive(TimeLabel.gameObject, false);
    }

    private void EnableButtonRefreshGoldenZone(bool enable)
    {
        RefreshPossible.SetActive(enable);
        RefreshImPossible.SetActive(!enable);
    }
    #endregion
}
