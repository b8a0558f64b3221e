/*
 * Offers the purchase of a skill stat page for a coin price read from system variables. Show reads
 * the coin type and price and colours the price by whether the player can afford it, and Init
 * supplies the page number that OnBuy sends. OnBuy either opens the coin charge flow for the
 * missing amount or requests the purchase. It closes the popup in both cases without waiting for a
 * reply.
 */
using System;
using UnityEngine;

public class SkillPointBuyPopup : BaseDialog
{
	#region Serialize
	[SerializeField]
	private UILabel     PriceLabel = null;
    [SerializeField]
    private UITexture   CoinTypeTexture = null;
    #endregion

    private int         _BuyPageNum;

    private int         _CoinType;
    private int         _Price;
    public override EPopUpType Type
    {
        get
        {
            return EPopUpType.SkillPointBuyPopup;
        }
    }

    public override void Show()
    {
        base.Show();

        _CoinType                       = l_SystemVariable.GetData<int>("BuyStatPointPageCoinType");
        _Price                          = l_SystemVariable.GetData<int>("BuyStatPointPageCoinCount");

        PriceLabel.text                 = string.Format("{0}", _Price);
        // Red means the player holds less of that coin than the price.
        PriceLabel.color                = UIHelp.UIHelper.IsEnoughGoods(_CoinType, _Price) ? Color.white : Color.red;

        CoinTypeTexture.mainTexture     = UIHelp.UIHelper.GetGoodsTexture((ItemSubCategory)_CoinType);
    }

    public void Init(int buyPageNum)
    {
        _BuyPageNum = buyPageNum;
    }

    #region OnButton
    public void OnBuy()
    {
        if (!UIHelp.UIHelper.IsEnoughGoods(_CoinType, _Price))
        {
            // The shortfall from GetDifferenceGoods is passed to the charge flow.
            long tempCount = UIHelp.UIHelper.GetDifferenceGoods(_CoinType, _Price);
            ShopDataHelp.ShopDataHelper.ShowGoodsCharge(tempCount, (ItemSubCategory)_CoinType);
        }
        else
        {
            SkillStatRpcRpcHelper.BuySkillStatPage(
                _BuyPageNum,


                    (BuySkillPageResult result, Exception e) =>
                    {
                        if (e == null)
                        {
                            TalkingDataUtil.OnTDPurchase("Skill Page", 1, _Price);
                        }

                        if (SkillStatForm.IsAlive)
                        {
                            SkillStatForm.Instance.Init();
                        }
                        else
                        {
                            var tempInventory = UIManager.BaseScene.currentForm as InventoryForm;

                            if (tempInventory != null)
                            {
                                tempInventory.RefreshPresetPageSetting();
                            }
                        }
                    }

            );
           
        }

        OnClose();
    }
    #endregion
}
