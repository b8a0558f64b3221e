/*
 * Returns the phone locale from AndroidHelper converted to upper case.
 */
using System;

public class DeviceInfoUtil
{
	public static String GetLocal()
	{
		return AndroidHelper.GetPhoneLocale ().ToUpper();
	}

    public static void RequestPermission()
    {
        string local = AndroidHelper.GetPhoneLocale().ToUpper();
    }
}
