using UnityEngine;

using Debug = UnityEngine.Debug;

public class NationRankingListItem : RankingListItem
{
	public GameObject	TotalRankingSelectSprite;	// 전체랭킹 탭에서 선택된 상태를 표시한다.
	private NationRankingTab rootHandler;

	public override void Awake()
	{
		// Label_Rank 등 상위 클래스에서 초기화해주는 변수에 대해 자식에서 초기화시키지 말 것.	
		base.Awake();

		TotalRankingSelectSprite = GetChildObj(gameObject, "TotalRankingSelectSprite");
	}

	public override void OnSetItemData(int index, object obj, object root = null)
	{
		// The root is not passed to the base; this class keeps it itself as the ranking tab.
		base.OnSetItemData(index, obj, null);
		rootHandler = (NationRankingTab)root;
		
		// Every reused row starts unselected; OnTotalRankingSelect turns the marker on.
		TotalRankingSelectSprite.SetActive(false);
	}
	
	public void OnTotalRankingSelect()
	{
		TotalRankingSelectSprite.SetActive(true);
	}
	
	public void ViewDetail()
	{
		this.rootHandler.ViewDetail(this.rank);
	}
}
