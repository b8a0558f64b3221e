/*
 * Shows the detail panel for one list entry: a big item card, one category-specific info
 * sub-panel, the paired On/Off objects for build-up, advancement, equip and lock, a material
 * button, and an "n of total" count. SetDetailListItem stores its inputs and pools the card on
 * first use. In max mode it fills a clone of the item through vt_PlayerItemCalc.GetMaxItemInfo and
 * draws the clone, so SetItemData is the one place where everything is drawn. The button handlers
 * that touch an item use _playerItem, not the clone, and report back to the parent popup.
 * SetDetailListItem must run before any handler, since they dereference _playerItem and
 * _ParentForm.
 */
using UnityEngine;
using System;
using System.Linq.Expressions;
using UIHelp;
using PresetDataHelp;

/// <summary>
/// 오른쪽 리스트 좌측에 붙어잇는 상세 정보창
/// </summary>
public class ItemDetailInfoPopup_RightItem : UIScrollListBase
{
	[SerializeField] private GameObject _InfoObject;		//회/위때 사용하는 오브젝트
	/// <summary>
	/// The four sub-panels are pooled the first time their category is shown and are only toggled
	/// after that; null means not yet allocated.
	/// </summary>
	private BowDetailInfo _BowInfo;
	private ArmorAccDetailInfo _ArmorInfo;
	private HorseDetailInfo _HorseInfo;
	private ResourceDetailInfo _ResourceDetail;
	
	
	[SerializeField] private GameObject _BuildupOn;		//빌드업 터치영역 On
	[SerializeField] private GameObject _BuildupOff;		//빌드업 터치영역 Off
	[SerializeField] private GameObject _itemPos;		//오브젝트의 위치
	[SerializeField] private UILabel _haveItemCount;		//갖고있는 아이템 개수
	
	[SerializeField] private GameObject _LockOn;		//잠금기능 On
	[SerializeField] private GameObject _LockOff;		//잠금기능 off
	[SerializeField] private GameObject _advancementOn;		//승급 On
	[SerializeField] private GameObject _advancementOff;		//승급 Off
	[SerializeField] private GameObject _btnEquipOn;		//장착 On
	[SerializeField] private GameObject _btnEquipOff;		//장착 Off
	[SerializeField] private GameObject _btnMaterial;		//재료얻기.
	
	
	
	/// <summary>
	/// Allocated from the pool on the first SetDetailListItem call with a non-null item, parented
	/// under _itemPos, then reused for every later item.
	/// </summary>
	private ItemCard _itemCardView;							//아이템 오브젝트의 뷰

	private vt_PlayerItem _playerItem;						//넘어온 아이템 (Max(leveling상태에 따른 스텟가상계산값)) 의 값.
	private vt_PlayerItem _equipItem;						//착용아이템.
	private ItemDetailInfoPopup _ParentForm = null;			//부모가 되느폼
	/// <summary>
	/// Total count shown in the "have" label beside this entry's one-based position.
	/// </summary>
	private int _tabCount = 0;
	private bool _bMaxFlag = false;
	/// <summary>
	/// Only meaningful while _bMaxFlag is true; it is built in SetDetailListItem and reused by
	/// ClickLock and RefreshInfo without being recomputed.
	/// </summary>
	private vt_PlayerItem _playerMaxTempItem;				//넘어온 아이템 베이스
	
	public vt_PlayerItem PlayerItem
	{
		// 장착버튼 눌렀을 때 스킬탭 갱신에 사용하기 위해 public으로 수정.
		get{ return _playerItem; }
	}

