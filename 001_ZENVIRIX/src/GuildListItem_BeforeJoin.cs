/*
 * Shows one guild row in the lists a player sees before joining a guild. In the recommendation tab
 * the join button depends on the guild's join type; in the request tab a pending request can be
 * cancelled. Both setters fill the shared level, name, member count and flag through SetData and
 * remember their tab. Detail, join and cancel actions go to the stored tab with the guild id, and
 * a private guild only shows a message instead of its details.
 */
using System;
using System.CodeDom;
using System.Linq;
using UIHelp;
using UnityEngine;

public class GuildListItem_BeforeJoin : UIScrollListBase
{
	public UITexture GradeTexture;

	public UITexture MarkTexture;

	public UILabel LevelLabel;

	public UILabel NameLabel;

	public UILabel NumberCountLabel;

	public GameObject FreeJoinBtnObj;

	public GameObject RequestJoinBtnObj;

	public GameObject CancelBtnObj;

	public GameObject rejectObj;

	private vt_Guild GuildInfo;

	private GuildRecommendTab RecommndTab;

	private GuildRequestTab RequestTab;

	private void Awake()
	{
		this.MarkTexture.mainTexture = null;
		this.LevelLabel.text = string.Empty;
		this.NameLabel.text = string.Empty;
		this.NumberCountLabel.text = string.Empty;
		this.FreeJoinBtnObj.SetActive(false);
		this.RequestJoinBtnObj.SetActive(false);
		this.CancelBtnObj.SetActive(false);
		this.rejectObj.SetActive(false);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void SetData(vt_Guild guildInfo)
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
		// The flag is the l_GuildFlag table row whose Id matches the guild's FlagId.
		l_GuildFlag flagInfo = l_GuildFlag.List.FirstOrDefault((l_GuildFlag x) => x.Id == guildInfo.FlagId);
		this.MarkTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(flagInfo.AssetName, "image.assetbundle");
		UIHelper.LoadAlphaTexture(this.MarkTexture, flagInfo.AssetName, "image.assetbundle");
	}

	public void OnSetItemDataForJoin(GuildRecommendTab rootTab, vt_Guild guildInfo)
	{
		this.RecommndTab = rootTab;
		this.SetData(guildInfo);
		this.FreeJoinBtnObj.SetActive(false);
		this.RequestJoinBtnObj.SetActive(false);
		// Join type 1 shows the free join button and 2 the request button; any other value leaves
		// both hidden.
		if (guildInfo.JoinType == 1)
		{
			this.FreeJoinBtnObj.SetActive(true);
		}
		else if (guildInfo.JoinType == 2)
		{
			this.RequestJoinBtnObj.SetActive(true);
		}
	}

	public void OnSetItemDataForRequest(GuildRequestTab rootTab, vt_Guild guildInfo)
	{
		this.RequestTab = rootTab;
		this.SetData(guildInfo);
		this.CancelBtnObj.SetActive(true);
	}

	public void OnGuildDetail()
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
		// The recommendation tab is checked first; a row set up through neither setter does
		// nothing here.
		if (this.RecommndTab != null)
		{
			this.RecommndTab.OnGuildDetail(this.GuildInfo.GuildId);
		}
		else if (this.RequestTab != null)
		{
			this.RequestTab.OnGuildDetail(this.GuildInfo.GuildId);
		}
	}

	/// <summary>
	/// Uses the recommendation tab, so it applies only to rows set by OnSetItemDataForJoin.
	/// </summary>
	public void OnSubmitGuildMember()
	{
		this.RecommndTab.OnSubmitGuildMember(this.GuildInfo.GuildId);
	}

	public void OnCancelGuildMember()
	{
		Popup_LabelOnlyPopup dlg = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
		dlg.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, new object[]
		{
			UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupRequestCancel, new object[]
			{
				this.GuildInfo.Name
			})
		});
		// Only the OK button runs CancelGuildMember; closing the popup passes no action, so
		// nothing is sent.
		dlg.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, new Action(this.CancelGuildMember), null);
	}

	public void CancelGuildMember()
	{
		this.RequestTab.OnCancelGuildMember(this.GuildInfo.GuildId);
	}
}
