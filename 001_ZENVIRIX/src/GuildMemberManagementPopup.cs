/*
 * Lets a guild manager choose a new grade for one member, or banish them, then confirm and send
 * the change to the server. SetData has to run first: it stores the member and the caller's
 * callbacks and marks the member's current grade as unavailable. Each selection button records a
 * grade in SelectedGrade. OnConfirm then shows a confirmation whose OK button calls either the
 * grade-change request or the banish request. When the request succeeds, the popup closes and the
 * matching callback runs.
 */
using System;
using UIHelp;
using UnityEngine;

public class GuildMemberManagementPopup : BasePopupForm
{
	public UILabel LevelLabel;

	public UILabel NameLabel;

	public GameObject[] OffObjs;

	public UIToggle[] GradeToggles;

	public GameObject ButtonOffObj;

	private Action<int> OnChangeGrade;

	private Action OnBanish;

	private vt_GuildMember MemberInfo;

	private GuildEditTab EditTab;

	/// <summary>
	/// -1 means no grade chosen yet; OnConfirm does nothing while it holds this value.
	/// </summary>
	private int SelectedGrade = -1;

	public override EFormType Type => EFormType.GuildMemberManagementPopup;

	private void Awake()
	{
		LevelLabel.text = string.Empty;
		NameLabel.text = string.Empty;
		// This object starts active and is hidden on the first grade selection.
		ButtonOffObj.SetActive(value: true);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetData(GuildEditTab editTab, vt_GuildMember memberInfo, Action<int> onChangeGrade, Action onBanish)
	{
		MemberInfo = memberInfo;
		EditTab = editTab;
		OnChangeGrade = onChangeGrade;
		OnBanish = onBanish;
		LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, MemberInfo.Profile.Level);
		NameLabel.text = UIHelper.GetNationalAthleteName(MemberInfo.Profile);
		// The member's grade is used directly as an index into both arrays, so it must be within
		// their bounds. The member's current grade is marked off and its toggle hidden, which
		// keeps it from being chosen again.
		OffObjs[MemberInfo.Grade].SetActive(value: true);
		GradeToggles[MemberInfo.Grade].gameObject.SetActive(value: false);
	}

	public void OnSelectMaster()
	{
		SetSelectGrade(GuildForm.MemberGrade.Master);
	}

	public void OnSelectSubMaster()
	{
		SetSelectGrade(GuildForm.MemberGrade.SubMaster);
	}

	public void OnSelectMember()
	{
		SetSelectGrade(GuildForm.MemberGrade.Normal);
	}

	public void OnSelectBanish()
	{
		SetSelectGrade(GuildForm.MemberGrade.Banish);
	}

	private void SetSelectGrade(GuildForm.MemberGrade grade)
	{
		ButtonOffObj.SetActive(value: false);
		SelectedGrade = (int)grade;
	}

	public void OnConfirm()
	{
		if (SelectedGrade != -1)
		{
			Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
			// Value 0 goes down the banish path: an exile confirmation whose OK calls
			// BanishGuildMember. Values 3, 2 and 1 get the master, vice-master or dismiss wording,
			// and OK calls ChangeMemberGrade.
			if (SelectedGrade == 0)
			{
				popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupExileConfirm, MemberInfo.Profile.PlayerName));
				popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, BanishGuildMember);
			}
			else
			{
				if (SelectedGrade == 3)
				{
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupMasterDelegateConfirm, MemberInfo.Profile.PlayerName));
				}
				else if (SelectedGrade == 2)
				{
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupViceMasterDelegateConfirm, MemberInfo.Profile.PlayerName));
				}
				else if (SelectedGrade == 1)
				{
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupDismissConfirm, MemberInfo.Profile.PlayerName));
				}
				popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, ChangeMemberGrade);
			}
		}
	}

	public void ChangeMemberGrade()
	{
		GuildRpcHelper.ChangeMemberGrade(MemberInfo.Profile.PlayerId, SelectedGrade, delegate(Exception e)
		{
			if (e == null)
			{
				// The popup closes before the caller is told the grade that was applied, so the
				// caller can refresh its own list.
				OnClose();
				if (OnChangeGrade != null)
				{
					OnChangeGrade(SelectedGrade);
				}
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void BanishGuildMember()
	{
		GuildRpcHelper.BanishGuildMember(MemberInfo.Profile.PlayerId, delegate(Exception e)
		{
			if (e == null)
			{
				OnClose();
				if (OnBanish != null)
				{
					OnBanish();
				}
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}
}
