using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item slot icon. Builds its button and empty-slot children at runtime and toggles the grade
/// background, stack count, enchant label, select, equip and new marks from item data.
/// </summary>
public class ItemIconForm : MonoBehaviour 
{	
	public GameObject ItemObj;
	protected GameObject IconObj;
	protected GameObject EmptyObj;
	
	public UILabel EnchantLvLabel;
	public UILabel NumLabel;
	
	public GameObject levelObj;
	public UILabel levelLabel;
	
	public GameObject selectObj;
	public GameObject selectTargetObj;
	public GameObject selectArrowSpriteObj;
	public GameObject selectMarkSpriteObj;
	public UISprite IconSprite;
	public UISprite IconBGSprite;
	
	public UISprite EmptyIconSprite;
	public UISprite EquipTypeSprite;
	
	public UISprite noticeSprite;
	public UISprite equipSprite;
	public UISprite newSprite;
	
	public UILabel RankLabel;
	public UISprite RankBg;
	
	public GameObject CheckObj;
	public GameObject DisableObj;
	
	public bool IsMaterial = false;
	public bool IsStackActive = true;
	
	private bool isStackShow = true;
	private bool IsRankShow = true;
	
	private int postitemid;
	
	public Data itemData;
	protected l_Item itemTableData;
	
	protected UIDepthControl depthController;
	public UIDragScrollView dragScrollView;
	
	public ToolTipDisplayInfo tooltipDisplayInfo;
	
	public BoxCollider buttomTolltipCollider;
	public BoxCollider leftTolltipCollider;
	public BoxCollider rightTolltipCollider;
	
	private bool isSelect = false;
	private bool isEquipItem = false;
	
	public l_Item ItemTableData
	{
		get { return itemTableData;}
	}
	
	public virtual void Awake() 
	{
		Initialize();
	}
	
	/// <summary>
	/// Releases both children taken in Initialize; call it before the slot is dropped.
	/// </summary>
	public virtual void Destroy()
	{
		GameObjectAllocator.Destroy(IconObj, false);
		GameObjectAllocator.Destroy(EmptyObj, false);
	}
	
