/*
 * Runs the same seven-step loading chain as the global ranking tab, with its own caches: step 0 is
 * the overall list and steps 1 to 6 are one per bow or crossbow category. Each callback stores its
 * list under the step index, appends one personal entry and requests the next step. Past step 6 it
 * sets IsInitailize. The calls differ only in the flags passed and in the player's own rank, which
 * is LocalRanking.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ranking_LocalTab : Ranking_BaseTab
{
	/// <summary>
	/// Personal entries in step order; because every step appends once, entry i pairs with key i in
	/// rankingDic.
	/// </summary>
	List<vArenaRanking> myRankingList = new List<vArenaRanking>();
	Dictionary<int, List<vArenaRanking>> rankingDic = new Dictionary<int, List<vArenaRanking>>();

	public Ranking_LocalTab()
    {
    }

    public override void Initialize()
    {
		IsGuild				= false;
		IsTopTab			= true;
		IsNationalAthlete	= false;

		// Both caches are emptied before step 0 so appended entries start again at index 0.
		rankingDic.Clear();
		myRankingList.Clear();
		requestRpc(0);
    }

    public override List<vArenaRanking> GetRankingList(int index)
    {
		// Missing keys, from failed or pending steps, yield a fresh empty list instead of
		// throwing.
		if(rankingDic.ContainsKey(index))
		{
			return rankingDic[index];
		}

		return new List<vArenaRanking>();
    }

	public override List<vGuildRanking> GetGuildRankingList()
	{
		return new List<vGuildRanking>();
	}

    public override vArenaRanking GetMyRanking(int index)
    {
		// Reads the list directly; before step index has finished, the index is out of range and
		// the indexer throws.
		return myRankingList[index];
    }

	public override vSurvivalRanking GetSurvivalMyRanking()
	{
		return new vSurvivalRanking();
	}

	public override List<vSurvivalRanking> GetSurvivalRankingList()
	{
		return new List<vSurvivalRanking>();
	}
    //-------------------------
	void requestRpc(int index)
	{
		switch(index)
		{
		case 0:	requestAllRpc(index); break;
		case 1:	requestWeaponRpc(ItemSubCategory.ShortBow, index); break;
		case 2:	requestWeaponRpc(ItemSubCategory.CompositeBow, index); break;
		case 3:	requestWeaponRpc(ItemSubCategory.LongBow, index); break;
		case 4:	requestWeaponRpc(ItemSubCategory.Crossbow, index); break;
		case 5:	requestWeaponRpc(ItemSubCategory.RepeatCrossbow, index); break;
		case 6:	requestWeaponRpc(ItemSubCategory.HandCrossbow, index); break;
		default:
			IsInitailize = true;
			break;
		}
	}

	void requestAllRpc(int index)
	{
		// Compared with the global tab only the last flag differs, true here; the first two
		// arguments, 0 and 100, are the same.
		ArenaRpcHelper.GetRankings( 0, 100, false, false, true, delegate(List<vArenaRanking> result, Exception e)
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
			// Appended whether or not the call failed, keeping the alignment; the entry is
			// assembled from cached data, not from the reply.
			myRankingList.Add( makeAllMyRanking() );
			requestRpc( ++index);
		});
	}

	void requestWeaponRpc(ItemSubCategory weapon, int index)
	{
		ArenaRpcHelper.GetWeaponRankings(0, 100, false, true, weapon, delegate(vWeaponRankingInfo result, Exception e)
			{
				if (e != null)
				{
					RpcExceptionHandling.ShowCommonPopup(e);
				}
				else
				{
					if (rankingDic.ContainsKey(index))
					{
						rankingDic[index] = result.Rankings;
					}
					else
					{
						rankingDic.Add(index, result.Rankings);
					}
				}
				// Same alignment rule as the overall slot, but this entry comes from the server
				// reply when there is one.
				myRankingList.Add(result != null ? result.MyRank : new vArenaRanking());
				requestRpc( ++index);
			});
	}

	vArenaRanking makeAllMyRanking()
	{
		// Player row from the cache; a missing guild gives id 0 and an empty name, and the rank is
		// the cached LocalRanking.
		vt_Guild guild = Cache.Me.GetSelectedGuildInfo();
		vArenaRanking data = new vArenaRanking();

		data.Profile					=new vt_Profile();
		data.Profile.AccountId			= Cache.Me.SelectedPlayer.AccountId;
		data.Profile.PlayerId			= Cache.Me.SelectedPlayer.PlayerId;
		data.Profile.PlayerName			= Cache.Me.SelectedPlayer.PlayerName;

		data.Profile.GuildId			= guild == null ? 0 : guild.GuildId;
		data.Profile.GuildName			= guild == null ? string.Empty : guild.Name;

		data.Profile.FacebookId			= string.Empty;
		data.Profile.Country			= Singleton<OptionInfo>.I.Country;
		data.Profile.IsOnline			= true;
		data.Profile.Level				= Cache.Me.SelectedPlayer.Level;
		data.Profile.LastLoginDt		= Cache.Me.SelectedPlayer.LastLoginDt;
		data.Profile.BodyType			= Cache.Me.SelectedPlayer.BodyType;
		data.Profile.ArenaRank			= Cache.Me.SelectedPlayer.ArenaRank;
		data.Profile.ProfileImage		= Cache.Me.SelectedPlayer.ProfileImage;
		data.Profile.ArenaPoint			= Cache.Me.ArenaInfo.ArenaPoint;
		data.Profile.NationalAthlete	= Cache.Me.SelectedPlayer.NationalAthlete;
		data.Level						= Cache.Me.SelectedPlayer.Level;
		data.Ranking					= Cache.Me.ArenaRankingInfo.LocalRanking;
		data.Point						= Cache.Me.ArenaInfo.ArenaPoint;

		return data;
	}
}
