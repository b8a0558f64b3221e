using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Accrued achievements tab of ChallengeForm: loads the achievements and lists them, rewards not
/// yet taken first.
/// </summary>
public class ChallengeAchievementTab : BaseTab
{
	public UIDraggablePanel2 scrollContent;

	private List<vv_Achievement> achievementList = new List<vv_Achievement>();

	public override void Show()
	{
		base.Show();
		RequestAchievementlList();
	}

	public override void UpdateData()
	{
		RequestAchievementlList();
	}

	public void RequestAchievementlList()
	{
		AchievementRpcHelper.GetAccrueAchievements((e) =>
		{
			if (this == null)
				return;
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}

			achievementList = new List<vv_Achievement>(Cache.Me.vAchievementAccumList);
			// Rewards to take, then open ones, then those already rewarded; then by id.
			achievementList.Sort((a, b) =>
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

		scrollContent.Init(achievementList.Count, (item, index) =>
		{
			if (index < 0)
				return;
			AchievementItem row = item.Target.GetComponent<AchievementItem>();
			if (row != null)
				row.OnSetItemData(this, achievementList[index], itemCardTemp);
		});
		scrollContent.ResetPosition();
	}
}
