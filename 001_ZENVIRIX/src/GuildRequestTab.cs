/*
 * Shows the guilds the player has asked to join, and lets each request be cancelled. Every Show
 * fetches the list again, and Refresh either shows the empty marker or rebuilds the scroll rows.
 */
using UIHelp;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildRequestTab : BaseTab
{
	private GuildForm_BeforeJoin GuildFormBeforeJoin;

	public UIDraggablePanel2 scrollContent;

	public GameObject EmptyObj;

	public List<vt_Guild> GuildList = new List<vt_Guild>();

	public override void Awake()
	{
		base.Awake();
		EmptyObj.SetActive(false);
	}

	private void Start()
	{
		GuildFormBeforeJoin = parentForm as GuildForm_BeforeJoin;
	}

	public override void Show()
	{
		base.Show();
		RequestSubmitGuildList();
	}

	private void Update()
	{
	}

	private void Refresh()
	{
		scrollContent.RemoveAll();
		int items = GuildList.Count;
		// With no requests, only the empty marker is shown, and the scroll view stays cleared.
		if (items == 0)
		{
			EmptyObj.SetActive(true);
		}
		else
		{
			EmptyObj.SetActive(false);
			scrollContent.Init(items, delegate(UIListItem item, int index)
			{
				GuildListItem_BeforeJoin guildItem = item.Target.GetComponent<GuildListItem_BeforeJoin>();
				if (index >= 0)
				{
					vt_Guild info = GuildList[index];
					guildItem.OnSetItemDataForRequest(this, info);
				}
			});
			scrollContent.ResetPosition();
		}
	}

	public void RequestSubmitGuildList()
	{
		GuildRpcHelper.SubmitGuildList(delegate(List<vt_Guild> r, Exception e)
		{
			// GuildList is replaced before the exception is checked.
			GuildList = r;
			if (e == null)
			{
				Refresh();
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void OnCancelGuildMember(int guildId)
	{
		GuildRpcHelper.CancelGuildMember(guildId, delegate(Exception e)
		{
			if (e == null)
			{
				// After a successful cancel, the first entry with that id is dropped and the view
				// is redrawn without fetching again.
				GuildList.RemoveFirst((vt_Guild x) => x.GuildId == guildId);
				Refresh();
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void OnGuildDetail(int guildId)
	{
		GuildFormBeforeJoin.OnGuildDetail(guildId);
	}
}
