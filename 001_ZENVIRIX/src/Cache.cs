using System.Collections.Generic;
using System.Linq;
using Zenrobex;

/// <summary>
/// The client's shared state, in one place for every screen and handler: the signed-in user (Me)
/// among the other users met in matches (ListUserCache), the battle room, the session status,
/// the practice match and the lobby control. Me is always in ListUserCache.
/// </summary>
public static class Cache
{
    public static List<UserCache> ListUserCache = new List<UserCache>();

    private static UserCache s_me;
    private static UserCache s_savedMe;

    public static ClientRoomCache Room = new ClientRoomCache();
    public static c_Status Status = new c_Status();
    public static PracticeCache Practice = new PracticeCache();

    /// <summary>
    /// Null until a player is selected; SetControlTower fills it.
    /// </summary>
    public static ControlTower ControlTower;

    public static string ClipboardData = string.Empty;
    public static string RaidPrivateCode = string.Empty;
    /// <summary>
    /// Expiry of the private raid code, as DateTime.ToBinary.
    /// </summary>
    public static long RaidCodeExpire;

    public static FLSecureBool UsingEmulator = new FLSecureBool(false, "UsingEmulator");

    static Cache()
    {
        s_me = new UserCache();
        ListUserCache.Add(s_me);
    }

    public static UserCache Me
    {
        get { return s_me; }
    }

    /// <summary>
    /// The cached user with this account id, Me included, or null.
    /// </summary>
    public static UserCache User(long accountId)
    {
        return ListUserCache.FirstOrDefault(x => x.Account.AccountId == accountId);
    }

    /// <summary>
    /// Puts another user in Me's place, in Me and in ListUserCache.
    /// </summary>
    public static void ReplaceMe(UserCache user)
    {
        int index = ListUserCache.IndexOf(s_me);
        if (index >= 0)
            ListUserCache[index] = user;
        else
            ListUserCache.Insert(0, user);
        s_me = user;
    }

    /// <summary>
    /// Forgets every user met in matches; Me stays.
    /// </summary>
    public static void RemoveAllExceptMe()
    {
        ListUserCache.RemoveAll(x => x != s_me);
        if (ListUserCache.Contains(s_me) == false)
            ListUserCache.Insert(0, s_me);
    }

    public static void SetControlTower(string json)
    {
        ControlTower = ControlTower.FromJson(json);
    }

    /// <summary>
    /// Keeps the real Me aside while the battle tutorial runs on its own prepared users.
    /// </summary>
    public static void MakeTutorialCache()
    {
        if (s_savedMe == null)
            s_savedMe = s_me;
    }

    /// <summary>
    /// Ends the tutorial's users: the opponents are dropped and the real Me kept by
    /// MakeTutorialCache comes back.
    /// </summary>
    public static void TutorialCacheClear()
    {
        if (s_savedMe != null)
        {
            ReplaceMe(s_savedMe);
            s_savedMe = null;
        }
        RemoveAllExceptMe();
    }
}
