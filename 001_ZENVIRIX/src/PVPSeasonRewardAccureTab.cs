/*
 * When shown, fills the shared reward popup with the win count and tip, then splits the popup's
 * accureList into rows of up to four and binds them to the popup's reward scroll. For example, ten
 * achievements become rows of 4, 4 and 2.
 */
using UnityEngine;
using System.Collections.Generic;
using UIHelp;

public class PVPSeasonRewardAccureTab : BaseTab {
	private PVPSeasonRewardPopup rewardPopup;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void Show ()
	{
		base.Show ();
		// accureList is read right after this cast, so the popup's accure reply must already have
		// filled it.
		rewardPopup = parentForm as PVPSeasonRewardPopup;
		SettingAccureInfo ();
	}

	private void SettingAccureInfo()
	{
		rewardPopup.TotalWinCountLabel.text = rewardPopup.TotalWinCount;
		rewardPopup.TipLabel.text = UIHelper.GetLocalSwitchUI (UI_MESSAGE.ArenaRewardPopupTip);

		List<List<vv_ArenaAchievement>> rankRewardList = new List<List<vv_ArenaAchievement>>();
		List<vv_ArenaAchievement> tempList = new List<vv_ArenaAchievement>();
		int maxRankerCount = 4;
		for(int i = 0; i < rewardPopup.accureList.Count; i++) {
			
			tempList.Add(rewardPopup.accureList[i]);
			
			if(tempList.Count % maxRankerCount == 0) {
				
				rankRewardList.Add(tempList);
				tempList = new List<vv_ArenaAchievement>();
			}
		}

		// Adds the leftover partial row that the modulo check never flushed.
		if(tempList.Count > 0)
			rankRewardList.Add(tempList);


		rewardPopup.rewardScroll.RemoveAll();
		int scrollCount = rankRewardList.Count;
		rewardPopup.rewardScroll.Init(scrollCount, delegate(UIListItem item, int index){
			PVPSeasonRewardItem scriptItem = item.Target.GetComponent<PVPSeasonRewardItem>();
			if(index >= 0) {
				scriptItem.OnSetItemData(index, rankRewardList[index]);
			}
			
		});

		rewardPopup.rewardScroll.ResetPosition();
	}
}
