using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// World ranking tab of the total ranking form: the global arena ranking, loaded a page at a time
/// as the list's end comes into view, with a player's detail on a row's button.
/// </summary>
public class WorldRankingTab : BaseTab
{
	private const int PageSize = 30;
	private const int MaxCount = 100;

	public UIDraggablePanel2 scrollContent;

	private List<vArenaRanking> rankinfolist = new List<vArenaRanking>();
	private int m_requestLastIndex;
	private bool m_holdRequest;
	private bool m_endRanking;

	public override void Show()
	{
		base.Show();
		UpdateData();
	}

	public override void UpdateData()
	{
		rankinfolist.Clear();
		m_requestLastIndex = 0;
		m_endRanking = false;
		RequestRanking();
	}

	private void RequestRanking()
	{
		if (m_holdRequest || m_endRanking)
			return;

		m_holdRequest = true;
		ArenaRpcHelper.GetRankings(m_requestLastIndex, PageSize, false, false, false, delegate(List<vArenaRanking> result, Exception e)
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}

			m_holdRequest = false;
			if (result.Count < PageSize)
				m_endRanking = true;

			bool first = m_requestLastIndex == 0;
			rankinfolist.AddRange(result);
			m_requestLastIndex = rankinfolist.Count;
			if (rankinfolist.Count >= MaxCount)
				m_endRanking = true;

			if (first)
				RefreshRankingList();
			else if (scrollContent != null)
				scrollContent.SetCount(rankinfolist.Count);
		});
	}

	private void RefreshRankingList()
	{
		if (scrollContent == null)
			return;

		scrollContent.Init(rankinfolist.Count, (item, index) =>
		{
			if (index < 0 || index >= rankinfolist.Count)
				return;
			RankingListItem script = item.Target.GetComponent<RankingListItem>();
			if (script != null)
				script.OnSetItemData(index, rankinfolist[index], this);
		}, NotiHtoT, NotiTtoH);
		scrollContent.ResetPosition();
	}

	public void NotiHtoT(int headindex)
	{
	}

	/// <summary>The next page is asked for when the last loaded row comes into view.</summary>
	public void NotiTtoH(int tailindex)
	{
		if (m_requestLastIndex - tailindex == 1)
			RequestRanking();
	}

	public void ViewDetail(vArenaRanking _data)
	{
		if (_data == null || _data.Profile == null)
			return;

		CharDetailInfo.CachedPlayerId = _data.Profile.PlayerId;
		CharDetailInfo.CachedBot = false;
		UIManager.BaseScene.ShowFormType(EFormType.CharDetailInfo, false);
	}
}
