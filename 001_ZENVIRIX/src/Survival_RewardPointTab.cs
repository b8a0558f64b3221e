using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Point-reward tab inside a SurvivalRewardPopup. Each time it is enabled it reads the
/// alternate-reward settings, fills the point label, switches the premium panels and hands its
/// reward rows to the parent form's scroll view.
/// </summary>
public class Survival_RewardPointTab : MonoBehaviour
{
    [SerializeField] private BaseForm parentForm;
    [SerializeField] private GameObject obj_PremiumLock;
    [SerializeField] private GameObject obj_PremiumOpen;
    [SerializeField] private GameObject obj_PremiumOff;
    [SerializeField] private GameUITexture tex_PremiumIcon;
    [SerializeField] private UILabel label_PremiumPrice;
    [SerializeField] private UILabel label_Count;

    /// <summary>
    /// Once true, setting_Data keeps the cached rows and does not rebuild them. requestBuy clears
    /// it before buying so that the Init callback rebuilds the rows with the new open state.
    /// </summary>
    bool bInit = false;
    bool AlterRewardOn = false;
    bool AlterRewardOpen = false;

    int AlterRewardPriceCount = 0;
    ItemSubCategory AlterRewardPriceType;

    List<l_SurvivalReward> rewardList;
    List<SurvivalRewardPopup.SuvivalRewardItem_Renewal> rewardListItem;

    public void OnEnable()
    {
        Init();
    }

    void Init()
    {
        setting_Data();
        setting_Label();
        setting_Premium();
        setting_ScrollView();

        bInit = true;
    }

    void setting_Label()
    {
        label_Count.text = SurvivalUtil.DetailInfo.RewardPage.PointReward.Value.ToString();
    }

    void setting_ScrollView()
    {
        // The cast returns null if parentForm is not a SurvivalRewardPopup, and the next call then
        // throws.
        var survivalForm = parentForm as SurvivalRewardPopup;
        survivalForm.Update_ScrollView_Renewal(rewardListItem);
    }

    void setting_Premium()
    {
        // Exactly one of the three panels is shown. Off is shown when the feature is inactive,
        // lock when it is active but not opened, and open when it is opened.
        obj_PremiumLock.SetActive(AlterRewardOn && AlterRewardOpen == false);
        obj_PremiumOpen.SetActive(AlterRewardOn && AlterRewardOpen == true);
        obj_PremiumOff.SetActive(AlterRewardOn == false);

        // The price icon and amount are only needed while the lock panel offers the purchase.
        if(AlterRewardOn==true && AlterRewardOpen == false)
        {
            UIHelp.UIHelper.SetGoodsTexture(tex_PremiumIcon, this.AlterRewardPriceType);
            label_PremiumPrice.text = AlterRewardPriceCount.ToString();
        }
    }

    void setting_Data()
    {
        // The feature counts as active only when the variable equals 1. A missing variable falls
        // back to 0, which means inactive.
        AlterRewardOn = l_SystemVariable.GetData<int>(SystemVariable.SurvivalPointAlterRewardActive, 0) == 1;
        AlterRewardOpen = SurvivalUtil.DetailInfo.RewardPage.PointReward.IsOpenAlterReward;

        var goodsType = l_SystemVariable.GetData<int>(SystemVariable.SurvivalPointAlterRewardCostType, 0);

        // The cost type is an item id whose SubCategory gives the currency. If it is 0, the price
        // fields keep their previous values.
        if (goodsType != 0)
        {
            this.AlterRewardPriceType = l_Item.DicTable[goodsType].SubCategory;
            this.AlterRewardPriceCount = l_SystemVariable.GetData<int>(SystemVariable.SurvivalPointAlterRewardCostCount, 0);
        }

        // Only rewards with RewardType 4 are kept, and the filtered list is built only once per
        // component.
        if (rewardList == null) rewardList = l_SurvivalReward.List.FindAll(x => x.RewardType == 4);

        if (bInit==false)
        {
            // Only the first unclaimed row is flagged as claimable. For claimed states [true,
            // true, false, false], the flags come out as [false, false, true, false].
            bool isEnableReward = true;

            rewardListItem = new List<SurvivalRewardPopup.SuvivalRewardItem_Renewal>();

            for (int i=0; i<rewardList.Count; ++i)
            {
                var tempSR = rewardList[i];
                // Server progress is matched by Id. A row with no server entry is treated as
                // received 0 times.
                var tempRS = SurvivalUtil.DetailInfo.RewardPage.PointReward.Rewards.Find
                    (x => x.Id == tempSR.Id);

                string title = getTitle(tempSR);
                bool isReward = getReward(tempSR, tempRS == null ? 0 : tempRS.CurRecvCnt);
                string rewardCount = getRewardCount(tempSR, tempRS == null ? 0 : tempRS.CurRecvCnt);
                vt_PlayerItem playerItem = getPlayerItem(tempSR.RewardItemId, tempSR.RewardItemCount);
                vt_PlayerItem playerAlterItem = getPlayerItem(tempSR.AlterRewardItemId, tempSR.AlterRewardItemCount);

                // When the feature is off, rows carry no alternate item even if the table defines
                // one.
                if (AlterRewardOn == false) playerAlterItem = null;

                var data = new SurvivalRewardPopup.SuvivalRewardItem_Renewal();
                data.SetData(isReward, this.AlterRewardOpen, !isReward && isEnableReward, title, rewardCount, playerItem, playerAlterItem);
                rewardListItem.Add(data);

                if(isReward == false && isEnableReward==true )
                {
                    isEnableReward = false;
                }
            }
        }
    }

