/*
 * One row in the battle-ready popup listing a consumable product for one of two item slots. It
 * shows the icon, name and description, whether the item is equipped, and either its price or its
 * remaining free uses. Tapping the row unequips the item from any slot, then equips it into the
 * selected slot if the combined price is affordable, otherwise it opens the top-up prompt. The
 * shared slot state lives in ActionItemHelper.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleItemSettingListItem : MonoBehaviour
{
	[SerializeField] private UITexture		Icon;
	[SerializeField] private GameObject		IsEquip;
	[SerializeField] private GameObject     PriceObj;
	[SerializeField] private UILabel		Price;
    [SerializeField] private UILabel        FreePrice;
	[SerializeField] private UILabel		Name;
	[SerializeField] private UILabel		Option;

	private BattleReadySettingPopup _SettingPopup = null;

	private int	_SelectIndex;
	private l_Product _ProductData				= null;

	public void SetData(BattleReadySettingPopup popup, l_Product data, int selectIndex)
	{
		if(data == null)
			return;

		_ProductData	= data;
		_SelectIndex	= selectIndex;
		_SettingPopup	= popup;

		DataSetting();
	}

	private void DataSetting()
	{
		l_Item item		= l_Item.List.Find( x => x.Id == _ProductData.ItemId);
		l_Buff buff		= l_Buff.List.Find( x => x.Id == item.SkillId1);
		Icon.mainTexture	= ResourceLoader.LoadType<Texture2D>(item.AssetName, "image.assetbundle");
		Texture2D alpha		= ResourceLoader.LoadType<Texture2D>(item.AssetName + "_a", "image.assetbundle");		
		// The alpha texture is applied only when Icon is a GameUITexture and the "_a" asset
		// loaded.
		if( alpha != null && Icon is GameUITexture)
		{
			GameUITexture gameUITexture = Icon as GameUITexture;
			gameUITexture.alphaTexture	= alpha;	
		}

		IsEquip.SetActive(GetEquipIndex(item) == -1 ? false : true);

        // A free count of zero shows the price; any other value hides the price and shows the free
        // label.
        int freeCount = ActionItemHelp.ActionItemHelper.GetUseItemFreeCount(item.Id);

        NGUITools.SetActive(PriceObj, (freeCount == 0 ? true : false));
        NGUITools.SetActive(FreePrice.gameObject, (freeCount != 0 ? true : false));

        if (freeCount == 0)
        {
            // Red when the combined price of both slots is more than the player has.
            Price.color = IsTotalPriceEnough() ? Color.white : Color.red;
            if (Singleton<TutorialManager>.Instance.IsPlaying)  // 튜토리얼 중일때는 무조건 흰색
            {
                Price.color = Color.white;
            }
			
			// "{0:#,0}" adds group separators, e.g. 12345 shows as "12,345".
			Price.text = string.Format("{0:#,0}", _ProductData.MoneyAmount);
        }
        else
        {
            int maxCount = l_SystemVariable.GetData<int>("HonorMaxValue");
            string content = l_SystemVariable.GetData<string>("HonorMaxString");

            // Counts above HonorMaxValue show HonorMaxString instead of the number.
            string returnValue = (freeCount > maxCount) ? content : string.Format("{0}", freeCount); 
      	    FreePrice.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.HelpItem_Free, returnValue);
        }

		ItemMessage itemMessage = ItemMessage.GetItemMessage(item.Id);
		Name.text		= itemMessage.Name;
		Option.text		= itemMessage.Desc;
	}

	private int GetEquipIndex(l_Item item)
	{
		int index = -1;
		// Checks slots 0 and 1 and returns the first whose item matches, or -1 if neither holds
		// it.
		for(int i = 0; i < 2; i++)
		{
			int serverID = ActionItemHelp.ActionItemHelper.GetUseItemID(i);
			if( serverID != 0 )
			{
				l_Item usedItemData = ActionItemHelp.ActionItemHelper.GetItemData(serverID);
				if( usedItemData != null && item.Id == usedItemData.Id )
				{
					index = i; 
					break;
				}
			}

		}

		return index;
	}

	public void OnEquip()
	{
        l_Item item = l_Item.List.Find(x => x.Id == _ProductData.ItemId);
		int index = GetEquipIndex(item);
		
		// Clears the item from whatever slot holds it first. With the check below, tapping the
		// item already in the selected slot unequips it, while an item in the other slot moves to
		// the selected one.
		if( index != -1 )
		{
			ActionItemHelp.ActionItemHelper.SetUseItem(index, 0);
			ActionItemHelp.ActionItemHelper.SetSelectItem(index, false);
		}
		
		if( IsTotalPriceEnough())
		{
			if( index != _SelectIndex )
			{
				SetEquipItem(_ProductData);
				
			}
		}
		else
		{
			// Shows how much currency is missing for the combined price.
			long displayAmount = UIHelp.UIHelper.GetDifferenceGoods( (int)_ProductData.MoneyType, GetTotalPrice() );
			ShopDataHelp.ShopDataHelper.ShowGoodsCharge( displayAmount, _ProductData.MoneyType );
		}
		
		// The refresh, sound and close happen whether or not equipping succeeded.
		PVEUseItem.instance.OnRefresh();
		FmodAudioController.Instance.playOneShot("UI","UI_EquipConsumable");
		if( _SettingPopup != null )
			_SettingPopup.OnClose();
	}
	
	private void SetEquipItem(l_Product data)
	{
		if(data == null)
			return;
		
		l_Item item = l_Item.List.Find( x => x.Id == data.ItemId);
		if( item != null)
		{			
			ActionItemHelp.ActionItemHelper.SetUseItem(_SelectIndex, item.Id);
			ActionItemHelp.ActionItemHelper.SetSelectItem(_SelectIndex, true);	
		}
	}
	
	
	private long GetTotalPrice()
	{	
		// Example: selecting slot 0 with an item priced 300 in slot 1 and this product at 500 with
		// no free uses gives 800.
		int backupIndex			= (_SelectIndex == 0) ? 1 : 0;
		long result				= 0;
		
		if(ActionItemHelp.ActionItemHelper.GetUseItemID(backupIndex) != 0)
		{
			result	+= ActionItemHelp.ActionItemHelper.GetUseItemPrice(backupIndex);
		}
		
        int freeCount = ActionItemHelp.ActionItemHelper.GetUseItemFreeCount(_ProductData.ItemId);

		// Free uses remove this product's price, but the other slot's price still counts.
		result					+= (freeCount <= 0) ? _ProductData.MoneyAmount : 0;
			
		return result;
	}
	
	private bool IsTotalPriceEnough()
	{
		bool result		= true;
		long totalPrice = GetTotalPrice();

		result			= UIHelp.UIHelper.IsEnoughGoods( (int)_ProductData.MoneyType, totalPrice );
		return result;
	}
}
