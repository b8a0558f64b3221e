using System;
using UnityEngine;

/// <summary>
/// 플랫폼별 OS에 대한 액션 함수들을 처리하는 헬퍼.
/// </summary>
public static class OSHelper
{
	public static String GetPhoneLanguage()
	{
		return AndroidHelper.GetPhoneLanguage();
	}
    
	public static String GetTimeClock()
	{
		return AndroidHelper.GetTimeClock();
	}

	/// <summary>
	/// The raw phone language is passed through LocalSwitch.AsLocalCode.
	/// </summary>
	public static String NormalizedLangCode()
	{
		var systemLangCode = GetPhoneLanguage();
		return LocalSwitch.AsLocalCode(systemLangCode);
	}
}
