using System;
using UnityEngine;

#region Define
/// <summary>
/// Game Center identity verification fields as strings; error carries failure text.
/// </summary>
public struct GameCenterVerification
{
	public string playerID;
	public string bundleID;
	public string publicKeyUrl;
	public string signature;
	public string salt;
	public string timestamp;
	public string error;

	public GameCenterVerification( string playerId, string bundleId, string publicKeyUrl, string signature, string salt, string timestamp, string error )
		{
			this.playerID = playerId;
			this.bundleID = bundleId;
			this.publicKeyUrl = publicKeyUrl;
			this.signature = signature;
			this.salt = salt;
			this.timestamp = timestamp;
			this.error = error;
		}
}
#endregion


/// <summary>
/// Every member here returns a fixed value or does nothing, whatever the device state.
/// </summary>
public static class IOSHelper
{
	#region Delegate
	private delegate void OnReceiveLocalPlayerVerification( string playerId, string bundleId, string publicKeyUrl, string signature, string salt, string timestamp, string error );
	private delegate void OnReceiveReachabilityChangeStatus( int status );
	private delegate void OnDownloadOnErrorDelegate( long taskid, int completecount, long errorcode, string errormsg );
	private delegate void OnDownloadOnSuccessDelegate( long taskid, int completecount, int totalcount );
	private delegate void OnDownloadProgressDelegate( long taskid, int completecount, double progress, int totalcount );
	#endregion

	private static bool isIOSNotificationInitialize = false;

	public static GameCenterVerification GameCenterVerificationResult
	{
		get;
		private set;
	}


	/// <summary>
	/// Apple GameCenter 인증
	/// </summary>
	public static void GameCenterLocalPlayerVerification()
	{
        // The default struct leaves every field, including error, null, so callers get no
        // verification data.
        GameCenterVerificationResult = new GameCenterVerification();
	}

	/// <summary>
	/// 유저 푸시 처리
	/// </summary>
	public static void RegisterForNotifications()
	{
	}

	/// <summary>
	/// 네트워크 상태 변경 이벤트 등록
	/// </summary>
	public static void RegisterNetworkChangeCallback()
	{
	}

	/// <summary>
	/// APNS 토큰을 받아옴.
	/// </summary>
	/// <returns>The APNS token.</returns>
	public static string GetPushToken()
	{		
		// The same token is returned on every device.
		return "test_GCMToken";
	}

	/// <summary>
	/// 푸시 설정 여부
	/// </summary>
	/// <returns><c>true</c>, if enable push was ised, <c>false</c> otherwise.</returns>
	public static bool IsEnablePush()
	{
		// Push always reads as disabled.
		return false;
	}

	/// <summary>
	/// 핸드폰 언어 정보
	/// </summary>
	/// <returns>The phone language.</returns>
	public static string GetPhoneLanguage()
	{
		// Always reports Korean, whatever the phone setting.
		return "KO";
	}

    /// <summary>
    /// 핸드폰 국가, 지역 정보
    /// </summary>
    /// <returns>Language and Countr information.</returns>
    public static string GetPhoneLocale()
    {
        // Always reports Korea, whatever the phone setting.
        return "KR";
    }

	/// <summary>
	/// 클립보드에 저장한다.
	/// </summary>
	/// <param name="text">Text.</param>
	public static void SetClipboard(string text)
	{
	}

	/// <summary>
	/// 현재 네트워크 상태를 받는다.
	/// </summary>
	/// <returns>The current network status.</returns>
	public static ReachabilityStatus GetCurrentNetworkStatus()
	{
        // Callers never see an unreachable state from here.
        return ReachabilityStatus.ReachableViaWWAN;
	}

	#region Local Notification
	/// <summary>
	/// 로컬 노티피케이션을 초기화 한다.
	/// </summary>
	public static void InitLocalNotification()
	{
	}

	/// <summary>
	/// 로컬 노티피케이션을 전송한다.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="hour">Hour.</param>
	/// <param name="minute">Minute.</param>
	public static void SendLocalNotification(string title, string message, int hour, int minute, int second)
	{
	}

	/// <summary>
	/// 로컬 노티피케이션을 삭제한다.
	/// </summary>
	public static void RemoveLocalNotification()
	{
	}

	/// <summary>
	/// 현재 시간 반환.
	/// </summary>
	/// <returns>The time clock.</returns>
	public static string GetTimeClock()
	{
		// Always the same clock string.
		return "0:0";
	}
	#endregion /* Local Notification */
	
	/// <summary>
	/// IOS 진동 모터
	/// </summary>
	public static void PlayIOSVibrator()
	{
	}
}
