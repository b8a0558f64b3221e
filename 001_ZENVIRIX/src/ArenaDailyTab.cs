/*
 * Fills a scroll list with one entry per arena rank showing that rank's daily rewards, then
 * scrolls to the player's rank.
 */
using System.Collections.Generic;

public class ArenaDailyTab : BaseTab {
	public UIDraggablePanel2 scrollContent;

	public override void Awake ()
	{
		base.Awake ();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetArenaDailyReward(List<l_ArenaDailyReward> dayOfWeekRewardList)
	{
		scrollContent.RemoveAll ();

		List<l_ArenaRank> arenaRankList = l_ArenaRank.List.FindAll (x => x.ArenaRankId > 0);

		int countOfRank = arenaRankList.Count;
		// The callback fills the entry at an index with rewards whose Arena equals that rank's id.
		scrollContent.Init (countOfRank, delegate(UIListItem item, int index) {
			ArenaDailyListItem listItem = item.Target.GetComponent<ArenaDailyListItem>();
			if( index < 0 ){
				return;
			}
			l_ArenaRank info = arenaRankList[index];
			List<l_ArenaDailyReward> listOnwer = dayOfWeekRewardList.FindAll(x => x.Arena == info.ArenaRankId);
			listItem.SetData(listOnwer);
		});

		int myRankId = Cache.Me.SelectedPlayer.ArenaRank;

		// Rank 0 counts as rank 1, then becomes zero-based and capped at count minus two: with 10
		// ranks, rank 10 gives 9, then 8.
		if(myRankId == 0) myRankId = 1;

		myRankId--;

		if(myRankId >= (countOfRank - 2)){
			myRankId = countOfRank - 2;
		}

		scrollContent.ResetPosition ();
		scrollContent.StartSetPosition ((uint)myRankId);
	}

}
