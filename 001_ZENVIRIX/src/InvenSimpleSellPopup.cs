/*
 * Sell dialog whose SellItemList sends the ids in _sendSellList to the server in one RPC and, on
 * success, requests the inventory again, without updating any of its own labels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UIHelp;

public class InvenSimpleSellPopup : BaseDialog
{
	[SerializeField]
	private UILabel _sellCoinLabel;

    [SerializeField]
    private UIDraggablePanel2 _BigScrollView;
    [SerializeField]
    private UIDraggablePanel2 _SmallScrollView;

    [SerializeField]
    private UILabel _SortType1;
    [SerializeField]
    private UILabel _SortType2;
    [SerializeField]
    private UILabel _SortType3;
	[SerializeField]
	private UILabel _SortType4;
    private int _sortRank = 0;
    private int _sortLevel = 0;
    private int _sortClass = 0;
    private ItemSubCategory _sortSubCatgory = ItemSubCategory.None;

    private List<long> _sendSellList = new List<long>();

    public override EPopUpType Type { get { return EPopUpType.InvenSimpleSellPopup; } }

    public override void OnClose()
    {
        base.OnClose();
    }


    public override void Show()
    {
        base.Show();
    }

    public void InitSetting()
    {
	}

    /// <summary>
    /// Indexes _sendSellList[0] only when the list is not empty; nothing in this class fills the
    /// list.
    /// </summary>
    public void SellItemList()
    {
        var item = Cache.Me.ListPlayerItem.Find(xx => _sendSellList.Count > 0 && xx.ItemUiid == _sendSellList[0]);     
        // The callback gets null on success; any other value goes to the common error popup.
        InventoryRpcHelper.SellItemList(_sendSellList, (e1) =>
        {
            if (e1 == null)
            {
                // The reload result is not used; the callback body is empty.
                InventoryRpcHelper.GetInventoryItem( (e2) =>
                {
               });
            }
            else
            {
                   RpcExceptionHandling.ShowCommonPopup(e1, null);
            }
        });
    }

    public void SelectTabWeapon()
    {
    }

    public void SelectTabArmor()
    {
    }
    public void SelectTabCostume()
    {
    }

    
}
