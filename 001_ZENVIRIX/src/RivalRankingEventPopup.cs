/*
 * Shows a rival ranking event result in one of two layouts. With result false, Init shows the
 * player's own placing: it finds the entry matching the selected player's id, sets the rank label
 * and loads a rank texture with its alpha counterpart. With result true, it shows up to three
 * ranker panels. Each panel appears only when an entry with that rank exists and is filled through
 * SetRanker.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UIHelp;

public class RivalRankingEventPopup : BasePopupForm
{
	// 달성
	public GameObject AttainmentObj;

	public UITexture	RankTexture;
	public UILabel 		RankLabel;
	
	// 랭커
	public GameObject RankerObj;

	// 1위
	public GameObject FirstObj;
	public UILabel FirstNameLabel;
	public UILabel FirstLevelLabel;
	public UILabel FirstGuildNameLabel;
	public UILabel FirstRivalPointLabel;

	// 2위
	public GameObject SecondObj;
	public UILabel SecondNameLabel;
	public UILabel SecondLevelLabel;
	public UILabel SecondGuildNameLabel;
	public UILabel SecondRivalPointLabel;

	// 3위
	public GameObject ThirdObj;
	public UILabel ThirdNameLabel;
	public UILabel ThirdLevelLabel;
	public UILabel ThirdGuildNameLabel;
	public UILabel ThirdRivalPointLabel;

	public override EFormType Type
	{
		get { return EFormType.RivalRankingEventPopup; }
	}
	
	public override E_STYLE Style
	{
		get { return E_STYLE.POPUP; }
	}

	/// <summary>
	/// Everything starts hidden, so Init only has to turn on the parts that apply.
	/// </summary>
	void Awake()
	{
		// 달성
		AttainmentObj.SetActive(false);
		
		// 랭커
		RankerObj.SetActive(false);

		// 1위
		FirstObj.SetActive(false);

		// 2위
		SecondObj.SetActive(false);
		
		// 3위
		ThirdObj.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 결과창 초기화
	public void Init(bool result, List<vRivalRanking> rankings)
	{
		if (result == false)
		{
			AttainmentObj.SetActive(true);

			// 현재 등수 표시
			var myRank = rankings.Find(x => x.Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId);
			// If the player is not in the list, the attainment panel still shows, but the label
			// and texture are left unchanged.
			if (myRank != null)
			{
				// 라벨 표시
				RankLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RivalRanking_Garde, myRank.Rank);

				// 텍스쳐 표시
				string refName = string.Empty;
				// Ranks 1 and 2 have their own images. Any other rank, such as 5, uses the
				// third-place image.
				if (myRank.Rank == 1)
					refName = "RivalRanking_1st";
				else if (myRank.Rank == 2)
					refName = "RivalRanking_2nd";
				else
					refName = "RivalRanking_3rd";

				RankTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(refName, "image.assetbundle");
				UIHelper.LoadAlphaTexture(RankTexture, refName, "image.assetbundle");
			}
		}
		else
		{
			RankerObj.SetActive(true);

			// 1위 데이터
			var firstRank = rankings.Find(x => x.Rank == 1);
			if (firstRank != null)
			{
				FirstObj.SetActive(true);

				SetRanker(FirstNameLabel, FirstLevelLabel, FirstGuildNameLabel, FirstRivalPointLabel, firstRank);
			}

			// 2위 데이터
			var secondRank = rankings.Find(x => x.Rank == 2);
			if (secondRank != null)
			{
				SecondObj.SetActive(true);

				SetRanker(SecondNameLabel, SecondLevelLabel, SecondGuildNameLabel, SecondRivalPointLabel, secondRank);
			}

			// 3위 데이터
			var thirdRank = rankings.Find(x => x.Rank == 3);
			if (thirdRank != null)
			{
				ThirdObj.SetActive(true);
				
				SetRanker(ThirdNameLabel, ThirdLevelLabel, ThirdGuildNameLabel, ThirdRivalPointLabel, thirdRank);
			}
		}
	}

	// 랭커 정보창 초기화
	void SetRanker(UILabel name, UILabel level, UILabel guildName, UILabel rivalpoint, vRivalRanking ranking)
	{
		// Reads name, level and guild from the entry's Profile, and shows TotalArenaPoint as plain
		// digits.
		name.text = UIHelper.GetNationalAthleteName(ranking.Profile);
		level.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, ranking.Profile.Level);
		guildName.text = ranking.Profile.GuildName; 
		rivalpoint.text = ranking.TotalArenaPoint.ToString();
	}
}
