/// <summary>
/// Account level helpers; GetNeedExp always returns 0 and IsLevelUp false.
/// </summary>
public class l_Account
{
	public l_Account()
    {

	}

	public static int GetNeedExp(int level)
    {
        return 0;
    }

	public static bool IsLevelUp(int level, int currentExp, int acquiredExp)
    {
        return false;
    }
}