	public virtual void Initialize() 
	{
		itemData = new Data();
		
		ItemObj = gameObject;
		
		// Takes pooled instances first. The checks below create new children under this object
		// only when the pool returns null.
		IconObj = GameObjectAllocator.AllocatePool("ItemButton", "newui.assetbundle");
		EmptyObj = GameObjectAllocator.AllocatePool("ItemEmpty", "newui.assetbundle");
		
		if ( IconObj == null )
			IconObj = UIManager.Allocate("ItemButton", "newui.assetbundle", ItemObj.transform);
		
		if ( EmptyObj == null )
			EmptyObj = UIManager.Allocate("ItemEmpty", "newui.assetbundle", ItemObj.transform);
		
		// Gives the root a collider the same size as the button prefab's, so touches land on this
		// object.
		var bcorigin = IconObj.GetComponent<BoxCollider>();
		if ( bcorigin != null )
		{
			var bcnew = ItemObj.AddComponent<BoxCollider>();
			bcnew.size = bcorigin.size;
		}
		
		IconObj.transform.parent = ItemObj.transform;
		IconObj.name = "ItemButton";
		UIManager.InitializeTransform(IconObj.transform);
		
		EmptyObj.transform.parent = ItemObj.transform;
		UIManager.InitializeTransform(EmptyObj.transform);
		
		EmptyIconSprite = EmptyObj.GetComponent<UISprite>();
		
		// Children are looked up by name and dereferenced at once, so these names, spellings
		// included, must match the prefab hierarchy or this throws.
		EquipTypeSprite = EmptyObj.transform.FindChild("EquipTypeSprite").GetComponent<UISprite>();
		EquipTypeSprite.gameObject.SetActive(false);
		
		dragScrollView = gameObject.AddComponent<UIDragScrollView>();
		depthController = gameObject.AddComponent<UIDepthControl>();
		
		if ( IconObj != null )
		{
			EnchantLvLabel = IconObj.transform.FindChild("NumEnchantSignLabel").GetComponent<UILabel>();
			NumLabel = IconObj.transform.FindChild("HaveNumLabel").GetComponent<UILabel>();
			
			// selectObj and selectMarkSpriteObj are the same "SelectSprite" child, so SelectActive
			// and SetSelect drive one object.
			selectObj = IconObj.transform.FindChild("SelectSprite").gameObject;
			selectTargetObj = IconObj.transform.FindChild("SelectTargetSprite").gameObject;
			
			selectMarkSpriteObj = IconObj.transform.FindChild("SelectSprite").gameObject;
			selectMarkSpriteObj.SetActive(false);
			
			selectArrowSpriteObj = IconObj.transform.FindChild("SelectArrawSprite").gameObject;
			selectArrowSpriteObj.SetActive(false);
			
			IconSprite = IconObj.transform.FindChild("IconSprite").GetComponent<UISprite>();
			IconBGSprite = IconObj.transform.FindChild("GradeComSprite").GetComponent<UISprite>();
			
			buttomTolltipCollider = IconObj.transform.FindChild("ButtomToolTipPoisition").GetComponent<BoxCollider>();
			leftTolltipCollider = IconObj.transform.FindChild("LeftToolTipPosition").GetComponent<BoxCollider>();
			rightTolltipCollider = IconObj.transform.FindChild("RightToolTipPosition").GetComponent<BoxCollider>();
			
			CheckObj = IconObj.transform.FindChild("CheckSprite").gameObject;
			
			DisableObj = IconObj.transform.FindChild("DisableSprite").gameObject;
			
			noticeSprite = IconObj.transform.FindChild("NoticeSprite").GetComponent<UISprite>();
			
			equipSprite = IconObj.transform.FindChild("EquipSprite").GetComponent<UISprite>();
			newSprite = IconObj.transform.FindChild("NewSprite").GetComponent<UISprite>();
			
		}
		
		// The widget on this object only supplies a depth for the depth controller. It is then
		// disabled so it draws nothing itself.
		UIWidget selfWidget = gameObject.GetComponent<UIWidget>();
		
		if ( selfWidget != null )
		{
			ChangeDepthOffset(selfWidget.depth);
			
			selfWidget.enabled = false;
		}
		
		if ( DisableObj != null )
		{
			DisableObj.SetActive(false);
		}
		
		CheckObj.SetActive(false);
		SelectTargetActive = false;
		SelectActive = false;
	}
	
	/// <summary>
	/// Hiding clears the equip, new and notice marks. Showing restores equip and new from the
	/// stored state, and the select marks are always reapplied from isSelect.
	/// </summary>
	public void SetActive(bool isActive)
	{
		if ( ItemObj != null )
		{
			ItemObj.SetActive(isActive);
		}
		
		if ( isActive )
		{
			equipSprite.gameObject.SetActive(isEquipItem);
			newSprite.gameObject.SetActive(itemData.IsNewFlag);
		}
		else
		{
			equipSprite.gameObject.SetActive(false);
			newSprite.gameObject.SetActive(false);
			noticeSprite.gameObject.SetActive(false);
		}
		
		SetSelect(isSelect);
	}
	
	public bool IconActive
	{
		get { return ( IconObj != null && IconObj.activeSelf );}
		set { if ( IconObj != null ) IconObj.SetActive(value);}
	}
	
	public void DisableNewItem()
	{
		itemData.IsNewFlag = false;
		OnUpdateItem();
	}
	
	public void SetSelect(bool bIsSelect)
	{
		isSelect = bIsSelect;
		
		selectMarkSpriteObj.SetActive(bIsSelect);
		selectArrowSpriteObj.SetActive(bIsSelect);
	}
	
	/// <summary>
	/// Rotate is relative, so each call adds 90 or -90 degrees to the arrow's current rotation.
	/// UP/DOWN-style types leave it unchanged.
	/// </summary>
	public void SetToolTipDisplayInfo( ToolTipDisplayInfo srcInfo)
	{
		Vector3 rot = new Vector3(0f, 0f, 1f);
		
		tooltipDisplayInfo = srcInfo;
		
		gameObject.transform.localRotation.Set(0.0f, 0.0f, 0.0f, 0.0f);
		
		if (tooltipDisplayInfo.tooltipDisplayDirType == ToolTipDisplayInfo.EToolTipDisplayDirectionType.LEFT)
		{
			selectArrowSpriteObj.transform.Rotate(rot,  90f);
		}
		if (tooltipDisplayInfo.tooltipDisplayDirType == ToolTipDisplayInfo.EToolTipDisplayDirectionType.RIGHT)
		{
			selectArrowSpriteObj.transform.Rotate(rot,  -90f);
		}
	}
	
