using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Friend request tab: the requests the player received, each accepted or refused from its row.
/// </summary>
public class FriendRequestTab : BaseTab
{
	/// <summary>
	/// Only the first 100 received requests are fetched, always from offset 0, and kept in the
	/// order the server sends.
	/// </summary>
	private const int MaxRequestCount = 100;

	public UIDraggablePanel2 scrollContent;
	public GameObject ListOffObj;

	private List<FriendCandidate> requestList = new List<FriendCandidate>();

	public override void Show()
	{
		base.Show();
		UpdateData();
	}

	public override void UpdateData()
	{
		FriendRpcHelper.GetFriendInviteList(0, MaxRequestCount, (list, e) =>
		{
			if (this == null)
				return;
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}

			requestList = list ?? new List<FriendCandidate>();
			RefreshList();
		});
	}

	private void RefreshList()
	{
		if (ListOffObj != null)
			ListOffObj.SetActive(requestList.Count == 0);

		scrollContent.Init(requestList.Count, (item, index) =>
		{
			if (index < 0)
				return;
			Friend_RequestItem row = item.Target.GetComponent<Friend_RequestItem>();
			if (row != null)
				row.OnSetItemData(this, requestList[index]);
		});
		scrollContent.ResetPosition();
	}

	public void AgreeClick(FriendCandidate candidate)
	{
		// The ids come from the candidate's Profile, not its Player. Accept and reject both
		// refresh through OnAnswered.
		FriendRpcHelper.AcceptFriend(candidate.Profile.AccountId, candidate.Profile.PlayerId, OnAnswered);
	}

	public void DenyClick(FriendCandidate candidate)
	{
		FriendRpcHelper.RejectFriend(candidate.Profile.AccountId, candidate.Profile.PlayerId, OnAnswered);
	}

	public void DetailInfoViewClick(FriendCandidate candidate)
	{
		FriendRpcHelper.GetFriendInfoDetails(candidate.Profile.AccountId, candidate.Profile.PlayerId, (info, e) =>
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			CharacterStatInfoDetailFriendPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.CharacterStatInfoDetailFriendPopup) as CharacterStatInfoDetailFriendPopup;
			if (popup != null)
				popup.SetFriendInfo(candidate.Profile.PlayerName, info);
		});
	}

	private void OnAnswered(Exception e)
	{
		if (e != null)
		{
			RpcExceptionHandling.ShowCommonPopup(e);
			return;
		}
		// Refresh only while the tab still exists. After a success, the answered request is gone
		// from the reloaded list.
		if (this != null)
			UpdateData();
	}
}
