/*
 * Fills the player's arena summary panel from a vEnterArena reply: rank name, level, nickname,
 * guild, season time left, win counts, rankings and an arena point bar. Awake blanks every label
 * and SettingInfo writes them later. The bar's bounds come from two parallel arrays built from
 * l_ArenaRank, where each rank owns one slot except the top rank, whose span is split into steps
 * sized by system variable 141; GetAPValueIndex picks the slot for the player's rank and points.
 * The spawned flag shows FlagEffectObj through an animation event and is returned to the allocator
 * in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class PVPArenaMyInfo : MonoBehaviour
{	
	public	UILabel			ArenaNameLabel;
	public	UILabel			ArenaRankIdLabel;
	public	UILabel			MyLevelLabel;
	public	UILabel			MyNickNameLabel;

	public 	UILabel			SeasonRemainTime;

	public	UILabel			CurAPLabel;
	public	UILabel			DemotionAPLabel;
	public	UILabel			PromotionAPLabel;
	public	UISlider		APSlider;

	public	UILabel			CareerHighAPLabel;

	public	UILabel			SeasonWinCountLabel;
	public	UILabel			SeasonWinningStreakLabel;
	public	UILabel			NationRankLabel;
	public	UILabel			GlobalRankLabel;

	public	UILabel			FreeSeasonRemainTimeLabel;
	public	UILabel			FreeSeasonGuildNameLabel;
	public	UILabel			FreeSeasonMyLevelLabel;
	public	UILabel			FreeSeasonMyNickNameLabel;
	public	GameObject		ArenaFlagPositionObj;
	public	GameObject		FlagEffectObj;
	GameObject ArenaFlagObj;

	public void Awake()
	{
		InitData();
	}

	void OnDestroy()
	{
		if (ArenaFlagObj != null)
		{
			GameObjectAllocator.Destroy(ArenaFlagObj);
		}
	}
	/// <summary>
	/// Empties the text labels, sets the point labels to "0" and the slider to 0, so prefab values
	/// don't show before SettingInfo runs.
	/// </summary>
	private	void	InitData()
	{
		ArenaNameLabel.text							= String.Empty;
		ArenaRankIdLabel.text						= String.Empty;
		MyLevelLabel.text							= String.Empty;
		MyNickNameLabel.text						= String.Empty;

		SeasonRemainTime.text						= string.Empty;

		CurAPLabel.text								= "0";
		DemotionAPLabel.text						= "0";
		PromotionAPLabel.text						= "0";
		APSlider.value								= 0;

		CareerHighAPLabel.text						= String.Empty;

		SeasonWinCountLabel.text					= String.Empty;
		SeasonWinningStreakLabel.text				= String.Empty;
		NationRankLabel.text						= String.Empty;
		GlobalRankLabel.text						= String.Empty;

		FreeSeasonRemainTimeLabel.text				= string.Empty;
		FreeSeasonGuildNameLabel.text				= string.Empty;
		FreeSeasonMyLevelLabel.text					= String.Empty;
		FreeSeasonMyNickNameLabel.text				= String.Empty;
	}

	public	void	SettingInfo(vEnterArena arenaInfo)
	{
		ArenaFlagObj								= UIHelp.UIHelper.MakeArenaFlag(arenaInfo.ArenaRank, ArenaFlagPositionObj.transform, 2);
		if (ArenaFlagObj != null)
		{
			AnimationWrapper		wrapper	= ArenaFlagObj.GetComponent<AnimationWrapper>();
			// The Flag_start event calls StartFlagEffect to show FlagEffectObj; it is registered
			// before playback starts.
			wrapper.AddEvent("Flag_start", 1, StartFlagEffect);
			wrapper.PlayForMode();
		}
		
		int[]			demotionAPRange	= GetDemotionAPRange();
		int[]			promotionAPRange= GetPromotionAPRange();
		
		// Both arrays share one indexing, so a single index gives the lower (demotion) and upper
		// (promotion) bound of the current segment.
		int				index			= GetAPValueIndex(demotionAPRange, arenaInfo.ArenaRank, arenaInfo.ArenaPoint);
		int				curPromotionAP	= promotionAPRange[index];
		int				curDemotionAP	= demotionAPRange[index];

		MyLevelLabel.text							= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, Cache.Me.SelectedPlayer.Level);
		MyNickNameLabel.text						= UIHelp.UIHelper.GetMyNationalAthleteName();
		FreeSeasonMyLevelLabel.text					= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, Cache.Me.SelectedPlayer.Level);
		FreeSeasonMyNickNameLabel.text				= UIHelp.UIHelper.GetMyNationalAthleteName();

		// The guild label stays hidden when the player has no guild info.
		FreeSeasonGuildNameLabel.gameObject.SetActive(false);
		vt_Guild myGuildInfo = Cache.Me.GetSelectedGuildInfo();
		if (myGuildInfo != null)
		{
			FreeSeasonGuildNameLabel.gameObject.SetActive(true);
			FreeSeasonGuildNameLabel.text			= myGuildInfo.Name;
		}
		
		l_ArenaRank		arenaRank	= l_ArenaRank.List.Find(x => x.ArenaRankId == arenaInfo.ArenaRank);

		if (arenaRank != null)
		{
			ArenaNameLabel.text							= LocalSwitch.GetArenaRankMessage(arenaRank.ArenaRankId).ArenaName;
			ArenaRankIdLabel.text						= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShopArenaRank, arenaRank.ArenaRankId);
			// Rank id 0 hides the rank number label; the name label still shows.
			if(arenaRank.ArenaRankId ==0)
			{
				ArenaRankIdLabel.gameObject.SetActive(false);
			}

			UI_MESSAGE[]	messages						= new UI_MESSAGE[] {	
																			UI_MESSAGE.SeasonTimeLimit_01, 
																			UI_MESSAGE.SeasonTimeLimit_02,
                                                                            UI_MESSAGE.SeasonTimeLimit_03,
																			UI_MESSAGE.SeasonTimeLimit_04,
                                                                            UI_MESSAGE.SeasonTimeLimit_05 };
			SeasonRemainTime.text						= UIHelp.UIHelper.GetSeasonReaminTimeStr(messages, arenaInfo.Duration);

			UI_MESSAGE[]	MsReaminMessage				= new UI_MESSAGE[] {	
																			UI_MESSAGE.FreeSeasonTimeLimit_01, 
																			UI_MESSAGE.FreeSeasonTimeLimit_02,
																			UI_MESSAGE.FreeSeasonTimeLimit_03,
																			UI_MESSAGE.FreeSeasonTimeLimit_04,
                                                                            UI_MESSAGE.FreeSeasonTimeLimit_05 };
			FreeSeasonRemainTimeLabel.text				= UIHelp.UIHelper.GetSeasonReaminTimeStr(MsReaminMessage,  arenaInfo.Duration);

			// The current label starts at the segment's lower bound; the coroutine receives the
			// bounds as one-element arrays, that lower bound again and arenaInfo.ArenaPoint.
			CurAPLabel.text								= curDemotionAP.ToString();
			PromotionAPLabel.text						= curPromotionAP.ToString();
			DemotionAPLabel.text						= curDemotionAP.ToString();
			int[]		before	= new int[]{curDemotionAP};
			int[]		after	= new int[]{curPromotionAP};
			StartCoroutine(UIHelp.UIHelper.AnimationCommonSlider(before, after, before[0], arenaInfo.ArenaPoint, APSlider, CurAPLabel));
		}

		CareerHighAPLabel.text						= arenaInfo.TopArenaPoint.ToString();

		SeasonWinCountLabel.text					= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.VictoryNum_01, arenaInfo.WinCount);
		// Streak text: 0 uses VictoryNum_04 with no count, 1 uses VictoryNum_03, anything else
		// uses VictoryNum_02 with the count.
		if (arenaInfo.ContinuityWinCount == 0)
		{
			SeasonWinningStreakLabel.text				= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.VictoryNum_04);
		}
		else if (arenaInfo.ContinuityWinCount == 1)
		{
			SeasonWinningStreakLabel.text				= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.VictoryNum_03, arenaInfo.ContinuityWinCount);
		}
		else
		{
			SeasonWinningStreakLabel.text				= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.VictoryNum_02, arenaInfo.ContinuityWinCount);
		}

		// A ranking of 0 or less shows NoRank; the global rank below follows the same rule.
		if (arenaInfo.LocalRanking > 0)
		{
			NationRankLabel.text						= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, arenaInfo.LocalRanking);
		}
		else
		{
			NationRankLabel.text						= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoRank);
		}
		
		if (arenaInfo.GlobalRanking > 0)
		{
			GlobalRankLabel.text						= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, arenaInfo.GlobalRanking);
		}
		else
		{
			GlobalRankLabel.text						= UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoRank);
		}
	}
	
	/// <summary>
	/// Below the top rank the index is the rank id itself, which assumes rank ids match list
	/// positions. At the top rank it scans from that index for the first slot whose lower bound is
	/// at most the points and less than one step below them; with step 200 and slots from index 4
	/// holding 2000, 2200, 2400, 2250 points fail at index 4 (250) and match index 5 (50). If no
	/// slot matches, the index stays 0.
	/// </summary>
	private	int		GetAPValueIndex(int[] demotionAPValues, int arenaRank, int curArenaPoint)
	{
		int		index						= 0;
		if (IsFinalRank(arenaRank) == false)
		{
			index								= arenaRank;
		}
		else
		{
			l_SystemVariable	seasonMaxArenaAP= l_SystemVariable.List.Find(e=>e.Id==141);
			for (int i = arenaRank; i < demotionAPValues.Length; ++i)
			{
				int				cur				= curArenaPoint - demotionAPValues[i];
				if (cur >= 0 && cur < Convert.ToInt32(seasonMaxArenaAP.Data))
				{
					index							= i;
					break;
				}
			}
		}
		return	index;
	}
	
	/// <summary>
	/// A rank is final when no table row has the next rank id.
	/// </summary>
	private	bool	IsFinalRank(int arenaRank)
	{
		bool			isFinal						= false;
		l_ArenaRank		arena						= l_ArenaRank.List.Find(x=>x.ArenaRankId==(arenaRank+1));
		if (arena == null)
		{
			isFinal									= true;
		}
		return		isFinal;
	}
	
	// 그냥 아레나 랭크를 참조하여 인덱스에 맞춰서 디모션 값을 넣어준다.
	private int[]		GetDemotionAPRange()
	{
		// Length is rank count minus one plus the number of top-rank steps, since the top rank's
		// own slot covers its first step. With 5 ranks, a top rank from 2000 to 2500 and step 200,
		// the steps are 2200, 2400, 2500 and the array has 7 slots ending 2000, 2200, 2400.
		int[] finalPointRange 							= GetFinalArenaRankPointRange();

		int totalCount									= l_ArenaRank.List.Count - 1 + finalPointRange.Length;
		int[] value										= new int[totalCount];
		
		for (int i = 0; i < l_ArenaRank.List.Count; ++i)
		{
			l_ArenaRank arenaRank						= l_ArenaRank.List.ElementAt(i);
			if (arenaRank != null)
			{
				if (i == l_ArenaRank.List.Count - 1)
				{
					value[i]							= arenaRank.DemotionArenaPoint;
				}
				else
				{
					value[i]							= arenaRank.DemotionArenaPoint;
				}
			}
		}
		
		// Copies all but the last step, because each step's end is the next step's start.
		for (int i = 0; i < finalPointRange.Length - 1; ++i)
		{
			value[l_ArenaRank.List.Count + i]			= finalPointRange[i];
		}
		
		return value;
	}

	private int[]		GetPromotionAPRange()
	{
		int[] finalPointRange 							= GetFinalArenaRankPointRange();
		
		int totalCount									= l_ArenaRank.List.Count - 1 + finalPointRange.Length;
		int[] value										= new int[totalCount];
		
		for (int i = 0; i < l_ArenaRank.List.Count; ++i)
		{
			l_ArenaRank arenaRank						= l_ArenaRank.List.ElementAt(i);
			if (arenaRank != null)
			{
				if (i == l_ArenaRank.List.Count - 1)
				{
					// The top rank's slot ends at its first step rather than at its
					// PromotionArenaPoint.
					value[i]							= finalPointRange[0];
				}
				else
				{
					value[i]							= arenaRank.PromotionArenaPoint;
				}
			}
		}
		
		// Shifted by one against the demotion array; in the example the last three slots are 2200,
		// 2400, 2500, paired with demotion 2000, 2200, 2400.
		for (int i = 0; i < finalPointRange.Length - 1; ++i)
		{
			value[l_ArenaRank.List.Count + i]			= finalPointRange[i + 1];
		}
		
		return value;
	}

	
	/// <summary>
	/// Splits the last list element's span from DemotionArenaPoint to PromotionArenaPoint into
	/// steps of the system variable 141 value and returns each step's upper bound, clamping the
	/// last one to PromotionArenaPoint; span 500 with step 200 gives ceil(2.5) = 3 entries: 2200,
	/// 2400, 2500. Row 141 must exist.
	/// </summary>
	private int[]		GetFinalArenaRankPointRange()
	{
		l_ArenaRank		arenaRank					= l_ArenaRank.List.ElementAt(l_ArenaRank.List.Count - 1);
		l_SystemVariable	seasonMaxArenaAP			= l_SystemVariable.List.Find(e=>e.Id==141);
		
		double				cur							= Convert.ToDouble(seasonMaxArenaAP.Data);

		int[]				result						= new int[Convert.ToInt32(Math.Ceiling(
			(arenaRank.PromotionArenaPoint - arenaRank.DemotionArenaPoint) / cur))];
		int					last						= arenaRank.DemotionArenaPoint;
		
		for (int i = 0; i < result.Length; ++i)
		{
			last										+= Convert.ToInt32(seasonMaxArenaAP.Data);
			if (last >= arenaRank.PromotionArenaPoint)
			{
				last									= arenaRank.PromotionArenaPoint;
			}
			result[i]								= last;
		}
		return result;
	}

	public	void	StartFlagEffect()
	{
		FlagEffectObj.SetActive(true);
	}
}
