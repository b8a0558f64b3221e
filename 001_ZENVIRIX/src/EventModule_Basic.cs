/*
 * Shows a simple event with a countdown, a reward item's picture and texts, and a shop link. The
 * shop tab and product ids come from the event JSON, and Click_GotoShop hands them to the base
 * shop handler.
 */
using UnityEngine;

public class EventModule_Basic : EventModuleBase {

	[SerializeField] UITexture texture_Item;
	[SerializeField] UILabel label_ItemName;
	[SerializeField] UILabel label_ItemInfoName;
	[SerializeField] UILabel label_ItemInfo;
    private int _tabId;
    private int _productId;

	public override void SetData()
	{
		setting_EndTimer();
		setting_RewardInfo();
		setting_Extension();
	}

	public override void Hide()
	{
	}

	void setting_EndTimer()
	{
		// Counts down to remainTime while it is still in the future; otherwise it counts down to
		// the event end time.
		if (remainTime > System.DateTime.Now)
			StartCoroutine(startEndTimer(remainTime));
		else
			StartCoroutine(startEndTimer(eventElement.EndTime));
	}

	void setting_RewardInfo()
	{
		int itemId = getRewardItemId();
		// Zero means there is no reward item, so the item texture and labels are left unset.
		if ( itemId == 0 )
			return;
		
		l_Item item = l_Item.DicTable[itemId];
		ItemMessage itemMessage = LocalSwitch.GetLocalItemMessage(itemId);

		texture_Item.mainTexture = ResourceLoader.LoadType<Texture2D>( item.AssetName, "image.assetbundle");
		label_ItemName.text = itemMessage.Name;
		label_ItemInfoName.text = itemMessage.Name;
		label_ItemInfo.text = itemMessage.Desc;
	}

	void setting_Extension()
	{
		//추가 설정
		if (jsonObj != null) {
			_tabId = jsonObj.Value<int>("linkTapId");
			_productId = jsonObj.Value<int>("linkProductId");
		}
	}

	public void Click_GotoShop()
	{
		Click_GotoShopBase ( _tabId , _productId );
	}
}
