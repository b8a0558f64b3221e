/*
 * Loads survival rankings with a single server call and exposes the player's state and the rival
 * list from the reply; the arena and guild getters return new empty objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ranking_SurvivalTab : Ranking_BaseTab
{
	vSurviveRanking data;

	public Ranking_SurvivalTab()
    {
    }

    public override void Initialize()
    {
		IsGuild				= false;
		IsTopTab			= false;
		IsNationalAthlete	= false;

		requestRpc();
    }

	public override List<vArenaRanking> GetRankingList(int index)
	{
		return new List<vArenaRanking>();
	}

	public override List<vGuildRanking> GetGuildRankingList()
	{
		return new List<vGuildRanking>();
	}

	public override vArenaRanking GetMyRanking(int index)
	{
		return new vArenaRanking();
	}

	public override vSurvivalRanking GetSurvivalMyRanking()
	{
		return data.StateInfo;
	}

	public override List<vSurvivalRanking> GetSurvivalRankingList()
	{
		return data.RivalRankings;
	}
//-------------------------------------------------------

	void requestRpc()
	{
		ArenaRpcHelper.GetSurviveRanking(0, 100, delegate(vSurviveRanking result, Exception e)
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
			else
			{
				data = result;

				// IsInitailize is set only on success; until then data is null, so callers need
				// this flag before using the survival getters.
				IsInitailize = true;
			}
		});
	}
}
