/*
 * A ranking row that adds a highlight sprite and a detail link to RankingListItem. Each data
 * refresh stores the owning WorldRankingTab and hides the highlight. OnTotalRankingSelect shows
 * the highlight, and ViewDetail passes the row's rank to the tab.
 */
using UnityEngine;

public class WorldRankingListItem : RankingListItem
{
	public GameObject TotalRankingSelectSprite;

	private WorldRankingTab rootHandler;

	public override void Awake()
	{
		base.Awake();
		TotalRankingSelectSprite = GetChildObj(base.gameObject, "TotalRankingSelectSprite");
	}

	public override void OnSetItemData(int index, object obj, object root = null)
	{
		base.OnSetItemData(index, obj, null);
		// The root is cast, so it must be a WorldRankingTab or null, and the base class is given
		// null instead.
		rootHandler = (WorldRankingTab)root;
		TotalRankingSelectSprite.SetActive(value: false);
	}

	public void OnTotalRankingSelect()
	{
		TotalRankingSelectSprite.SetActive(value: true);
	}

	public void ViewDetail()
	{
		rootHandler.ViewDetail(rank);
	}
}
