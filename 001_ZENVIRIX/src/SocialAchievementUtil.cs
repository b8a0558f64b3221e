/*
 * Turns game events into achievement unlocks. Each AchievementCode maps to a list of tiers, and
 * ActionAchievement turns progress into a percentage for each tier. A tier is unlocked once it
 * reaches 100 percent while the main platform is connected. Progress comes from the caller or, if
 * none is given, from the cached counter in Cache.Me. The event methods feed fixed codes and
 * counts into this path.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SocialAchievementUtil
{
    public const string AOSReaderboardCode = "YOUR_ANDROID_LEADERBOARD_ID";
    public const string IOSReaderboardCode = "TopRank_1";


    public static Dictionary<AchievementCode, List<l_Achievement>> DicSocialAchievement = null;    

    public static List<l_Achievement> GetAchievementTableList(AchievementCode code)
    {
        if (l_Achievement.DicSocialTable.ContainsKey(code))
            return l_Achievement.DicSocialTable[code];

        return null;
    }

    public static vv_Achievement GetAchievement(AchievementCode achiCategory)
    {
        if (Cache.Me.vAchievementAccumDic.ContainsKey(achiCategory))
        {
            return Cache.Me.vAchievementAccumDic[achiCategory];
        }

        return null;
    }

    /// <summary>
	/// AchievementCode만 넘겨주면 몇의 배수 이상의 달성도를 가진 배수를 모두 처리해서달성처리
	/// </summary>
	public static void ActionAchievement(AchievementCode achiCategory, int curCount = -1)
    {
        float count = 0;
        vv_Achievement Achi = null;

        List<l_Achievement> achiList = GetAchievementTableList(achiCategory);
        if (achiList == null)
            return;

        // A negative curCount, which is the default, means the cached counter is read instead.
        if (curCount < 0)
            Achi = GetAchievement(achiCategory);

        // Every tier is tried. For example, level 25 against tiers with Data 10, 20 and 30 gives
        // 100, 100 and about 83.3, so only the first two pass the check in the string overload.
        for (int i = 0; i < achiList.Count; i++)
        {
            if (Achi != null && curCount < 0)
                count = GetGPAchievementCount(Achi.CurrentCount, achiList[i].Data);
            else
                count = GetGPAchievementCount(curCount, achiList[i].Data);

            // This is negative only when curCount is negative and no cached counter exists; for
            // example, -1 over Data 50 gives -2, which stops the loop.
            if (count < 0)
                break;

            ActionAchievement(achiList[i].GoogleGameCenterCode, count);
        }
    }

    public static void ActionReaderboardWinCount(int winCount)
    {
    }

    public static void ActionAchievement(string achievementID, float count)
    {
        // Unlocks only when the main platform is connected and progress is full; partial progress
        // is never reported.
        if (SocialManager.I.GetMainPlatformState() == ConnectState.CONNECTED && count >= 100)
            MidavexHelper.ActionAchievement(achievementID);
    }

    public static void LevelUp(int level)
    {
        ActionAchievement(AchievementCode.GetLevel, level);

        U8SDKInterface.Instance.SubmitGameData(4);

        TalkingDataUtil.SetTDLevel(level);
    }

    public static void WinArena(int win)
    {
        ActionAchievement(AchievementCode.WinArena, win);
    }

    public static void GetArenaPresent()
    {
        ActionAchievement(AchievementCode.FirstGetRank, 1);
    }

    public static void GoInRaid()
    {
        ActionAchievement(AchievementCode.FirstPartyJoinRaid, 1);
    }

    public static void EquipAllRare()
    {
        ActionAchievement(AchievementCode.AllEquipRare, 1);
    }

    public static void EquipAllHero()
    {
        ActionAchievement(AchievementCode.AllEquipHeroic, 1);
    }

    public static void EquipAllCostume()
    {
        ActionAchievement(AchievementCode.SetCostumeJoinArena, 1);
    }

    public static void KillAllBrokenPart()
    {
        ActionAchievement(AchievementCode.KillNakedBoss, 1);
    }

    /// <summary>
    /// 구글 플레이 업적 관련
    /// </summary>
    public static float GetGPAchievementCount(int count, int limitCount)
    {
        // For example, count 30 with limit 50 gives 60, and count 80 gives 160, which is capped to
        // 100; a limit of 0 with a positive count gives infinity, which is capped as well.
        float cur = count / (float)limitCount * 100f;

        if (cur >= 100)
            return 100f;

        return cur;
    }
}
