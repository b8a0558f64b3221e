using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Friend list tab: the player's friends, ranked by arena points, with removal, gifts and the
/// friend's details from each row.
/// </summary>
public class FriendListTab : BaseTab
{
	/// <summary>
	/// Only the first 100 friends are fetched, because UpdateData always asks from offset 0.
	/// </summary>
	private const int MaxFriendCount = 100;

	public UIDraggablePanel2 scrollContent;
	public GameObject ListOffObj;

	private List<FriendPresence> friendList = new List<FriendPresence>();

	public override void Show()
	{
		base.Show();
		UpdateData();
	}

	public override void UpdateData()
	{
		FriendRpcHelper.GetFriendList(0, MaxFriendCount, (list, e) =>
		{
			// Unity's == reports a destroyed component as null, so a reply that arrives after the
			// tab is gone is dropped.
			if (this == null)
				return;
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}

			friendList = list ?? new List<FriendPresence>();
			// Most arena points first; a row's rank is its place in this order.
			friendList.Sort((a, b) => b.Profile.ArenaPoint.CompareTo(a.Profile.ArenaPoint));
			RefreshList();
		});
	}

	private void RefreshList()
	{
		// The empty-list marker shows only when no friends came back.
		if (ListOffObj != null)
			ListOffObj.SetActive(friendList.Count == 0);

		scrollContent.Init(friendList.Count, (item, index) =>
		{
			if (index < 0)
				return;
			Friend_ListItem row = item.Target.GetComponent<Friend_ListItem>();
			// index + 1 makes ranks 1-based: after sorting, the first row shows 1 and the tenth
			// shows 10.
			if (row != null)
				row.OnSetItemData(this, friendList[index], index + 1);
		});
		scrollContent.ResetPosition();
	}

	public void RemoveFriend(vv_Friend friend)
	{
		FriendRpcHelper.DimissFriends(friend.FriendAccountId, friend.FriendPlayerId, (e) =>
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			// A success reloads the whole list instead of editing it locally, so the ranks are
			// rebuilt.
			if (this != null)
				UpdateData();
		});
	}

	public void SendGift(vv_Friend friend)
	{
		FriendRpcHelper.SendGift(friend.FriendAccountId, friend.FriendPlayerId, (state, e) =>
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			if (this != null)
				UpdateData();
		});
	}

	public void DetailInfoViewClick(vv_Friend friend)
	{
		FriendRpcHelper.GetFriendInfoDetails(friend.FriendAccountId, friend.FriendPlayerId, (info, e) =>
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			CharacterStatInfoDetailFriendPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.CharacterStatInfoDetailFriendPopup) as CharacterStatInfoDetailFriendPopup;
			if (popup != null)
				popup.SetFriendInfo(friend.FriendPlayerName, info);
		});
	}
}
