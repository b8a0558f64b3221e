/*
 * Drives one row of the survival rental gear inventory. SetData stores the gear set, its parent
 * form and the costume list, then init re-reads the rental state from SurvivalUtil.RentGearInfo.
 * From that it derives one of five ITEM_TYPE states and shows the matching panels. Rows that are
 * not owned also get a price, icon and title, and a per-frame coroutine counts down the rented
 * time. Buying and equipping go through SurvivalLobbyRpcHelper, and each reply stores the new
 * rental info and refreshes the row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SurvivalInventoryListItem : UIScrollListBase
{
	#region Inspector
	// 내 피규어
	[SerializeField] private GameObject obj_MySet;
	// 구입한 피규어
	[SerializeField] private GameObject obj_BuySet;
	// 구입 안한 상태
	[SerializeField] private GameObject obj_BuyButton;
	// 끄기 버튼
	[SerializeField] private GameObject obj_OffButton;
	// 켜기 버튼
	[SerializeField] private GameObject obj_OnButton;
	// On
	[SerializeField] private GameObject obj_On;
	// Off
	[SerializeField] private GameObject obj_Off;
	// 만기 시간
	[SerializeField] private GameObject obj_Time;

	[SerializeField] private UILabel label_BuyItemTitle;
	[SerializeField] private UILabel label_BuyButtonTitle;
	[SerializeField] private UILabel label_RemainTime;
	[SerializeField] private UILabel label_Price;

	[SerializeField] private GameUITexture tex_Icon;
	[SerializeField] private GameUITexture tex_PriceIcon;
	#endregion Inspector

	#region EventListener
	[SerializeField]
	private UIEventListener listener;
	#endregion EventListener

	#region Item Type
	/// <summary>
	/// MY_ states are sets the player owns, and BUY_ states are rentable sets. ON and OFF follow
	/// whether the set is equipped, and BUY_NONE means the set is not rented or has expired.
	/// </summary>
	private enum ITEM_TYPE
	{
		MY_ON,
		MY_OFF,
		BUY_NONE,
		BUY_ON,
		BUY_OFF,
	}
	#endregion Item Type

	#region Item Data
	private Survival_InventoryForm _parent = null;
	private Survival_InventoryForm.GearSetItem _data = null;
	private List<vt_PlayerItem> _costumeList = null;
	/// <summary>
	/// These hold the item ids whose textures were last loaded, so repeat calls can skip reloading
	/// the same icon.
	/// </summary>
	private int iconId = 0;
	private int costId = 0;
	private ITEM_TYPE type = ITEM_TYPE.MY_ON;
	#endregion Item Data

	#region Implement  SurvivalInventoryListItem
	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="data">Data.</param>
	/// <param name="parent">Parent.</param>
	public void SetData(Survival_InventoryForm.GearSetItem data, Survival_InventoryForm parent, List<vt_PlayerItem> items)
	{
		_data = data;
		_parent = parent;
		_costumeList = items;
		init();
	}
	
	/// <summary>
	/// Init this instance.
	/// </summary>
	public void init()
	{
		// Assigning onClick replaces any earlier handler, so calling init again does not stack
		// click handlers.
		listener.onClick = new UIEventListener.VoidDelegate(Click_Select);
		// Data must be refreshed before the type is derived. The type must be set before
		// setting_Info, which uses it to decide on the countdown and the buy label. The row always
		// ends deselected.
		setting_Data();
		setting_ObjectActive();
		setting_Info();
		setting_ActiveItem(false);
	}
	
	/// <summary>
	/// Setting_s the data.
	/// </summary>
	private void setting_Data()
	{
		vSurviveRentGear data = SurvivalUtil.RentGearInfo.GearSetList.Find(x => x.GearSet == _data._id);
		// A set with no rental record gets DateTime.MinValue, which getType always treats as
		// expired.
		_data._remainTime = data == null ? System.DateTime.MinValue : data.ExpireDate;
		_data._equip = SurvivalUtil.RentGearInfo.CurGearSet == _data._id;
	}
	
	/// <summary>
	/// Setting_s the state of the object active.
	/// </summary>
	private void setting_ObjectActive()
	{
		type = getType();
		// Owned sets show the MySet panel and all others show the BuySet panel. The Buy button
		// shows only for BUY_NONE, the Off button for both OFF states and the On button for both
		// ON states. The timer shows only while a set is rented.
		obj_MySet.SetActive(type == ITEM_TYPE.MY_ON || type == ITEM_TYPE.MY_OFF);
		obj_BuySet.SetActive(type != ITEM_TYPE.MY_ON && type != ITEM_TYPE.MY_OFF);
		obj_BuyButton.SetActive(type == ITEM_TYPE.BUY_NONE);
		obj_OffButton.SetActive(type == ITEM_TYPE.BUY_OFF || type == ITEM_TYPE.MY_OFF);
		obj_OnButton.SetActive(type == ITEM_TYPE.MY_ON || type == ITEM_TYPE.BUY_ON);
		obj_Time.SetActive(type == ITEM_TYPE.BUY_OFF || type == ITEM_TYPE.BUY_ON);
	}
	
	/// <summary>
	/// Settings the active item.
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	private void setting_ActiveItem(bool active)
	{
		obj_On.SetActive(active);
		obj_Off.SetActive(!active);
	}
	
	/// <summary>
	/// Setting_s the info.
	/// </summary>
	private void setting_Info()
	{
		// Owned sets skip the price, icon and timer setup.
		if (_data._isMe == false)
		{
			setting_SetItem();
		}
	}
	
	/// <summary>
	/// Settings the set item.
	/// </summary>
	private void setting_SetItem()
	{
		if (label_BuyItemTitle != null)
		{
			label_BuyItemTitle.text = LocalSwitch.GetLocalUIString(_data._gearItem.SetNameId);
		}
		
		if (label_Price != null)
		{
			label_Price.text = _data._gearItem.CostAmount.ToString();
		}
		
		// The icon is only reloaded when the armor id has changed since the last load.
		if (tex_Icon != null && iconId != _data._gearItem.ArmorID)
		{
			iconId = _data._gearItem.ArmorID;
			l_Item itm = l_Item.DicTable[_data._gearItem.ArmorID];
			// The {bodyType} placeholder in the asset name is replaced with the selected player's
			// converted body type. The alpha texture uses the same name with "_a" appended.
			string assetName = itm.AssetName.Replace("{bodyType}", UIHelp.UIHelper.ConvertBodyType (Cache.Me.SelectedPlayer.BodyType));
			Texture2D img = ResourceLoader.LoadType<Texture2D> (assetName, "image.assetbundle");
			Texture2D alpha = ResourceLoader.LoadType<Texture2D>(assetName + "_a", "image.assetbundle");
			tex_Icon.mainTexture = img;
			tex_Icon.alphaTexture = alpha;
		}
		
		if (tex_PriceIcon != null && costId != _data._gearItem.CostType)
		{
			costId = _data._gearItem.CostType;
			l_Item itm = l_Item.DicTable[_data._gearItem.CostType];
			Texture2D img = ResourceLoader.LoadType<Texture2D>(itm.AssetName, "image.assetbundle");
			Texture2D alpha = ResourceLoader.LoadType<Texture2D>(itm.AssetName+"_a", "image.assetbundle");
			tex_PriceIcon.mainTexture = img;
			tex_PriceIcon.alphaTexture = alpha;
		}
		
		if (label_RemainTime != null )
		{
			// The countdown runs only while the set is rented.
			if (type == ITEM_TYPE.BUY_OFF || type == ITEM_TYPE.BUY_ON) StartCoroutine(StartRemainTime());
		}
		
		if (label_BuyButtonTitle != null && type == ITEM_TYPE.BUY_NONE)
		{
			// Unrented sets label the buy button with the rental period in days.
			label_BuyButtonTitle.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalGearUseDay, _data._gearItem.UsePeriod);
		}
	}
	
	/// <summary>
	/// Starts the remain time.
	/// </summary>
	/// <returns>The remain time.</returns>
	private IEnumerator StartRemainTime()
	{
        string strHour = LocalSwitch.GetLocalUIString(1852);
        string strMin  = LocalSwitch.GetLocalUIString(1853);

		while (true)
		{
			System.DateTime now = UIHelp.UIHelper.GetNowServerTime();
			System.TimeSpan sp = _data._remainTime - now;
			// Once the rental has expired, init re-derives the state, which becomes BUY_NONE, and
			// the loop ends.
			if (sp.TotalSeconds < 0)
			{
				init();
				yield break;
			}
			// Uses the total hours, so 1 day 0 h 30 m shows 24 and 30. When hours show, the
			// total is used, e.g. 25 h 10 m shows 25 and 10.
			if (sp.TotalHours >= 1)
			{
				label_RemainTime.text = strHour.Replace("{HH}", ((int)sp.TotalHours).ToString()).Replace("{MM}", sp.Minutes.ToString());
			}
			else
			{
				// Under one hour only the minutes are shown, so 0 h 45 m shows 45.
				label_RemainTime.text = strMin.Replace("{MM}", sp.Minutes.ToString());
			}
			// The label is rewritten once per frame.
			yield return null;
		}
	}
	
	/// <summary>
	/// Gets the type.
	/// </summary>
	/// <returns>The type.</returns>
	private ITEM_TYPE getType()
	{
		// Missing data counts as an unbought set.
		if (_data == null) return ITEM_TYPE.BUY_NONE;
		if (_data._isMe) 
		{
			if (_data._equip)
			{
				return ITEM_TYPE.MY_ON;
			}
			return ITEM_TYPE.MY_OFF;
		}
		
		System.DateTime now = UIHelp.UIHelper.GetNowServerTime();
		// A rented set counts as bought only while its expiry is strictly after the server time.
		bool buy = _data._remainTime > now;
		if (buy)
		{
			if (_data._equip)
			{
				return ITEM_TYPE.BUY_ON;
			}
			return ITEM_TYPE.BUY_OFF;
		}
		
		return ITEM_TYPE.BUY_NONE;
	}
	
	/// <summary>
	/// Shows the sell popup.
	/// </summary>
	private void showSellPopup()
	{
		string title = LocalSwitch.GetLocalUIString(1111);
		string contents = LocalSwitch.GetLocalUIString(1854);
		// The contents text is a format string with the set name in {0}. A blank line, a further
		// message and the rental period are then appended to it.
		contents = string.Format(contents, LocalSwitch.GetLocalUIString(_data._gearItem.SetNameId));
		contents += "\n\n";
		contents += LocalSwitch.GetLocalUIString(1851);
		contents += UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SurvivalGearUseDay, _data._gearItem.UsePeriod);
		costId = _data._gearItem.CostType;
		l_Item itm = l_Item.DicTable[_data._gearItem.CostType];
		// requestBuy is the confirm callback, so the purchase is sent only when the price button
		// is pressed. That button shows the cost item's SubCategory and CostAmount.
		var popup = Singleton<UIManager>.I.ShowLabelOnlyPopup(title, contents, E_BUTTONSTYLE.BUTTON_PRICE, E_LABELSTYLE.LABEL_ONLY, requestBuy, null);
		popup.SetPriceButtonString(itm.SubCategory, _data._gearItem.CostAmount);
	}
	
	/// <summary>
	/// 구매 요청 합니다.
	/// </summary>
	private void requestBuy()
	{
		SurvivalLobbyRpcHelper.BuyRentGearSet (_data._id, (r) => {
			// The reply refreshes the top HUD's energy info when a HUD exists, then stores the
			// returned rental info. init then rebuilds the row in its new state.
			if( UIManager.BaseScene.topHud != null)
				UIManager.BaseScene.topHud.UpdateEnergyInfo(null);
			
			SurvivalUtil.Set_RentGearInfo(r);
			init();
			return;
		});
	}
	#endregion Implement SurvivalInventoryListItem
	
	#region Event
	public void Equip()
	{
		// The parent is told first, then the equip state and panels are recomputed from the shared
		// rental info. Labels and textures are not reloaded here.
		_parent.SetEquipItem(this);
		setting_Data();
		setting_ObjectActive();
	}
	
	public void Select()
	{
		// Passes the costume list to the parent for selection and stat display, then turns on this
		// row's highlight.
		_parent.SetSelectItem(_costumeList, this);
		_parent.SetStatInfo(_costumeList);
		setting_ActiveItem(true);
	}
	
	public void Click_Select(GameObject go, object parameter)
	{
		Select();
	}
	
	/// <summary>
	/// 착용 버튼 클릭 했습니다.
	/// </summary>
	public void Click_Equip()
	{
		// The row stores the reply, selects itself and then equips only after the server confirms
		// the new current set.
		SurvivalLobbyRpcHelper.SetCurRentGearSet(_data._id, (r) => {
			SurvivalUtil.Set_RentGearInfo(r);
			Select();
			Equip();
			return;
		});
	}
	
	public void Click_Buy()
	{
		showSellPopup();
	}
	#endregion Event
	
	public void SelectActive(bool active)
	{
		setting_ActiveItem(active);
	}
	
	public void EquipActive()
	{
		// Performs the same refresh as Equip, but without notifying the parent.
		setting_Data();
		setting_ObjectActive();
	}
}
