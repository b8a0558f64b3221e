/*
 * Popup announcing the selected player's national-athlete status. CreateNationalAthletePopup opens
 * it through the base scene and initializes it. Initialization loads the flag texture and finds
 * the flag name for the country option. It then fills the message with that name and a
 * comma-separated list of categories. The stored close callback runs before the base close.
 */
using UnityEngine;
using Thrift.Collections;
using System;
using System.Collections.Generic;

public class Popup_NationalAthletePopup : BaseDialog
{
	[SerializeField]
	private UITexture Texture_nationFlag;
	[SerializeField]
	private UILabel Label_Message;
	
	public override EPopUpType Type
	{
		get { return EPopUpType.Popup_NationalAthletePopup; }
	}
	
	private System.Action _closecallback;
	
	//팝업 생성
	public static void CreateNationalAthletePopup(Action closeCallback)
	{
		var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Popup_NationalAthletePopup) as
			Popup_NationalAthletePopup;
		popup.InitNationalAthletePopup(closeCallback);
	}
	
	/// <summary>
	/// 팝업 초기화
	/// </summary>
	public void InitNationalAthletePopup(Action closeCallback)
	{
		this._closecallback = closeCallback;
		// Only the flag texture is requested; the picture argument is null.
		Singleton<UIManager>.I.GetMyPictureAndNationFlag(null,Texture_nationFlag);
		
		// The flag row is matched by ISO code against the country stored in the options.
		string nationFlagName = 
				l_NationalFlag.List.Find(x => x.IsoCode == Singleton<OptionInfo>.I.Country).Name ;
		
		string nationalAthletes = getNationalAthletes();
		Label_Message.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NationalPlayer,
			nationFlagName,
			nationalAthletes);
	}
	
	public override void OnClose()
	{
		if (_closecallback != null)
		{
			// The callback is not cleared, so it runs on every close while it stays set.
			_closecallback();
		}
		
		
		base.OnClose();
	}
	
	/// <summary>
	/// 선언된 국가대표 멘트를 국가대표 경기 리스트만큼 합쳐서 돌려준다
	/// </summary>
	/// <returns></returns>
	private string getNationalAthletes()
	{
		
		string subStr = string.Empty;
		List<string> nationalAthletesList = new List<string>();
		
		//2012. 12. 13	장비별 국가대표에서 전체 추가
		if (vt_Player.checkNationalAthlete(Cache.Me.SelectedPlayer.NationalAthlete))
		{
			nationalAthletesList.Add(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Ranking_Categoly_All));
		}
		
		if (vt_Player.checkNationalAthlete(ItemSubCategory.ShortBow, Cache.Me.SelectedPlayer.NationalAthlete))
		{
			nationalAthletesList.Add(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ShortBow));
		}
		
		if (vt_Player.checkNationalAthlete(ItemSubCategory.CompositeBow, Cache.Me.SelectedPlayer.NationalAthlete))
		{
			nationalAthletesList.Add(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.CompositeBow));
		}
		
		if (vt_Player.checkNationalAthlete(ItemSubCategory.LongBow, Cache.Me.SelectedPlayer.NationalAthlete))
		{
			nationalAthletesList.Add(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LongBow));
		}
		
		if (vt_Player.checkNationalAthlete(ItemSubCategory.Crossbow, Cache.Me.SelectedPlayer.NationalAthlete))
		{
			nationalAthletesList.Add(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Crossbow));
		}
		
		if (vt_Player.checkNationalAthlete(ItemSubCategory.RepeatCrossbow, Cache.Me.SelectedPlayer.NationalAthlete))
		{
			nationalAthletesList.Add(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RepeatCrossbow));
		}
		
		if (vt_Player.checkNationalAthlete(ItemSubCategory.HandCrossbow, Cache.Me.SelectedPlayer.NationalAthlete))
		{
			nationalAthletesList.Add(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.HandCrossbow));
		}
		
		// Categories keep the order checked above, e.g. "All" and long bow become "All, LongBow"
		// in localized text; an empty list returns an empty string.
		for (int i = 0; i < nationalAthletesList.Count; ++i)
		{
			if(subStr.IsNullOrEmpty())
				subStr += nationalAthletesList[i];
			else
				subStr = subStr + ", " + nationalAthletesList[i];
		}
		return subStr;
	}
}
