/*
 * Groups the player's unlocked, unequipped items into six rank buckets, filtered by four category
 * toggles. The player can mark whole buckets, see their total sell coins and sell them in one RPC.
 * SetParentFormTab seeds the category filter and builds the buckets. Rank clicks toggle marks and
 * recompute coins, and category clicks rebuild the buckets. ClickSellItemList collects the marked
 * buckets and asks for confirmation, and its OK runs SellItemList. SetParentForm must come before
 * a sale succeeds, because the success path calls the parent form.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UIHelp;

public class InvenItemSimpleSellPopup : BaseDialog
{
	[SerializeField]
	private UILabel _CoinLabel;
    [SerializeField]
    private UILabel[] _itemCountRankText;
    [SerializeField]
    private GameObject[] _itemSelectRankOn;

    [SerializeField]
    private GameObject[] _checkBoxSelect;

	[SerializeField]
	private UILabel[] _itemGradeText;

    private InventoryForm _parentInvenForm = null;


    /// <summary>
    /// Index 0..5 is the rank, matching ClickSelectETC through ClickSelectLegend. The slots are
    /// null until RefrshItemList fills them, so rank clicks and ClickSellItemList need
    /// SetParentFormTab or a category click first.
    /// </summary>
    private List<long>[] _itemListRank = new List<long>[6];
    /// <summary>
    /// Per-rank sale mark, shown at the same index in _itemSelectRankOn; both arrays need at least
    /// six entries.
    /// </summary>
    private bool[] _itemListSellFlag = new bool[6];
    /// <summary>
    /// Category filters; their checkbox indexes are 0 weapon, 1 armor, 2 costume and 3 vehicle.
    /// </summary>
    private bool _bSelectWeapon = false;
    private bool _bSelectArmor = false;
    private bool _bSelectCostume = false;
    private bool _bSelectVehicle = false;
    
   private int _coins;

    private List<long> _sendSellList = new List<long>();

    public override EPopUpType Type { get { return EPopUpType.InvenItemSimpleSellPopup; } }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void Show()
    {
        base.Show();
		for(int i = 0 ; i < _itemGradeText.Length; i++)
		{
			_itemGradeText[i].text = UIHelp.UIHelper.GetGradeText(i);
		}

	}

    /// <summary>
    /// Clears every rank mark and category flag, then enables only the category that matches the
    /// tab. Any other tab type leaves all categories off, which makes every bucket empty.
    /// </summary>
    public void SetParentFormTab( ItemMainCategory tabType )
    {
        _bSelectWeapon = false;
        _bSelectArmor = false;
        _bSelectCostume = false;
        _bSelectVehicle = false;

        for( int i = 0; i < _itemListSellFlag.Length; i++ )
        {
            _itemListSellFlag[i] = false;
            _itemSelectRankOn[i].SetActive( _itemListSellFlag[i] );
        }

        if( tabType == ItemMainCategory.Weapon )
        {
            _bSelectWeapon = true;
            _checkBoxSelect[0].SetActive( _bSelectWeapon );
        }
        else if( tabType == ItemMainCategory.Armor )
        {
            _bSelectArmor = true;
            _checkBoxSelect[1].SetActive( _bSelectArmor );
		}
        else if( tabType == ItemMainCategory.Costume )
        {
            _bSelectCostume = true;
            _checkBoxSelect[2].SetActive( _bSelectCostume  );
		}
        else if( tabType == ItemMainCategory.Vehicle)
        {
            _bSelectVehicle = true;
            _checkBoxSelect[3].SetActive( _bSelectVehicle );
    }

        RefrshItemList();
    }

    public void SetParentForm( InventoryForm invenForm )
    {
        _parentInvenForm = invenForm;
    }

    /// <summary>
    /// Rebuilds all six buckets and their count labels. A marked bucket that became empty is
    /// unmarked so its indicator hides. The coin total is computed last so it matches the new
    /// lists.
    /// </summary>
    void RefrshItemList()
    {
        for( int i = 0; i < _itemListRank.Length; i++ )
        {
            CalcItemList( ref _itemListRank[i], i );
            _itemCountRankText[i].text = UIHelper.GetLocalSwitchUI( UI_MESSAGE.JustHowmuch, _itemListRank[i].Count );

            if( _itemListRank[i].Count == 0 && _itemListSellFlag[i] == true )
            {
                SetReservseSellFlag( i );
    }
            } 

        RefreshCoin(); 
                }

    void RefreshCoin()
    {
        _coins = 0;

        // Each id in a marked bucket is looked up in the cached item list and its SellCoinCount is
        // added; ids no longer in the cache add nothing.
        for( int i = 0; i < _itemListSellFlag.Length; i++ )
        {
            if( _itemListSellFlag[i] == false )
            {
                continue;
            }

            List<long> itemRanks = _itemListRank[i];
            for( int itemIndex = 0; itemIndex < itemRanks.Count; itemIndex++ )
            {
                var data = Cache.Me.ListPlayerItem.Find( x=>x.ItemUiid == itemRanks[itemIndex] );
                if( data == null )
                {
                    continue;
                }
                _coins += data.Item.SellCoinCount;
            }
        }

        _CoinLabel.text = string.Format("{0:#,0}", _coins);
    }

    void CalcItemList( ref List<long> itemCounts, int targetRank )
    {
        // Candidates are items of the target rank that are not locked and not in the selected
        // player's equipment. Results per selected category are appended, so with no category
        // selected the bucket is empty.
        List<vt_PlayerItem> RankItem = Cache.Me.ListPlayerItem.FindAll(x => x.Rank == targetRank && x.IsLocked == false && Cache.Me.SelectedPlayerEquipItem.Find(y => y.ItemUiid == x.ItemUiid) == null);
        List<vt_PlayerItem> targetItems = new List<vt_PlayerItem>();

        if( _bSelectWeapon == true )
        {
            targetItems.AddRange( RankItem.FindAll( x=> x.Item.MainCategory == ItemMainCategory.Weapon ) );
        }
        if( _bSelectArmor == true )
        {
            targetItems.AddRange( RankItem.FindAll( x=> x.Item.MainCategory == ItemMainCategory.Armor ) );
        }
        if( _bSelectCostume == true )
        {
            targetItems.AddRange( RankItem.FindAll( x=> x.Item.MainCategory == ItemMainCategory.Costume ) );
        }
        if( _bSelectVehicle == true )
    {
            targetItems.AddRange( RankItem.FindAll( x=> x.Item.MainCategory == ItemMainCategory.Vehicle ) );
    }
        // Replaces the caller's list with a new list holding only the item ids.
        itemCounts = targetItems.ConvertAll( x=> x.ItemUiid );
    }
    /// <summary>
    /// Does nothing when no marked bucket holds items. Otherwise the confirmation shows the item
    /// count, and its text differs when the top rank bucket (index 5) is marked.
    /// </summary>
    public void ClickSellItemList()
    {
        _sendSellList.Clear();
        for( int i = 0; i < _itemListSellFlag.Length; i++ )
        {
            if( _itemListSellFlag[i] == false )
            {
                continue;
            }
            _sendSellList.AddRange( _itemListRank[i] );
        }

        if( _sendSellList.Count == 0 )
        {
            return;
        }

        if( _itemListSellFlag[5] == true )
        {
            var popup = (Popup_LabelOnlyPopup)UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup);
             popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, SellItemList, null);
             popup.SetStyle(string.Format(LocalSwitch.GetLocalSystemMassage (SYSTEM_MESSAGE.ITMESELECTSALE_INFO1), _sendSellList.Count), SellItemList);
            }
        else
        {
            var popup = (Popup_LabelOnlyPopup)UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup);
            popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, SellItemList, null);
            popup.SetStyle(string.Format(LocalSwitch.GetLocalSystemMassage (SYSTEM_MESSAGE.ITMESELECTSALE_INFO2), _sendSellList.Count), SellItemList);
        }

	}

    public void SellItemList()
    {
        var item = Cache.Me.ListPlayerItem.Find(xx => xx.ItemUiid == _sendSellList[0]);     
        // The UI refresh runs inside the inventory fetch callback, not right after the sale. The
        // toast reads _coins before RefrshItemList recomputes it, so it shows the total computed
        // before the sale.
        InventoryRpcHelper.SellItemList(_sendSellList, (e1) =>
        {
            if (e1 == null)
            {
                InventoryRpcHelper.GetInventoryItem( (e2) =>
                {
                    SimpleToastPopup.CreateSimpleToastPopup( String.Format( LocalSwitch.GetLocalUIString(703), _coins ),null, 2300);
        
                    _parentInvenForm.RefreshSelectList();
                    RefrshItemList();   
                });
        }
        else
        {
                // A failed sale shows the common RPC error popup and leaves the marks and lists as
                // they were.
                RpcExceptionHandling.ShowCommonPopup(e1, null);
        }
        });
    }

    /// <summary>
    /// Flips one rank's mark and its indicator; the callers recompute coins afterwards.
    /// </summary>
    void SetReservseSellFlag( int index )
    {
        _itemListSellFlag[index] = !_itemListSellFlag[index];
        _itemSelectRankOn[index].SetActive( _itemListSellFlag[index] );
    }

    /// <summary>
    /// Rank clicks ignore empty buckets, so an empty rank cannot be marked by a click.
    /// </summary>
    public void ClickSelectETC()
    {
        if( _itemListRank[0].Count == 0 )
        {
            return;
    }
        SetReservseSellFlag( 0 );
        RefreshCoin();
    }

    public void ClickSelectNormal()
    {
        if( _itemListRank[1].Count == 0 )
        {
            return;
        }
        SetReservseSellFlag( 1 );
        RefreshCoin();
    }

    public void ClickSelectHigh()
    {
        if( _itemListRank[2].Count == 0 )
        {
            return;
        }
        SetReservseSellFlag( 2 );
        RefreshCoin();
    }

    public void ClickSelectUnique()
    {
        if( _itemListRank[3].Count == 0 )
        {
            return;
        }
        SetReservseSellFlag( 3 );
        RefreshCoin();
    }

    public void ClickSelectHero()
    {
        if( _itemListRank[4].Count == 0 )
        {
            return;
        }
        SetReservseSellFlag( 4 );
        RefreshCoin();
    }

    public void ClickSelectLegend()
    {
        if( _itemListRank[5].Count == 0 )
        {
            return;
        }
        SetReservseSellFlag( 5 );
        RefreshCoin();
    }

    /// <summary>
    /// Each category toggle rebuilds every bucket, because each bucket mixes all selected
    /// categories.
    /// </summary>
    public void ClickArmor()
    {
        _bSelectArmor = !_bSelectArmor;
        _checkBoxSelect[1].SetActive( _bSelectArmor );
        RefrshItemList();
    }

    public void ClickWeapon()
    {
        _bSelectWeapon = !_bSelectWeapon;
        _checkBoxSelect[0].SetActive( _bSelectWeapon );
        RefrshItemList();
    }

    public void ClickCosutme()
    {
        _bSelectCostume = !_bSelectCostume;
        _checkBoxSelect[2].SetActive( _bSelectCostume );
        RefrshItemList();
	}

    public void ClickVehicle()
    {
        _bSelectVehicle = !_bSelectVehicle;
        _checkBoxSelect[3].SetActive( _bSelectVehicle );
        RefrshItemList();
}
}
