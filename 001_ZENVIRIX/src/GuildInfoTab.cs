/*
 * Shows a guild's attendance count, or a visitor panel, together with a scrolling member list.
 * Awake hides both panels, SetGuildCountInfo shows one of them, and SetGuildMembers binds rows to
 * the stored list.
 */
using UIHelp;
using System.Collections.Generic;
using UnityEngine;

public class GuildInfoTab : BaseTab
{
	[System.NonSerialized]
	public GuildForm_AfterJoin GuildFormAfterJoin;

	public GameObject VisitorInfoObj;

	public GameObject MemeberInfoObj;

	public UILabel AttendanceCount;

	public UIDraggablePanel2 scrollContent;

	private List<vt_GuildMember> GuildMembers;

	public override void Awake()
	{
		base.Awake();
		VisitorInfoObj.SetActive(false);
		MemeberInfoObj.SetActive(false);
		AttendanceCount.text = string.Empty;
	}

	private void Start()
	{
		// Set in Start rather than Awake, so the parent form is available only once Start has run.
		GuildFormAfterJoin = parentForm as GuildForm_AfterJoin;
	}

	private void Update()
	{
	}

	public void SetGuildCountInfo(int curCount, int maxCount, bool isVisitor)
	{
		// Only ever activates one of the two panels. Hiding them again happens only in Awake.
		if (!isVisitor)
		{
			MemeberInfoObj.SetActive(true);
			AttendanceCount.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildMainAttendanceCountNumber, curCount, maxCount);
		}
		else
		{
			VisitorInfoObj.SetActive(true);
		}
	}

	public void SetGuildMembers(List<vt_GuildMember> guildMembers)
	{
		GuildMembers = guildMembers;
		int items = GuildMembers.Count;
		scrollContent.Init(items, delegate(UIListItem item, int index)
		{
			GuildListItem_MemberList memberItem = item.Target.GetComponent<GuildListItem_MemberList>();
			// Rows with a negative index are skipped. The others read the stored list when the row
			// is filled.
			if (index >= 0)
			{
				vt_GuildMember info = GuildMembers[index];
				memberItem.OnSetItemDataForInfoTab(this, info);
			}
		});
		scrollContent.ResetPosition();
	}
}
