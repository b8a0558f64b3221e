using System.Collections.Generic;

/// <summary>
/// Data of one left tab of RankingForm. Initialize starts loading and sets IsInitailize when the
/// data is there; the flags tell the form which parts to show.
/// </summary>
public abstract class Ranking_BaseTab
{
	public bool IsInitailize = false;

	/// <summary>The tab lists guilds, not players.</summary>
	public bool IsGuild = false;

	/// <summary>The tab has the top sub-tabs (one list per bow type).</summary>
	public bool IsTopTab = false;

	/// <summary>The tab is the national team list, which has no own-rank row.</summary>
	public bool IsNationalAthlete = false;

	/// <summary>The player's own guild row, or null.</summary>
	public vGuildRanking MyGuildRankingData = null;

	public abstract void Initialize();

	public abstract List<vArenaRanking> GetRankingList(int index);

	public abstract List<vGuildRanking> GetGuildRankingList();

	public abstract vArenaRanking GetMyRanking(int index);

	public abstract vSurvivalRanking GetSurvivalMyRanking();

	public abstract List<vSurvivalRanking> GetSurvivalRankingList();
}
