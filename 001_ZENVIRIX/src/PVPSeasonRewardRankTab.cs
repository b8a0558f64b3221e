/*
 * When shown, sets the shared popup's rank label from the player's cached global ranking and shows
 * the tip. It then groups the static l_ArenaRankReward.List into rows of up to four and binds them
 * to the popup's reward scroll. For example, nine rewards make rows of 4, 4 and 1.
 */
using UnityEngine;
using System.Collections.Generic;
using UIHelp;

public class PVPSeasonRewardRankTab : BaseTab {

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
		rewardPopup = parentForm as PVPSeasonRewardPopup;
		SettingRankingInfo ();
	}

	/// <summary>
	/// 순위정보 UI 셋팅
	/// </summary>
	private void SettingRankingInfo()
	{
		rewardPopup.MyRankLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, Cache.Me.ArenaInfo.GlobalRanking);
		rewardPopup.TipLabel.text = UIHelper.GetLocalSwitchUI (UI_MESSAGE.PVPRankingRewardPopupTip);


		List<List<l_ArenaRankReward>> rankRewardList = new List<List<l_ArenaRankReward>>();
		List<l_ArenaRankReward> tempList = new List<l_ArenaRankReward>();
		int maxRankerCount = 4;
		for(int i = 0; i < l_ArenaRankReward.List.Count; i++) {

			tempList.Add(l_ArenaRankReward.List[i]);

			if(tempList.Count % maxRankerCount == 0) {

				rankRewardList.Add(tempList);
				tempList = new List<l_ArenaRankReward>();
			}
		}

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
