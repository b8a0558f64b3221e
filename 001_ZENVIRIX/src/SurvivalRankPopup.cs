/*
 * Shows a list of survival profiles in a recycling scroll panel and opens it near the local
 * player's row. Init stores the list, sizes the panel to its count and registers
 * updateRemainMemberScrollView as the row callback, which fills each visible item from the stored
 * list by index.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class SurvivalRankPopup : BaseDialog
{
	////////////////////////////////////////////////////////////////////////// Field
	[SerializeField]
	private UIDraggablePanel2 scrollView;
	
	// Master Data
	private List<vt_Profile>							listMember;
	
	////////////////////////////////////////////////////////////////////////// Property
	/// <summary>
	/// 이 컴포넌트가 가진 Type을 반환함
	/// </summary>
	public override EPopUpType Type 
	{ 
		get 
		{
			return EPopUpType.SurvivalRankPopup;
		} 
	}
	
	////////////////////////////////////////////////////////////////////////// Methodz
	public override void Show()
	{
		base.Show();
	}

	public void Init(List<vt_Profile> _listMember)
	{
		listMember = _listMember;
		
		setting_RemainMemberScrollView();
	}
	
	private void setting_RemainMemberScrollView()
	{
		scrollView.Init(listMember.Count, updateRemainMemberScrollView, null, null, true);

		scrollView.UpdatePosition();

		int temp = listMember.FindIndex(x => (x.PlayerId == SurvivalUtil.SurvivalMyInfo.player.PlayerId));

		// Starts three rows above the player's entry so that row is not pinned to the top. For
		// example, index 10 gives 7, while index 1 or a player who is not found (-1) clamps to 0.
		temp = temp - 3;
		temp = temp < 0 ? 0 : temp;

		scrollView.StartSetPosition((uint)temp);
	}
	
	private void updateRemainMemberScrollView(UIListItem item, int index)
	{
		if (index < 0 || listMember.Count == 0)
		{
			return;
		}
		
		SurvivalRankListItem rankListItem = item.ScrollList as SurvivalRankListItem;
		
		if (rankListItem != null)
		{
			rankListItem.InitSurvivalRankListItem(listMember[index]);
		}
	}
}
