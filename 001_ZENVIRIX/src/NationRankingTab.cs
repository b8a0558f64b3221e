/*
 * Ranking tab of PvpTotalRankingForm: Show looks up the parent form and resets the ranking state
 * through UpdateData.
 */
using System.Collections.Generic;
using UnityEngine;

public class NationRankingTab : BaseTab
{
	private PvpTotalRankingForm m_pvprankingForm;

	private int m_requestLastIndex;

	private int m_LastScrollIndex;

	public UIDraggablePanel2 scrollContent;

	private List<vArenaRanking> rankinfolist = new List<vArenaRanking>();

	private int searchIndex = -1;

	public override void Show()
	{
		base.Show();
		m_pvprankingForm = parentForm as PvpTotalRankingForm;
		UpdateData();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void UpdateData()
	{
		rankinfolist.Clear();
		m_requestLastIndex = 0;
		// -1 marks that no search position is set. The request index starts again from 0.
		searchIndex = -1;
	}

	private void RefreshRankingList()
	{
	}

	public void NotiHtoT(int headindex)
	{
	}

	public void NotiTtoH(int tailindex)
	{
	}

	public void ViewDetail(vArenaRanking _data)
	{
	}
}
