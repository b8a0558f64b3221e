using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Daily missions tab of ChallengeForm: loads today's missions and lists them, rewards not yet
/// taken first.
/// </summary>
public class ChallengeDailyTab : BaseTab
{
	public UIDraggablePanel2 scrollContent;

	private List<vv_AchievementDaily> dailyList = new List<vv_AchievementDaily>();

	public override void Show()
	{
		base.Show();
		RequestDailyList();
	}

	public override void UpdateData()
	{
		RequestDailyList();
	}

	public void RequestDailyList()
	{
		AchievementRpcHelper.GetDailyAchievements((e) =>
		{
			if (this == null)
				return;
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}

			dailyList = new List<vv_AchievementDaily>(Cache.Me.vAchievementDailyList);
			// Rewards to take, then open ones, then those already rewarded; then by id.
			dailyList.Sort((a, b) =>
			{
				int ra = a.IsReward ? 2 : (a.Completed ? 0 : 1);
				int rb = b.IsReward ? 2 : (b.Completed ? 0 : 1);
				return ra != rb ? ra.CompareTo(rb) : a.AchievementId.CompareTo(b.AchievementId);
			});
			RefreshList();

			ChallengeForm form = parentForm as ChallengeForm;
			if (form != null)
				form.RefreshNewMark();
		});
	}

	private void RefreshList()
	{
		ChallengeForm form = parentForm as ChallengeForm;
		GameObject itemCardTemp = form != null ? form.itemCardTemp : null;

		scrollContent.Init(dailyList.Count, (item, index) =>
		{
			if (index < 0)
				return;
			DailyListItem row = item.Target.GetComponent<DailyListItem>();
			if (row != null)
				row.OnSetItemData(this, dailyList[index], itemCardTemp, false);
		});
		scrollContent.ResetPosition();
	}
}
