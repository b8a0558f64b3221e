using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Friend suggestion tab: players the server suggests (or those a name search finds), each row
/// asking for friendship with its apply button.
/// </summary>
public class FriendSuggestTab : BaseTab
{
	public UIDraggablePanel2 scrollContent;
	public GameObject ListOffObj;
	public UIInput SearchInput;

	private List<FriendCandidate> candidateList = new List<FriendCandidate>();

	public override void Show()
	{
		base.Show();
		UpdateData();
	}

	public override void UpdateData()
	{
		FriendRpcHelper.GetFriendCandidateList(false, OnList);
	}

	/// <summary>Lists the players whose name holds the typed text instead of the suggestions.</summary>
	public void OnSearch()
	{
		// An empty search keeps the current list.
		if (SearchInput == null || string.IsNullOrEmpty(SearchInput.value))
			return;
		FriendRpcHelper.GetFriendCandidate(SearchInput.value, OnList);
	}

	private void OnList(List<FriendCandidate> list, Exception e)
	{
		// Unity's overloaded == reports a destroyed component as null, so a reply that arrives
		// after the tab is gone stops here.
		if (this == null)
			return;
		if (e != null)
		{
			RpcExceptionHandling.ShowCommonPopup(e);
			return;
		}

		// A null reply counts as an empty list.
		candidateList = list ?? new List<FriendCandidate>();
		if (ListOffObj != null)
			ListOffObj.SetActive(candidateList.Count == 0);

		scrollContent.Init(candidateList.Count, (item, index) =>
		{
			if (index < 0)
				return;
			Friend_SuggestItem row = item.Target.GetComponent<Friend_SuggestItem>();
			if (row != null)
				row.OnSetItemData(candidateList[index], ApplyFriend);
		});
		scrollContent.ResetPosition();
	}

	private void ApplyFriend(FriendCandidate candidate)
	{
		FriendRpcHelper.ProposeFriends(candidate.Profile.AccountId, candidate.Profile.PlayerId, (e) =>
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			NoticeFriendPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.NoticeFriendPopup) as NoticeFriendPopup;
			if (popup != null)
				popup.Set(
					UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoResourcesPopup_01),
					UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeFriendPopup_Message_02),
					candidate.Profile.PlayerName, string.Empty);
			if (this != null)
			{
				// Drops the proposed player and redraws through OnList, so the scroll shrinks by
				// one and the empty marker turns on after the last row.
				candidateList.Remove(candidate);
				OnList(candidateList, null);
			}
		});
	}
}
