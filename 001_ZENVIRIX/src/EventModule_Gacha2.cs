/*
 * Shows a two-box event gacha. Each box in the JSON list pairs with the UIGachaProduct at the same
 * index and with the progress entry whose id equals that box's item id. SetData parses the JSON,
 * sets price, limit and button state for each product, fills pooled item cards from the second
 * box's chosen item group, and starts the timer. Click_Price1 and Click_Price2 request box 0 or 1
 * and remember its id, so Refresh can open the gacha result popup with the rewards.
 * Click_OpenGachaInfo builds the detail view once and hides obj_Info; Hide reverses both.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

public class EventModule_Gacha2 : EventModuleBase {

	[System.Serializable]
	public class UIGachaProduct
	{
		public UILabel label_Price;
		public UILabel label_LimitCount;
		public GameObject obj_LimitCount;

		public GameUITexture tex_Price;
		public GameObject obj_OnButton;
		public GameObject obj_OffButton;
	}

	[SerializeField] List<UIGachaProduct> list_UIGacha;
	[SerializeField] List<Transform> list_ItemCardPos;
	[SerializeField] List<ItemCard> list_ItemCard;
	[SerializeField] GameObject obj_Info;


	//json
	bool toolTipOn;
	/// <summary>
	/// Item id of the box last requested; it is passed to the result popup.
	/// </summary>
	int requestBoxId;
	string detailPopupName;

	Event_GachaDetailView detailView;

	List<EventGachaBox> eGBList;
	List<EventGachaBoxProgress> eGBPList;

	public override void SetData()
	{
		setting_Json();
		setting_UIGacha();
		setting_ItemCardPos();
		setting_ItemCard();
		setting_EndTimer();
	}

	public override void Hide()
	{
		if (detailView != null)
			detailView.gameObject.SetActive(false);

		if (obj_Info != null)
			obj_Info.SetActive(true);
	}

	protected override void Refresh(EventResult result)
	{
		base.Refresh(result);

		// The HUD update and the result popup happen only when the reply carries reward items.
		if (result.RewardItems.Count != 0) {
			
			if(UIManager.BaseScene.topHud != null)
			{
				UIManager.BaseScene.topHud.UpdateEnergyInfo(null);
			}

			var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.ShopGatchyaPopup) as ShopGatchyaPopup;
			if (popup != null)
				popup.OnInit(result.RewardItems, requestBoxId);
		}
	}

	void setting_Json()
	{
		if (jsonObj == null)
			return;
        // A parse error is only logged, and the fields keep their current values (null on first
        // use).
        try {

            toolTipOn = jsonObj.Value<int>("tooltipon") == 1;
            detailPopupName = jsonObj.Value<string>("GoldEventBDetailName");
            JToken gacha = jsonObj["gacha"];
            JToken box = gacha["box"];

            eGBList = box["list"].ToObject<List<EventGachaBox>>();
            eGBPList = gacha["progress"].ToObject<List<EventGachaBoxProgress>>();
        }
        catch {
            Debug.LogError("[EventModule_Gacha2] Json Error");
        }
	}

	void setting_UIGacha()
	{
		// The list counts must match; otherwise no product is updated.
		if (eGBList.Count != list_UIGacha.Count)
			return;
		
		for(int i = 0; i < eGBList.Count; ++i) {
			setting_UIGachaSingle( list_UIGacha[i] , eGBList[i] ,
			                      eGBPList.Find( x => x.id == eGBList[i].boxItemId));
		}
	}

	void setting_UIGachaSingle(UIGachaProduct uiGp , EventGachaBox egb , EventGachaBoxProgress egbp)
	{
		if (uiGp == null)
			return;

		// State 4 hides the limit counter and the on button and shows only the off button.
		if ( egbp.state == 4 ) {
			set_ObjectActive( uiGp.label_LimitCount.gameObject , false);
			set_ObjectActive( uiGp.obj_LimitCount , false);
			set_ObjectActive( uiGp.obj_OnButton , false);
			set_ObjectActive( uiGp.obj_OffButton , true);
		}
		else {
        	set_ObjectActive( uiGp.obj_LimitCount , egb.daylimit != 0);
        	// Example with daylimit 3 and dayjoin 3: the on button hides. The off button shows
        	// only for a limited box in state 2.
        	set_ObjectActive( uiGp.obj_OnButton , egb.daylimit == 0 || egb.daylimit > egbp.dayjoin);
        	set_ObjectActive( uiGp.obj_OffButton , egb.daylimit != 0 && egbp.state == 2);
		}

		if (uiGp.label_LimitCount != null ) {
			string joinCountString = LocalSwitch.GetLocalEventUIString(48);
			uiGp.label_LimitCount.text = string.Format(joinCountString, (egb.daylimit - egbp.dayjoin));
        }

		if ( uiGp.tex_Price != null) {
			string moneyName = l_Item.DicTable[egb.costType].AssetName;
			uiGp.tex_Price.mainTexture = ResourceLoader.LoadType<Texture2D>( moneyName, "image.assetbundle");
			uiGp.tex_Price.alphaTexture = ResourceLoader.LoadType<Texture2D>( moneyName + "_a", "image.assetbundle");
		}
			
		if (uiGp.label_Price != null) {
			float price = egbp.dayjoin == 0 ? 1 : Mathf.Pow(egb.extraPercent * 0.01f , egbp.dayjoin); 
			// If the power yields 0 (for example, extraPercent 0), the price falls back to the
			// base cost.
			price = price == 0 ? 1 : price;
			// The "n0" format adds group separators and drops decimals.
			uiGp.label_Price.text = ((int)(price * egb.baseCost )).ToString("n0");
        }
	}

	//호출 비용을 줄이기 위해서
	void set_ObjectActive(GameObject obj, bool active)
	{
		if (obj != null && obj.activeSelf != active)
			obj.SetActive(active);
	}

	void setting_EndTimer()
	{
		if (remainTime > System.DateTime.Now)
			StartCoroutine(startEndTimer(remainTime));
		else
			StartCoroutine(startEndTimer(eventElement.EndTime));
	}

	void setting_ItemCardPos()
	{
		if ( list_ItemCardPos == null || list_ItemCardPos.Count == 0 )
			return;

		GameObject go = null;
		for (int i = 0; i < list_ItemCardPos.Count; ++i) {
			// Empty positions and slots that already hold a card are skipped, so repeated SetData
			// calls do not allocate again.
			if (list_ItemCardPos[i] == null )
				continue;
			
			if (list_ItemCard.Count > i && list_ItemCard[i] != null)
				continue;

			go = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
			go.transform.SetParent( list_ItemCardPos[i] , false); 

			if ( list_ItemCard.Count > i)
				list_ItemCard[i] = go.GetComponent<ItemCard>();
			else {
				list_ItemCard.Add(go.GetComponent<ItemCard>());
            }
        }
    }

	void setting_ItemCard()
	{
        // Cards show the predictChoosen item group of the second box; cards beyond the group's
        // size are left unchanged.
        ItemGroupKey key = new ItemGroupKey( eGBList[1].predictChoosen , 1);
		List<l_ItemGroup> igl = l_ItemGroup.DicTable[key];
		vt_PlayerItem item;
		for (int i = 0; i < list_ItemCard.Count; ++i)
		{
			if (list_ItemCard == null )
				continue;
			
			if (igl.Count <= i)
				continue;

			item = vt_PlayerItem.CreateItem(Cache.Me.Account.AccountId , igl[i].ItemID, igl[i].Count, false);

			if ( list_ItemCard[i] != null )
				list_ItemCard[i].UpdateItem(ItemCard.ItemCardSize.Big, item, toolTipOn, Cache.Me.SelectedPlayer.BodyType);
		}
	}

	#region ButtonEvent

	public void Click_OpenGachaInfo()
	{
        // The detail view is instantiated once, as a sibling of this module, and reused. If the
        // prefab fails to load, nothing happens.
        if ( detailView == null )
        {
			//프리팹 생성
			GameObject go = ResourceLoader.Load( detailPopupName , "newui.assetbundle" );
			if ( go == null)
				return;
			GameObject obj_go = GameObject.Instantiate(go) as GameObject;
			//부모 대상 설정
			obj_go.transform.SetParent(this.transform.parent , false);
            //Script 없으면 가져오기
			detailView = obj_go.GetComponent<Event_GachaDetailView>();
		}

		//가챠 상세정보 팝업이있는 상태에서 다시 이 함수가 호출되면 ( 가챠팝업 만들기 )
		//일단 데이터 다시 한번 넣어주기
        ItemGroupKey key = new ItemGroupKey( eGBList[1].predictNormal , 1);
        List<l_ItemGroup> igl = l_ItemGroup.DicTable[key];

		detailView.gameObject.SetActive(true);
		detailView.SetData(this, igl , eGBList[1].boxItemId);

		if ( obj_Info != null )
			obj_Info.SetActive(false);
	}

	public void Click_Price1()
	{
		// Nothing is sent while the inventory is full.
		if (UIManager.BaseScene.CheckInventoryFull()) {
			return;
		}

		requestBoxId = eGBList[0].boxItemId;

		// The request body is {"box": id}. The purchase is reported only for gold-bar costs, using
		// the same price rule as the label.
		JObject boxJson = new JObject();
		boxJson.Add("box", requestBoxId);

		RequestEventAction(boxJson.ToString());

		l_Item item = null;
		l_Item.DicTable.TryGetValue(eGBList[0].costType, out item);
		
		if(item != null && item.SubCategory == ItemSubCategory.Goldbar) {
			float price = eGBPList[0].dayjoin == 0 ? 1 : Mathf.Pow(eGBList[0].extraPercent * 0.01f , eGBPList[0].dayjoin); 
			price = price == 0 ? 1 : price;
			TalkingDataUtil.OnTDPurchase("Event Gacha" , 1, eGBList[0].baseCost * price);
		}
	}

	public void Click_Price2()
	{
		if (UIManager.BaseScene.CheckInventoryFull()) {
			return;
		}

		requestBoxId = eGBList[1].boxItemId;

		JObject boxJson = new JObject();
		boxJson.Add("box", requestBoxId);

		RequestEventAction(boxJson.ToString());

		l_Item item = null;
		l_Item.DicTable.TryGetValue(eGBList[1].costType, out item);
		
		if(item != null && item.SubCategory == ItemSubCategory.Goldbar) {
			float price = eGBPList[1].dayjoin == 0 ? 1 : Mathf.Pow(eGBList[1].extraPercent * 0.01f , eGBPList[1].dayjoin); 
			price = price == 0 ? 1 : price;
			TalkingDataUtil.OnTDPurchase("Event Gacha" , 1, eGBList[1].baseCost * price);
		}
	}

	/// <summary>
	/// 이벤트 정보창의 활성화 여부를 설정한다
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	public void SetInfoObject(bool active)
	{
		if (obj_Info != null)
			obj_Info.SetActive(active);
	}

	#endregion
}
