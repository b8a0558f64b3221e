/*
 * Shows one inventory item in detail on the left and, optionally, a scrollable list of the parent
 * form's items on the right. SetDetailItem stores the items and flags. SetData then fills the item
 * card, picks a pooled detail panel by main category, and sets the enhance, advancement, lock and
 * arrow widgets. RefreshList builds the right list unless the popup is display-only. When a drag
 * settles, OnFinishDrag swaps the left side to the equipped item that matches the centered entry's
 * category. _leftMaxFlag switches every redraw between the real left item and _leftMaxItem, which
 * SetMaxItem builds.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class ItemDetailInfoPopup : BasePopupForm
{
	[SerializeField]
	private GameObject _LockOn;
	[SerializeField]
	private GameObject _LockOff;
	
	[SerializeField]
	private GameObject _LeftEquip;

	/// <summary>
	/// The three detail panels are created lazily by SetInfoVisible, kept for reuse, and shown one
	/// at a time.
	/// </summary>
	private BowDetailInfo _LeftBowInfo;
	ArmorAccDetailInfo _LeftArmorInfo;
	HorseDetailInfo _LeftHorseInfo;
	
	[SerializeField]
	private GameObject _InfoObject;

	[SerializeField]
	private GameObject _buildupOn;
	[SerializeField]
	private GameObject _buildupOff;
	[SerializeField]
	private GameObject _sellOn;
	[SerializeField]
	private GameObject _sellOff;
	[SerializeField]
	private GameObject _advancementOn;
	[SerializeField]
	private GameObject _advancementOff;

	/// <summary>
	/// Parent transform for the pooled big item card, which is attached on the first SetData call
	/// with an item.
	/// </summary>
	[SerializeField]
	private GameObject _itemCradPos;

	/// <summary>
	/// Right-hand list; its drag-start event and the center component's finish event drive the
	/// arrow and left-item updates.
	/// </summary>
	[SerializeField]
	private UIDraggablePanel2 _RightInventory;
	
	[SerializeField]
	private GameObject _LeftArrow;
	[SerializeField]
	private GameObject _RightArrow;

	[SerializeField]
	private GameObject _TabLock;
	[SerializeField]
	private GameObject _BottomButtons; // 구매, 판매, 강화

	[SerializeField]
	private UILabel _CompareVsUnequip; // 비교 / 장착해제


	/// <summary>
	/// The item shown on the left; OnFinishDrag can replace it with the equipped item of another
	/// slot.
	/// </summary>
	vt_PlayerItem _leftItem;
	/// <summary>
	/// Used only to find the starting index of the right list, and re-fetched by RefreshDetailList.
	/// </summary>
	vt_PlayerItem _rightItem;

	InventoryForm _parentForm;

	/// <summary>
	/// Position of _rightItem in the parent's LISTITEMS, or 0 when it is not found.
	/// </summary>
	private int _SelectIndex;
	
	private ItemCard _itemCardView;

	private bool _bShowRight;
	/// <summary>
	/// When true, the bottom buttons and tab lock are hidden and the right list is not built.
	/// </summary>
	private bool _onlyShow;

    private BodyType _bodyType;

	/// <summary>
	/// Fetched once in RefreshList. A non-null value also means the drag handlers were subscribed,
	/// which OnClose relies on to unsubscribe.
	/// </summary>
	private UICenterOnChild _childCenter;

   override public EFormType Type
    {
        get
        {
            return EFormType.ItemDetailInfoPopup;
        }
    }

    public InventoryForm InvenForm
	{
		get
		{
			return _parentForm;
		}
	}

	public override void Show()
    {
        base.Show();
    }

	public override void OnClose()
	{
		// Handlers are added only when _childCenter is first fetched, so this check pairs each
		// removal with an earlier add.
		if (_childCenter != null)
		{
			_childCenter.onFinished -= OnFinishDrag;
			_RightInventory.onDragStarted -= OnStartDrag;
		}
		
		base.OnClose();
	}

	IEnumerator TestCode()
	{

		TweenAlpha.Begin(this.gameObject, 1, 0.5f);

		yield return new WaitForSeconds(1);

		base.OnClose();
	}

	/// <summary>
	/// Entry point that the other methods depend on, since they read _parentForm and the stored
	/// items. Each call returns to the real-item view, so RefreshDetailList also ends in that view.
	/// </summary>
	public void SetDetailItem(vt_PlayerItem leftItem, vt_PlayerItem rightItem, bool ShowRight, InventoryForm parent, bool onlyShow = false,BodyType bodyType = BodyType.None)
	{
		_parentForm = parent;
		_leftItem = leftItem;
		_rightItem = rightItem;
		_bShowRight = ShowRight;
		_onlyShow = onlyShow;
		_bodyType = bodyType;
		SetData(_leftItem);

        // The reset follows SetData(_leftItem); SetMaxItem then rebuilds _leftMaxItem so it
        // matches the new left item.
        _leftMaxFlag = false;
        SetMaxItem();

		if(onlyShow)
		{
			_BottomButtons.SetActive(false);
			_TabLock.SetActive(false);
		}
		else
		{
			RefreshList();
		}

        //튜토리얼
        if (Singleton<TutorialManager>.Instance.IsPlaying == true)
        {
            // While a tutorial is playing, the tutorial manager is called with a null argument
            // once the popup content is set.
            Singleton<TutorialManager>.Instance.PlayTutorial(null);
        }
	}

	/// <summary>
	/// Activates the panel for each true flag and hides the others. A panel is pulled from the pool
	/// on its first request, parented under _InfoObject without keeping its world position, and
	/// reused afterwards. Callers pass one true flag and then use the matching field, which is
	/// non-null after this call.
	/// </summary>
	void SetInfoVisible(bool weapon, bool armor, bool vehicle)
	{
		if (weapon == true)
		{
			if (_LeftBowInfo == null)
			{
				GameObject uiObject = GameObjectAllocator.AllocatePool("BowDetailInfo", "newui.assetbundle");
				uiObject.SetActive(true);
				_LeftBowInfo = uiObject.GetComponent<BowDetailInfo>();
				_LeftBowInfo.transform.SetParent(_InfoObject.transform, false);
			}

			_LeftBowInfo.gameObject.SetActive(true);
		}
		else
		{
			if (_LeftBowInfo != null)
				_LeftBowInfo.gameObject.SetActive(false);
		}

		if (armor == true)
		{
			if (_LeftArmorInfo == null)
			{
				GameObject uiObject = GameObjectAllocator.AllocatePool("ArmorAccCostumeDetailInfo", "newui.assetbundle");
				uiObject.SetActive(true);
				_LeftArmorInfo = uiObject.GetComponent<ArmorAccDetailInfo>();
				_LeftArmorInfo.transform.SetParent(_InfoObject.transform, false);
			}
			_LeftArmorInfo.gameObject.SetActive(true);
		}
		else
		{
			if (_LeftArmorInfo != null)
				_LeftArmorInfo.gameObject.SetActive(false);
		}
		if (vehicle == true)
		{
			if (_LeftHorseInfo == null)
			{
				GameObject uiObject = GameObjectAllocator.AllocatePool("HorseDetailInfo", "newui.assetbundle");
				uiObject.SetActive(true);
				_LeftHorseInfo = uiObject.GetComponent<HorseDetailInfo>();
				_LeftHorseInfo.transform.SetParent(_InfoObject.transform, false);
			}
			_LeftHorseInfo.gameObject.SetActive(true);
		}
		else
		{
			if (_LeftHorseInfo != null)
				_LeftHorseInfo.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// A null item hides the left equip area and updates only the right list's visibility, leaving
	/// the buttons and panels as they were.
	/// </summary>
	void SetData(vt_PlayerItem leftItemInfo)
	{
		if (leftItemInfo == null)
		{
			_LeftEquip.SetActive(false);
			if (_bShowRight == false)
			{
				_RightInventory.gameObject.SetActive(false);
				_RightArrow.SetActive(false);
				_LeftArrow.SetActive(false);
			}
			else
			{
				_RightInventory.gameObject.SetActive(true);
				_RightArrow.SetActive(true);
				_LeftArrow.SetActive(true);
			}

			return;
		}
		else
		{
			_LeftEquip.SetActive(true);
		}
		
		
		if (_itemCardView == null)
		{
			GameObject itemCardObject = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
			itemCardObject.SetActive(true);
			_itemCardView = itemCardObject.GetComponent<ItemCard>();
			_itemCardView.transform.SetParent(_itemCradPos.transform, false);
		}
        _itemCardView.UpdateItem(ItemCard.ItemCardSize.Big, leftItemInfo, false,_bodyType );
	
		// Weapons, armor and vehicles share the same button rules. Enhance is on only when the
		// enchant table has an entry for the item's enchant category and level with a non-zero
		// NeedExp. Advancement is on only when EvolutionItemId is non-zero.
		if (leftItemInfo.Item.MainCategory == ItemMainCategory.Weapon)
		{
 			SetInfoVisible(true, false, false);
			_LeftBowInfo.SetBowInfo(null, leftItemInfo);
			
			// Sell buttons are hidden in every category.
			_sellOn.SetActive(false);
			_sellOff.SetActive(false);

			// Localized UI string 1404 labels the compare/unequip button for these three
			// categories; other categories use 561.
			_CompareVsUnequip.text = LocalSwitch.GetLocalUIString(1404);
            
            // Example: if the key is missing from l_Enchant.DicTable, or its entry has NeedExp 0,
            // the disabled enhance button shows. ContainsKey is checked first, so the indexer
            // never runs on a missing key.
            EnchantKey key = new EnchantKey(leftItemInfo.Item.EnchantCategory, leftItemInfo.Elv);
            if (l_Enchant.DicTable.ContainsKey(key) == false)
            {
                _buildupOff.SetActive(true);
                _buildupOn.SetActive(false);
            }
            else if (l_Enchant.DicTable[key].NeedExp == 0)
            {
                _buildupOff.SetActive(true);
                _buildupOn.SetActive(false);
            }
            else
            {
                _buildupOff.SetActive(false);
                _buildupOn.SetActive(true);   
            }
			if(leftItemInfo.Item.EvolutionItemId == 0)
			{
				_advancementOn.SetActive(false);
				_advancementOff.SetActive(true);
			}
			else
			{
				_advancementOn.SetActive(true);
				_advancementOff.SetActive(false);
				
			}

		}
		else if(leftItemInfo.Item.MainCategory == ItemMainCategory.Armor)
		{
			SetInfoVisible(false, true, false);
			_LeftArmorInfo.SetArmorInfo(null, leftItemInfo);
			
			_sellOn.SetActive(false);
			_sellOff.SetActive(false);

			_CompareVsUnequip.text = LocalSwitch.GetLocalUIString(1404);
            
            EnchantKey key = new EnchantKey(leftItemInfo.Item.EnchantCategory, leftItemInfo.Elv);
            if (l_Enchant.DicTable.ContainsKey(key) == false)
            {
                _buildupOff.SetActive(true);
                _buildupOn.SetActive(false);
            }
            else if (l_Enchant.DicTable[key].NeedExp == 0)
            {
                _buildupOff.SetActive(true);
                _buildupOn.SetActive(false);
            }
            else
            {
                _buildupOff.SetActive(false);
                _buildupOn.SetActive(true);   
            }
			if(leftItemInfo.Item.EvolutionItemId == 0)
			{
				_advancementOn.SetActive(false);
				_advancementOff.SetActive(true);
			}
			else
			{
				_advancementOn.SetActive(true);
				_advancementOff.SetActive(false);
			}
		}
		else if(leftItemInfo.Item.MainCategory == ItemMainCategory.Vehicle)
		{
			SetInfoVisible(false, false, true);
			_LeftHorseInfo.SetHorseInfo(null, leftItemInfo);
			
			_sellOn.SetActive(false);
			_sellOff.SetActive(false);

			_CompareVsUnequip.text = LocalSwitch.GetLocalUIString(1404);
            
            EnchantKey key = new EnchantKey(leftItemInfo.Item.EnchantCategory, leftItemInfo.Elv);
            if (l_Enchant.DicTable.ContainsKey(key) == false)
            {
                _buildupOff.SetActive(true);
                _buildupOn.SetActive(false);
            }
            else if (l_Enchant.DicTable[key].NeedExp == 0)
            {
                _buildupOff.SetActive(true);
                _buildupOn.SetActive(false);
            }
            else
            {
                _buildupOff.SetActive(false);
                _buildupOn.SetActive(true);   
            }

			if(leftItemInfo.Item.EvolutionItemId == 0)
			{
				_advancementOn.SetActive(false);
				_advancementOff.SetActive(true);
			}
			else
			{
				_advancementOn.SetActive(true);
				_advancementOff.SetActive(false);
			}
		}
		else
		{
			// Any other category, such as a costume, uses the armor panel with enhance and
			// advancement off.
			_CompareVsUnequip.text = LocalSwitch.GetLocalUIString(561);
			SetInfoVisible(false, true, false);
			_LeftArmorInfo.SetArmorInfo(null, leftItemInfo);
			
			_buildupOff.SetActive(true);
			_buildupOn.SetActive(false);
			_sellOn.SetActive(false);
			_sellOff.SetActive(false);
			_advancementOn.SetActive(false);
			_advancementOff.SetActive(true);

		}

        // Exactly one of the two lock widgets is active, following IsLocked.
        if (leftItemInfo.IsLocked)
        {
        	_LockOn.SetActive(true);
        	_LockOff.SetActive(false);
        }
        else
        {
        	_LockOn.SetActive(false);
        	_LockOff.SetActive(true);
        }

		// Both arrows follow the right list's visibility; OnFinishDrag later refines them by
		// position.
		if (_bShowRight == false)
		{
			_RightInventory.gameObject.SetActive(false);
			_RightArrow.SetActive(false);
			_LeftArrow.SetActive(false);
		}
		else
		{
			_RightInventory.gameObject.SetActive(true);
			_RightArrow.SetActive(true);
			_LeftArrow.SetActive(true);
		}
	}
	
	/// <summary>
	/// Returns at once while SurvivalUtil.bInnerSurvival is true. Otherwise it rebuilds the list
	/// from the parent's LISTITEMS and scrolls to _rightItem.
	/// </summary>
	private void RefreshList()
	{
        if (SurvivalUtil.bInnerSurvival == true)
        {
            return;
        }

		List<vt_PlayerItem> listItems = _parentForm.LISTITEMS;
		
		if (_rightItem != null)
		{
			// Example: if _rightItem's uiid matches entry 3, the list opens at index 3; with no
			// match it stays at 0.
			_SelectIndex = 0;

			for (int i = 0; i < listItems.Count; ++i)
			{
				if (listItems[i].ItemUiid == _rightItem.ItemUiid)
				{
					_SelectIndex = i;
					break;
				}
			}
		}
		
		// Subscribes only once, so later refreshes do not add the same handlers twice.
		if (_childCenter == null)
		{
			_childCenter = _RightInventory.GetComponent<UICenterOnChild>();
			_childCenter.onFinished += OnFinishDrag;
			_RightInventory.onDragStarted += OnStartDrag;
		}
		
		// Fills each row as it becomes visible and skips negative indices. When _leftMaxFlag is
		// set, rows compare against the max item; otherwise they compare against the real left
		// item.
		_RightInventory.Init(listItems.Count, (item, index) =>
	    {
			if (index >= 0)
			{
				var resItem = item.Target.GetComponent<ItemDetailInfoPopup_RightItem>();				
                if( _leftMaxFlag == true)
                {
           			resItem.SetDetailListItem(_leftMaxItem, listItems[index], this, listItems.Count, _leftMaxFlag);
                }
                else
                {
                    resItem.SetDetailListItem(_leftItem, listItems[index], this, listItems.Count, _leftMaxFlag);
                }	    	        	    
			}
		}, null, null, true);
		
		/// 로드 시 선택된 좌표 이동
		_RightInventory.ResetPosition();	// 처음 위치를 잡아주는데 선택된 것이 없다면 0번 고정.

		// ResetPosition already places the list at index 0, so a jump is needed only for a
		// non-zero index.
		if (_rightItem != null && _SelectIndex != 0)
			_RightInventory.StartSetPosition((uint)_SelectIndex);

	}
	
	/// <summary>
	/// Hides both arrows while the list moves; OnFinishDrag shows them again once the list settles.
	/// </summary>
	public void OnStartDrag()
	{
		if (_bShowRight == true)
		{
			_RightArrow.SetActive(false);
			_LeftArrow.SetActive(false);
		}
	}
	
	public void OnFinishDrag()
	{
        // Reads the row component from the entry the list centered on.
        ItemDetailInfoPopup_RightItem centerItem = _childCenter.centeredObject.GetComponent<ItemDetailInfoPopup_RightItem>();

		if (_bShowRight == true)
		{
			// Example: with 5 items, index 0 shows only the right arrow, index 4 only the left
			// arrow, and indices 1 to 3 show both.
			if (centerItem.ListItem.Index == 0)
			{
				_LeftArrow.SetActive(false);
			}
			else
			{
				_LeftArrow.SetActive(true);
			}

			if (centerItem.ListItem.Index < _parentForm.LISTITEMS.Count - 1)
			{
				_RightArrow.SetActive(true);
			}
			else
			{
				_RightArrow.SetActive(false);
			}
		}

        vt_PlayerItem leftItem;
        // Armor and costumes match the equipped item by main and sub category; other categories
        // match by main category only. If the current left item already matches, the method
        // returns without redrawing anything.
        if (centerItem.PlayerItem.Item.MainCategory == ItemMainCategory.Armor || 
            centerItem.PlayerItem.Item.MainCategory == ItemMainCategory.Costume)
        {
            if (_leftItem != null &&
                _leftItem.Item.MainCategory == centerItem.PlayerItem.Item.MainCategory &&
                _leftItem.Item.SubCategory == centerItem.PlayerItem.Item.SubCategory)
            {
                return;
            }

            // Looks up the matching item among the selected player's equipped items.
            leftItem = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == centerItem.PlayerItem.Item.MainCategory && 
                                                                  x.Item.SubCategory == centerItem.PlayerItem.Item.SubCategory);
        }
        else
        {
            if (_leftItem != null &&
                _leftItem.Item.MainCategory == centerItem.PlayerItem.Item.MainCategory)
            {
                return;
            }

            leftItem = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == centerItem.PlayerItem.Item.MainCategory);
        }
        
        // With nothing equipped in that slot, the left side is cleared and the centered row is not
        // redrawn.
        if (leftItem == null)
        {
            _leftItem = null;
            _LeftEquip.SetActive(false);
            return;
        }
        else
        {
            _LeftEquip.SetActive(true);
        }

        _leftItem = leftItem;
        
        // SetMaxItem has to run after _leftItem changes, so the max item is built from the new
        // left item.
        if (_leftMaxFlag == true)
        {   
            SetMaxItem();

            SetData(_leftMaxItem);
            centerItem.SetDetailListItem(_leftMaxItem, centerItem.PlayerItem, this, _parentForm.LISTITEMS.Count, _leftMaxFlag);
        }
        else
        {
            SetData(_leftItem);
            centerItem.SetDetailListItem(_leftItem, centerItem.PlayerItem, this, _parentForm.LISTITEMS.Count, _leftMaxFlag);
        }
	}
	
	
	/// <summary>
	/// Asks the parent to rebuild its list, then re-fetches both items by uiid from the player's
	/// item cache; an item no longer in the cache becomes null. SetDetailItem runs with onlyShow
	/// and bodyType at their defaults.
	/// </summary>
	public void RefreshDetailList()
	{
		_parentForm.RefreshSelectList();
		
		if (_leftItem != null)
		{
			_leftItem = Cache.Me.ListPlayerItem.Find(x => x.ItemUiid == _leftItem.ItemUiid);
		}
		
		if (_rightItem != null)
		{
			_rightItem = Cache.Me.ListPlayerItem.Find(x => x.ItemUiid == _rightItem.ItemUiid);
		}
		
		SetDetailItem(_leftItem, _rightItem, _bShowRight, _parentForm);
	}
	
	
	/// <summary>
	/// 장착시 모델 랜더링을 위한 호출부
	/// </summary>
	/// <param name="mainCategory">Main category.</param>
	/// <param name="subCategory">Sub category.</param>
	/// <param name="bEquip">If set to <c>true</c> equip.</param>
	public void RefreshModel(ItemMainCategory mainCategory, ItemSubCategory subCategory, bool bEquip)
	{
		if (_parentForm != null)
			_parentForm.RefreshModel(mainCategory, subCategory, bEquip);
	}

	/// <summary>
	/// 리스트 닫기
	/// </summary>
	/// <param name="b_refresh_server"></param>
	public void RefreshListClose(bool b_refresh_server = false)
    {
        // The parent refreshes from the server only when asked to, and always before the popup
        // closes.
        if (b_refresh_server == true && _parentForm != null)
        {
            _parentForm.RefreshSeverList();
        }

        OnClose();
    }

	/// <summary>
	/// enchant 버튼
	/// </summary>
	public void OnBuildUp()
	{
		// The enchant form gets the real left item, not the max item.
		ItemEnchantForm buildUpForm = UIManager.BaseScene.ShowFormType(EFormType.ItemEnchantForm, false) as ItemEnchantForm;
		buildUpForm.SetEnchantItem(_leftItem);
	}	

    /// <summary>
    /// Used instead of _leftItem when _leftMaxFlag is true; SetMaxItem rebuilds it whenever
    /// _leftItem changes.
    /// </summary>
    vt_PlayerItem _leftMaxItem;
    /// <summary>
    /// Reset to false by SetDetailItem and toggled by OnUnEquip for non-costume items.
    /// </summary>
    bool _leftMaxFlag;
    /// <summary>
    /// Only armor, weapon and vehicle get a clone. For other categories _leftMaxItem is the real
    /// left item.
    /// </summary>
    private void SetMaxItem()
    {         
        // With no left item, _leftMaxItem keeps its previous value.
        if(_leftItem == null)
        {
            return;
        }

        if( _leftItem.Item.MainCategory == ItemMainCategory.Armor ||
            _leftItem.Item.MainCategory == ItemMainCategory.Weapon ||
            _leftItem.Item.MainCategory == ItemMainCategory.Vehicle)
        {
            _leftMaxItem = _leftItem.CloneItem();
            // The clone is passed first and _leftItem second, so _leftItem itself is not the first
            // argument given to GetMaxItemInfo.
            vt_PlayerItemCalc.GetMaxItemInfo(_leftMaxItem, _leftItem);
        }
        else
        {
            _leftMaxItem = _leftItem;
        }
    }
    
    /// <summary>
    // 장착해제
    /// </summary>
	public void OnUnEquip()
	{
        // Costumes send an unequip request. For every other category the same button toggles the
        // left side between the real and max views.
        if (_leftItem == null)
        {
            return;
        }

        //코스튬
        if (_leftItem.Item.MainCategory == ItemMainCategory.Costume)
        {
            // The loading view stays up until the server replies, and is hidden before the error
            // is checked.
            Singleton<UIManager>.I.ShowLoadingView(false);
            InventoryRpcHelper.UnEquip(_leftItem.ItemUiid, (e) =>
            {
                Singleton<UIManager>.I.HideLoadingView();

                if (e == null)
                {
		            // Rebuilds the player look from the cached costume, item list and player, then
		            // applies it to the player model and vehicle.
		            PlayerLook playerLook = vt_PlayerCostume.GetPlayerLook(
			            Cache.Me.SelectedPlayerCostume, 
			            Cache.Me.ListPlayerItem, 
			            Cache.Me.SelectedPlayer
		            );
		            NetLookInfo info = new NetLookInfo(Cache.Me.SelectedPlayer.BodyType, playerLook);
		            Singleton<ModelManager>.Instance.ChangeMyPartWithCostume(info);
		            Singleton<ModelManager>.Instance.ChangeMyVechicleWithCostume(info);

                    l_Item item = _leftItem.Item;
			        // Tells the parent to redraw its model for the unequipped slot, then closes
			        // without a server refresh.
			        _parentForm.RefreshModel(item.MainCategory, item.SubCategory, false);

                    RefreshListClose(false);
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e);
                }
            });
        }
        else
        {
            //장착형태 변경
            if (_leftMaxFlag == true)
            {
                // Back to the real item: redraws the left side and the centered row, then sets the
                // arrows the same way OnFinishDrag does.
                _leftMaxFlag = false;
                SetData(_leftItem);

                // Skipped when no list entry is centered.
                if(_childCenter.centeredObject != null )
                {
                    var resItem = _childCenter.centeredObject.GetComponent<ItemDetailInfoPopup_RightItem>();
                    resItem.SetDetailListItem(_leftItem, resItem.PlayerItem, this, _parentForm.LISTITEMS.Count, _leftMaxFlag);

                    if (resItem.ListItem.Index == 0)
                    {
                        _LeftArrow.SetActive(false);
                    }
                    else
                    {
                        _LeftArrow.SetActive(true);
                    }

                    if (resItem.ListItem.Index < _parentForm.LISTITEMS.Count - 1)
                    {
                        _RightArrow.SetActive(true);
                    }
                    else
                    {
                        _RightArrow.SetActive(false);
                    }
                }
            }
            else
            {
                // Switches to the max view; SetMaxItem runs first so the max item matches the
                // current left item.
                _leftMaxFlag = true;
                SetMaxItem();
                SetData(_leftMaxItem);

                if(_childCenter.centeredObject != null )
                {
                    var resItem = _childCenter.centeredObject.GetComponent<ItemDetailInfoPopup_RightItem>();
                    resItem.SetDetailListItem(_leftMaxItem, resItem.PlayerItem, this, _parentForm.LISTITEMS.Count, _leftMaxFlag);

                    if (resItem.ListItem.Index == 0)
                    {
                        _LeftArrow.SetActive(false);
                    }
                    else
                    {
                        _LeftArrow.SetActive(true);
                    }

                    if (resItem.ListItem.Index < _parentForm.LISTITEMS.Count - 1)
                    {
                        _RightArrow.SetActive(true);
                    }
                    else
                    {
                        _RightArrow.SetActive(false);
                    }
                }
            }
        }
	}
    /// <summary>
    /// 창닫기
    /// </summary>   
    public void OnLeftClose()
	{
		OnClose();
	}	
    
    /// <summary>
    /// 왼쪽 화살표
    /// </summary>   
	public void OnLeftArrow()
	{
        // Moves the list one entry, then Recenter snaps it onto that entry.
        _RightInventory.MoveItemLeft();
		_childCenter.Recenter();
	}
    /// <summary>
    /// 오른쪽 화살표
    /// </summary>   
	public void OnRightArrow()
	{
        _RightInventory.MoveItemRight();
		_childCenter.Recenter();
	}

	public void RefreshListItem(vt_PlayerItem target)
	{
		// Forwards to the parent so it redraws the row for the given item.
		_parentForm.RefreshListItem(target);
	}

	public void ClickItemLock()
	{
		// Requests the opposite of the current lock state. On success, the returned item replaces
		// its entry by uiid in both the equip and item caches. The parent then redraws the row and
		// equipment, and the left side is redrawn from the returned item in the current view.
		InventoryRpcHelper.LockItem(_leftItem.ItemUiid, !_leftItem.IsLocked, (r, e) =>
        {
            if (e == null)
            {
                Cache.Me.ListPlayerEquipItem.Upsert(r, x => x.ItemUiid == r.ItemUiid);
                Cache.Me.ListPlayerItem.Upsert(r, x => x.ItemUiid == r.ItemUiid);

                _parentForm.RefreshListItem(r);
                _parentForm.RefreshEquip();

                _leftItem = r;

                // Rebuilds the max item so that the max view also shows the new lock state.
                SetMaxItem();
                if (_leftMaxFlag == true)
                {
                    SetData(_leftMaxItem);
                }
                else
                {
                    SetData(_leftItem);
                }
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
	}

	public void ClickOptionChange()
	{		
	}

	public void ClickAdvancement()
	{
		ItemAdvancementForm advancementForm = UIManager.BaseScene.ShowFormType(EFormType.ItemAdvancementForm, false) as ItemAdvancementForm;
		// The advancement form gets the real left item.
		advancementForm.SetTargetItem(_leftItem);
	}
}
