/*
 * Fills the kill-count tab of the survival reward popup each time it is enabled. setting_Data
 * reads the premium reward switch, its open state and its price, builds rewardList once, and
 * builds the row items only while bInit is false. The labels, the three premium-state objects and
 * the parent's scroll view are then refreshed from those values. Because bInit stays true after
 * the first Init, later enables reuse the built rows until a purchase resets it. OnBuyAlter opens
 * a price popup whose confirm runs requestBuy, which blocks buying during a match, sends a
 * shortfall to the shop, or asks the parent to buy and then reruns Init.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UIHelp;

public class Survival_RewardKillTab : MonoBehaviour
{
    #region Member Variables

    /// <summary>
    /// Must be a SurvivalRewardPopup, because setting_ScrollView and requestBuy cast it to that
    /// type and call it.
    /// </summary>
    [SerializeField]
    BaseForm parentForm = null;

    [SerializeField]
    GameObject obj_PremiumLock = null;
    [SerializeField]
    GameObject obj_PremiumOpen = null;
    [SerializeField]
    GameObject obj_PremiumOff = null;
    [SerializeField]
    GameUITexture tex_PremiumIcon = null;
    [SerializeField]
    UILabel label_PremiumPrice = null;
    [SerializeField]
    UILabel label_Count = null;

    /// <summary>
    /// False until the first Init and again after requestBuy finds enough goods; while it is true,
    /// setting_Data does not rebuild rewardListItem.
    /// </summary>
    bool bInit = false;

    bool AlterRewardOn = false;
    bool AlterRewardOpen = false;
    int AlterRewardPriceCount = 0;
    /// <summary>
    /// Stays Goldbar, with a price count of 0, when the cost item variable is 0.
    /// </summary>
    ItemSubCategory AlterRewardPriceType = ItemSubCategory.Goldbar;

    /// <summary>
    /// Holds the reward rows of RewardType 2, built once and sorted by descending Id.
    /// </summary>
    List<l_SurvivalReward> rewardList;
    List<SurvivalRewardPopup.SuvivalRewardItem_Renewal> rewardListItem;

    #endregion

    public void OnEnable()
    {
        Init();
    }

    void Init()
    {
        //Init
        setting_Data();
        setting_Label();
        setting_Premium();
        setting_ScrollView();
        bInit = true;
    }

    void setting_Label()
    {
        long count = SurvivalUtil.DetailInfo.RewardPage.KillReward.Value;
        label_Count.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalRewardTab2RewardCount, count);
    }

    void setting_ScrollView()
    {
        SurvivalRewardPopup parent = parentForm as SurvivalRewardPopup;
        parent.Update_ScrollView_Renewal(rewardListItem);
    }

    /// <summary>
    /// Exactly one of the three objects is active: lock when premium is on but not opened, open
    /// when it is on and opened, and off when premium is disabled. The icon and price are set only
    /// in the lock state.
    /// </summary>
    void setting_Premium()
    {
        obj_PremiumLock.SetActive(AlterRewardOn && !AlterRewardOpen);
        obj_PremiumOpen.SetActive(AlterRewardOn && AlterRewardOpen);
        obj_PremiumOff.SetActive(!AlterRewardOn);

        if (AlterRewardOn == true && AlterRewardOpen == false)
        {
            UIHelp.UIHelper.SetGoodsTexture(tex_PremiumIcon, AlterRewardPriceType);
            label_PremiumPrice.text = AlterRewardPriceCount.ToString();
        }

    }
    /// <summary>
    /// Premium counts as on only when SurvivalKillAlterRewardActive equals 1, and it defaults to 0.
    /// </summary>
    void setting_Data()
    {
        //프리미엄 정보 설정
        AlterRewardOn = l_SystemVariable.GetData<int>(SystemVariable.SurvivalKillAlterRewardActive, 0) == 1;
        AlterRewardOpen = SurvivalUtil.DetailInfo.RewardPage.KillReward.IsOpenAlterReward;

        //구매정보 불러오기
        int itemId = l_SystemVariable.GetData<int>(SystemVariable.SurvivalKillAlterRewardCostType, 0);

        // A cost item id of 0 leaves the price type and count as they were.
        if (itemId != 0)
        {
            AlterRewardPriceType = l_Item.DicTable[itemId].SubCategory;
            AlterRewardPriceCount = l_SystemVariable.GetData<int>(SystemVariable.SurvivalKillAlterRewardCostCount, 0);
        }

        //리스트 설정
        if (rewardList == null)
        {
            //여기서 가져오기
            rewardList = l_SurvivalReward.List.FindAll(x => x.RewardType == 2);
            // Sorts descending by Id. The comparer returns 0 only for equal Ids.
            rewardList.Sort((x, y) =>
            {
                if (x.Id == y.Id)
                    return 0;
                if (x.Id < y.Id)
                    return 1;
                return -1;
            });
        }

        if (bInit == false)
        {
            rewardListItem = new List<SurvivalRewardPopup.SuvivalRewardItem_Renewal>();

            //설정
            l_SurvivalReward tempSR;
            string title;
            string RewardCountText;

            bool bRecived;
            vt_PlayerItem vrewardItem;
            vt_PlayerItem valterrewardItem;

            // bActive stays true while rows are already received, so only the first row not yet
            // received is marked active. For example, received, received, not received, not
            // received gives false, false, true, false.
            bool bActive = true;
            for (int i = 0; i < rewardList.Count; i++)
            {
                tempSR = rewardList[i];
                vSurviveRewardItem findServerRewardData = SurvivalUtil.DetailInfo.RewardPage.KillReward.Rewards.Find(x => x.Id == tempSR.Id);
                title = getTitle(tempSR);
                // A row missing from the server data counts as zero receipts.
                bRecived = getReward(tempSR, findServerRewardData == null ? 0 : findServerRewardData.CurRecvCnt);
                RewardCountText = getRewardCount(tempSR, findServerRewardData == null ? 0 : findServerRewardData.CurRecvCnt);
                vrewardItem = getPlayerItem(tempSR.RewardItemId, tempSR.RewardItemCount);
                valterrewardItem = getPlayerItem(tempSR.AlterRewardItemId, tempSR.AlterRewardItemCount);
                if (AlterRewardOn == false)
                {
                    // The premium item is passed as null when premium is off.
                    valterrewardItem = null;
                }

                SurvivalRewardPopup.SuvivalRewardItem_Renewal tempRewardItem = new SurvivalRewardPopup.SuvivalRewardItem_Renewal();

                tempRewardItem.SetData(bRecived, AlterRewardOpen, bActive && !bRecived, title, RewardCountText, vrewardItem, valterrewardItem);

                rewardListItem.Add(tempRewardItem);

                if (bRecived == false && bActive == true)
                    bActive = false;
            }
        }

    }

/// <summary>
/// A row with limit 0 counts as received after any receipt, and a limited row once receipts reach
/// the limit. For example, with limit 3, a count of 2 gives false and 3 gives true.
/// </summary>
bool getReward(l_SurvivalReward _preData, int count)
{
    if (_preData.RewardlimitCount == 0)
    {
        return count == 0 ? false : true;
    }
    else
    {
        return count >= _preData.RewardlimitCount;
    }
}

/// <summary>
/// Inserts RewardValue into a localized format string.
/// </summary>
string getTitle(l_SurvivalReward _data)
{
    //처치수 ~ 마리 이상일 경우
    string text = LocalSwitch.GetLocalUIString(1867); // 처치수 ~이상
    return string.Format(text, _data.RewardValue);
}

/// <summary>
/// An item id of 0 means no item and returns null.
/// </summary>
vt_PlayerItem getPlayerItem(int itemId, int count)
{
    if (itemId == 0)
    {
        return null;
    }

    return vt_PlayerItem.CreateItem(0, itemId, count); ;
}

/// <summary>
/// Limit 0 gives no text, receipts below the limit give "count/limit" such as "1/3", and a reached
/// limit shows the alternate item count.
/// </summary>
string getRewardCount(l_SurvivalReward _data, int count)
{
    if (_data.RewardlimitCount == 0)
    {
        return string.Empty;
    }
    else if (_data.RewardlimitCount > count)
    {
        //보상 횟수가 남음
        return string.Format("{0}/{1}", count, _data.RewardlimitCount);
    }
    else
    {
        //보상횟수가 없음
        return _data.AlterRewardItemCount.ToString();
    }

}

/// <summary>
/// Returns the alternate item's asset name only when such an item exists and the limit is reached;
/// a failed lookup also yields an empty string.
/// </summary>
string getAlterRewardIcon(l_SurvivalReward _data, int count)
{
    if (_data.AlterRewardItemId == 0)
    {
        return string.Empty;
    }
    else if (_data.RewardlimitCount > count)
    {
        return string.Empty;
    }
    else
    {
        try
        {
            return l_Item.DicTable[_data.AlterRewardItemId].AssetName;
        }
        catch
        {
            return string.Empty;
        }
    }

}

#region OnClick

/// <summary>
/// Confirming the price button calls requestBuy.
/// </summary>
public void OnBuyAlter()
{
    //구매팝업 열기
    SurvivalRewardPopup SRP = parentForm as SurvivalRewardPopup;
    string notice = LocalSwitch.GetLocalUIString(1750);
    string content = LocalSwitch.GetLocalUIString(1960);

    Popup_LabelOnlyPopup popup = Singleton<UIManager>.I.ShowLabelOnlyPopup(notice, content, E_BUTTONSTYLE.BUTTON_PRICE, E_LABELSTYLE.LABEL_ONLY, requestBuy);
    popup.SetPriceButtonString(AlterRewardPriceType, AlterRewardPriceCount);

}

/// <summary>
/// During a match only a toast is shown. With enough goods, bInit is cleared first so the Init
/// passed to RequestBuy rebuilds the rows. Otherwise the shop opens for the difference, with
/// parentForm.OnClose set as the shop callback.
/// </summary>
void requestBuy()
{
    if (SurvivalUtil.bMatchStart == true)
    {
        //매치중에 구매를 못한다.
        string desc = LocalSwitch.GetLocalUIString(1935);
        SimpleToastPopup.CreateSimpleToastPopup(desc, null, 2300);
        return;
    }

    //돈체크
    bool canbuy = UIHelper.IsEnoughGoods((int)AlterRewardPriceType, AlterRewardPriceCount);

    if (canbuy == true)
    {
        //성공하면
        bInit = false;
        SurvivalRewardPopup SRP = parentForm as SurvivalRewardPopup;
        SRP.RequestBuy(Init);
    }
    else
    {
        long minus = UIHelper.GetDifferenceGoods((int)AlterRewardPriceType, AlterRewardPriceCount);
        ShopDataHelp.ShopDataHelper.ShopCallback = parentForm.OnClose;
        ShopDataHelp.ShopDataHelper.ShowGoodsCharge(minus, AlterRewardPriceType);
    }

}
#endregion
}
