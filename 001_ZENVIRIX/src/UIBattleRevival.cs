/*
 * Shows the revival popup. Awake wires three buttons and reads default cost settings. Each revive
 * button sends a request through BattleRevivalRpcHelper and shows a common popup if an exception
 * comes back. SetActive(true) fills the cost labels from l_Mode.CalculateReviveMoney, using the
 * selected player's level, how often that currency was already used and the stage id.
 */
using UnityEngine;

public class UIBattleRevival : MonoBehaviour
{
    private GameObject cachObj;
    private Transform cachTr;
    private UIButton goldcoinReviavalBtn;
    private UIButton goldBarReviavalBtn;
    private UIButton watchBtn;
    private UILabel goldBarCountLabel;
    private UILabel goldCoinCountLabel;

    private int coinMaxCount;
    private int goldCoinCount;
    private int barMaxCount;
    private int goldBarCount;
    private int modeTableID;
    private int sysGoldBarDefault;
    private int sysGoldCoinDefault;
    private int sysGoldCoinCountRate;

    void Awake()
    {
        cachObj = gameObject;
        cachTr = transform;

        // The child paths must exist; a missing one gives null and GetComponent on it throws.
        goldcoinReviavalBtn = cachTr.FindChild("BGSprite/CoinButton").GetComponent<UIButton>();
        goldBarReviavalBtn = cachTr.FindChild("BGSprite/GoldButton").GetComponent<UIButton>();
        watchBtn = cachTr.FindChild("BGSprite/WatchingButton").GetComponent<UIButton>();

        goldcoinReviavalBtn.onClick = UIUtility.CreateEventDelegate(this, "Revival_GoldCoin");
        goldBarReviavalBtn.onClick = UIUtility.CreateEventDelegate(this, "Revival_GoldBar");
        watchBtn.onClick = UIUtility.CreateEventDelegate(this, "Watch");

        goldBarCountLabel = goldBarReviavalBtn.transform.FindChild("NumberLabel").GetComponent<UILabel>();
        goldCoinCountLabel = goldcoinReviavalBtn.transform.FindChild("NumberLabel").GetComponent<UILabel>();

        modeTableID = Cache.Room.stageId;
        l_Stage stage = Cache.Room.Stage;

        // Integer settings read from the system variable table by key.
        sysGoldBarDefault = l_SystemVariable.GetData<int>("RevivleGoldBarDefaultMoney");
        sysGoldCoinDefault = l_SystemVariable.GetData<int>("RevivleGoldCoinDefaultMoney");
        sysGoldCoinCountRate = l_SystemVariable.GetData<int>("RevivleGoldCoinRevivleCountRate");
    }

    public void Revival_GoldBar()
    {
        // A null exception means success and does nothing; any other exception shows the common
        // popup, with no local state changed.
        BattleRevivalRpcHelper.RequestRevival(Cache.Room.MyPlayerId, RevivalType.GoldBar,
            delegate(System.Exception e)
            {
                if (e == null)
                    return;

                RpcExceptionHandling.ShowCommonPopup(e);
            });
    }

    public void Revival_GoldCoin()
    {
        BattleRevivalRpcHelper.RequestRevival(Cache.Room.MyPlayerId, RevivalType.Gold,
            delegate(System.Exception e)
            {
                if (e == null)
                    return;

                RpcExceptionHandling.ShowCommonPopup(e);
            });
    }

    public void Watch()
    {
        

    }

    /// <summary>
    /// Stores the counts only; SetActive reads use counts from Cache.Room instead.
    /// </summary>
    public void UpdateRevivalCount(int goldCoinRevivalCount, int goldBarRevivalCount)
    {
        goldCoinCount = goldCoinRevivalCount;
        goldBarCount = goldBarRevivalCount;
    }

    public void SetActive(bool isActive)
    {
        cachObj.SetActive(isActive);
        // Costs are recalculated every time the popup opens, so they follow the current use
        // counts; hiding only deactivates the object.
        if (isActive == true)
        {
            float goldBarBtnX = 0;
            float goldCoinBtnX = 0;

            long barCost =
                l_Mode.CalculateReviveMoney(Cache.Me.SelectedPlayer.Level, Cache.Room.CurRevivalUseCountByGoldBar, RevivalType.GoldBar, Cache.Room.stageId);
            long coinCost =
                l_Mode.CalculateReviveMoney(Cache.Me.SelectedPlayer.Level, Cache.Room.CurRevivalUseCountByGoldCoin, RevivalType.Gold, Cache.Room.stageId);

            goldBarCountLabel.text = barCost.ToString();
            goldCoinCountLabel.text = coinCost.ToString();
        }
    }
}
