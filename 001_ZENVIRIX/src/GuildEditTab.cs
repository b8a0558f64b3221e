/*
 * Drives the guild management tab a member sees after joining. SetGuildInfo fills the name, level,
 * experience bar, notice, introduction, join type and privacy toggle from a vt_Guild, and
 * SetGuildMembers fills the member scroll list. Each change goes out through GuildRpcHelper, and
 * the parent GuildForm_AfterJoin's GuildInfo is updated only when the callback reports no
 * exception. The member list is kept by reference, so the two sort methods reorder that same list
 * and then rebuild the scroll view. Awake must run before SetGuildInfo, because SetGuildInfo reads
 * the parent form that Awake stores.
 */
using UIHelp;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GuildEditTab : BaseTab
{
	[NonSerialized]
	public GuildForm_AfterJoin GuildFormAfterJoin;

	public UILabel GuildNameLabel;

	public UILabel GuildLvLabel;

	public UISlider ExpSlider;

	public UILabel ExpLabel;

	public UILabel NoticeLabel;

	public UIInput NoticeInput;

	public UILabel IntroduceLabel;

	public UIInput IntroduceInput;

	public UIToggle[] JoinTypeToggles;

	public UIToggle IsPrivateGuildToggle;

	public UIDraggablePanel2 scrollContent;

	public GameObject DeactivateGuildBtnObj;

    [NonSerialized]
    public List<vt_GuildMember> GuildMembers;

    /// <summary>
    /// Tells each member row whether the list is sorted by experience (true) or by fund (false). It
    /// starts true and is passed to every row that SetGuildMembers builds.
    /// </summary>
    private bool isExpSort = true;

    public override void Awake()
	{
		base.Awake();
		GuildNameLabel.text = string.Empty;
		GuildLvLabel.text = string.Empty;
		NoticeInput.gameObject.SetActive(false);
		IntroduceInput.gameObject.SetActive(false);
		ExpSlider.value = 0f;
		ExpLabel.text = string.Empty;
		DeactivateGuildBtnObj.SetActive(false);
		// Taken from parentForm in Awake, so it is set before SetGuildInfo and the RPC callbacks
		// read it. It stays null if the parent is not a GuildForm_AfterJoin.
		GuildFormAfterJoin = parentForm as GuildForm_AfterJoin;
		IsPrivateGuildToggle.value = false;
	}

	public void SetGuildInfo(vt_Guild guildInfo)
	{
		GuildNameLabel.text = guildInfo.Name;
		GuildLvLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, guildInfo.Level);
		// Progress is measured against the NeedExp of the row for the next level. If no such row
		// exists, the else branch fills the bar completely.
		l_Guild nextLevel = l_Guild.List.FirstOrDefault((l_Guild x) => x.Level == guildInfo.Level + 1);
        if (nextLevel != null)
		{
			// Float division with a cap at 1. For example, Exp 450 against NeedExp 1000 gives
			// 0.45, and Exp 1200 would give 1.2, which is capped to 1.
			float value = guildInfo.Exp / (float)nextLevel.NeedExp;
			if (value > 1f)
			{
				value = 1f;
			}
			ExpSlider.value = value;
		}
		else
		{
			ExpSlider.value = 1f;
		}
		// The "00.00" pattern pads to at least two integer digits: 0.45 shows as "45.00%", 0.05 as
		// "05.00%" and 1 as "100.00%".
		ExpLabel.text = string.Format("{0:00.00}%", ExpSlider.value * 100f);
		NoticeInput.gameObject.SetActive(true);
		IntroduceInput.gameObject.SetActive(true);
		// An empty notice or introduction leaves whatever value the input already holds.
		if (!string.IsNullOrEmpty(guildInfo.Notice))
		{
			NoticeInput.value = guildInfo.Notice;
		}
		if (!string.IsNullOrEmpty(guildInfo.Introduce))
		{
			IntroduceInput.value = guildInfo.Introduce;
		}
		// JoinType is used directly as an index into the toggle array, so each JoinType value
		// needs a matching slot.
		JoinTypeToggles[guildInfo.JoinType].value = true;
		// The dismiss button appears only for grade 3. It is hidden in Awake, and nothing here
		// hides it again.
		if (GuildFormAfterJoin.MyGuildMember.Grade == 3)
		{
			DeactivateGuildBtnObj.SetActive(true);
		}
		// The toggle holds the inverse of IsPrivateGuild: a non-private guild shows the toggle on.
		IsPrivateGuildToggle.value = !guildInfo.IsPrivateGuild;
	}

	public void SetGuildMembers(List<vt_GuildMember> guildMembers)
	{
		// Stored by reference, so SortGuildExp and SortGuildFund later sort the caller's list in
		// place.
		GuildMembers = guildMembers;
		scrollContent.RemoveAll();
		int items = GuildMembers.Count;
		scrollContent.Init(items, delegate(UIListItem item, int index)
		{
			GuildListItem_MemberList memberItem = item.Target.GetComponent<GuildListItem_MemberList>();
			// Rows with a negative index get no data. Other rows read GuildMembers when the
			// callback runs, not when Init is called.
			if (index >= 0)
			{
				vt_GuildMember info = GuildMembers[index];
				memberItem.OnSetItemDataForEditTab(this, info, isExpSort);
			}
		});
		scrollContent.ResetPosition();
	}

	public void OnChangePrivateGuild()
	{
		// Sends the opposite of the toggle's current value as the new private flag. If the call
		// fails, the toggle is flipped back to undo the change the user made.
		GuildRpcHelper.SetPrivateGuild(!IsPrivateGuildToggle.value, delegate(bool result, Exception e)
		{
			if (e == null)
			{
				Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
				popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
				// A true result shows the GuildMemberOpen_Off_Desc text, and false shows
				// GuildMemberOpen_On_Desc.
				if (result)
				{
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildMemberOpen_Off_Desc));
				}
				else
				{
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildMemberOpen_On_Desc));
				}
			}
			else
			{
				IsPrivateGuildToggle.value = !IsPrivateGuildToggle.value;
			}
		});
	}

	public void OnChangeJoinTypeToCantJoin()
	{
		ChangeJoinType(GuildForm.JoinType.CantJoin);
	}

	public void OnChangeJoinTypeToFreeJoin()
	{
		ChangeJoinType(GuildForm.JoinType.FreeJoin);
	}

	public void OnChangeJoinTypeToRequestJoin()
	{
		ChangeJoinType(GuildForm.JoinType.RequestJoin);
	}

	private void ChangeJoinType(GuildForm.JoinType joinType)
	{
		GuildRpcHelper.ChangeGuildJoinType((int)joinType, delegate(Exception e)
		{
			if (e == null)
			{
				// The local copy of the join type changes only after the server accepts it. On
				// failure the common error popup is shown and the toggles are left as they are.
				GuildFormAfterJoin.GuildInfo.JoinType = (int)joinType;
				Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
				if (joinType == GuildForm.JoinType.FreeJoin)
				{
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupAutoJoin));
				}
				else if (joinType == GuildForm.JoinType.RequestJoin)
				{
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupManualJoin));
				}
				else if (joinType == GuildForm.JoinType.CantJoin)
				{
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupJoinDeny));
				}
				popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void OnRequest()
	{
		GuildInviteRequestPopup guildInviteRequestPopup = UIManager.BaseScene.ShowFormType(EFormType.GuildInviteRequestPopup) as GuildInviteRequestPopup;
		guildInviteRequestPopup.SetGuildEditTab(this, OnCloseInviteRequestPopup);
	}

	public void OnCloseInviteRequestPopup(bool needSync)
	{
		// The parent form is refreshed every time the popup closes, but its ProcessRpc coroutine
		// runs, on this tab, only when the popup asks for a sync.
		GuildFormAfterJoin.NewRefresh();
		if (needSync)
		{
			StartCoroutine(GuildFormAfterJoin.ProcessRpc());
		}
	}

	public void OnInvite()
	{
		UIManager.BaseScene.ShowFormType(EFormType.GuildInvitePopup);
	}

	public void OnDeactivateGuild()
	{
		Popup_LabelMessageInput popup_LabelMessageInput = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_LabelMessageInput) as Popup_LabelMessageInput;
		popup_LabelMessageInput.SetTitle(LocalSwitch.GetLocalUIString(1109));
		popup_LabelMessageInput.SetDesc(UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildDismissWarningExplain));
		popup_LabelMessageInput.SetOkButtonType(Popup_LabelMessageInput.OkButton_Type.Close);
		popup_LabelMessageInput.SetConfirmAction(CheckDeativateGuild);
	}

	public void CheckDeativateGuild(string checkText)
	{
		// Dismissal goes ahead only if the typed text exactly equals the localized GuildDismiss
		// string. Any difference, including case, shows the wrong-name popup.
		if (checkText.Equals(UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildDismiss)))
		{
			DeactivateGuild();
		}
		else
		{
			Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
			popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupDismissWorngName));
			popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
		}
	}

	public void OnUpdateNotice()
	{
		// Copies the label's processedText into the input before sending, so the server receives
		// that text.
		NoticeInput.value = NoticeLabel.processedText;
		GuildRpcHelper.UpdateGuildNotice(NoticeInput.value, delegate(Exception e)
		{
			if (e == null)
			{
				// The bad-word filter runs only on the client copy after success. GuildInfo and
				// the label show the filtered text, while the server received the unfiltered
				// value.
				string filteredNotice = Singleton<ChattingManager>.Instance.ConvertBadWord(NoticeInput.value);
				GuildFormAfterJoin.GuildInfo.Notice = filteredNotice;
				NoticeLabel.text = filteredNotice;
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void OnUpdateIntroduce()
	{
		IntroduceInput.value = IntroduceLabel.processedText;
		GuildRpcHelper.UpdateGuildIntroduce(IntroduceInput.value, delegate(Exception e)
		{
			if (e == null)
			{
				string filteredIntroduce = Singleton<ChattingManager>.Instance.ConvertBadWord(IntroduceInput.value);
				GuildFormAfterJoin.GuildInfo.Introduce = filteredIntroduce;
				IntroduceLabel.text = filteredIntroduce;
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void DeactivateGuild()
	{
		GuildRpcHelper.DeactivateGuild(delegate(Exception e)
		{
			if (e == null)
			{
				Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
				popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupDismissGuildSuccess, GuildFormAfterJoin.GuildInfo.Name));
				popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
				// After a successful dismissal the parent form switches its guild view. This runs
				// right after the popup opens, without waiting for OK.
				GuildFormAfterJoin.ParentForm.ChangeGuildForm();
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void SortGuildExp()
	{
		isExpSort = true;
		// Sorts by descending Exp: members with 100, 300 and 200 end up as 300, 200, 100.
		// List.Sort is not stable, so equal values may change order.
		GuildMembers.Sort(delegate(vt_GuildMember member1, vt_GuildMember member2)
		{
			if (member1.Exp < member2.Exp)
			{
				return 1;
			}
			if (member1.Exp > member2.Exp)
			{
				return -1;
			}
			return 0;
		});
		// Passing the same list back clears and rebuilds the scroll view with the new order and
		// the updated isExpSort.
		SetGuildMembers(GuildMembers);
	}

	public void SortGuildFund()
	{
		isExpSort = false;
		GuildMembers.Sort(delegate(vt_GuildMember member1, vt_GuildMember member2)
		{
			if (member1.Fund < member2.Fund)
			{
				return 1;
			}
			if (member1.Fund > member2.Fund)
			{
				return -1;
			}
			return 0;
		});
		SetGuildMembers(GuildMembers);
	}

	public void ShowLevelManagementPopup()
	{
		GuildLevelManagementPopup guildLevelManagementPopup = UIManager.BaseScene.ShowFormType(EFormType.GuildLevelManagementPopup) as GuildLevelManagementPopup;
		guildLevelManagementPopup.SetParentForm(GuildFormAfterJoin);
		// When the popup closes, the parent form re-syncs its guild data.
		guildLevelManagementPopup.OnCloseCallBack = GuildFormAfterJoin.OnClosePopupAndSyncGuildData;
	}
}
