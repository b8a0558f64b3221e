/*
 * Shows one guild member row, used by both the info tab and the edit tab of the joined-guild form.
 * SetData fills the shared profile, fund, rank and grade display, and the visitor flag decides
 * whether the post and friendly match buttons appear. Each tab setter then adds its own parts,
 * such as the attendance mark, or the exp or fund column and the management button. The grade
 * change and banish callbacks given to the member management popup show a result message. Its OK
 * button then either switches the guild form or restarts its ProcessRpc coroutine; both paths use
 * EditTab, so they apply only to edit tab rows.
 */
using System;
using UIHelp;
using UnityEngine;

public class GuildListItem_MemberList : UIScrollListBase
{
	public UILabel LevelLabel;

	public UILabel NameLabel;

	public UILabel LastLoginDateLabel;

	public UILabel ExpFundTextLabel;

	public UILabel ExpFundLabel;

	public UISprite GuildManagerSpr;

	public GameObject GuildInfoObj;

	public GameObject GuildEditObj;

	public GameObject AttendanceObj;

	public GameObject ManagementBtnObj;

	public GameObject PostBtnObj;

	public GameObject FriendlyMatchObj;

	public UITexture ProfileImageTexture;

	public UITexture NationFlagTexture;

	public UITexture ArenaRankTexture;

	public UILabel ArenaRankLabel;

	public UILabel BattleGoldLabel;

	private vt_GuildMember MemberInfo;

	private GuildInfoTab InfoTab;

	private GuildEditTab EditTab;

	private void Awake()
	{
		this.LevelLabel.text = string.Empty;
		this.NameLabel.text = string.Empty;
		this.LastLoginDateLabel.text = string.Empty;
		this.ExpFundTextLabel.text = string.Empty;
		this.ExpFundLabel.text = string.Empty;
		this.AttendanceObj.SetActive(false);
		this.GuildManagerSpr.gameObject.SetActive(false);
		this.GuildInfoObj.SetActive(false);
		this.GuildEditObj.SetActive(false);
		this.ManagementBtnObj.SetActive(false);
		this.PostBtnObj.SetActive(false);
		this.FriendlyMatchObj.SetActive(false);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetData(vt_GuildMember memberInfo, bool isVisitor)
	{
		this.MemberInfo = memberInfo;
		this.LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, new object[]
		{
			this.MemberInfo.Profile.Level
		});
		this.NameLabel.text = UIHelper.GetNationalAthleteName(this.MemberInfo.Profile);
		this.LastLoginDateLabel.text = UIHelper.GetLastLoggedString(this.MemberInfo.Profile.IsOnline, this.MemberInfo.Profile.LastLoginDt);
		// The n0 format adds group separators and no decimals, so 1234567 shows as 1,234,567 under
		// a culture that groups with commas.
		this.BattleGoldLabel.text = memberInfo.Fund.ToString("n0");
		this.PostBtnObj.SetActive(false);
		this.GuildManagerSpr.gameObject.SetActive(false);
		// Grade 3 gets the first leader mark and grade 2 the second; grade 1 or lower shows no
		// mark.
		if (this.MemberInfo.Grade > 1)
		{
			this.GuildManagerSpr.gameObject.SetActive(true);
			if (this.MemberInfo.Grade == 3)
			{
				this.GuildManagerSpr.spriteName = "Mark_GuildLeader_01";
				// Only visitors get the post button, and only on the grade 3 member's row.
				if (isVisitor)
				{
					this.PostBtnObj.SetActive(true);
				}
			}
			else if (this.MemberInfo.Grade == 2)
			{
				this.GuildManagerSpr.spriteName = "Mark_GuildLeader_02";
			}
		}
		UIManager.I.GetPictureAndNationFlag(this.ProfileImageTexture, this.NationFlagTexture, this.MemberInfo.Profile);
		l_ArenaRank Rankinfo = l_ArenaRank.List.Find((l_ArenaRank x) => x.ArenaRankId == this.MemberInfo.Profile.ArenaRank);
		if (Rankinfo != null)
		{
			this.ArenaRankTexture.color = NGUIText.ParseColor24(Rankinfo.ArenaProfileColor, 0);
			this.ArenaRankLabel.text = this.MemberInfo.Profile.ArenaRank.ToString();
		}
		this.FriendlyMatchObj.SetActive(false);
		// Friendly match is offered only when not visiting and not on the current player's own
		// row.
		if (!isVisitor && memberInfo.Profile.PlayerId != Cache.Me.SelectedPlayer.PlayerId)
		{
			this.FriendlyMatchObj.SetActive(true);
		}
	}

	public void OnSetItemDataForInfoTab(GuildInfoTab rootTab, vt_GuildMember memberInfo)
	{
		this.InfoTab = rootTab;
		this.GuildInfoObj.SetActive(true);
		this.SetData(memberInfo, this.InfoTab.GuildFormAfterJoin.IsVisitor);
		this.AttendanceObj.SetActive(false);
		// The attendance mark stays hidden for visitors even when the member has attended.
		if (!this.InfoTab.GuildFormAfterJoin.IsVisitor && memberInfo.IsAttendance)
		{
			this.AttendanceObj.SetActive(true);
		}
	}

