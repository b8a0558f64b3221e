/*
 * Drives the evolution tutorial on an ItemAdvancementForm, which must be supplied through
 * SetAdvancementForm before OnPrePlay runs. At step 0 it replaces the form's item list and target
 * with tutorial weapons read from system variables, then hides the second material slots. At step
 * 3 it saves the player's gold and overwrites it with the evolution price of the tutorial material
 * weapon. OnStopCallback restores the saved gold, refreshes the top HUD and shows a toast.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialUIEvolve : TutorialUIBase
{
	private ItemAdvancementForm ParentAdvancementForm;

	private long CachedGold;

	/// <summary>
	/// True only between step 3 saving gold and OnStopCallback restoring it, so a stop without step
	/// 3 leaves gold untouched.
	/// </summary>
	private bool HasCachedGold;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetAdvancementForm(ItemAdvancementForm form)
	{
		ParentAdvancementForm = form;
	}

	public override void Play()
	{
		base.Play();
	}

	public override void OnStopCallback()
	{
		base.OnStopCallback();
		if (UIManager.BaseScene.currentForm is InventoryForm)
		{
			InventoryForm inventoryForm = UIManager.BaseScene.currentForm as InventoryForm;
			inventoryForm.SelectTabWeapon();
		}
		if (HasCachedGold)
		{
			Cache.Me.SelectedPlayer.Gold = CachedGold;
			HasCachedGold = false;
		}
		RefreshGold();
		SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalTutorialMessage(118).Text, null, 2300);
	}

	/// <summary>
	/// Returns the first item in newList whose ItemUiid does not appear in originList, or null if
	/// all match; e.g. origin ids {1,2} and new ids {1,2,5} give the item with id 5.
	/// </summary>
	public vt_PlayerItem GetEvolutiontItem(List<vt_PlayerItem> originList, List<vt_PlayerItem> newList)
	{
		vt_PlayerItem result = null;
		for (int i = 0; i < newList.Count; i++)
		{
			if (originList.Find((vt_PlayerItem x) => x.ItemUiid == newList[i].ItemUiid) == null)
			{
				result = newList[i];
				break;
			}
		}
		return result;
	}

	public override void OnPrePlay(int step)
	{
		base.OnPrePlay(step);
		if (step == 0)
		{
			int weaponItemId = l_SystemVariable.GetData<int>(SystemVariable.TutorialMaterial);
			// The list is cleared first so the tutorial material becomes its only entry.
			ParentAdvancementForm._listItems.Clear();
			ParentAdvancementForm._listItems.Insert(0, MakeWeaponTutorialData(weaponItemId));
			weaponItemId = l_SystemVariable.GetData<int>(SystemVariable.TutorialWeapon);
			ParentAdvancementForm._targetItem = MakeWeaponTutorialData(weaponItemId);
			for (int i = 0; i < ParentAdvancementForm._materialType2Array.Length; i++)
			{
				ParentAdvancementForm._materialType2Array[i].SetActive(false);
			}
			ParentAdvancementForm.RefreshInfo();
		}
		else if (step == 3)
		{
			CachedGold = Cache.Me.SelectedPlayer.Gold;
			HasCachedGold = true;
			int weaponItemId = l_SystemVariable.GetData<int>("TutorialMaterial");
			l_Weapon weapon = l_Weapon.List.Find((l_Weapon x) => x.Id == weaponItemId);
			if (weapon != null)
			{
				// If no weapon row matches the id, gold keeps the player's own value, which is
				// still restored on stop.
				Cache.Me.SelectedPlayer.Gold = GetEvolutionPrice(weapon.SubCategory, weapon.Rank);
			}
			RefreshGold();
		}
	}

	private void RefreshGold()
	{
		LobbyTopHud topHud = UIManager.BaseScene.topHud;
		if (topHud != null)
		{
			topHud.MoneyInfoUpdate(Cache.Me.SelectedPlayer.Gold, Cache.Me.TotalCash());
		}
	}

	private int GetEvolutionPrice(ItemSubCategory subCategory, int rank)
	{
		int result = 0;
		// Needs both sub-category and rank to match; with no such row the price is 0.
		l_Evolution evolution = l_Evolution.List.Find((l_Evolution x) => x.SubCategory == subCategory && x.Rank == rank);
		if (evolution != null)
		{
			result = evolution.CoinCount;
		}
		return result;
	}
}
