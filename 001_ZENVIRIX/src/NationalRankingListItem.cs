/*
 * Draws one row of the nation ranking. OnSetData stores the vNationRanking and redraws, in order,
 * the medal or rank, the nation name, the points and the flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using UIHelp;

public class NationalRankingListItem : UIScrollListBase
{
	[SerializeField]
	private UISprite[] Sprite_Medals;
	[SerializeField]
	private UILabel Label_Rank;
	[SerializeField]
	private UILabel Label_NationName;
	[SerializeField]
	private UILabel Label_Point;
	[SerializeField]
	private UITexture Texture_Nation;

	private vNationRanking rankingData;

	public void OnSetData(vNationRanking data)
	{
		rankingData = data;

		initailize();
	}

	private void initailize()
	{
		this.setting_Medals();
		this.setting_NationName();
		this.setting_Point();
		this.setting_NationFlag();
	}

	private void setting_NationFlag()
	{
		Singleton<UIManager>.I.GetPictureAndNationFlagSync(null, this.Texture_Nation, rankingData.NationCode, 0, true);
	}

	private void setting_Point()
	{
		// The "n0" format adds group separators and drops decimals, for example 1234567 becomes
		// "1,234,567" under an English culture.
		Label_Point.text = rankingData.Point.ToString("n0");
	}

	private void setting_NationName()
	{
		// Looks up the flag entry by ISO code; an unknown code displays the raw code instead of a
		// name.
		l_NationalFlag nation = l_NationalFlag.List.Find(x => x.IsoCode == rankingData.NationCode);
		string nationName = nation != null ? nation.Name : string.Empty;

		// When the client country is "CN", the codes TW, MO and HK get the fixed names below, but
		// only when a flag entry was found.
		if (Singleton<OptionInfo>.I.Country.Equals("CN"))
		{
			switch (rankingData.NationCode)
			{
				case "TW":
					nationName = "Taiwan China";
					break;

				case "MO":
					nationName = "Macao China";
					break;

				case "HK":
					nationName = "Hongkong China";
					break;
			}
		}


		if (nation != null)
		{
			Label_NationName.text = nationName;
		}
		else
		{
			Label_NationName.text = rankingData.NationCode;
		}
	}

	/// <summary>
	/// Every medal and the rank label are hidden first. Ranks 1 to 3 show Sprite_Medals[rank - 1],
	/// so the array needs at least three entries. Any other rank shows the label with its number,
	/// or the NoRank text for 0 or below.
	/// </summary>
	private void setting_Medals()
	{
		for (int i = 0; i < Sprite_Medals.Length; i++)
		{
			Sprite_Medals[i].gameObject.SetActive(false);
		}
		Label_Rank.gameObject.SetActive(false);

		switch (rankingData.Ranking)
		{
			case 1:		// '금' 메달 이미지
			case 2:		// '은' 메달 이미지
			case 3:		// '동' 메달 이미지
				this.Sprite_Medals[rankingData.Ranking - 1].gameObject.SetActive(true);
				break;

			default:
				Label_Rank.gameObject.SetActive(true);
				if (rankingData.Ranking > 0)
				{
					Label_Rank.text = rankingData.Ranking.ToString();
				}
				else
				{
					Label_Rank.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoRank);
				}
				break;
		}
	}

}
