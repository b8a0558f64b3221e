using UnityEngine;
using System.Linq;

public class Daily_DailyItem : UIScrollListBase 
{
	private vv_AchievementDaily data = null;
	
	public UILabel titleLabel;
	public UILabel fractionLabel;
	public UILabel rewardLabel;
	public UILabel maxNumLabel;
	public UISlider progressSlider;
	
	public GameObject itemSprite = null;
	public GameObject receiveStateSprite = null;
	public GameObject receiveBtnObj = null;
	
	private vt_PlayerItem itemInfo = null;
	
	private ItemIconForm itemIcon = null;
	
	/// <summary>
	/// Adding the form runs its Awake, which builds the icon children under itemSprite before
	/// OnSetItemData can use them.
	/// </summary>
	private void Awake()
	{
		itemIcon = itemSprite.AddComponent<ItemIconForm>();
	}
	
	public void OnSetItemData(vv_AchievementDaily _data)
	{
		data = _data;
		
		// The achievement id must exist in l_Achievement; a null row throws on the next line.
		var form = l_Achievement.List.Find(r => r.Id == data.AchievementId);
		
		if(form.RewardItemId != 1)
		{	
			itemIcon.SetActive(true);
			
			itemInfo = new vt_PlayerItem()
			{ 
				ItemId = form.RewardItemId, 
				Count = form.RewardItemStack
			};
			
			itemIcon.UpdateItemData(new ItemIconForm.Data() { itemInfo = itemInfo });
		}
		else
		{
			itemIcon.SetActive(false);
		}
		
		titleLabel.text = form.Desc;

		// A target of 0 or less gives 0 progress, so such an entry always stays in the progressing
		// state. Example: 3 of 5 gives 0.6 and hides the claim button; 5 of 5 gives 1 and shows
		// it.
		if((float)form.Data > 0)
			progressSlider.value = data.CurrentCount / (float)form.Data;
		else
			progressSlider.value = 0;

		fractionLabel.text = data.CurrentCount.ToString();


		maxNumLabel.text = form.Data.ToString();	

		StateChange(progressSlider.value < 1f ? true : false);
	}
	
	private void StateChange(bool isProgressing)
	{
		receiveBtnObj.SetActive(!isProgressing);
		receiveStateSprite.SetActive(isProgressing);
	}
	
	public void ReceiveReward()
	{
		// The toast is shown only when the request reports no error; on failure nothing is shown
		// here.
		AchievementRpcHelper.RequestCompensate(data.AchievementId, e =>
		{
            if (e == null)
            {
                OnToastPopup(itemInfo);
            }
		});
	}
	
	public void OnToastPopup(vt_PlayerItem item)
	{
		// 주간 퀘스트에서 아이템 수령 할시에 토스트 팝업 하도록하자
		string message;
		// Counts above 1 use the format with a quantity argument; the single-item format takes
		// only the name.
		if(item.Count > 1)
		{
			message = LocalSwitch.GetLocalUIString((int)LOCALUI_BASE_COMPONENT.TOAST_UNLOCK_NUM_FORMAT);
			message = string.Format(message, item.Count, LocalSwitch.GetLocalItemMessage(item.ItemId).Name);	
		}
		else
		{
			message = LocalSwitch.GetLocalUIString((int)LOCALUI_BASE_COMPONENT.TOAST_UNLOCK_ONE_FORMAT);
			message = string.Format(message, LocalSwitch.GetLocalItemMessage(item.ItemId).Name);
		}
		
		SimpleToastPopup.CreateSimpleToastPopup(message, null, 2300);
	}
}
