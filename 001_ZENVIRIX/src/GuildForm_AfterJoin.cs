/*
 * Runs the guild screen for a player who belongs to a guild or is visiting one. When a tab is
 * selected, OnSelect records the active tab, hides tabs for visitors, sets button and panel
 * visibility from the visitor flag and the cached grade, and then starts ProcessRpc. That
 * coroutine fires three guild RPCs at once and waits until all three callbacks have raised their
 * completion flags. It then clears the flags and pushes the data into the common info panel, the
 * active tab and the buff panel. Popups opened from here either call back into this form to redraw
 * from Cache.Me, or make their own GuildRpcHelper calls and report errors through a common popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UIHelp;

public class GuildForm_AfterJoin : BaseTabForm 
{
	// 가입 후

	[NonSerialized]
	public GuildForm ParentForm;

	public GuildBuffInfo BuffInfoObj;
	public GuildCommonInfo GuildCommonInfoObj;

	public GameObject FlagBtnObj;
	public GameObject RewardBtnObj;
	public GameObject GuildOutBtnObj;
	public GameObject DonationBtnObj;

	public UILabel AttendanceButtonLabel;

	public UITexture	Bg;
	
	//각종 new 아이콘 처리
	public GameObject		NewLvUpObj;
	public GameObject 		NewManageTabObj;
	public GameObject		NewRequestJoinObj;
	public GameObject		NewAttendanceRewardObj;
	
	/// <summary>
	/// Tab control chosen for the current tab in OnSelect. SetGuildInfo, SetGuildMembers and
	/// CheckUIActive branch on its concrete type, so data reaches only a GuildInfoTab or a
	/// GuildEditTab.
	/// </summary>
	private BaseTab curBaseTab;

	[NonSerialized]
	public vt_Guild GuildInfo;

	[NonSerialized]
	public List<vt_GuildMember> GuildMembers;

	[NonSerialized]
	public vt_GuildMember MyGuildMember;

	[NonSerialized]
	public int GuildRank;

	/// <summary>
	/// Completion flags set by the three RPC callbacks and read by CheckCompleteRpc. ProcessRpc
	/// resets them after the wait so the next selection starts from false. A failed RPC leaves its
	/// flag false, and ProcessRpc keeps waiting.
	/// </summary>
	private bool CompleteGuildInfoRpc;
	private bool CompletGuildMembersRpc;
	private bool CompletGuildRankInfoRpc;

	[NonSerialized]
	public bool IsVisitor;

	public override EFormType Type
	{
		get
		{
			return EFormType.GuildForm_AfterJoin;
		}
	}

	public override void Show()
	{
		// ParentForm is looked up on every Show from the parent of TabRoot. DropOutGuild and
		// GetAttendanceReward rely on it to switch guild forms.
		ParentForm = TabRoot.parent.GetComponent<GuildForm>();
		base.Show();
	}

	public override void OnSelect()
	{
		base.OnSelect();
		// The tab must be resolved here, before CheckVisitor and CheckUIActive branch on it and
		// before the coroutine's SetGuildData pushes data into it.
		curBaseTab = TabControls[currentType];
		CheckVisitor();
		CheckUIActive();

		StartCoroutine(ProcessRpc());
	}

	private void Awake()
	{
		BuffInfoObj.gameObject.SetActive(false);
		GuildCommonInfoObj.gameObject.SetActive(false);

		FlagBtnObj.SetActive(false);
		RewardBtnObj.SetActive(false);
		GuildOutBtnObj.SetActive(false);
		DonationBtnObj.SetActive(false);

		Bg.gameObject.SetActive(false);

		NewLvUpObj.SetActive(false);
		NewManageTabObj.SetActive(false);
		NewRequestJoinObj.SetActive(false);
		NewAttendanceRewardObj.gameObject.SetActive(false);
		
		// IsVisitor is read once here. The guild and member RPCs and every visibility check in
		// this form use this copy.
		IsVisitor = Cache.Me.IsGuildVisitor;
	}
	
	private void Start()
	{
	}

	private void Update()
	{

	}

	public void GetGuildInfo()
	{
		// The guild id comes from the cached entrance. On GuildNotFound the screen is backed out
		// before the error popup is shown, and the common popup is skipped. Any other error falls
		// through to the common popup. In both error cases CompleteGuildInfoRpc stays false.
		GuildRpcHelper.GetGuild(Cache.Me.CachedGuildEnterance.GuildId, IsVisitor, (r, e) =>
		{
			Singleton<UIManager>.Instance.HideLoadingView();
			if (e == null)
			{
				GuildInfo = r;

				CompleteGuildInfoRpc = true;
			}
			else
			{
				if (e is Hwal2Exception)
				{
					Hwal2Exception exception = e as Hwal2Exception;
					if (exception.ErrorCode == ContentsErrorCode.GuildNotFound)
					{
						UIManager.BaseScene.OnBack();
						GuildForm.ShowErrorPopup(exception);
						return;
					}
				}

				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	private void SetGuildInfo()
	{
		GuildCommonInfoObj.SetGuildCommonInfo(GuildInfo, IsVisitor, GuildRank);

		if (curBaseTab is GuildInfoTab)
		{
			GuildInfoTab infoTab = curBaseTab as GuildInfoTab;

			// Visitors see member count against capacity, while members see attendance against
			// member count. For example, 12 members attended out of 20 passes (12, 20).
			if (IsVisitor)
				infoTab.SetGuildCountInfo(GuildInfo.MemberCount, GuildInfo.MemberMaxCount, IsVisitor);
			else
				infoTab.SetGuildCountInfo(GuildInfo.AttendanceCount, GuildInfo.MemberCount, IsVisitor);
		}
		else if (curBaseTab is GuildEditTab)
		{
			GuildEditTab editTab = curBaseTab as GuildEditTab;

			editTab.SetGuildInfo(GuildInfo);
		}
	}

	public void GetGuildMembers()
	{
		// The member whose player id matches the selected player becomes MyGuildMember, and
		// List.Find gives null if none matches. The list is sorted before the flag is set, so
		// ProcessRpc hands the tabs a sorted list.
		GuildRpcHelper.GetGuildMembers(Cache.Me.CachedGuildEnterance.GuildId, IsVisitor, 0, 100, (r, e) =>
		{
			if (e == null)
			{
				GuildMembers = r;
				MyGuildMember = GuildMembers.Find(x => x.Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId);

				SortBasic();

				CompletGuildMembersRpc = true;
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void GetGuildRankInfo()
	{
		GuildRpcHelper.GetGuildRankingInfo(Cache.Me.CachedGuildEnterance.GuildId, (r, e) =>
		{
			if (e == null)
			{
				GuildRank = r.GlobalRanking;

				CompletGuildRankInfoRpc = true;
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public bool CheckCompleteRpc()
	{
		return CompleteGuildInfoRpc && CompletGuildMembersRpc && CompletGuildRankInfoRpc;
	}

	/// <summary>
	/// The three requests run at the same time. WaitUntil polls every frame until CheckCompleteRpc
	/// is true, whatever order the callbacks arrive in. CheckPopupMsgs runs only for members, after
	/// the data is on screen.
	/// </summary>
	public IEnumerator ProcessRpc()
	{
		GetGuildInfo();
		GetGuildMembers();
		GetGuildRankInfo();
		yield return new WaitUntil(() =>
		{
			return CheckCompleteRpc() == true;
		});

		CompleteGuildInfoRpc = false;
		CompletGuildMembersRpc = false;
		CompletGuildRankInfoRpc = false;

		SetGuildData();
		if (!IsVisitor)
			GuildForm.CheckPopupMsgs();
	}

	public void OnClosePopupAndSyncGuildData()
	{
		// Redraws from Cache.Me instead of making RPCs. GuildRank keeps the value from the last
		// ProcessRpc, and the member list is not passed through SortBasic here.
		GuildInfo = Cache.Me.GetSelectedGuildInfo();
		GuildMembers = Cache.Me.GuildMemberList;
		MyGuildMember = Cache.Me.GetSelectedGuildMemberInfo();

		SetGuildData();
	}

	private void SetGuildData()
	{
		// Badges are refreshed first. SetBuffInfo is skipped for visitors.
		NewRefresh();
		
		SetGuildInfo();
		SetGuildMembers();
		if (!IsVisitor)
			BuffInfoObj.SetBuffInfo(GuildInfo, MyGuildMember);
	}

	private void SetGuildMembers()
	{
		if (curBaseTab is GuildInfoTab)
		{
			GuildInfoTab infoTab = curBaseTab as GuildInfoTab;
			infoTab.SetGuildMembers(GuildMembers);
		}
		else if (curBaseTab is GuildEditTab)
		{
			GuildEditTab editTab = curBaseTab as GuildEditTab;
			editTab.SetGuildMembers(GuildMembers);
		}
	}

	private void CheckUIActive()
	{
		// Every button and panel except Bg is hidden first, then turned back on for the current
		// tab and role.
		BuffInfoObj.gameObject.SetActive(false);
		GuildCommonInfoObj.gameObject.SetActive(false);

		FlagBtnObj.SetActive(false);
		RewardBtnObj.SetActive(false);
		GuildOutBtnObj.SetActive(false);
		DonationBtnObj.SetActive(false);

		var currentInfo = Cache.Me.CachedGuildEnterance;

		// Grade 1 hides the third tab toggle, in addition to whatever CheckVisitor has already
		// hidden.
		if (currentInfo.Grade == 1)
		{
			// 길드 가입 대기 처리
			toggles[2].gameObject.SetActive(false);
		}

		if (curBaseTab is GuildInfoTab)
		{
			GuildCommonInfoObj.gameObject.SetActive(true);

			if (!IsVisitor)
			{
				DonationBtnObj.SetActive(true);
				BuffInfoObj.gameObject.SetActive(true);
				RewardBtnObj.SetActive(true);

				// The button reads as a claim action only in the Ready state; every other state
				// shows the info text. This matches OnAttReward, which claims directly only when
				// the state is Ready.
				if (currentInfo.State != GuildAttendanceRewardState.Ready)
					AttendanceButtonLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildMainAttendenceInfo);
				else
					AttendanceButtonLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildMainAttendenceGet);

				// Grade 3 gets the flag button instead of the leave button, and OnDropOutGuild
				// likewise refuses withdrawal for grade 3.
				if (currentInfo.Grade == 3)
				{
					FlagBtnObj.SetActive(true);
				}
				else
				{
					GuildOutBtnObj.SetActive(true);
				}
			}
			else
				Bg.gameObject.SetActive(true);
		}
		else if (curBaseTab is GuildBoardTab)
		{
			DonationBtnObj.SetActive(true);
			GuildCommonInfoObj.gameObject.SetActive(true);
			BuffInfoObj.gameObject.SetActive(true);
		}

	}


	public override void OnClose()
	{
		base.OnClose();
	}


	private void CheckVisitor()
	{
		if (IsVisitor)
		{
			// Visitors keep only toggle 0; every later tab toggle is hidden.
			for (int i = 0; i < toggles.Length; i++)
			{
				if (i > 0)
				{
					toggles[i].gameObject.SetActive(false);
				}
			}
		}
	}

	public void DropOutGuild()
	{
		GuildRpcHelper.DropOutGuild(e =>
		{
			if (e == null)
			{
				Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
				popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY,UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupWithdrawSuccess, GuildInfo.Name));
				popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null, null);

				// GuildInfo.Name is read for the success message before the parent swaps to the
				// other guild form.
				ParentForm.ChangeGuildForm();
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void OnDropOutGuild()
	{
		// Other grades get a text-input popup whose confirm action is CheckDropOutGuild, so the
		// server call happens only after the typed confirmation matches.
		if (MyGuildMember.Grade == 3)
		{
			//길드 탈퇴 경고 문구
			Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
			popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildWithDrawFailMasterError));
			popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null, null);
		}
		else
		{
			Popup_LabelMessageInput popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_LabelMessageInput) as Popup_LabelMessageInput;
			popup.SetTitle(LocalSwitch.GetLocalUIString(1109));
			popup.SetDesc(UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildWithdrawWarningExplain));
			popup.SetConfirmAction(CheckDropOutGuild);
			popup.SetOkButtonType(Popup_LabelMessageInput.OkButton_Type.Close);

		}
	}

	public void CheckDropOutGuild(string checkText)
	{
		// The typed text must equal the localized GuildWithDraw string exactly, with an ordinal,
		// case-sensitive comparison. Anything else, including extra spaces, shows the wrong-name
		// popup and sends nothing.
		if (checkText.Equals(UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildWithDraw)))
		{
			DropOutGuild();
		}
		else
		{
			Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
			popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupWithdrawWorngName));
			popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null, null);
		}
	}

	public void OnChangeGuildFlag()
	{
		var popup = UIManager.BaseScene.ShowFormType(EFormType.GuildFlagEditPopup) as GuildFlagEditPopup;
		popup.MarkList(ChangeGuildFlag, GuildInfo.GuildLeague, GuildInfo.FlagId);
	}

	public void OnGuildContributionPopup()
	{
		var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.GuildContributionPopup) as GuildContributionPopup;
		popup.OnChangeFund = OnChangeGuildFund;
	}

	public void OnChangeGuildFund()
	{
		GuildInfo = Cache.Me.GetSelectedGuildInfo();
		SetGuildInfo();
	}

	public void ChangeGuildFlag(l_GuildFlag flagInfo)
	{
		GuildRpcHelper.ChangeGuildFlag(flagInfo.Id, e =>
		{
			if (e == null)
			{
				// The local FlagId changes only after the server accepts the new flag, and only
				// the common info panel is redrawn.
				GuildInfo.FlagId = flagInfo.Id;
				GuildCommonInfoObj.SetGuildCommonInfo(GuildInfo, IsVisitor, GuildRank);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void OnSubmitGuildMember()
	{
		GuildRpcHelper.SubmitGuildMember(Cache.Me.CachedGuildEnterance.GuildId, (r, e) =>
		{
			if (e == null)
			{
				if (r)
				{
					UIManager.BaseScene.OnBack();
				}
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void SortBasic()
	{
		// Puts the selected player first, then everyone else by LastLoginDt, newest first.
		// Example: if A logged in later than B, the order is self, A, B. Equal times compare as 0,
		// and List.Sort is not stable, so those members may change places.
		GuildMembers.Sort((member1, member2) =>
		{
			if (member1.Profile.PlayerId != Cache.Me.SelectedPlayer.PlayerId && member2.Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId)
			{
				return 1;
			}
			else if (member1.Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId && member2.Profile.PlayerId != Cache.Me.SelectedPlayer.PlayerId)
			{
				return -1;
			}
			else
			{
				if (member1.Profile.LastLoginDt < member2.Profile.LastLoginDt)
				{
					return 1;
				}
				else if (member1.Profile.LastLoginDt > member2.Profile.LastLoginDt)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
		});
	}

	public void ShowBuffManagementPopup()
	{
		var popup = UIManager.BaseScene.ShowFormType(EFormType.GuildBuffManagementPopup) as GuildBuffManagementPopup;
		popup.SetParentForm(this);
		popup.OnCloseCallBack = OnClosePopupAndSyncGuildData;
	}

	public void OnAttReward()
	{
		// Any state other than Ready opens the attendance popup with this form; Ready claims the
		// reward at once.
		if (Cache.Me.CachedGuildEnterance.State != GuildAttendanceRewardState.Ready)
		{
			var popup = UIManager.BaseScene.ShowFormType(EFormType.GuildAttendancePopup) as GuildAttendancePopup;
			popup.Init(this);
		}
		else
		{
			GetAttendanceReward();
		}
	}

	public void GetAttendanceReward()
	{
		GuildRpcHelper.GetAttedanceReward((r, e) =>
		{
			if (e == null)
			{
				// On success the attendance achievement is counted once and the badge is
				// recomputed from the cached state. On GuildReentryRequired the error popup is
				// shown with ChangeGuildForm as its action, and the common popup is skipped.
				AchievementUtil.IncreaseAchievementCount(AchievementCode.GetRewardGuildAttendance, 1);

				Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
				popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY,UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupDailyRewardGet));
				popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null, null);

				NewAttendanceRewardObj.SetActive(CheckNewAttendanceReward ());
			}
			else
			{
				if (e is Hwal2Exception)
				{
					Hwal2Exception exception = e as Hwal2Exception;
					if (exception.ErrorCode == ContentsErrorCode.GuildReentryRequired)
					{
						GuildForm.ShowErrorPopup(exception, ParentForm.ChangeGuildForm);
						return;
					}
				}

				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}
	
	
	public enum GUILD_TAB
	{
		INFO,
		BOARD,
		MANAGEMENT
	}
	
	
	//길드 출석 상태	  출석신호: Ready | 대기, Completed| 받기완료, NotYet| 시작전
	public void NewRefresh()
	{
		// Each badge is recomputed from cached data without an RPC. The manage-tab badge is the OR
		// of the level-up check and the join-request check.
		NewAttendanceRewardObj.SetActive(CheckNewAttendanceReward());
		NewLvUpObj.SetActive(CheckNewLvUp());
		NewRequestJoinObj.SetActive(CheckNewRequestJoin());
		NewManageTabObj.SetActive(CheckNewManageTab());
	}

	private bool CheckNewLvUp()
	{
		var newFlag = false;
		// Looks up the row for the next level; if no such row exists, the badge stays off.
		// Example: Exp 1500 against NeedExp 1200 gives 1.25, which lights the badge only if the
		// selected member info exists and has grade 3.
		var curGuildInfo = l_Guild.List.FirstOrDefault(x => x.Level == GuildInfo.Level+1);
		if (curGuildInfo != null)
		{
			var percent =(float) GuildInfo.Exp / curGuildInfo.NeedExp;
			if (percent >= 1 && Cache.Me.GetSelectedGuildMemberInfo() != null &&
			    Cache.Me.GetSelectedGuildMemberInfo().Grade == 3)
			{
				newFlag = true;
			}
		}
		return newFlag;
	}
	
	private bool CheckNewAttendanceReward()
	{
		var newFlag = false;
		if(Cache.Me.CachedGuildEnterance.State == GuildAttendanceRewardState.Ready)
		{
			newFlag = true;
		}
		return newFlag;
	}
	
	private bool CheckNewManageTab()
	{
		var newFlag = false;
		newFlag |= CheckNewLvUp();
		newFlag |= CheckNewRequestJoin();
		return newFlag;
	}

	private bool CheckNewRequestJoin()
	{
		// Reads the flag that GuildInviteRequestPopup.RefreshList writes after it loads or changes
		// the request list.
		return Cache.Me.CachedGuildEnterance.ExistRequestJoin;
	}
}
