/*
 * Enchant tutorial that stages fake data on an ItemEnchantForm. After the title, it builds a
 * tutorial weapon from a system variable as the enchant target, loads that weapon's enchant table,
 * and inserts two material items at the front of the form's list. Step 4 saves the real gold and
 * sets gold to the level-1 enchant price, and step 5 sets gold to zero. Stopping restores the
 * saved gold, refreshes the HUD, goes back and shows a toast. SetInventoryForm must be called
 * before the title finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialUIEnchant : TutorialUIBase
{
	ItemEnchantForm ParentInventoryForm;

	long CachedGold = 0;
	bool IsGoldCached = false;

    vt_PlayerItem CachedMaterialItem = null;

    void Awake()
    {
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void SetInventoryForm(ItemEnchantForm form)
    {
        ParentInventoryForm = form;
    }

    public override void Play()
    {
        base.Play();
    }
    
    public override void OnStopCallback()
    {
        base.OnStopCallback();
		
        // Restores only if step 4 cached the gold, then clears the flag so a second stop doesn't
        // write it again.
        if (IsGoldCached)
        {
            Cache.Me.SelectedPlayer.Gold = CachedGold;
            IsGoldCached = false;
        }
        RefreshGold();

        UIManager.BaseScene.OnBack();

		SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalTutorialMessage(117).Text, null, 2300);
    }

    /// <summary>
    /// Returns the first item in newList whose ItemUiid is absent from originList, or null if all
    /// are present; for example, origin {1,2} and new {1,2,7} give item 7.
    /// </summary>
    public vt_PlayerItem GetEnchantItem(List<vt_PlayerItem> originList, List<vt_PlayerItem> newList)
    {

		vt_PlayerItem retItem = null;

        for ( int i=0; i<newList.Count; i++ )
        {
			vt_PlayerItem item = originList.Find(x=>x.ItemUiid == newList[i].ItemUiid);
			if ( item == null ) {
				retItem = newList[i];
				break;
			}
        }
		
		return retItem;
    }

    public override void OnPrePlay(int step)
    {
        base.OnPrePlay(step);

        if ( step == 1 )
        {
           
        }
        else if ( step == 4 )
        {
            CachedGold = Cache.Me.SelectedPlayer.Gold;
            IsGoldCached = true;
            int weaponItemId = l_SystemVariable.GetData<int>(SystemVariable.EnchantTutorialWeapon);
            l_Weapon wp = l_Weapon.List.Find(x => x.Id == weaponItemId);
            if (wp != null)
            {
                Cache.Me.SelectedPlayer.Gold = GetEnchantPrice(wp.EnchantCategory);
            }
            RefreshGold();
            
        }
        else if ( step == 5 )
        {
            Cache.Me.SelectedPlayer.Gold = 0;
            RefreshGold();
        }
    }

    public override void OnFinishTitleAnimation()
    {
        base.OnFinishTitleAnimation();

		int weaponItemId = l_SystemVariable.GetData<int>(SystemVariable.EnchantTutorialWeapon);
        ParentInventoryForm._enchantItem = MakeWeaponTutorialData(weaponItemId);
        ParentInventoryForm._enchantTableList = l_Enchant.List.FindAll(x => x.EnchantCategory == ParentInventoryForm._enchantItem.Item.EnchantCategory);
        ParentInventoryForm.UpdateItemCardInfo();
        ParentInventoryForm.RefreshMaterial();

		weaponItemId = l_SystemVariable.GetData<int>(SystemVariable.EnchantTutorialMaterial);
		CachedMaterialItem = MakeWeaponTutorialData(weaponItemId);
        ParentInventoryForm._listItems.Insert(0, CachedMaterialItem);
		// Both inserts go to index 0, so the uncached copy ends up first and CachedMaterialItem
		// second.
		ParentInventoryForm._listItems.Insert(0, MakeWeaponTutorialData(weaponItemId));
        ParentInventoryForm.RefreshScrollView();
    }

    int GetEnchantPrice(int enchantCategory)
    {
        int price = 0;
        // The price is the coin cost of level 1 in the category, or 0 when the table has no such
        // key.
        EnchantKey key = new EnchantKey(enchantCategory, 1);
        if( l_Enchant.DicTable.ContainsKey(key))
        {
            price = l_Enchant.DicTable[key].CoinCount;
        }

        return price;
    } 
    
    void RefreshGold()
    {
		LobbyTopHud hud = UIManager.BaseScene.topHud;
		if ( hud != null ) {
			hud.MoneyInfoUpdate(Cache.Me.SelectedPlayer.Gold, Cache.Me.TotalCash());
		}
    }
}
