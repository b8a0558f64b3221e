/*
 * Fills the PvP win result tab. PVPWinInfo shows arena points, or the preseason countdown instead,
 * plus star conditions, exp, gold, golden arrows and warnings. PVPMyComboInfo adds the bonus lines
 * for win streak, buffs and season achievements. The two share m_strBuffPoint: PVPWinInfo computes
 * the buff's share of arena points and PVPMyComboInfo displays it, so PVPWinInfo must run first
 * for that line to appear. ShowArenaBoxObj is independent and shows the awarded box's name and
 * texture.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UIHelp;

public class WinResultInfoTabForPVP : WinResultInfoTab
{
	public UILabel pvpWinningStreakLabel;
	public GameObject pvpComboObj;
	public UILabel earnedGoldenArrowLabel;
	public UILabelCounting earnedGoldLabel;
	public UILabel earnedExpLabel;

	public GameObject AchivementObj;
	public GameObject AchivementDescObj1;
	public UILabel AchivementDescLabel1;

	public GameObject AchivementDescObj2;
	public UILabel AchivementDescLabel2;

	public GameObject ArenaPointObj;
	public UILabelCounting ArenaPointLabelCounting;

	public GameObject PreseasonObj;
	public UILabel PreseasonRemainTimeLabel;

	public GameObject ArenaBoxObj;
	public UILabel ArenaBoxNameLabel;

	public UITexture ArenaBoxTexture;

	public UILabel WarningLabel;

	public AniMessageLabel StreakPiont;
	public AniMessageLabel PointBuff;
	public AniMessageLabel GoldBuff;
	public AniMessageLabel ExpBuff;

	/// <summary>
	/// Buff-derived arena point bonus text, e.g. "+20". It stays empty when no bonus applies, which
	/// hides the point buff line.
	/// </summary>
	private string m_strBuffPoint = string.Empty;

	public GameObject infoObject;
	public GameObject expObject;

	void Awake()
	{
		// All optional parts start hidden; the info methods enable only the ones that apply.
		ArenaPointObj.SetActive(false);
		PreseasonObj.SetActive(false);
		ArenaBoxObj.SetActive(false);
		AchivementObj.SetActive(false);
		AchivementDescObj1.SetActive(false);
		AchivementDescObj2.SetActive(false);
		pvpComboObj.SetActive(false);

		StreakPiont.ParentsObj.SetActive(false);
		PointBuff.ParentsObj.SetActive(false);
		GoldBuff.ParentsObj.SetActive(false);
		ExpBuff.ParentsObj.SetActive(false);
    }

	public void ShowArenaBoxObj(l_Item arenaBox)
	{
		ArenaBoxObj.SetActive(true);

		if (arenaBox != null)
		{
			ArenaBoxNameLabel.text = LocalSwitch.GetLocalItemMessage(arenaBox.Id).Name;
			ArenaBoxTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(arenaBox.AssetName, "image.assetbundle");
			
			UIHelper.LoadAlphaTexture(ArenaBoxTexture, arenaBox.AssetName, "image.assetbundle");
		}
	}

	public void PVPWinInfo(List<DiffMoney> moneyList, int earnedExp, int rank, int[] timeRankValue, int arenaPoint, List<Buff> buffItems, bool preseason, DateTime preseasonRemainTime, int arenaStreakBonusPoint, int arenaRank)
	{
		if (preseason == true)
		{
			PreseasonObj.SetActive(true);

			// TimeSpan.Hours holds only the hours component, so whole days in the remaining time
			// are dropped.
			TimeSpan preremainTime = preseasonRemainTime.Subtract(UIHelper.GetNowServerTime());

			string hour = preremainTime.Hours.ToString();
			string min = preremainTime.Minutes.ToString();

			// Two-digit padding, e.g. 3 hours 7 minutes gives "03" and "07".
			if (preremainTime.Hours < 10)
			{
				hour = '0' + hour;
			}

			if (preremainTime.Minutes < 10)
			{
				min = '0' + min;
			}
			
			PreseasonRemainTimeLabel.text = StringUtilEx.Replace(UIHelper.GetLocalSwitchUI(UI_MESSAGE.HHMM), new HoursMinutesParams<string, string>(hour, min));
		}
		else
		{

			ArenaPointObj.SetActive(true);

			ArenaPointLabelCounting.OriginValue = 0;
			ArenaPointLabelCounting.ChangeValue = arenaPoint;

			double getvalue = 0;
			foreach (var buff in buffItems)
			{
				// For arena ranks above 4 every buff is skipped, so getvalue stays 0 and no point
				// buff text is set.
				if (arenaRank > 4)
					continue;

				var l_buff = l_Buff.List.FirstOrDefault(x => x.Id == buff.BuffId);

				// Buff values are percentages; 25 becomes 0.25 and values from all buffs add up.
				getvalue += (double)BuffHelper.getBuffValue(l_buff, SkillFunction.ArenaGrowthStimulating) /100;

			}

			if (getvalue != 0)
			{
				// Removes the streak bonus, then backs out the pre-buff amount: with 120 points,
				// 20 streak and 0.25 buff, base is 100, 100/1.25 = 80, so the text is "+20".
				m_strBuffPoint = string.Format("+{0}", (int)(arenaPoint - arenaStreakBonusPoint - (((arenaPoint - arenaStreakBonusPoint)) /(getvalue+1))));
			}
		}

		for (int i = 0; i < starInfoLabel.Length; ++i)
		{
			string message = string.Empty;
			
			if (i + 1<= rank)
			{
				starInfoSprite[i].gameObject.SetActive(true);
				message = UIHelper.GetLocalSwitchUI(UI_MESSAGE.HighlightString);
			}
			else
			{
				message = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeString);
			}
			
			// The first two stars use fixed condition messages; only the third and later ones read
			// timeRankValue.
			if (i == 0)
			{
				starInfoLabel[i].text = string.Format(message, UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultRank2));
			}
			else if (i == 1)
			{
				starInfoLabel[i].text = string.Format(message, UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultTimeRank1));
			}
			else
			{
				string starInfo = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultTimeRankOn,timeRankValue[i]);
				starInfoLabel[i].text = string.Format(message, starInfo);
			}
		}
		earnedExpLabel.text = string.Format("+{0}", earnedExp);

		int goldValue = 0;
		int goldenArrowValue = 0;

		for (int i = 0; i < moneyList.Count; i++)
		{
			if (moneyList[i].MoneyCategory == ItemSubCategory.Gold)
			{
				// Assignment, not addition: if a category appears more than once, the last entry
				// wins.
				goldValue = moneyList[i].MoneyAmount;
			}
			else if (moneyList[i].MoneyCategory == ItemSubCategory.GoldenArrow)
			{
				goldenArrowValue = moneyList[i].MoneyAmount;
			}
		}

		earnedGoldenArrowLabel.text = string.Format("+{0}", goldenArrowValue);
		
		earnedGoldLabel.OriginValue = 0;
		earnedGoldLabel.ChangeValue = goldValue;

		WarningLabel.text = string.Empty;
		// Box-full text comes first; when it is absent, the fatigue text still begins with a
		// newline.
		if (LobbyArenaBoxUtil.CheckArenaBoxIsFull())
		{
			WarningLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaResult_BoxFull);
		}

		// A buff with id 90001 adds the BattleFatigue_ResultDesc line.
		var IsFatigue = buffItems.Find(x => x.BuffId == 90001);
		if (IsFatigue != null)
		{
			WarningLabel.text += string.Format("\n{0}", UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleFatigue_ResultDesc));
		}
	}

	public void PVPMyComboInfo(List<DiffMoney> buffGoldList, int buffExp, int comboCount, int totalWinCount, int streakPoint, List<int> seasonRewardIds)
	{
		int buffGoldValue = 0;
		if (buffGoldList != null)
		{
			for (int i = 0; i < buffGoldList.Count; i++)
			{
				if (buffGoldList[i].MoneyCategory == ItemSubCategory.Gold)
				{
					// Unlike PVPWinInfo, gold entries are summed here.
					buffGoldValue += buffGoldList[i].MoneyAmount;
				}
			}
		}

		if (!string.IsNullOrEmpty(m_strBuffPoint))
		{
			PointBuff.ParentsObj.SetActive(true);
			PointBuff.DescLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BuffBonus, comboCount);
			PointBuff.PointLabel.text = m_strBuffPoint;
		}
		else
		{
			PointBuff.ParentsObj.SetActive(false);
			PointBuff.DescLabel.text = string.Empty;
			PointBuff.PointLabel.text = string.Empty;
		}

		// Streak and buff lines are only ever switched on here, so they rely on Awake having
		// hidden them.
		if (streakPoint > 0)
		{
			StreakPiont.ParentsObj.SetActive(true);

			StreakPiont.DescLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPResultPopUpAddPoint, comboCount);
			StreakPiont.PointLabel.text = string.Format("+{0}", streakPoint);
		}

		if (buffGoldValue > 0)
		{
			GoldBuff.ParentsObj.SetActive(true);
			GoldBuff.PointLabel.text = string.Format("+{0}", buffGoldValue);
		}

		if (buffExp > 0)
		{
			ExpBuff.ParentsObj.SetActive(true);

			ExpBuff.PointLabel.text = string.Format("+{0}", buffExp);
		}
		

		// A win streak is shown only from two consecutive wins.
		if (comboCount > 1)
		{
			pvpComboObj.SetActive(true);
			pvpWinningStreakLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultComboWin, comboCount);
		}
		else
		{
			pvpComboObj.SetActive(false);
		}

		if (seasonRewardIds != null && seasonRewardIds.Count > 0)
		{
			for (int i = 0; i < seasonRewardIds.Count; i++)
			{
				var seasonReward = l_ArenaSeasonReward.List.Find(x => x.Id == seasonRewardIds[i]);

				if (seasonReward != null)
				{
	                string translatedDesc = string.Empty;
					// RewardType 1 describes the reward with the streak count; any other type uses
					// the total win count.
					if (seasonReward.RewardType == 1)
					{
						translatedDesc = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaResult_SeasonWinLabel, comboCount);
					}
					else
					{
						translatedDesc = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaResult_TotalWinLabel, totalWinCount);
					}

					// The first reward id fills slot 1 and every later id fills slot 2, so only
					// two descriptions can show. The achievement panel opens whenever the id list
					// is non-empty, even if no id matched a row.
					if (i == 0)
					{
						AchivementDescObj1.SetActive(true);
						AchivementDescLabel1.text = translatedDesc;
					}
					else
					{
						AchivementDescObj2.SetActive(true);
						AchivementDescLabel2.text = translatedDesc;
					}
				}
			}            

			AchivementObj.SetActive(true);
		}
		else
		{
			AchivementObj.SetActive(false);
		}
	}

}
