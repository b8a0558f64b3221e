/*
 * Loads guild rankings in two chained steps: step 0 fetches the top list into rankingList, step 1
 * sets MyGuildRankingData for the player's guild, and then the chain sets IsInitailize. The
 * player's entry comes from the cached GuildRankingInfo when it exists, otherwise from a server
 * call for the selected guild; with no selected guild it is not set. The arena and survival
 * getters return new empty objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ranking_GuildTab : Ranking_BaseTab
{
	List<vGuildRanking> rankingList = new List<vGuildRanking>();

	public Ranking_GuildTab()
    {
    }

    public override void Initialize()
    {
		IsGuild				= true;
		IsTopTab			= false;
		IsNationalAthlete	= false;

		rankingList.Clear();
		requestRpc(0);
    }

    public override List<vArenaRanking> GetRankingList(int index)
    {
		return new List<vArenaRanking>();
    }

	public override List<vGuildRanking> GetGuildRankingList()
	{
		return rankingList;
	}

    public override vArenaRanking GetMyRanking(int index)
    {
		return new vArenaRanking();
    }

	public override vSurvivalRanking GetSurvivalMyRanking()
	{
		return new vSurvivalRanking();
	}

	public override List<vSurvivalRanking> GetSurvivalRankingList()
	{
		return new List<vSurvivalRanking>();
	}
//-------------------------------------------------------

	void requestRpc(int index)
	{
		switch( index)
		{
		case 0:	requestAllRpc(index); break;
		case 1:	requestMyGuildRanking(index); break;
		default:
			IsInitailize = true;
			break;
		}
	}

	void requestAllRpc(int index)
	{
		GuildRpcHelper.GetGuildRankings( 0, 100, false, delegate(List<vGuildRanking> result, Exception e)
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
			else
			{
				// The reply replaces the list rather than being merged; on error the earlier list,
				// empty after Initialize, stays.
				rankingList = result;
			}
			requestRpc( ++index);
		});
	}

	void requestMyGuildRanking(int index)
	{
		// Cached info avoids a second server call; each path still ends by requesting step 2,
		// which finishes the chain.
		if ( Cache.Me.GuildRankingInfo == null)
		{
			vt_Guild guild = Cache.Me.GetSelectedGuildInfo();
			if (guild != null)
			{
				GuildRpcHelper.GetGuildRankingInfo( guild.GuildId, delegate(vGuildRankingInfo guildRankInfo, Exception e1)
				{
					// An error is shown; otherwise the entry is built from guildRankInfo, not from
					// the cache. The chain goes on either way.
					if (e1 != null)
					{
						RpcExceptionHandling.ShowCommonPopup(e1);
					}
					else if (guildRankInfo != null)
					{
						vGuildRanking myRanking = new vGuildRanking();
						myRanking.Guild		= guild;
						myRanking.Ranking	= guildRankInfo.GlobalRanking;
						myRanking.Point		= guildRankInfo.Point;
						MyGuildRankingData = myRanking;
					}
					requestRpc( ++index);
				});
			}
			else
			{
				requestRpc( ++index);
			}
		}
		else
		{
			MyGuildRankingData = makeMyGuildRanking();
			requestRpc( ++index);
		}
	}

	vGuildRanking makeMyGuildRanking()
	{
		vt_Guild myGuild = Cache.Me.GetSelectedGuildInfo();
		if ( myGuild == null)
		{
			// Null when no guild is selected, so MyGuildRankingData is set to null in that case.
			return null;
		}

		vGuildRanking result = new vGuildRanking();
		result.Guild		= Cache.Me.GetSelectedGuildInfo();
		result.Ranking		= Cache.Me.GuildRankingInfo.GlobalRanking;
		result.Point		= Cache.Me.GuildRankingInfo.Point;

		return result;
	}
}