    private bool getReward(l_SurvivalReward _preData, int count)
    {
        // With a limit of 0, any nonzero count means received. Otherwise the count must reach the
        // limit: with a limit of 3, a count of 2 gives false and a count of 3 gives true.
        if (_preData.RewardlimitCount == 0)
            return count == 0 ? false : true;
        else
            return count < _preData.RewardlimitCount ? false : true;
    }

    string getTitle(l_SurvivalReward _data)
    { 
        return _data.RewardValue.ToString(); 
    }

    static System.Predicate<l_SurvivalReward> evp;

    vt_PlayerItem getPlayerItem(int itemId, int count)
    {
        if (itemId == 0) return null;

        return vt_PlayerItem.CreateItem(0, itemId, count, false);
    }

    string getRewardCount(l_SurvivalReward _data, int count)
    {
        // No limit gives an empty string. Below the limit it shows progress, such as "2/3". At or
        // above the limit it shows the alternate reward item count.
        if (_data.RewardlimitCount == 0)
            return string.Empty;

        if (_data.RewardlimitCount > count)
            return string.Format("{0}/{1}", count, _data.RewardlimitCount);
        else
            return _data.AlterRewardItemCount.ToString();
    }

    string getAlterRewardIcon(l_SurvivalReward _data, int count)
    {
        // An icon name is returned only once the limit is reached. A failed table lookup gives an
        // empty string.
        if (_data.AlterRewardItemId == 0) return string.Empty;

        if (_data.RewardlimitCount > count)
            return string.Empty;
        else
        {
            try { return l_Item.DicTable[_data.AlterRewardItemId].AssetName; }
            catch { return string.Empty; }
        }
    }

    public void OnBuyAlter()
    {
        var survivalForm = parentForm as SurvivalRewardPopup;

        string Message = LocalSwitch.GetLocalUIString(1750);
        string Title = LocalSwitch.GetLocalUIString(1960);

        //팝업열어줌
        Popup_LabelOnlyPopup popup = Singleton<UIManager>.I.ShowLabelOnlyPopup( Message, Title,
            E_BUTTONSTYLE.BUTTON_PRICE, E_LABELSTYLE.LABEL_ONLY, requestBuy);
        popup.SetPriceButtonString(AlterRewardPriceType, AlterRewardPriceCount);
    }

    void requestBuy()
    {
        // Purchases are refused while a match is running.
        if (SurvivalUtil.bMatchStart == true)
        {
            var strWarning = LocalSwitch.GetLocalUIString(1935);
            SimpleToastPopup.CreateSimpleToastPopup(strWarning);
            return;
        }

        bool isPurchase
            = UIHelp.UIHelper.IsEnoughGoods((int)this.AlterRewardPriceType, AlterRewardPriceCount);

        //buy process
        if (isPurchase== true)
        {
            bInit = false;
            var survivalForm = parentForm as SurvivalRewardPopup;
            survivalForm.RequestBuy(Init);
        }
        else //purchase goods
        {
            var difference = UIHelp.UIHelper.GetDifferenceGoods((int)this.AlterRewardPriceType, AlterRewardPriceCount);

            ShopDataHelp.ShopDataHelper.ShopCallback = parentForm.OnClose;
            ShopDataHelp.ShopDataHelper.ShowGoodsCharge(difference, this.AlterRewardPriceType);
        }
    }
}