	/// <summary>
	/// For each flag that is true, the matching panel is taken from the pool if still null,
	/// parented under _InfoObject with worldPositionStays false so it keeps its prefab layout, and
	/// activated; a false flag only hides a panel that already exists. SetItemData passes exactly
	/// one true flag and then calls into that panel at once, so the panel for the true flag is
	/// always non-null on return.
	/// </summary>
	void SetInfoVisible(bool weapon,bool armor,bool vehicle,bool ResourceItem)
	{
		if(weapon)
		{
			if(_BowInfo == null)
			{
				var loaded = GameObjectAllocator.AllocatePool("BowDetailInfo", "newui.assetbundle");
                loaded.SetActive(true);
                _BowInfo = loaded.GetComponent<BowDetailInfo>();
				_BowInfo.transform.SetParent(_InfoObject.transform, false);
			}
			_BowInfo.gameObject.SetActive(true);
		}
		else
		{
			if(_BowInfo != null)
				_BowInfo.gameObject.SetActive(false);
		}
		
		if(armor)
		{
			if(_ArmorInfo == null)
			{
				var loaded = GameObjectAllocator.AllocatePool("ArmorAccCostumeDetailInfo", "newui.assetbundle");
                loaded.SetActive(true);
                _ArmorInfo = loaded.GetComponent<ArmorAccDetailInfo>();
				_ArmorInfo.transform.SetParent(_InfoObject.transform, false);
			}
			_ArmorInfo.gameObject.SetActive(true);
		}
		else
		{
			if(_ArmorInfo != null)
				_ArmorInfo.gameObject.SetActive(false);
		}
		
		if(vehicle)
		{
			if(_HorseInfo == null)
			{
				var loaded = GameObjectAllocator.AllocatePool("HorseDetailInfo", "newui.assetbundle");
                loaded.SetActive(true);
                _HorseInfo = loaded.GetComponent<HorseDetailInfo>();
				_HorseInfo.transform.SetParent(_InfoObject.transform, false);
			}
			_HorseInfo.gameObject.SetActive(true);
		}
		else
		{
			if(_HorseInfo != null)
				_HorseInfo.gameObject.SetActive(false);
		}
		
		if(ResourceItem)
		{
			if(_ResourceDetail == null)
			{
				var loaded = GameObjectAllocator.AllocatePool("ResourceDetailInfo", "newui.assetbundle");
                loaded.SetActive(true);
                _ResourceDetail = loaded.GetComponent<ResourceDetailInfo>();
				_ResourceDetail.transform.SetParent(_InfoObject.transform, false);
			}
			_ResourceDetail.gameObject.SetActive(true);
		}
		else
		{
			if(_ResourceDetail != null)
				_ResourceDetail.gameObject.SetActive(false);
		}
	}
	
	//리스트의 항목을 셋팅해주는 함수
	public void SetDetailListItem(vt_PlayerItem equipItem, vt_PlayerItem playerItem, ItemDetailInfoPopup parent, int tabCount, bool bMaxFlag) 
	{
		// The fields are stored before the null check, so with a null item the stored state still
		// changes but nothing is drawn.
		_equipItem = equipItem;
		_playerItem = playerItem;
		_ParentForm = parent;
		_tabCount = tabCount;
		_bMaxFlag = bMaxFlag;
		
		if(_playerItem == null) return; 
			
		if(_itemCardView == null)
		{
            var loaded = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            loaded.SetActive(true);
            _itemCardView = loaded.GetComponent<ItemCard>();
			_itemCardView.transform.SetParent(_itemPos.transform, false);
		}
		
		//MAX 스피너컨트롤 기능이 있으므로 가상계산하도록 한다.
		if(_bMaxFlag)
		{
			// The clone is passed together with the original to GetMaxItemInfo and is what gets
			// displayed, leaving _playerItem as the item sent to the server.
			_playerMaxTempItem = _playerItem.CloneItem();
			vt_PlayerItemCalc.GetMaxItemInfo(_playerMaxTempItem, _playerItem);
			
			SetItemData(_equipItem, _playerMaxTempItem);
		}
		else
		{
			SetItemData(_equipItem, _playerItem);
		}

	}
	
