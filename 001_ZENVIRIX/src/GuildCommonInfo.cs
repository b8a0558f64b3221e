/*
 * Fills a guild summary panel from a vt_Guild record and runs the guild rename flow. Awake blanks
 * every label, hides the flag and zeroes the experience bar, so nothing stale shows before
 * SetGuildCommonInfo is called with data. ClickRename opens an input popup whose confirm action is
 * RenameRpcCall. That method validates the name through RenameCheck and sends the request with the
 * price read in ClickRename. RenameRpcCallback then updates the name label and closes the kept
 * popup. renamePrice and renamePopup carry state across these steps, so ClickRename must run
 * before the confirm callback fires.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

public class GuildCommonInfo : MonoBehaviour {
	public UILabel GuildNameLabel;
	public UILabel GuildTextLabel;
	public UITexture GuildFlagTexture;
	
	public UILabel FundLabel;
	public UILabel GuildMasterLvLabel;
	public UILabel GuildMasterNameLabel;
	public UILabel GuildLvLabel;
	public UILabel GuildRankLabel;
	public UILabel ExpLabel;
	
	public UISlider ExpSlider;
	public UILabel GuildMemberCountLabel;
	
	public GameObject GuilRenameButton;
	
	private int renamePrice;
	private string renameName;
	private Popup_LabelMessageInput renamePopup;
	
	void Awake() {
		GuildNameLabel.text = string.Empty;
		GuildTextLabel.text = string.Empty;		
		GuildFlagTexture.gameObject.SetActive(false);
		FundLabel.text = string.Empty;
        GuildMasterLvLabel.text = string.Empty;
		GuildMasterNameLabel.text = string.Empty;
		GuildLvLabel.text = string.Empty;
		GuildRankLabel.text = string.Empty;
		ExpLabel.text = string.Empty;		
		ExpSlider.value = 0f;
		GuildMemberCountLabel.text = string.Empty;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
	/// <summary>
	/// isVisitor picks the text shown: the guild's Introduce for visitors and its Notice for
	/// members, both passed through the bad-word filter. A rank of zero or less shows the no-rank
	/// message instead of a number.
	/// </summary>
	public void SetGuildCommonInfo(vt_Guild guildInfo, bool isVisitor, int rank)
	{
		GuildNameLabel.text = guildInfo.Name;
		
		// The flag art is found by matching FlagId against the flag table, and both the color
		// texture and its alpha texture are loaded from that row's asset name.
		l_GuildFlag flagItem = l_GuildFlag.List.FirstOrDefault(x => x.Id == guildInfo.FlagId);
		GuildFlagTexture.gameObject.SetActive(true);
		GuildFlagTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(flagItem.AssetName, "image.assetbundle");
		UIHelp.UIHelper.LoadAlphaTexture(GuildFlagTexture, flagItem.AssetName, "image.assetbundle");
		
		FundLabel.text = guildInfo.Fund.ToString();
		GuildMasterLvLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, guildInfo.MasterLevel);
		GuildMasterNameLabel.text = guildInfo.MasterName;
		GuildLvLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, guildInfo.Level);
		
		if (rank > 0) {
			GuildRankLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, rank);
		} else {
			GuildRankLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoRank);
		}
		
		// Progress is measured against the next level's requirement, so Exp 150 with NeedExp 200
		// gives 0.75. When no next-level row exists the bar shows full, and values above 1 are
		// clamped to 1.
		l_Guild nextLevelInfo = l_Guild.List.FirstOrDefault(x => x.Level == guildInfo.Level + 1);
		if (nextLevelInfo!= null) {
			float expPercent = guildInfo.Exp / (float)nextLevelInfo.NeedExp;
			if (expPercent > 1.0f) {
				expPercent = 1.0f;
			}
			ExpSlider.value = expPercent;
		} else {
			ExpSlider.value = 1.0f;
		}
		
		// Reads the slider value back, so 0.75 prints as 75.00% and 0.05 as 05.00%, because the 00
		// pattern forces two integer digits.
		ExpLabel.text = string.Format("{0:00.00}%", ExpSlider.value * 100.0f);				
		
		if (isVisitor) {
			GuildTextLabel.text = Singleton<ChattingManager>.Instance.ConvertBadWord(guildInfo.Introduce);
		} else {
			GuildTextLabel.text = Singleton<ChattingManager>.Instance.ConvertBadWord(guildInfo.Notice);
		}
		
		GuildMemberCountLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildInfoMainCountNumber, guildInfo.MemberCount, guildInfo.MemberMaxCount);
		// The rename button depends on the player's own cached grade, not on anything in
		// guildInfo. It is shown only for Master.
		GuilRenameButton.SetActive(Cache.Me.CachedGuildEnterance.Grade == (int)GuildForm.MemberGrade.Master);
	}
	
	public void ClickRename()
	{
		// The price is read at click time and kept in renamePrice. The OK button shows it, and
		// RenameRpcCall later sends it with the request.
		renamePrice = l_SystemVariable.GetData<int>("ChangeGuildNameCashCount");
		renamePopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_LabelMessageInput) as Popup_LabelMessageInput;
		renamePopup.SetTitle(LocalSwitch.GetLocalUIString(1645));
		renamePopup.SetDesc(LocalSwitch.GetLocalUIString(1646));
		renamePopup.SetConfirmAction(RenameRpcCall);
		renamePopup.SetOkButtonType(Popup_LabelMessageInput.OkButton_Type.Price, renamePrice);
		renamePopup.SetInputStartingMesasge(LocalSwitch.GetLocalUIString(946));
	}
	
	private bool RenameCheck(string name)
	{
		string inputName = name;
		
		// A true result from CheckStringMinMax is treated as an invalid length, and any space in
		// the name also rejects it. Each failure shows its own error popup and returns false, so
		// no request is sent.
		if (UIHelp.UIHelper.CheckStringMinMax(inputName, l_SystemVariable.GetData<int>("GuildNameStringMin"), l_SystemVariable.GetData<int>("GuildNameStringMax")) || CheckSpaceText(inputName)) {
			ErrorMessage errorMsg = LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GuildNameInvalid);
			Singleton<UIManager>.Instance.ShowLabelOnlyPopup(errorMsg.TitleText, errorMsg.Text, E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
			return false;
		}
		
		if (Singleton<ChattingManager>.Instance.IncludeBadWordForName(inputName)) {
			ErrorMessage errorMsg = LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GuildNameProhibited);
			Singleton<UIManager>.Instance.ShowLabelOnlyPopup(errorMsg.TitleText, errorMsg.Text, E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
			return false;
		}
		
		return true;
	}

	private bool CheckSpecialText(string txt)
    {
        var regx = "[~!@\\#$%^&*\\()\\=+|\\\\/:;?\"<>']";
		Regex r = new Regex(regx);
		return r.IsMatch(txt);
    }

    /// <summary>
    /// Returns true when the text contains at least one plain space, found by comparing it with a
    /// copy that has spaces removed. Other whitespace, such as tabs, isn't counted.
    /// </summary>
    private bool CheckSpaceText(string txt)
    {
        var removeStr = txt.Replace(" ", String.Empty);
		return !removeStr.Equals(txt);
    }
	
	private void RenameRpcCall(string name)
	{
		renameName = name;
		
		if (RenameCheck(renameName)) {
			GuildRpcHelper.GuildRename(renameName, renamePrice, RenameRpcCallback);
		}
	}
	
	/// <summary>
	/// Runs after the rename request succeeds. It refreshes the top HUD's energy info if a HUD
	/// exists, puts the confirmed name into the label, and formats the success text with that name.
	/// </summary>
	private void RenameRpcCallback(string name)
	{
		if (UIManager.BaseScene.topHud != null) {
            UIManager.BaseScene.topHud.UpdateEnergyInfo(null);
        }
		
		GuildNameLabel.text = name;
		string titleText = LocalSwitch.GetLocalUIString(178); // 성공
		string contentsText = LocalSwitch.GetLocalUIString(1648);
		contentsText = string.Format(contentsText, name);
		
		var popup = Singleton<UIManager>.I.ShowLabelOnlyPopup(titleText, contentsText, E_BUTTONSTYLE.BUTTON_OKONLY, E_LABELSTYLE.LABEL_ONLY, null, null);
		
		// The input popup stays open through validation, so a rejected name leaves it up for
		// another try. It is closed here and the reference is cleared.
		if (renamePopup != null) {
			renamePopup.OnClose();
			renamePopup = null;
		}
	}
}
