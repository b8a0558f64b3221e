/*
 * Shows an attendance event: reads the attended-day count and title settings from the event JSON,
 * turns every attendance row of the event's group into one reward slot, and fills a reward scroll
 * plus a panel for the final day's reward. SetData runs the steps in a fixed order. The JSON step
 * must come first because the scroll and labels read attDate, attJoinParam and attTileInfo. The
 * item step must come before the scroll and the final-reward panel, which read attItems. Refresh
 * adds a toast after the base refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EventModule_Attendance : EventModuleBase {

	[SerializeField] UILabel label_TitleSub;
	[SerializeField] UILabel label_RewardCount;
	[SerializeField] UIDraggablePanel2 scroll_RewardItem;
	[SerializeField] GameUITexture texture_lastItem;
	[SerializeField] UILabel label_lastItemName;
	[SerializeField] UILabel label_lastItemTitle;
	[SerializeField] UILabel label_lastItemInfo;

	/// <summary>
	/// True only when the event state is Achieved; it lets the slot at index attDate show as
	/// claimable.
	/// </summary>
	private bool rewardPossible;
	/// <summary>
	/// Days already attended, from "attDate"; it is also the index of the next slot to claim.
	/// </summary>
	private int attDate;
	private int attJoinParam;
	private int attTileInfo;

	List<vt_PlayerItem> attItems = new List<vt_PlayerItem>();

	public override void SetData()
	{
		rewardPossible = eventElement.State == EEventJoinStatus.Achieved;
		setting_JsonObj();
		setting_AttendanceItem();
		setting_AttendanceScroll();
		setting_View();
		setting_TitleInfoMessage();
	}

	public override void Hide()
	{
	}

	protected override void Refresh(EventResult result)
	{
		base.Refresh(result);
		SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalUIString(11), null);
	}

	void setting_JsonObj()
	{
		// With no JSON the fields keep their current values (zero on first use), so the title
		// message is skipped and the count label shows 0.
		if (jsonObj == null)
			return;
		attDate = jsonObj.Value<int>("attDate");
		attTileInfo = jsonObj.Value<int>("titleInfo");

		var attCondition = jsonObj["attJoinCondition"];
		// The join condition is optional; without it the title message is shown without a format
		// argument.
		if (attCondition != null)
			attJoinParam = attCondition.Value<int>("value1");


    }

	void setting_TitleInfoMessage()
	{
		// Zero means no title string is configured, and label_EndTimer keeps its current text.
		if (attTileInfo == 0)
			return;
        var message = LocalSwitch.GetLocalEventUIString(attTileInfo);

		if (attJoinParam != 0)
			label_EndTimer.text = string.Format(message, attJoinParam);
		else
			label_EndTimer.text = message;
    }

	/**
	 * @brief 출석 마스터 테이블에서 참여한 이벤트리스트 찾아온다
	 */
	void setting_AttendanceItem()
	{
		l_EventAttendanceMaster master = l_EventAttendanceMaster.List.Find(x => x.EventId == eventElement.EventId);
        List<l_EventAttendance> aeList = l_EventAttendance.List.FindAll(x => x.AttendanceGroup == master.AttendanceGroup );

		// Cleared first so repeated SetData calls do not append the slots again.
		attItems.Clear();

		for (int i = 0; i < aeList.Count; i++)
		{
			// Each reward slot shows a single item with count 1, in table order.
			vt_PlayerItem playeritem = vt_PlayerItem.CreateItem(0, aeList[i].ItemId, 1, false);
			attItems.Add(playeritem);
		}
    }

	void setting_AttendanceScroll()
	{
		// Captured by the lambda and reassigned for every row, so this initial value is always
		// overwritten.
		EventChestItem.BTN_STATE btnState = EventChestItem.BTN_STATE.COMPLETE;
		BodyType bt = Cache.Me.SelectedPlayer.BodyType;

		scroll_RewardItem.Init( attItems.Count, (item, index) => {
			// Example with attDate 3: slots 0 to 2 are COMPLETE, slot 3 is ON if rewardPossible
			// and READY otherwise, and slot 4 onward is READY.
			if (attDate > index)
				btnState = EventChestItem.BTN_STATE.COMPLETE;
			else if (attDate == index && rewardPossible)
				btnState = EventChestItem.BTN_STATE.ON;
			else
				btnState = EventChestItem.BTN_STATE.READY;
            
			var listItem = item.ScrollList.GetComponent<EventChestItem>();
			listItem.SetData(this, attItems[index], btnState, bt, Click_RequestAction);
		}
		, null, null, true );
		scroll_RewardItem.ResetPosition();
	}

	void setting_View()
	{
		var rewardText = LocalSwitch.GetLocalEventUIString(12);
		label_RewardCount.text = string.Format( rewardText , attDate);


		// With no slots the final-reward panel keeps whatever it showed before.
		if ( attItems.Count == 0) {
			return;
		}
        // The last slot is the final day's reward.
        l_Item item = attItems[attItems.Count - 1].Item;
		Texture2D firstTex = ResourceLoader.LoadType<Texture2D>(item.AssetName, "image.assetbundle");
		// The "_a" asset is the alpha texture; each texture is assigned only if it loads, so a
		// missing one leaves the previous texture in place.
		Texture2D secondTex = ResourceLoader.LoadType<Texture2D>(item.AssetName + "_a", "image.assetbundle");

		if (firstTex != null) {
			texture_lastItem.mainTexture = firstTex;
        }
		if (secondTex != null) {
			texture_lastItem.alphaTexture = secondTex;
        }



		var lastItemTitleText = LocalSwitch.GetLocalEventUIString(16);
        // The title is formatted with the total number of days, which is the slot count.
        label_lastItemTitle.text = string.Format(lastItemTitleText, attItems.Count);

		ItemMessage itemMessage = LocalSwitch.GetLocalItemMessage(item.Id);
		label_lastItemName.text = itemMessage.Name;
		label_lastItemInfo.text = itemMessage.Desc;
	}
}
