/*
 * Shows one player profile row shared by two popups: the join request list, with accept and reject
 * buttons, and the invite list, with an invite button. The setter that is called decides which
 * popup is stored and which buttons appear. The accept and reject handlers therefore need
 * OnSetItemDataForRequest, and the invite handler needs OnSetItemDataForInvite. The player data is
 * kept in ProfileInfo for the button handlers.
 */
using System.CodeDom;
using UIHelp;
using UnityEngine;

public class GuildInviteRequestListItem : UIScrollListBase
{
	private GuildInviteRequestPopup RequestForm;

	private GuildInvitePopup InviteForm;

	private vt_Profile ProfileInfo;

	public UILabel LevelLabel;

	public UILabel NameLabel;

	public UILabel LastLoginDateLabel;

	public UITexture pictureTexture;

	public UITexture nationTexture;

	public UITexture ArenaRankTexture;

	public UILabel ArenaRankLabel;

	public GameObject MemberInfoObj;

	public GameObject InviteBtnObj;

	public GameObject RejectBtnObj;

	public GameObject AcceptBtnObj;

	private void Awake()
	{
		this.LevelLabel.text = string.Empty;
		this.NameLabel.text = string.Empty;
		this.LastLoginDateLabel.text = string.Empty;
		this.MemberInfoObj.SetActive(false);
		this.InviteBtnObj.SetActive(false);
		this.RejectBtnObj.SetActive(false);
		this.AcceptBtnObj.SetActive(false);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// The labels read the ProfileInfo field while the picture, flag and arena rank use the
	/// parameter, so callers store the field first, as both setters do.
	/// </summary>
	private void OnSetData(vt_Profile profileInfo)
	{
		this.LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, new object[]
		{
			this.ProfileInfo.Level
		});
		this.NameLabel.text = UIHelper.GetNationalAthleteName(this.ProfileInfo);
		this.LastLoginDateLabel.text = UIHelper.GetLastLoggedString(this.ProfileInfo.IsOnline, this.ProfileInfo.LastLoginDt);
		UIManager.I.GetPictureAndNationFlag(this.pictureTexture, this.nationTexture, profileInfo);
		l_ArenaRank myrank = l_ArenaRank.List.Find((l_ArenaRank x) => x.ArenaRankId == profileInfo.ArenaRank);
		// With no matching arena rank row, the rank color and label keep their previous values.
		if (myrank != null)
		{
			this.ArenaRankTexture.color = NGUIText.ParseColor24(myrank.ArenaProfileColor, 0);
			this.ArenaRankLabel.text = profileInfo.ArenaRank.ToString();
		}
	}

	public void OnSetItemDataForRequest(GuildInviteRequestPopup rootForm, vt_Profile profileInfo)
	{
		this.RequestForm = rootForm;
		this.ProfileInfo = profileInfo;
		this.OnSetData(this.ProfileInfo);
		this.MemberInfoObj.SetActive(true);
		this.RejectBtnObj.SetActive(true);
		this.AcceptBtnObj.SetActive(true);
	}

	public void OnSetItemDataForInvite(GuildInvitePopup rootForm, vt_Profile profileInfo)
	{
		this.InviteForm = rootForm;
		this.ProfileInfo = profileInfo;
		this.OnSetData(this.ProfileInfo);
		this.InviteBtnObj.SetActive(true);
	}

	public void OnAcceptGuildMember()
	{
		this.RequestForm.AcceptGuildMember(this.ProfileInfo.PlayerId, this.ProfileInfo.PlayerName);
	}

	public void OnRejectGuildMember()
	{
		this.RequestForm.RejectGuildMember(this.ProfileInfo.PlayerId);
	}

	public void OnInviteGuildMember()
	{
		this.InviteForm.InviteGuildMember(this.ProfileInfo.PlayerId, this.ProfileInfo.PlayerName);
	}

	public void OnDetailInfo()
	{
		// These static values are set ahead of ShowFormType so they are in place when the detail
		// form opens.
		CharDetailInfo.CachedPlayerId = this.ProfileInfo.PlayerId;
		CharDetailInfo.CachedBot = false;
		CharDetailInfo charInfoDlg = UIManager.BaseScene.ShowFormType(EFormType.CharDetailInfo, false) as CharDetailInfo;
	}
}
