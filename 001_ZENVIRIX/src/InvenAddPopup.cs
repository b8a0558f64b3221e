/*
 * Dialog that shows the inventory slot counts before and after a purchase, along with its price.
 * Buying calls the inventory RPC, runs the stored callback on success and shows the common error
 * popup otherwise. The dialog closes in both cases.
 */
using System;
using UnityEngine;

public class InvenAddPopup : BaseDialog
{
    #region Field
    [SerializeField] private UILabel _beforeInvenCountLabel;
    [SerializeField] private UILabel _afterInvenCountLabel;
    [SerializeField] private UILabel _buyInvenCostLabel;
    private Action eventAfter;
    #endregion
    #region Methods
    public override void OnClose()
    {
        base.OnClose();
    }

    public void SetInvenAddInfo(int beforeCount, int AfterCount, int AddPrice, Action afterEvent)
    {
        _beforeInvenCountLabel.text = beforeCount.ToString();
        _afterInvenCountLabel.text = AfterCount.ToString();
        _buyInvenCostLabel.text = AddPrice.ToString();
        eventAfter = afterEvent;
    }
    #endregion
    #region Event
    public void ClickBuyInven()
    {
        InventoryRpcHelper.BuyInventorySlot(
                (e) =>
                {
                    if (e == null)
                    {
                        // eventAfter is invoked without a null check, so SetInvenAddInfo must have
                        // stored a callback first.
                        eventAfter();
                    }
                    else
                    {
                        RpcExceptionHandling.ShowCommonPopup(e, null);
                    }
                    OnClose();
                });
    }
    #endregion
}
