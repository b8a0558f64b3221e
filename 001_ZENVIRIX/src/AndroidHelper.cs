using System;
using System.Globalization;

/// <summary>
/// Android device services. What the device itself knows (locale, language, clock) is read from the
/// system; services of the Android platform (runtime permissions, push, local notifications,
/// clipboard) are absent here, so nothing is asked and nothing is pending.
/// </summary>
public static class AndroidHelper
{
	/// <summary>
	/// Android API level; 0 when not running on Android, so no runtime permission is asked.
	/// </summary>
	public static int GetSDKInt()
	{
		return 0;
	}

	public static bool CheckEnablePermission()
	{
		return true;
	}

	public static void RequestPermission()
	{
	}

	/// <summary>
	/// The push token of the device; empty when it has no push service.
	/// </summary>
	public static string GetGCMToken()
	{
		return string.Empty;
	}

	/// <summary>
	/// The country of the device, e.g. "KR".
	/// </summary>
	public static string GetPhoneLocale()
	{
		try
		{
			return RegionInfo.CurrentRegion.TwoLetterISORegionName;
		}
		catch (ArgumentException)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The language of the device, e.g. "KO".
	/// </summary>
	public static string GetPhoneLanguage()
	{
		return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
	}

	/// <summary>
	/// "wall clock:uptime", both in milliseconds.
	/// </summary>
	public static string GetTimeClock()
	{
		long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		long uptime = Environment.TickCount & int.MaxValue;
		return string.Format("{0}:{1}", now, uptime);
	}

	/// <summary>
	/// Hands an option (push, night push) to the device's notification service.
	/// </summary>
	public static void SetOption(string key, int value)
	{
	}

	public static void SetClipboard(string text)
	{
	}

	public static void SendLocalNotification(string title, string message, int hour, int minute, int second)
	{
	}

	public static void RemoveLocalNotification()
	{
	}

	public static void AllClearPush()
	{
	}
}
