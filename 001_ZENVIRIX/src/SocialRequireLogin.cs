/*
 * Reads and stores per-provider auto-login flags in PlayerPrefs as 1 or 0, and decides whether
 * automatic login applies at all. RequireLoginSetting must run before the properties hold
 * meaningful values, and each setter updates a property and its stored value together.
 */
using UnityEngine;

public class SocialRequireLogin
{ 
	private const string FacebookKey = "Facebook";
	private const string GameCenterKey = "GameCenterKey";
	private const string WeChatKey = "WeChatKey";
	private const string QQKey = "QQKey";
	private const string GuestKey = "GuestKey";
	private const string ChinaKey = "ChinaKey";

	public bool IsAutoLogin
	{get; private set;}
	
	public bool IsAutoFacebook
	{get; private set;}
	
	public bool IsAutoGameCenter
	{get; private set;}
	
	public bool IsAutoGuest
	{get; private set;}

	public bool IsAutoChina
	{get; private set;}

	//로그인 정보 읽기
	public void RequireLoginSetting()
	{
		IsAutoLogin = true;
		// A missing key reads as 0, so a flag stays false until its setter stores 1.
		IsAutoGuest = PlayerPrefs.GetInt(GuestKey, 0) == 1 ? true : false;
		IsAutoGameCenter = PlayerPrefs.GetInt(GameCenterKey, 0) == 1 ? true : false;
		IsAutoFacebook = PlayerPrefs.GetInt(FacebookKey, 0) == 1 ? true : false;

		// Guest-only mode forces guest auto login. Otherwise, when Korea is set and neither Kakao
		// state is CONNECTED, automatic login is turned off while the per-provider flags keep
		// their stored values.
		if(UnitySingletonPersistent<GameManager>.I.OnlyGuest == true) 
		{
			IsAutoGuest = true;
			IsAutoLogin = true;
			IsAutoChina = false;
		} 
		else if(Singleton<OptionInfo>.I.IsKorea == true && 
		        UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.Kakao) != ConnectState.CONNECTED &&
		        UnitySingletonPersistent<SocialManager>.I.GetSocialState(LoginCode.KakaoGuest) != ConnectState.CONNECTED) 
		{
			IsAutoLogin = false;
		}
	}

	public void SetAutoFacebook(bool isAuto)
	{
		IsAutoFacebook = isAuto;
		// SetInt changes only the in-memory preference until PlayerPrefs.Save or a normal quit
		// writes it to disk.
		PlayerPrefs.SetInt(FacebookKey, isAuto == true ? 1 : 0);
	}

	
	public void SetAutoGamecenter(bool isAuto)
	{
		IsAutoGameCenter = isAuto;
		PlayerPrefs.SetInt(GameCenterKey, isAuto == true ? 1 : 0);
	}


	public void SetAutoGuest(bool isAuto)
	{
		IsAutoGuest = isAuto;
		PlayerPrefs.SetInt(GuestKey, isAuto == true ? 1 : 0);
	}

	public void SetAutoChina(bool isAuto)
	{
	}
}
