/*
 * Shows a guild's current level next to the next level's member cap, fund cost, guild point reward
 * and experience progress, and lets a Master ask the server for a level-up. SetParentForm stores
 * the owning form and triggers the first RefreshData, which rebuilds the view from the cached
 * selected guild and the l_Guild level table. OnLevelUp sends the request for the next level and,
 * on success, shows a confirmation and refreshes again. The stored parent form is read only when
 * the server reports that guild re-entry is required, so SetParentForm should run before
 * OnLevelUp.
 */
using System;
using System.Linq;
using UIHelp;
using UnityEngine;

public class GuildLevelManagementPopup : BasePopupForm
{
	private GuildForm_AfterJoin AfterJoinForm;

	public UILabel LevelLabel;

	public UILabel NextLevelLabel;

	public UILabel GuildPointLabel;

	public UILabel MemberCountLabel;

	public UILabel NextMemberCountLabel;

	public UILabel FundLabel;

	public UILabel OffFundLabel;

	public UILabel ExpLabel;

	public UISlider ExpSlider;

	public GameObject CurLevelObj;

	public GameObject InfoObj;

	public GameObject MaxLevelObj;

	public GameObject LvOnObj;

	public GameObject LvOffObj;

	public Action OnCloseCallBack;

	public override EFormType Type => EFormType.GuildLevelManagementPopup;

	/// <summary>
	/// Clears every label, fills the slider and hides every section, so nothing shows until
	/// RefreshData runs.
	/// </summary>
	private void Awake()
	{
		LevelLabel.text = string.Empty;
		NextLevelLabel.text = string.Empty;
		GuildPointLabel.text = string.Empty;
		MemberCountLabel.text = string.Empty;
		NextMemberCountLabel.text = string.Empty;
		FundLabel.text = string.Empty;
		OffFundLabel.text = string.Empty;
		ExpLabel.text = string.Empty;
		ExpSlider.value = 1f;
		CurLevelObj.SetActive(value: false);
		InfoObj.SetActive(value: false);
		MaxLevelObj.SetActive(value: false);
		LvOnObj.SetActive(value: false);
		LvOffObj.SetActive(value: false);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Runs the base close first, then the optional caller-supplied callback.
	/// </summary>
	public override void OnClose()
	{
		base.OnClose();
		if (OnCloseCallBack != null)
		{
			OnCloseCallBack();
		}
	}

	public void SetParentForm(GuildForm_AfterJoin parentForm)
	{
		AfterJoinForm = parentForm;
		RefreshData();
	}

	/// <summary>
	/// Hides all five sections before deciding which to show, so a repeat refresh never leaves the
	/// level-up and max-level views visible together. With no selected guild the popup stays blank.
	/// </summary>
	private void RefreshData()
	{
		MaxLevelObj.SetActive(value: false);
		CurLevelObj.SetActive(value: false);
		InfoObj.SetActive(value: false);
		LvOnObj.SetActive(value: false);
		LvOffObj.SetActive(value: false);
		vt_Guild selectedGuildInfo = Cache.Me.GetSelectedGuildInfo();
		if (selectedGuildInfo == null)
		{
			return;
		}
		// The current and next rows are matched by level number; a missing next row means the
		// guild is at the highest level in the table.
		l_Guild currentLevel = l_Guild.List.FirstOrDefault((l_Guild x) => x.Level == selectedGuildInfo.Level);
		l_Guild nextLevel = l_Guild.List.FirstOrDefault((l_Guild x) => x.Level == selectedGuildInfo.Level + 1);
		if (nextLevel != null)
		{
			CurLevelObj.SetActive(value: true);
			InfoObj.SetActive(value: true);
			LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, currentLevel.Level);
			NextLevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, nextLevel.Level);
			GuildPointLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupLevelUpGetGuildPointNumber, nextLevel.GetGuildPoint);
			MemberCountLabel.text = currentLevel.GuildMember.ToString();
			NextMemberCountLabel.text = nextLevel.GuildMember.ToString();
			FundLabel.text = nextLevel.NeedGuildGold.ToString();
			OffFundLabel.text = nextLevel.NeedGuildGold.ToString();
			// Progress is measured against the next level's requirement; for example 450 exp
			// against NeedExp 600 gives 0.75.
			float expRatio = selectedGuildInfo.Exp / (float)nextLevel.NeedExp;
			// Level-up is offered only when grade is Master,
			// the exp ratio is at least 1 and the fund covers NeedGuildGold; the bar is then
			// capped at full.
			if (Cache.Me.GetSelectedGuildMemberInfo().Grade == (int)GuildForm.MemberGrade.Master && expRatio >= 1f && selectedGuildInfo.Fund >= nextLevel.NeedGuildGold)
			{
				LvOnObj.SetActive(value: true);
				expRatio = 1f;
			}
			else
			{
				LvOffObj.SetActive(value: true);
			}
			// With the format "00.00", a ratio of 0.75 shows as "75.00%" and 0.05 as "05.00%".
			ExpSlider.value = expRatio;
			ExpLabel.text = $"{ExpSlider.value * 100f:00.00}%";
		}
		else
		{
			// At max level only the current level is shown, written into the next-level label.
			MaxLevelObj.SetActive(value: true);
			NextLevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, currentLevel.Level);
		}
	}

	public void OnLevelUp()
	{
		vt_Guild selectedGuildInfo = Cache.Me.GetSelectedGuildInfo();
		if (selectedGuildInfo != null)
		{
			// The request asks for the next level number, worked out from the cached guild level
			// at click time.
			l_Guild nextGuild = l_Guild.List.FirstOrDefault((l_Guild x) => x.Level == selectedGuildInfo.Level + 1);
			if (nextGuild != null)
			{
				GuildRpcHelper.LevelUpGuild(nextGuild.Level, delegate(vt_Guild r, Exception e)
				{
					if (e == null)
					{
						Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
						popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupLevelUpSuccess, nextGuild.Level, nextGuild.GetGuildPoint, nextGuild.GuildMember));
						popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
						// Rebuilds the view from the cache rather than from the returned guild.
						RefreshData();
					}
					else
					{
						if (e is Hwal2Exception ex && ex.ErrorCode == ContentsErrorCode.GuildReentryRequired)
						{
							// The re-entry error hands the parent's form-change method to the
							// error popup, so AfterJoinForm must be set by this point.
							GuildForm.ShowErrorPopup(ex, AfterJoinForm.ParentForm.ChangeGuildForm);
						}
						else
						{
							RpcExceptionHandling.ShowCommonPopup(e);
						}
					}
				});
			}
		}
	}
}
