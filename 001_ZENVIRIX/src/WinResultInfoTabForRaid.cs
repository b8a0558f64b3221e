/*
 * Fills the raid win result tab with exp, gold and part-break rewards, one star line per time-rank
 * condition, and optional gold and exp buff lines. The buff lines show how much of the earned
 * amounts came from active buffs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UIHelp;

public class WinResultInfoTabForRaid : WinResultInfoTab
{
	public UILabel EarnedExpLabel;
	public UILabel EarnedGoldLabel;

	public UILabel PartsBreakNumLabel;
	public UILabel EarnedPartsBreakGoldLabel;

	public AniMessageLabel GoldBuff;
	public AniMessageLabel ExpBuff;

	void Awake()
	{
		// Labels start at "0" and buff lines hidden, so an unfilled tab shows nothing.
		EarnedGoldLabel.text = "0";

		PartsBreakNumLabel.text = "0";

		EarnedPartsBreakGoldLabel.text = "0";

		GoldBuff.ParentsObj.SetActive(false);
		ExpBuff.ParentsObj.SetActive(false);
	}

	void Start()
	{
	}
	
	void Update()
	{
	}

	public void RaidWinInfo(int earnedExp, int earnedGold, int partsBreakNum, int earnedPartsBreakGold, int rank, int[] timeRankValue, List<Buff> lstBuff)
	{
		EarnedExpLabel.text = string.Format("+{0}", earnedExp);
		EarnedGoldLabel.text = earnedGold.ToString();

		PartsBreakNumLabel.text = string.Format("x{0}", partsBreakNum);
		EarnedPartsBreakGoldLabel.text = earnedPartsBreakGold.ToString();

		for (int i = 0; i < starInfoLabel.Length; ++i)
		{
			string message = string.Empty;
			
			// Stars up to rank are lit; timeRankValue needs an entry for each star label.
			if (i + 1<= rank)
			{
				starInfoSprite[i].gameObject.SetActive(true);
				message = UIHelper.GetLocalSwitchUI(UI_MESSAGE.HighlightString);
			}
			else
			{
				message = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeString);
			}
			string starInfo = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultTimeRankOn,timeRankValue[i]);
			starInfoLabel[i].text = string.Format(message, starInfo);
		}

		var utcNow = UIHelper.GetNowServerTime();
		if (lstBuff != null && lstBuff.Count != 0)
		{
			double goldpercent = 0; double exppercent = 0;
			foreach (var buff in lstBuff)
			{
				// Buffs whose BuffUntil is already past in server time are ignored.
				if (buff.BuffUntil < utcNow)
					continue;

				var l_buff = l_Buff.List.FirstOrDefault(x => x.Id == buff.BuffId);

				// General and raid-specific multipliers add together, each as a percentage divided
				// by 100.
				goldpercent += (double)BuffHelper.getBuffValue(l_buff, SkillFunction.GoldMultiple) / 100;
				goldpercent += (double)BuffHelper.getBuffValue(l_buff, SkillFunction.RaidGoldMultiple) / 100;

				exppercent += (double)BuffHelper.getBuffValue(l_buff, SkillFunction.ExpMultiple) / 100;
				exppercent += (double)BuffHelper.getBuffValue(l_buff, SkillFunction.RaidExpMultiple) / 100;
			}

			if (goldpercent != 0)
			{
				GoldBuff.ParentsObj.SetActive(true);
				GoldBuff.DescLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BuffBonus, 0);
				// Backs out the pre-buff amount: 150 gold with 0.5 total gives 150/1.5 = 100, so
				// the line shows "+50". The division is done in double and then truncated to int.
				GoldBuff.PointLabel.text = string.Format("+{0}", (int)((earnedGold) - (((earnedGold)) / (goldpercent + 1))));
			}

			if (exppercent != 0)
			{
				ExpBuff.ParentsObj.SetActive(true);
				ExpBuff.DescLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BuffBonus, 0);
				// Exp uses the same back-out, e.g. 90 exp with 0.5 gives 90 - 60 = "+30".
				ExpBuff.PointLabel.text = string.Format("+{0}", (int)((earnedExp) - (((earnedExp)) / (exppercent + 1))));
			}

		}
	}



}
