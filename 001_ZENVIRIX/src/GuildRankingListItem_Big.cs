/*
 * Shows one guild in the ranking list: its flag, level, name, member count and point total, plus
 * either a medal for ranks 1 to 3 or a rank number. Tapping the row opens the guild form as a
 * visitor unless the guild is private.
 */
using UIHelp;
using UnityEngine;

public class GuildRankingListItem_Big : UIScrollListBase
{
	public UITexture FlagTexture;

	public UILabel RankLabel;

	public UILabel LevelLabel;

	public UILabel NameLabel;

	public UILabel NumberCountLabel;

	public UILabel GuildPointLabel;

	public UISprite[] MedalSprite;

	private vt_Guild GuildInfo;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnSetItemData(vGuildRanking guildRankingInfo)
	{
		this.SetData(guildRankingInfo.Guild, guildRankingInfo.Ranking, guildRankingInfo.Point);
	}

	public void SetData(vt_Guild guildInfo, int ranking, int point)
	{
		this.GuildInfo = guildInfo;
		this.LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, new object[]
		{
			this.GuildInfo.Level
		});
		this.NameLabel.text = this.GuildInfo.Name;
		this.NumberCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildFreeMainGuildDescCount, new object[]
		{
			this.GuildInfo.MemberCount,
			this.GuildInfo.MemberMaxCount
		});
		// This value is overwritten at the end of SetData by the point argument, which is what
		// stays on screen.
		this.GuildPointLabel.text = this.GuildInfo.GuildPoint.ToString();
		l_GuildFlag flagInfo = l_GuildFlag.List.Find((l_GuildFlag x) => x.Id == guildInfo.FlagId);
		this.FlagTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(flagInfo.AssetName, "image.assetbundle");
		UIHelper.LoadAlphaTexture(this.FlagTexture, flagInfo.AssetName, "image.assetbundle");
		for (int i = 0; i < this.MedalSprite.Length; i++)
		{
			this.MedalSprite[i].gameObject.SetActive(false);
		}
		this.RankLabel.gameObject.SetActive(false);
		// Ranks 1 to 3 use MedalSprite[ranking - 1], so the array needs at least three entries.
		// For example, ranking 2 shows MedalSprite[1], 4 shows the label "4", and 0 or below shows
		// the no-rank text.
		switch (ranking)
		{
		case 1:
		case 2:
		case 3:
			this.MedalSprite[ranking - 1].gameObject.SetActive(true);
			break;
		default:
			this.RankLabel.gameObject.SetActive(true);
			if (ranking > 0)
			{
				this.RankLabel.text = ranking.ToString();
			}
			else
			{
				this.RankLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoRank, new object[0]);
			}
			break;
		}
		this.GuildPointLabel.text = point.ToString();
	}

	public void ShowGuildDetailInfo()
	{
		if (this.GuildInfo.IsPrivateGuild)
		{
			Popup_LabelOnlyPopup dlg = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
			dlg.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, new object[]
			{
				UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildMemberOff, new object[0])
			});
			return;
		}
		// The visitor flag and guild id are stored in Cache.Me before the form is shown, so they
		// are in place when it opens.
		Cache.Me.IsGuildVisitor = true;
		Cache.Me.CachedGuildEnterance.GuildId = this.GuildInfo.GuildId;
		UIManager.BaseScene.ShowFormType(EFormType.GuildForm_AfterJoin, false);
	}
}
