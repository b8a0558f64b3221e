/*
 * Guild screen host that asks the server whether the player belongs to a guild, then loads either
 * the joined or the not-joined layout under PositionObj. Init plays the lobby sub BGM and calls
 * EnterGuild. The reply sets Cache.Me.IsGuildVisitor and chooses the prefab, while an error shows
 * a popup instead. ChangeGuildForm and OnClose tear the layout down through DestoryForm, and
 * ChangeGuildForm then runs Init again. Static helpers show queued guild notices and server error
 * popups.
 */
using System;
using UnityEngine;

public class GuildForm : BaseForm {
	public enum JoinType {
		CantJoin	= 0,	// 가입불가
		FreeJoin	= 1,	// 자유가입
		RequestJoin	= 2 	// 신청후 가입
	}
	
	public enum MemberGrade {
		None		= -1,	// 외부인
		Banish		= 0,	// 추방된 사람
		Normal		= 1,	// 일반 길드원
		SubMaster	= 2,	// 부길드마스터
		Master		= 3		// 길드마스터
	}
	
	public enum BuffType {
		None,					// None
		ArenaBuff,				// 아레나 공격력 5%증가 (ArenaAttackPower_5)
		SuppressBuff,			// 아레나 받는 피해량 5%감소 (ArenaDefencePower_5)
		SupplyBuff,				// 지옥불 무한동굴 보급형상자 지력 15%증가 (EpicRaidPower_15)
	}
	
	public GameObject PositionObj;
	
	private BaseTabForm GuildTabForm;
	private GameObject GuildFormObj = null;
	
	public override EFormType Type {
		get {
			return EFormType.GuildForm;
		}
	}
	
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// The loaded prefab must carry a BaseTabForm. Its TabRoot is set to PositionObj before Show,
	/// so the tabs it creates share the parent that DestoryForm clears.
	/// </summary>
	void ShowGuildFormWithBeforeJoin(bool beforeJoin)
	{
		if (beforeJoin) {
			GuildFormObj = GameObjectAllocator.Allocate("GuildForm_BeforeJoin", "newui.assetbundle", PositionObj);
		} else {
			GuildFormObj = GameObjectAllocator.Allocate("GuildForm_AfterJoin", "newui.assetbundle", PositionObj);
		}
		
		GuildTabForm = GuildFormObj.GetComponent<BaseTabForm>();
		GuildTabForm.TabRoot = PositionObj.transform;
		GuildTabForm.Show();
	}
	
	/// <summary>
	/// Removes the old layout first, then has Init query the server again, so the layout is chosen
	/// from the fresh reply.
	/// </summary>
	public void ChangeGuildForm()
	{
		DestoryForm();
		Init();
	}
	
	public void Init()
	{
		BgmUtil.PlayLobbySubBgm();
		GuildRpcHelper.EnterGuild((r, e) => {
			// A Hwal2Exception shows its localized message, and OnBack runs on OK to leave the
			// screen. Other errors get the common popup. In both cases no layout is loaded.
			if (e != null) {
				if (e is Hwal2Exception) {
					var hwal2Error = e as Hwal2Exception;
										
					ShowErrorPopup(hwal2Error, UIManager.BaseScene.OnBack);
				} else {
					RpcExceptionHandling.ShowCommonPopup(e, null);
				}
				return;
			} 
			
			// A GuildId above zero means the player is a member. Zero or less marks the player as
			// a visitor.
			if (r.GuildId > 0) {
				Cache.Me.IsGuildVisitor = false;
				
				ShowGuildFormWithBeforeJoin(false);
				
				AchievementUtil.IncreaseAchievementCount(AchievementCode.AttendanceGuild, 1, null);
			} else {
				Cache.Me.IsGuildVisitor = true;
			
				ShowGuildFormWithBeforeJoin(true);
				
				// memberblock 상태 처리를 위해
				Cache.Me.RemoveGuildAllInfo(Cache.Me.SelectedPlayer.PlayerId);
			}
		});	
	}
	
	/// <summary>
	/// Shows the first queued guild notice and removes it together with its parameter, so PopupMsgs
	/// and PopupParams must stay the same length. Each popup's OK button, or the toast's finish
	/// callback, calls this method again. The queue therefore drains one notice at a time until it
	/// is empty.
	/// </summary>
	public static void CheckPopupMsgs()
	{
		if (Cache.Me.CachedGuildEnterance.PopupMsgs.Count > 0)
		{
			string msg = string.Empty;
			var msgToShow = Cache.Me.CachedGuildEnterance.PopupMsgs[0];
            var name = Cache.Me.CachedGuildEnterance.PopupParams[0];
            Cache.Me.CachedGuildEnterance.PopupMsgs.RemoveAt(0);
            Cache.Me.CachedGuildEnterance.PopupParams.RemoveAt(0);
            
            if (msgToShow.Equals(UI_MESSAGE.GuildPopupExileExplain.ToString()))
            {
            	// 추방처리 당하였습니다.
                msg = string.Format(LocalSwitch.GetLocalUIString(1139), name);
            }
            else if (msgToShow.Equals(UI_MESSAGE.GuildPopupDelegateExplain.ToString()))
            {
                // 길드마스터가 되었습니다.
                msg = LocalSwitch.GetLocalUIString(1140);
            }
            else if (msgToShow.Equals(UI_MESSAGE.GuildPopupViceDelegateExplain.ToString()))
            {
                // 길드부마스터가 되었습니다.
                msg = LocalSwitch.GetLocalUIString(1141);
            }
            else if (msgToShow.Equals(UI_MESSAGE.GuildAttendenceCheck.ToString()))
            {
                // 출석체크 완료
                msg = LocalSwitch.GetLocalUIString(1270);
            }
            else if (msgToShow.Equals(UI_MESSAGE.GuildHwal1Guide.ToString()))
            {
                msg = string.Format(LocalSwitch.GetLocalUIString(1529), UIHelp.UIHelper.GetMyNationalAthleteName(), name);
                SimpleToastPopup.CreateSimpleToastPopup(msg, CheckPopupMsgs, 2300);
                return;
            }
            
            // A message key that matches none of the branches still reaches this point and shows a
            // popup with an empty body.
            var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
            popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, CheckPopupMsgs, null);
            popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, msg);
        }
	}
	
	public void DestoryForm()
	{
		// The layout is the tab form and the tabs it made beside it under PositionObj.
		for (int i = PositionObj.transform.childCount - 1; i >= 0; i--)
			GameObjectAllocator.Destroy(PositionObj.transform.GetChild(i).gameObject, false);
		GuildFormObj = null;
		GuildTabForm = null;
	}
	
	public override void OnClose ()
	{
		DestoryForm();
		base.OnClose ();
	}
	
	/// <summary>
	/// The error code selects both the title and the body text, and onAction runs when OK is
	/// pressed.
	/// </summary>
	public static void ShowErrorPopup(Hwal2Exception error, Action onAction = null)
	{
		ErrorMessage errorMsg = LocalSwitch.GetLocalErrorMessage(error.ErrorCode);
		
		Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
		popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, onAction, null);
		popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, errorMsg.Text);
		popup.SetTitleLabel(errorMsg.TitleText);
	}
}
