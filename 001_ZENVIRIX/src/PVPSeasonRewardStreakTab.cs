/*
 * When shown, puts the popup's streak text and tip on the shared labels. It then groups the
 * popup's streakList into rows of up to four for the reward scroll, so seven achievements give
 * rows of 4 and 3.
 */
using UnityEngine;
using System.Collections.Generic;
using UIHelp;

public class PVPSeasonRewardStreakTab : BaseTab {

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
		// streakList is read next, so the popup's streak reply must already have filled it.
		rewardPopup = parentForm as PVPSeasonRewardPopup;
		SettingStreakInfo ();
	}

	/// <summary>
	/// 임팩트 관련 정보 UI 갱신
	/// </summary>
	private void SettingStreakInfo()
	{
		rewardPopup.MyStreakCountLabel.text = rewardPopup.MyStreakCount;
		rewardPopup.TipLabel.text = UIHelper.GetLocalSwitchUI (UI_MESSAGE.ArenaRewardPopupTip);

		List<List<vv_ArenaAchievement>> rankRewardList = new List<List<vv_ArenaAchievement>>();
		List<vv_ArenaAchievement> tempList = new List<vv_ArenaAchievement>();
		int maxRankerCount = 4;
		for(int i = 0; i < rewardPopup.streakList.Count; i++) {
			
			tempList.Add(rewardPopup.streakList[i]);
			
			if(tempList.Count % maxRankerCount == 0) {
				
				rankRewardList.Add(tempList);
				tempList = new List<vv_ArenaAchievement>();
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