	//넘겨받은 데이터를 뿌려주는 함수.
	private void SetItemData(vt_PlayerItem leftEquipItem, vt_PlayerItem itemData)
	{
		_itemCardView.UpdateItem(
			ItemCard.ItemCardSize.Big,
			itemData);

		// Marks the card with the item's preset page number, the same value OnSell compares
		// against -1.
		_itemCardView.PresetActive(PresetDataHelper.GetPresetPageNum(itemData.ItemUiid));

		switch(itemData.Item.MainCategory)
		{
			case ItemMainCategory.Weapon:
				SetInfoVisible(true, false, false, false);
				_BowInfo.SetBowInfo(leftEquipItem, itemData);

				// Build-up shows On only when l_Enchant has an entry for this enchant category and
				// level and that entry's NeedExp is non-zero; a missing entry or a NeedExp of 0
				// shows Off. The same test repeats for armor and vehicles.
				EnchantKey weaponKey = new EnchantKey(itemData.Item.EnchantCategory, itemData.Elv);
				if(l_Enchant.DicTable.ContainsKey(weaponKey) == false)
				{
					_BuildupOff.SetActive(true);
					_BuildupOn.SetActive(false);
				}
				else if(l_Enchant.DicTable[weaponKey].NeedExp == 0)
				{
					_BuildupOff.SetActive(true);
					_BuildupOn.SetActive(false);
				}
				else
				{
					_BuildupOff.SetActive(false);
					_BuildupOn.SetActive(true);
				}

				// Advancement shows On only when the item has a non-zero EvolutionItemId to evolve
				// into.
				if(itemData.Item.EvolutionItemId == 0)
				{
					_advancementOn.SetActive(false);
					_advancementOff.SetActive(true);
				}
				else
				{
					_advancementOn.SetActive(true);
					_advancementOff.SetActive(false);
				}

				_btnEquipOn.SetActive(true);
				_btnEquipOff.SetActive(false);

				_btnMaterial.SetActive(false);
				break;

			case ItemMainCategory.Armor:
				SetInfoVisible(false, true, false, false);
				_ArmorInfo.SetArmorInfo(leftEquipItem, itemData);
					
				EnchantKey armorKey = new EnchantKey(itemData.Item.EnchantCategory, itemData.Elv);
				if(l_Enchant.DicTable.ContainsKey(armorKey) == false)
				{
					_BuildupOff.SetActive(true);
					_BuildupOn.SetActive(false);
				}
				else if(l_Enchant.DicTable[armorKey].NeedExp == 0)
				{
					_BuildupOff.SetActive(true);
					_BuildupOn.SetActive(false);
				}
				else
				{
					_BuildupOff.SetActive(false);
					_BuildupOn.SetActive(true);
				}

				if(itemData.Item.EvolutionItemId == 0)
				{
					_advancementOn.SetActive(false);
					_advancementOff.SetActive(true);
				}
				else
				{
					_advancementOn.SetActive(true);
					_advancementOff.SetActive(false);
				}

				_btnEquipOn.SetActive(true);
				_btnEquipOff.SetActive(false);

				_btnMaterial.SetActive(false);
				break;

			case ItemMainCategory.Vehicle:
				SetInfoVisible(false, false, true, false);
				_HorseInfo.SetHorseInfo(leftEquipItem, itemData);
					
				EnchantKey vehicleKey = new EnchantKey(itemData.Item.EnchantCategory, itemData.Elv);
				if(l_Enchant.DicTable.ContainsKey(vehicleKey) == false)
				{
					_BuildupOff.SetActive(true);
					_BuildupOn.SetActive(false);
				}
				else if(l_Enchant.DicTable[vehicleKey].NeedExp == 0)
				{
					_BuildupOff.SetActive(true);
					_BuildupOn.SetActive(false);
				}
				else
				{
					_BuildupOff.SetActive(false);
					_BuildupOn.SetActive(true);
				}
				
				if(itemData.Item.EvolutionItemId == 0)
				{
					_advancementOn.SetActive(false);
					_advancementOff.SetActive(true);
				}
				else
				{
					_advancementOn.SetActive(true);
					_advancementOff.SetActive(false);
				}

				_btnEquipOn.SetActive(true);
				_btnEquipOff.SetActive(false);

				_btnMaterial.SetActive(false);
				break;

			// All three material categories hide both halves of every On/Off pair and show only
			// the material button. The resource panel is filled after SetInfoVisible has created
			// it.
			case ItemMainCategory.ItemMaterial:
			case ItemMainCategory.WeaponMaterial:
			case ItemMainCategory.VehicleMaterial:
				SetInfoVisible(false, false, false, true);
				
				_BuildupOff.SetActive(false);
				_BuildupOn.SetActive(false);
				_advancementOn.SetActive(false);
				_advancementOff.SetActive(false);
				_btnEquipOn.SetActive(false);
				_btnEquipOff.SetActive(false);

				_btnMaterial.SetActive(true);
				
				_ResourceDetail.SetItemInfo(itemData);
				break;

			// Any other category is drawn with the armor panel, with build-up and advancement
			// forced to Off and equip to On.
			default:
				SetInfoVisible(false, true, false, false);
				_ArmorInfo.SetArmorInfo(leftEquipItem, itemData);
					
				_BuildupOn.SetActive(false);
				_BuildupOff.SetActive(true);
				_advancementOn.SetActive(false);
				_advancementOff.SetActive(true);

				_btnEquipOn.SetActive(true);
				_btnEquipOff.SetActive(false);

				_btnMaterial.SetActive(false);
				break;
		}
		
		if(itemData.IsLocked)
		{
			_LockOn.SetActive(true);
			_LockOff.SetActive(false);
		}
		else
		{
			_LockOn.SetActive(false);
			_LockOff.SetActive(true);
		}
			
		// Passes the one-based list position and the total; for example, index 2 in a tab of 10
		// passes 3 and 10.
		_haveItemCount.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.IhaveThisItems, ListItem.Index+1, _tabCount);
	}
	
	//아이템 잠금기능 터치이벤트.
	public void ClickLock()
	{
		// Requests the opposite of the current lock state. On success the server's item replaces
		// _playerItem; in max mode only IsLocked is copied into the clone, so its max values stay.
		// The parent list is then refreshed with the server item, and an error shows the common
		// popup instead.
		InventoryRpcHelper.LockItem(_playerItem.ItemUiid, !_playerItem.IsLocked, (serverItem, e) =>
		{
			if(e == null)
			{
				_playerItem = serverItem;

				if(_bMaxFlag)
				{
					_playerMaxTempItem.IsLocked = serverItem.IsLocked;
					SetItemData(_equipItem, _playerMaxTempItem);
				}
				else
				{
					SetItemData(_equipItem, serverItem);
				}

				_ParentForm.RefreshListItem(serverItem);
			}
			else
				RpcExceptionHandling.ShowCommonPopup(e);
		});
	}
	
	//리스트 재 갱신
	public void RefreshInfo()
	{
		// Redraws from stored state only; the max clone is not recomputed.
		if(_bMaxFlag)
		{
			SetItemData(_equipItem, _playerMaxTempItem);
		}
		else
		{
			SetItemData(_equipItem, _playerItem);
		}
	}
	
	//장착 이벤트
	public void OnEquip()
	{
		// The loading view is shown before the request and hidden at the start of the callback,
		// whatever the result.
		Singleton<UIManager>.I.ShowLoadingView(false);
		
		InventoryRpcHelper.Equip(_playerItem.ItemUiid, (e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();
			
			if(e == null)
			{
				// On success the parent redraws its model for this item's category and closes the
				// list, passing false.
				l_Item itemMsg = _playerItem.Item;
				_ParentForm.RefreshModel(itemMsg.MainCategory, itemMsg.SubCategory, true);
				_ParentForm.RefreshListClose(false);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}
	
	//판매 이벤트
	public void OnSell()
	{
		// 잠금되어있을때 팝업을 보여준다.
		if (_playerItem.IsLocked || PresetDataHelper.GetPresetPageNum(_playerItem.ItemUiid) > -1)
		{
			// Selling is refused for locked items and for items on a preset page; when both apply,
			// the lock message is the one shown.
			string errorMsg;
			if (_playerItem.IsLocked)
				errorMsg = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LOCKITEMERROR);
			else
				errorMsg = LocalSwitch.GetLocalUIString(1640);

			// An OK-only notice is shown and the method returns, so the sell confirmation is never
			// opened.
			var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
			popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
			popup.SetTitleLabel(LocalSwitch.GetLocalUIString(178));//알림창
			popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, errorMsg);//이아이템은 잠금되어서 판매 할 수 없습니다.
			return;
		}

		// OnSell2 is passed as the confirmation callback, so the sale request is sent only after
		// the user confirms.
		var sellPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_SellBigPopup) as Popup_SellBigPopup;
		sellPopup.SetItemInfo(_playerItem, OnSell2);
	}
	
	//판매이벤트 2
	public void OnSell2()
	{
		// The sale request runs behind the loading view. On success a toast shows the item's
		// SellCoinCount and the parent closes the list, passing true.
		Singleton<UIManager>.I.ShowLoadingView(false);
		
		InventoryRpcHelper.SellItem(_playerItem.ItemUiid, (e) =>
		{
			Singleton<UIManager>.I.HideLoadingView();
			
			if(e == null)
			{
				SimpleToastPopup.CreateSimpleToastPopup(string.Format(LocalSwitch.GetLocalUIString(703), _playerItem.Item.SellCoinCount));//{0}G를 획득했습니다.
				_ParentForm.RefreshListClose(true);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}
	
	//빌드업 이벤트
	public void OnBuildUp()
	{
        // The enchant form opens on the real item, not the max clone.
        var form = UIManager.BaseScene.ShowFormType(EFormType.ItemEnchantForm, false) as ItemEnchantForm;
		form.SetEnchantItem(_playerItem);
	}
		
	//창을 닫습니다.
	public void OnCloseWindw()
	{
		// Closing is delegated to the parent popup, which owns this panel.
		_ParentForm.OnClose();
	}
	
	//옵션 바꾸기. (미사용)
	public void ClickOptionChange()
	{
	
	}
	
	//승급 버튼 이벤트.
	public void ClickAdvancement()
	{
        // The advancement form also targets the real item, not the max clone.
        var form = UIManager.BaseScene.ShowFormType(EFormType.ItemAdvancementForm, false) as ItemAdvancementForm;
        form.SetTargetItem(_playerItem);
	}
	
	//재료 버튼 이벤트
	public void ClickMaterial()
	{
        var form = UIManager.BaseScene.ShowFormType(EFormType.MaterialEditForm, false) as MaterialEditForm;
	}
}
