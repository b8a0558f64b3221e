/*
 * Loads national athlete arena rankings through the same seven chained steps as the other arena
 * tabs: the overall list, then one list per bow or crossbow category. Each list is stored under
 * its step index before the next step is requested, and IsInitailize is set after step 6. The tab
 * keeps no personal entries, and GetMyRanking always returns a new empty ranking.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ranking_NationalAthleteTab : Ranking_BaseTab
{
	Dictionary<int, List<vArenaRanking>> rankingDic = new Dictionary<int, List<vArenaRanking>>();

	public Ranking_NationalAthleteTab()
    {
    }

    public override void Initialize()
    {
		IsGuild				= false;
		IsTopTab			= true;
		IsNationalAthlete	= true;
		// Unlike the other arena tabs, rankingDic is not cleared here, so a second Initialize
		// overwrites each key on success and keeps the earlier list for a step that fails.
		requestRpc(0);
    }

    public override vArenaRanking GetMyRanking(int index)
    {
		return new vArenaRanking();
    }

    public override List<vArenaRanking> GetRankingList(int index)
    {
		// Steps that failed or are still pending give an empty list.
		if (rankingDic.ContainsKey(index))
		{
			return rankingDic[index];
		}

		return new List<vArenaRanking>();
    }

	public override List<vGuildRanking> GetGuildRankingList()
	{
		return new List<vGuildRanking>();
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
		switch(index)
		{
		case 0:	requestAllRpc(index); break;
		case 1:	requestWeaponRpc(ItemSubCategory.ShortBow, index); break;
		case 2:	requestWeaponRpc(ItemSubCategory.CompositeBow, index); break;
		case 3:	requestWeaponRpc(ItemSubCategory.LongBow, index); break;
		case 4:	requestWeaponRpc(ItemSubCategory.Crossbow, index); break;
		case 5:	requestWeaponRpc(ItemSubCategory.RepeatCrossbow,index); break;
		case 6:	requestWeaponRpc(ItemSubCategory.HandCrossbow, index); break;
		default:
			IsInitailize = true;
			break;
		}
	}

	void requestAllRpc(int index)
	{
		ArenaRpcHelper.GetNationalRankings( 0, 100, delegate(List<vArenaRanking> result, Exception e)
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
			else
			{
				if (rankingDic.ContainsKey(index))
				{
					rankingDic[index] = result;
				}
				else
				{
					rankingDic.Add(index, result);
				}
			}
			// There is no personal entry here, so the chain only stores the list and moves to the
			// next step, even after an error.
			requestRpc( ++index);
		});
	}

	void requestWeaponRpc(ItemSubCategory weapon, int index)
	{
		ArenaRpcHelper.GetNationalWeaponRankings( 0, 100, weapon, delegate(List<vArenaRanking> result, Exception e)
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
			else
			{
				if (rankingDic.ContainsKey(index))
				{
					rankingDic[index] = result;
				}
				else
				{
					rankingDic.Add(index, result);
				}
			}
			requestRpc( ++index);
		});
	}
}
