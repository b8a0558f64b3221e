/*
 * Shows a single-box event gacha with three slot groups (off, on and end) and picks one of them
 * from the box's progress state. SetData reads the first box and its progress from the event JSON,
 * sets the daily-join label and the timer, then shows one group and fills its slots. A slot click
 * stores its index and sends the action. When the server reply reports a reward, Refresh sets
 * isReward, so a later SetData forces state 3 and reveals the results around the chosen slot. Each
 * cost rises by the factor extraPercent/100 for every join made today.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

public class EventModule_Gacha : EventModuleBase {

	[SerializeField] GameObject obj_OffGacha;
	[SerializeField] GameObject obj_OnGacha;
	[SerializeField] GameObject obj_EndGacha;

	[SerializeField] List<Event_GachaItem> list_OffItem;
	[SerializeField] List<Event_GachaItem> list_OnItem;
	[SerializeField] List<Event_GachaItem> list_EndItem;

	[SerializeField] GameObject obj_JoinCount;
	[SerializeField] UILabel label_JoinCount;

	/// <summary>
	/// Set from the server result in Refresh and cleared by the next SetData.
	/// </summary>
	bool isReward;

	int type;
	/// <summary>
	/// Index of the slot last clicked; setting_OnType shows the real result in that slot.
	/// </summary>
	int selectIndex;

	string moneyName;
	string itemIcon;
	string rewardItemIcon;
	string listItemTitle;

	EventGachaBox eGB;
	EventGachaBoxProgress eGBP;

	public override void SetData()
	{
		setting_JsonObj();
		//가챠 설정 (gachaJson, eventjson)
		//ex label, timer, reward...
		setting_Label();
		setting_EndTimer();

        //리워드 true 상태로 서버에서 응답이될때만 변화가있고, 그 다음에는 false로 변화가있다.
		if (isReward)
		{
			isReward = false;
			// Forcing state 3 makes the on-gacha group visible, so the revealed results appear.
			eGBP.state = 3;
		}

		// State 1 shows the off group, state 3 the on group, and states 2 and 4 the end group; any
		// other state shows none of them.
		if (obj_OffGacha != null)
			obj_OffGacha.SetActive(eGBP.state == 1);

		if (obj_OnGacha != null)
			obj_OnGacha.SetActive(eGBP.state == 3);

		if (obj_EndGacha != null)
			obj_EndGacha.SetActive(eGBP.state == 2 || eGBP.state == 4);

		switch ((EEventJoinStatus)eGBP.state) {
		case EEventJoinStatus.BeforeJoin:	//가챠는 의미가 없다 , 사라진다
			break;
		case EEventJoinStatus.Joined:		//이벤트 참여한 상태
			setting_OffType();
			break;
		case EEventJoinStatus.Achieved:		//이벤트 리워드 받는 상태
			setting_EndType();
			break;
		case EEventJoinStatus.Completed:	//이벤트 리워드 받은 상태
			setting_OnType();
			break;
		case EEventJoinStatus.CannotJoin:	//이벤트 참여 불가 상태
			setting_EndType();
			break;
		}
	}

	public override void Hide()
	{
	}

	protected override void Refresh(EventResult result)
	{
        // Stored before the base refresh so the reward flag is known when the view is rebuilt.
        isReward = result.HasReward;

		if(isReward && UIManager.BaseScene.topHud != null)
        {
            UIManager.BaseScene.topHud.UpdateEnergyInfo(null);
        }

        base.Refresh(result);
	}

	#region ButtonEvent

	public void Click_RequestActionItem(int index)
	{
        // Stored before the request so the result view knows which slot was chosen.
        selectIndex = index;
        Click_RequestAction();
		
		l_Item item = null;
		l_Item.DicTable.TryGetValue(eGB.costType, out item);

		if(item != null && item.SubCategory == ItemSubCategory.Goldbar) {
			// Example with extraPercent 150, dayjoin 2 and baseCost 100: 1.5 squared is 2.25, so
			// cost is 225. The purchase is reported only when the cost item is a gold bar.
			float price = eGBP.dayjoin == 0 ? 1 : Mathf.Pow(eGB.extraPercent * 0.01f , eGBP.dayjoin); 
			int cost = (int)(price * eGB.baseCost );
			TalkingDataUtil.OnTDPurchase("Event Gacha" , 1, cost);
		}
	}

	public void Click_Probability()
	{
		string url = l_SystemVariable.GetData<string>("ProbabilityExpose");
		// The URL template from the system table takes the language code and the box item id.
		url = string.Format(url, LocalSwitch.AsGachaUrltLang(), eGB.boxItemId);

		var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.ContractCanclePopup) as ContractCanclePopup;
		popup.ShowWebView(url);
	}

	public void Click_Refresh()
	{
		// Calls base.Refresh directly with HasReward false, so this class's override, with its
		// isReward update and HUD refresh, is skipped.
		EventResult er = new EventResult();
		er.EventElement = parentsPopup.GetEventElement(eventElement.EventId);
		er.HasReward = false;
		base.Refresh(er);
	}

	#endregion

	#region Help

	void setting_EndTimer()
    {
        if (remainTime > System.DateTime.Now)
            StartCoroutine(startEndTimer(remainTime));
        else
            StartCoroutine(startEndTimer(eventElement.EndTime));

    }

	void setting_JsonObj()
	{
		if (jsonObj == null)
			return;
		// Only the first entry of both the box list and the progress list is used.
		JToken gacha = jsonObj["gacha"];
		JToken box = gacha["box"];
		type = box.Value<int>("type");

		List<EventGachaBox> egbl = box["list"].ToObject<List<EventGachaBox>>();
		eGB = egbl[0];

		List<EventGachaBoxProgress> egbpl = gacha["progress"].ToObject<List<EventGachaBoxProgress>>();
		eGBP = egbpl[0];

		if (l_Item.DicTable.ContainsKey(eGB.costType))
			moneyName = l_Item.DicTable[eGB.costType].AssetName;
		if (l_Item.DicTable.ContainsKey(eGB.boxItemId))
			itemIcon = l_Item.DicTable[eGB.boxItemId].AssetName;
		if (l_Item.DicTable.ContainsKey(getRewardItemId()))
			rewardItemIcon = l_Item.DicTable[getRewardItemId()].AssetName;
        
		listItemTitle = LocalSwitch.GetLocalEventUIString(49);
	}

	void setting_Label()
	{
		string joinCountString = LocalSwitch.GetLocalEventUIString(48);
		if (obj_JoinCount != null)
			obj_JoinCount.SetActive(eGB.daylimit != 0);
		if (label_JoinCount != null)
			label_JoinCount.text = string.Format(joinCountString, (eGB.daylimit - eGBP.dayjoin));
	}


	/// <summary>
	/// 상품을 참여한 상태일때 (아직 끝나지 않았음)
	/// </summary>
	void setting_OffType ()
	{
		float price = eGBP.dayjoin == 0 ? 1 : Mathf.Pow(eGB.extraPercent * 0.01f , eGBP.dayjoin); 
		int cost = (int)(price * eGB.baseCost );
		for(int i = 0; i < list_OffItem.Count; ++i)
		{
			// Off slots show no lotto value, only the current price and the box icon.
			list_OffItem[i].SetData(Click_RequestActionItem, listItemTitle, i, 0, cost, moneyName, itemIcon, true);
		}
	}

	/// <summary>
	/// 상품을 참여한 상태일때 (이벤트가 완료되었음)
	/// </summary>
	void setting_OnType ()
	{
		// lottoCount is an integer division. Values at or above lottomax-3 count as high, and when
		// the real result is below that, one other slot is picked at random to show a high decoy
		// value.
		int maxValue = eGB.lottomax - 3;
		int changeObj = -1;
		int lottoCount = eGBP.lotto / eGB.lottoseed;
		if (lottoCount < maxValue) {
			changeObj = UnityEngine.Random.Range( 0, list_OnItem.Count - 2);
			// Random.Range with ints excludes its upper bound. Example with 4 slots: changeObj is
			// 0 or 1, and if it equals selectIndex 1 it moves to 2.
			if ( changeObj == selectIndex ) {
				if ( selectIndex == list_OnItem.Count - 1 ) {
					changeObj--;
                }
				else {
					changeObj++;
                }
            }
		}

		for(int i = 0; i < list_OnItem.Count; ++i)
		{
			if (selectIndex == i) {
				// The chosen slot shows the real lotto count and raw lotto value.
				list_OnItem[i].SetData(Click_RequestActionItem, listItemTitle, i, lottoCount, eGBP.lotto,
				                      moneyName, rewardItemIcon, true);
			}
			else {
				int lotto = 1;
				if (changeObj == i) {
					// Example with lottomax 10 and lottomin 1: the decoy gets 7 to 9, and the
					// other slots get 1 to 6. Each slot shows lotto times lottoseed.
					lotto = UnityEngine.Random.Range(maxValue, eGB.lottomax);
				}
				else {
					lotto = UnityEngine.Random.Range(eGB.lottomin, maxValue);
                }
                    
                list_OnItem[i].SetData(Click_RequestActionItem, listItemTitle, i, lotto, lotto * eGB.lottoseed,
                    moneyName, rewardItemIcon, false);
			}
		}
	}

	void setting_EndType ()
    {
		// Uses dayjoin minus 1, which is the price of the join already made. Example: dayjoin 1
		// gives factor 1, and dayjoin 3 gives (extraPercent/100) squared.
		float price = eGBP.dayjoin - 1 <= 0 ? 1 : Mathf.Pow(eGB.extraPercent * 0.01f , eGBP.dayjoin -1); 
		int cost = (int)(price * eGB.baseCost );

		for(int i = 0; i < list_EndItem.Count; ++i)
		{
        	list_EndItem[i].SetData(Click_RequestActionItem, listItemTitle, i, 0, cost, moneyName, itemIcon, true);
		}
	}

	#endregion
}
