/*
 * Lets a player without a guild create one. They choose a name, a flag and a join type (1 or 2),
 * and the tab pays the gold cost shown in GoldLabel. OnMakeGuild first asks the server for a
 * previously used guild name, once per Show, and offers to fill it in. ShowCheckMakePopup then
 * checks the name's length, spaces and banned words before it offers the confirm button that calls
 * MakeGuild. A guild created this way opens the joined view through GuildForm_BeforeJoin.
 */
using UIHelp;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class GuildMakeTab : BaseTab
{
	private GuildForm_BeforeJoin GuildFormBeforeJoin;

	public UIInput GuildNameInput;

	public UIToggle[] JoinTypeToggles;

	public UITexture GradeTexture;

	public UITexture MarkTexture;

	public UILabel GoldLabel;

	/// <summary>
	/// Starts at 1, which is the toggle that Awake turns on. The join-type handlers set 1 or 2.
	/// </summary>
	private int SelectedJoinType = 1;

	private string SelectedGuildName = string.Empty;

	private int SelectedMarkIdx;

	/// <summary>
	/// Reset to false on every Show, so the previous-name lookup in OnMakeGuild runs once per
	/// showing of the tab.
	/// </summary>
	private bool Flag;

	public override void Awake()
	{
		base.Awake();
		JoinTypeToggles[SelectedJoinType].value = true;
	}

	private void Start()
	{
		GuildFormBeforeJoin = parentForm as GuildForm_BeforeJoin;
		GoldLabel.text = UIHelper.GetSystemVariable(SystemVariable.CreateGuildGoldCount).ToString();
		// With int bounds, Random.Range excludes the upper bound, so the picked index runs from 0
		// to Count - 2.
		int flagIndex = UnityEngine.Random.Range(0, l_GuildFlag.List.Count - 1);
		l_GuildFlag markInfo = l_GuildFlag.List[flagIndex];
		OnChangeFlag(markInfo);
	}

	public override void Show()
	{
		base.Show();
		Flag = false;
	}

	private void Update()
	{
	}

	public void MakeGuild()
	{
		GuildRpcHelper.BuildGuild(SelectedGuildName, SelectedMarkIdx, SelectedJoinType, delegate(vt_Guild r, Exception e)
		{
			if (e == null)
			{
				// A non-null result updates the top HUD, if there is one, and shows the success
				// popup. Its OK button switches to the joined view.
				if (r != null)
				{
					if (UIManager.BaseScene.topHud != null)
					{
						UIManager.BaseScene.topHud.UpdateEnergyInfo();
					}
					Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupCreateSuccess, r.Name));
					popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, GuildFormBeforeJoin.ChangeGuildForm);
				}
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e);
			}
		});
	}

	public void OnMakeGuild()
	{
		if (!Flag)
		{
			Flag = true;
			GuildRpcHelper.GuildinPastLife(delegate(string r, Exception e)
			{
				// The callback looks only at r. An empty or null name goes straight to the name
				// check. Otherwise the returned name is offered, and OK copies it into the input
				// through ChangeGuildName.
				if (string.IsNullOrEmpty(r))
				{
					ShowCheckMakePopup();
				}
				else
				{
					SelectedGuildName = r;
					Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
					popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildHwal2Guide, Cache.Me.SelectedPlayer.PlayerName, SelectedGuildName));
					popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCANCEL, ChangeGuildName);
				}
			});
		}
		else
		{
			ShowCheckMakePopup();
		}
	}

	public void ChangeGuildName()
	{
		GuildNameInput.value = SelectedGuildName;
	}

	public void ShowCheckMakePopup()
	{
		SelectedGuildName = GuildNameInput.value;
		Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
		// The name is rejected as invalid when CheckStringMinMax returns true for the configured
		// min and max, or when it contains a space. Only after that is it checked for banned
		// words.
		if (UIHelper.CheckStringMinMax(SelectedGuildName, l_SystemVariable.GetData<int>("GuildNameStringMin"), l_SystemVariable.GetData<int>("GuildNameStringMax")) || CheckSpaceText(SelectedGuildName))
		{
			ErrorMessage localErrorMessage = LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GuildNameInvalid);
			popup_LabelOnlyPopup.SetTitleLabel(localErrorMessage.TitleText);
			popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, localErrorMessage.Text);
			popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
		}
		else if (Singleton<ChattingManager>.Instance.IncludeBadWordForName(SelectedGuildName))
		{
			ErrorMessage localErrorMessage = LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GuildNameProhibited);
			popup_LabelOnlyPopup.SetTitleLabel(localErrorMessage.TitleText);
			popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, localErrorMessage.Text);
			popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY);
		}
		else
		{
			popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildPopupCreateConfirm, SelectedGuildName));
			// Only a name that passes every check gets a confirm button, and that button calls
			// MakeGuild with the stored name, mark and join type.
			popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, MakeGuild);
		}
	}

	public void OnChangeJoinTypeToFreeJoin()
	{
		SelectedJoinType = 1;
	}

	public void OnChangeJoinTypeToRequestJoin()
	{
		SelectedJoinType = 2;
	}

	public void OnShowFlagEditPopup()
	{
		GuildFlagEditPopup guildFlagEditPopup = UIManager.BaseScene.ShowFormType(EFormType.GuildFlagEditPopup) as GuildFlagEditPopup;
		guildFlagEditPopup.MarkList(OnChangeFlag, 0, SelectedMarkIdx);
	}

	public void OnChangeFlag(l_GuildFlag flagInfo)
	{
		SelectedMarkIdx = flagInfo.Id;
		MarkTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(flagInfo.AssetName, "image.assetbundle");
		// An optional alpha texture named with the "_a" suffix is applied only when one loads and
		// the mark is a GameUITexture.
		Texture2D texture2D = ResourceLoader.LoadType<Texture2D>(flagInfo.AssetName + "_a", "image.assetbundle");
		if (texture2D != null && MarkTexture is GameUITexture)
		{
			GameUITexture gameUITexture = MarkTexture as GameUITexture;
			gameUITexture.alphaTexture = texture2D;
		}
	}

	public bool CheckSpecialText(string txt)
	{
		string pattern = "[~!@\\#$%^&*\\()\\=+|\\\\/:;?\"<>']";
		Regex regex = new Regex(pattern);
		// Returns true if any one of the listed punctuation characters appears anywhere in the
		// text.
		return regex.IsMatch(txt);
	}

	public bool CheckSpaceText(string txt)
	{
		string withoutSpaces = txt.Replace(" ", string.Empty);
		// Returns true if the text holds at least one ASCII space. For example, "ab c" becomes
		// "abc", which differs, so the result is true.
		return !withoutSpaces.Equals(txt);
	}
}
