using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Accumulated global arena ranking tab. There are no per-bow lists of accumulated points, so the
/// tab has one slot and no top tabs.
/// </summary>
public class Ranking_AccuGlobalTab : Ranking_BaseTab
{
	List<vArenaRanking> rankingList = new List<vArenaRanking>();
	vArenaRanking myRanking = new vArenaRanking();

	public override void Initialize()
	{
		IsGuild				= false;
		IsTopTab			= false;
		IsNationalAthlete	= false;

		// The list is cleared before the request goes out. Until the callback arrives,
		// GetRankingList returns an empty list instead of rows from an earlier load.
		rankingList.Clear();
		ArenaRpcHelper.GetRankings(0, 100, false, true, false, delegate(List<vArenaRanking> result, Exception e)
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
			else
			{
				rankingList = result;
			}
			// The own row is rebuilt and IsInitailize is set on both the error and the success
			// path. After a failed request the tab still finishes initializing, with an empty list
			// and the player's own row from the cache.
			myRanking = makeAccuMyRanking();
			IsInitailize = true;
		});
	}

	public override List<vArenaRanking> GetRankingList(int index)
	{
		return rankingList;
	}

	public override List<vGuildRanking> GetGuildRankingList()
	{
		return new List<vGuildRanking>();
	}

	public override vArenaRanking GetMyRanking(int index)
	{
		return myRanking;
	}

	public override vSurvivalRanking GetSurvivalMyRanking()
	{
		return new vSurvivalRanking();
	}

	public override List<vSurvivalRanking> GetSurvivalRankingList()
	{
		return new List<vSurvivalRanking>();
	}

	/// <summary>The player's own row from the cache, with the accumulated rank and points.</summary>
	vArenaRanking makeAccuMyRanking()
	{
		vt_Guild guild = Cache.Me.GetSelectedGuildInfo();
		vArenaRanking data = new vArenaRanking();

		data.Profile					= new vt_Profile();
		data.Profile.AccountId			= Cache.Me.SelectedPlayer.AccountId;
		data.Profile.PlayerId			= Cache.Me.SelectedPlayer.PlayerId;
		data.Profile.PlayerName			= Cache.Me.SelectedPlayer.PlayerName;
		// With no selected guild, the profile gets guild id 0 and an empty guild name instead of
		// throwing.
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
		// Rank and Point come from the accumulated ranking fields. Profile.ArenaPoint above holds
		// the current arena point, so the two values can differ.
		data.Ranking					= Cache.Me.ArenaRankingInfo.GlobalAccureRanking;
		data.Point						= Cache.Me.ArenaRankingInfo.ArenaAccurePoint;

		return data;
	}
}