	public void OnSetItemDataForEditTab(GuildEditTab rootTab, vt_GuildMember memberInfo, bool isExp)
	{
		this.EditTab = rootTab;
		this.GuildEditObj.SetActive(true);
		this.SetData(memberInfo, this.EditTab.GuildFormAfterJoin.IsVisitor);
		// isExp picks which value fills the sortable column; these numbers use plain ToString,
		// unlike the n0 fund label set in SetData.
		if (isExp)
		{
			this.ExpFundLabel.text = memberInfo.Exp.ToString();
			this.ExpFundTextLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildManageSortExpButton, new object[0]);
		}
		else
		{
			this.ExpFundTextLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildManageSortGoldButton, new object[0]);
			this.ExpFundLabel.text = memberInfo.Fund.ToString();
		}
		this.ManagementBtnObj.SetActive(false);
		// Only a grade 3 viewer can manage members, and not on another grade 3 member's row.
		if (rootTab.GuildFormAfterJoin.MyGuildMember.Grade == 3 && memberInfo.Grade != 3)
		{
			this.ManagementBtnObj.SetActive(true);
		}
	}

	public void OnManageMember()
	{
		GuildMemberManagementPopup dlg = UIManager.BaseScene.ShowFormType(EFormType.GuildMemberManagementPopup, false) as GuildMemberManagementPopup;
		// The edit tab and this member are passed along with OnChangeGrade and OnBanish as the
		// callbacks for the result.
		dlg.SetData(this.EditTab, this.MemberInfo, new Action<int>(this.OnChangeGrade), new Action(this.OnBanish));
	}

	public void OnMemberInfo()
	{
		CharDetailInfo.CachedPlayerId = this.MemberInfo.Profile.PlayerId;
		CharDetailInfo.CachedBot = false;
		CharDetailInfo charInfoDlg = UIManager.BaseScene.ShowFormType(EFormType.CharDetailInfo, false) as CharDetailInfo;
	}

	public void OnChangeGrade(int grade)
	{
		// The local grade is changed first, so SuccessChangeMemberGrade sees the new value. A
		// grade outside 1 to 3 leaves the popup text unset but still shows the OK button.
		this.MemberInfo.Grade = grade;
		Popup_LabelOnlyPopup dlg = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
		if (grade == 3)
		{
			dlg.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, new object[]
			{
				UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupMasterDelegateSuccess, new object[]
				{
					this.MemberInfo.Profile.PlayerName
				})
			});
		}
		else if (grade == 2)
		{
			dlg.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, new object[]
			{
				UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupViceMasterDelegateSuccess, new object[]
				{
					this.MemberInfo.Profile.PlayerName
				})
			});
		}
		else if (grade == 1)
		{
			dlg.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, new object[]
			{
				UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupDismissSuccess, new object[]
				{
					this.MemberInfo.Profile.PlayerName
				})
			});
		}
		dlg.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, new Action(this.SuccessChangeMemberGrade), null);
	}

	public void SuccessChangeMemberGrade()
	{
		// Granting grade 3 switches the whole guild form through its parent; any other grade
		// restarts the form's ProcessRpc. That coroutine runs on this row, so it stops if the
		// row's GameObject is deactivated or destroyed.
		if (this.MemberInfo.Grade == 3)
		{
			this.EditTab.GuildFormAfterJoin.ParentForm.ChangeGuildForm();
		}
		else
		{
			base.StartCoroutine(this.EditTab.GuildFormAfterJoin.ProcessRpc());
		}
	}

	public void SuccessBanish()
	{
		base.StartCoroutine(this.EditTab.GuildFormAfterJoin.ProcessRpc());
	}

	/// <summary>
	/// Used as the banish callback given to the management popup; its OK button runs SuccessBanish,
	/// which restarts ProcessRpc from this row.
	/// </summary>
	public void OnBanish()
	{
		Popup_LabelOnlyPopup dlg = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
		dlg.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, new object[]
		{
			UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupExileSuccess, new object[]
			{
				this.MemberInfo.Profile.PlayerName
			})
		});
		dlg.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, new Action(this.SuccessBanish), null);
	}

	public void OnPostShow()
	{
		PostSendPopUp ui = UIManager.BaseScene.ShowPopUpType(EPopUpType.PostSendBox, null) as PostSendPopUp;
		// The mail recipient is set by player name.
		ui.UpdateTargetInfo(this.MemberInfo.Profile.PlayerName, 0L, 0L);
	}

	public void OnClickFriendlyMatch()
	{
		FriendlyMatcRpcHelper.FriendlyMatchRequest(this.MemberInfo.Profile.PlayerId, false);
	}
}
