/// <summary>
/// 서바이벌 제한 스탯 팝업 제어하는 스크립트
/// </summary>
using UnityEngine;
using System.Collections.Generic;

public class SurvivalRestrictionPopup : BaseDialog
{
	// Field
	[SerializeField]
	private UIDraggablePanel2					scroll_View;

	// Master Data
	private List<l_SurvivalWeekLimit>			limitList;

	// Property
	public override EPopUpType Type { get { return EPopUpType.SurvivalRestrictionPopup; } }

	// Methods
	public override void Show()
	{
		base.Show();
		init();
	}

	private void init()
	{
		// The data must be loaded first, because setting_ScrollView reads limitList.Count to size
		// the panel.
		setting_Data();
		setting_ScrollView();
	}

	private void setting_Data()
	{
		limitList = l_SurvivalWeekLimit.List;
	}
	
	private void setting_ScrollView()
	{
		SurvivalRestrictionListItem listItem = null;

		// The row callback casts the pooled item and fills it from limitList by index. Items of
		// another type are skipped. The single listItem variable is captured and reused by every
		// call.
		scroll_View.Init(limitList.Count, (item, index) =>
		                 {
			listItem = item.ScrollList as SurvivalRestrictionListItem;
			
			if (listItem != null)
			{
				listItem.SetData(limitList[index]);
			}
			return;
		},
		                 null,
		                 null,
		                 true);
	}
}
