using UIHelp;
using UnityEngine;

/// <summary>
/// Arena ranking row: rank (a medal for ranks 1 to 3), portrait and flag, name, level, guild,
/// arena grade and points, with a mark on the player's own row, a detail button and, in the rival
/// ranking, the reward of the row's rank.
/// </summary>
public class PVPRankingListItem : UIScrollListBase
{
	public UILabel RankLabel;
	public UISprite[] MedalSprite = new UISprite[0];
	public UITexture PictureTexture;
	public UITexture NationTexture;
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UILabel GuildNameLabel;
	public UILabel PointLabel;
	public UITexture ArenaRankTexture;
	public UILabel ArenaRankLabel;
	public GameObject MyItemObj;
	public GameObject DetailButtonObj;
	public GameObject RewardObj;
	public UITexture RewardTexture;
	public UILabel RewardCountLabel;

	/// <summary>
	/// Kept out of Unity serialization; it is set at run time.
	/// </summary>
	[System.NonSerialized]
	public RivalRankingViewPopup ParentPopupForm;

	private long playerId;

	public void OnSetItemData(vArenaRanking data, bool showNationFlag)
	{
		// A missing profile falls back to a new vt_Profile so the row still fills.
		vt_Profile p = data.Profile ?? new vt_Profile();
		SetData(p.PlayerId, UIHelper.GetNationalAthleteName(p), data.Level, p.GuildName, data.Ranking, data.Point, p.Country, p.ProfileImage, p.ArenaRank, showNationFlag);
	}

	/// <summary>A survival entry carries no arena data; the row shows it unranked.</summary>
	public void OnSetItemData(vSurvivalRanking data, bool showNationFlag)
	{
		// An id of 0 makes IsMe false and OnDetailView do nothing for this row.
		SetData(0, string.Empty, 0, string.Empty, 0, 0, string.Empty, 0, 0, showNationFlag);
	}

	public void OnSetItemData(vt_Profile profile, int rank, int point, bool showNationFlag = false)
	{
		SetData(profile.PlayerId, UIHelper.GetNationalAthleteName(profile), profile.Level, profile.GuildName, rank, point, profile.Country, profile.ProfileImage, profile.ArenaRank, showNationFlag);
	}

	public void OnSetItemData(long playerId, string name, int level, string guildName, int ranking, int point, string country, int profileImage, int arenaRank, bool showNationFlag)
	{
		SetData(playerId, name, level, guildName, ranking, point, country, profileImage, arenaRank, showNationFlag);
	}

	public void UpdateData(int ranking, int point)
	{
		// Only rank and points change; the rest keeps what SetData set.
		SetRank(ranking);
		SetText(PointLabel, point.ToString("n0"));
	}

	/// <summary>Marks the row when the given player, the row's, is the player in play.</summary>
	public void CheckMyItem(long playerId)
	{
		if (MyItemObj != null)
			MyItemObj.SetActive(playerId == Cache.Me.SelectedPlayer.PlayerId);
	}

	public bool IsMe(long myPlayerId)
	{
		// Id 0 marks a row with no player, so it is never counted as the player's own.
		return playerId != 0 && playerId == myPlayerId;
	}

	/// <summary>Shows the rival ranking reward of the rank, or hides the reward when it has none.</summary>
	public void SetRewardItem(int rank)
	{
		// The reward is hidden both when the table is not loaded and when the rank has no entry.
		l_RivalRankingReward reward = l_RivalRankingReward.List == null ? null : l_RivalRankingReward.List.Find(x => x.Rank == rank);
		if (RewardObj != null)
			RewardObj.SetActive(reward != null);
		if (reward == null)
			return;

		if (RewardTexture != null)
			RewardTexture.mainTexture = UIHelper.GetGoodsTexture((ItemSubCategory)reward.RewardType);
		SetText(RewardCountLabel, reward.RewardCount.ToString("n0"));
	}

	public void SetActiveDetailButton(bool active)
	{
		if (DetailButtonObj != null)
			DetailButtonObj.SetActive(active);
	}

	public void OnDetailView()
	{
		if (playerId == 0)
			return;

		// The detail form takes its player from these static fields, so they are set before it is
		// shown.
		CharDetailInfo.CachedPlayerId = playerId;
		CharDetailInfo.CachedBot = false;
		UIManager.BaseScene.ShowFormType(EFormType.CharDetailInfo, false);
	}

	private void SetData(long playerId, string name, int level, string guildName, int ranking, int point, string country, int profileImage, int arenaRank, bool showNationFlag)
	{
		this.playerId = playerId;

		SetRank(ranking);
		SetText(NameLabel, name);
		SetText(LevelLabel, UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, level));
		SetText(GuildNameLabel, guildName);
		SetText(PointLabel, point.ToString("n0"));

		Singleton<UIManager>.I.GetPictureAndNationFlag(PictureTexture, NationTexture, country, profileImage, showNationFlag);

		l_ArenaRank arena = l_ArenaRank.List == null ? null : l_ArenaRank.List.Find(x => x.ArenaRankId == arenaRank);
		// An unknown arena rank leaves the texture colour and label as they were before.
		if (arena != null)
		{
			if (ArenaRankTexture != null)
				ArenaRankTexture.color = NGUIText.ParseColor24(arena.ArenaProfileColor, 0);
			SetText(ArenaRankLabel, arenaRank.ToString());
		}

		// SetData always clears the own-row mark, so CheckMyItem must run after it.
		if (MyItemObj != null)
			MyItemObj.SetActive(false);
	}

	private void SetRank(int ranking)
	{
		for (int i = 0; i < MedalSprite.Length; i++)
			MedalSprite[i].gameObject.SetActive(false);

		// Only ranks 1 to 3 that have a sprite get a medal; rank 2 shows MedalSprite[1]. With two
		// sprites, rank 3 falls back to the label.
		bool medal = ranking >= 1 && ranking <= 3 && ranking <= MedalSprite.Length;
		if (medal)
			MedalSprite[ranking - 1].gameObject.SetActive(true);

		if (RankLabel == null)
			return;
		RankLabel.gameObject.SetActive(!medal);
		// A rank of 0 or below shows the no-rank text.
		RankLabel.text = ranking > 0 ? ranking.ToString() : UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoRank);
	}

	private static void SetText(UILabel label, string text)
	{
		if (label != null)
			label.text = text;
	}
}