	/// <summary>
	/// Skill overload: shows the icon and grade background but hides the enchant and count labels.
	/// </summary>
	public virtual void UpdateItemData(l_Skill data)
	{
		IconActive = true;
		
		IsRankShow = true;
		IconBGSprite.gameObject.SetActive(true);
		
		SelectActive = true;
		
		EnchantLvLabel.gameObject.SetActive(false);
		NumLabel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Clears the table row and hides the icon, leaving an empty slot with its select frame on.
	/// </summary>
	public virtual void UpdateItemData()
	{
		itemTableData = null;
		SelectActive = true;
		IconActive = false;
	}
	
	/// <summary>
	/// A null row hides the icon and returns before any labels are touched.
	/// </summary>
	public virtual void UpdateItemData(l_Item data)
	{ 
		itemTableData = data;
		SelectActive = true;
		
		if ( itemTableData == null )
		{
			 IconActive = false;
			 return;
		}
		
		IconActive = true;
		
		vt_Player playerTable = Cache.Me.ListPlayer.Find(x => x.PlayerId == Cache.Me.Account.LastPlayerId);
		
		// Weapon, armor and vehicle show rank and enchant level. Costume shows neither rank nor
		// stack. All other categories show the stack count.
		switch(itemTableData.MainCategory)
		{
			case ItemMainCategory.Weapon:
			case ItemMainCategory.Armor:
			case ItemMainCategory.Vehicle:
				IsRankShow = true;
				break;
			case ItemMainCategory.Costume:
				IsRankShow = false;
				break;
			default:
				IsRankShow = false;
				break;
		}
		
		// Categories without rank pass 0, so every unranked item gets the same background.
		IconBGSprite.spriteName = ItemInfoParser.GetItemGradBGIcon(IsRankShow ? data.Rank : 0);
		
		postitemid = data.Id;
		
		switch(itemTableData.MainCategory)
		{
			case ItemMainCategory.Weapon:
			case ItemMainCategory.Armor:
			case ItemMainCategory.Costume:
			case ItemMainCategory.Vehicle:
		 		isStackShow = false;
		 		break;
			default:
				isStackShow = true;
				break;
		}
		
		switch(itemTableData.MainCategory)
		{
			case ItemMainCategory.Weapon:
			case ItemMainCategory.Armor:
			case ItemMainCategory.Vehicle:
				EnchantLvActive = true;
				break;
			default:
				EnchantLvActive = false;
				break;
		}
		
		UpdateItem();
	}
	
	/// <summary>
	/// ItemId 0 is an empty slot: the data is kept but the icon is hidden. An id missing from
	/// l_Item returns before itemData is updated, so the old data stays.
	/// </summary>
	public virtual void UpdateItemData(Data data)
	{
		if ( data == null || data.itemInfo == null )
		{
			 IconActive = false;
			 return;
		}
		
		if ( data.itemInfo.ItemId == 0 )
		{
			itemData.Copy(data);
			itemTableData = null;
			
			IconActive = false;
		}
		else
		{
			itemTableData = l_Item.List.Find(x => x.Id == data.itemInfo.ItemId);
			
			if ( itemTableData == null )
			{
				 IconActive = false;
				 return;
			}
		 
			IconActive = true;
			
			switch(itemTableData.MainCategory)
			{
				case ItemMainCategory.Weapon:
				case ItemMainCategory.Armor:
				case ItemMainCategory.Vehicle:
					IsRankShow = true;
					break;
				case ItemMainCategory.Costume:
					IsRankShow = false;
					break;
				default:
					IsRankShow = false;
					break;
			}
			
			IconBGSprite.spriteName = ItemInfoParser.GetItemGradBGIcon(IsRankShow ? data.itemInfo.Rank : 0);
			
			itemData.Copy(data);
		
			switch(itemTableData.MainCategory)
			{
				case ItemMainCategory.Weapon:
				case ItemMainCategory.Armor:
				case ItemMainCategory.Costume:
				case ItemMainCategory.Vehicle:
			 		isStackShow = false;
			 		break;
				default:
					isStackShow = true;
					break;
			}
			
			switch(itemTableData.MainCategory)
			{
				case ItemMainCategory.Weapon:
				case ItemMainCategory.Armor:
				case ItemMainCategory.Vehicle:
					EnchantLvActive = true;
					break;
				default:
					EnchantLvActive = false;
					break;
			}
			
			UpdateItem();
			
			// Copy does not carry IsEquiped, so the equip mark is set here from the incoming data.
			EnableEquipMark(data.IsEquiped);
		}
	}
	
	public virtual void UpdateItem()
	{
		// For materials the count label is only enabled; its text is not set here. IsStackActive
		// false then hides it in every case.
		if ( IsMaterial )
		{
			NumActive = true;
		}
		else if ( isStackShow )
		{
			NumActive = true;
			NumLabel.text = itemData.itemInfo.Count.ToString();
		}
		else
		{
			NumActive = false;
		}
		
		if ( !IsStackActive )
			NumActive = false;

		// An enchant level below 1 blanks the label text instead of showing zero.
		if ( EnchantLvActive && itemData.itemInfo.Elv < 1 )
		{
			EnchantLvLabel.text = string.Empty;
		}
		else if ( EnchantLvActive )
		{
			EnchantLvLabel.text = itemData.itemInfo.Elv.ToString();
		}
		
		OnUpdateItem();
	}
	
	public virtual void OnUpdateItem()
	{
		SetSelect(isSelect);
		
		newSprite.gameObject.SetActive(itemData.IsNewFlag);
	}
		
	public virtual void InvisibleData()
	{
		IconActive = false;
	}
	
	public bool SelectActive
	{
		get 
		{
			return (selectObj != null ? selectObj.activeSelf : false); 
		}
		
		set
		{
			if ( selectObj != null )
				selectObj.SetActive(value);
		}
	}
	
	public bool SelectTargetActive
	{
		get 
		{
			return (selectTargetObj != null ? selectTargetObj.activeSelf : false); 
		}
		
		set
		{
			if ( selectTargetObj != null )
				selectTargetObj.SetActive(value);
		}
	}
	
	/// <summary>
	/// Does nothing while the slot object is inactive.
	/// </summary>
	public void SelectDisable()
	{
		if ( ItemObj == null || !ItemObj.activeSelf ) return;
		
		if ( selectObj != null )
			selectObj.SetActive(false);
		
		if ( selectTargetObj != null )
			selectTargetObj.SetActive(false);
	}
	
	public GameObject GetItemIconObject()
	{
		return IconObj;
	}
	
	public GameObject GetEmptyObject()
	{
		return EmptyObj;
	}
	
	public void ChangeDepthOffset(int depth)
	{
		if ( depthController != null )
		{
			depthController.Depth = depth;
		}
	}

	public void HideDisplayObjects()
	{
		IconObj.SetActive(false);
		EmptyObj.SetActive(false);
	}

	public void EnableEquipMark(bool isEquip)
	{
		isEquipItem = isEquip;
		equipSprite.gameObject.SetActive(isEquipItem);
	}

	public bool EnchantLvActive
	{
		get { return EnchantLvLabel.enabled; } 
		set { EnchantLvLabel.enabled = value; }
	}

	public bool NumActive
	{
		get { return NumLabel.enabled; } 
		set { NumLabel.enabled = value; }
	}
	
	[System.Serializable]
	public class Data
	{
		public bool IsNewFlag = false;
		public bool IsEquiped = false;
		
		public NetItemInfoDetail detail = new NetItemInfoDetail();
		
		public int MaterialTotlaNum = 0;
		
		public vt_PlayerItem itemInfo = new vt_PlayerItem();
		
		public Data()
		{
		}
		
		/// <summary>
		/// Assigns references, so itemInfo and detail stay shared with the source object. IsEquiped
		/// is not copied.
		/// </summary>
		public void Copy(Data data)
		{
			itemInfo = data.itemInfo;
			detail = data.detail;
			MaterialTotlaNum = data.MaterialTotlaNum;
			IsNewFlag = data.IsNewFlag;
		}
		
		public void Copy(NetItemInfoDetail data)
		{
			MaterialTotlaNum = 0;
		}
		
		public void Copy(vt_PlayerItem data)
		{
			itemInfo = data;
			MaterialTotlaNum = 0;
		}	
	}
}
