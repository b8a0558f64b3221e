/*
 * Computes battle result figures from Cache.Room and Cache.Status: hit accuracy, broken part
 * count, elapsed play time and remaining health. Each figure falls back to 0 when its data is
 * missing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class SingleResultUtil
{
    /// <summary>
    /// Returns the percentage of the source's fired skills that did not miss, using integer
    /// division that drops fractions. For example, 7 hits out of 9 gives 700/9 = 77, and no fired
    /// skills gives 0.
    /// </summary>
    public static int GetAccuracyPercent(long sourceId)
    {
        List<c_BattleFiredSkill> totalList = Cache.Room.BattleFiredSkillList.FindAll(
            e => { return e.sourceId == sourceId; }
        );

        List<c_BattleFiredSkill> hitList = Cache.Room.BattleFiredSkillList.FindAll(
            e => { return e.sourceId == sourceId && !HitPointHelper.IsMissed(e.hitPoint); }
        );

        if (totalList != null && hitList != null)
        {
            if (totalList.Count == 0)
                return 0;

            int hitPercent = (hitList.Count * 100 / totalList.Count);
            return hitPercent;
        }

        return 0;
    }

    /// <summary>
    /// Counts every entry in BattleFiredPartsList whose current status is Broken.
    /// </summary>
    public static int GetDestroyedPartsCount(long sourceId)
    {
        List<c_BattleFiredParts> partsList = Cache.Room.BattleFiredPartsList.FindAll(
            e => { return e.curPartsStatus == BreakablePartsStatus.Broken; }
        );

        if (partsList != null)
        {
            return partsList.Count;
        }

        return 0;
    }

    /// <summary>
    /// Measures seconds since Cache.Status.BattleStartTime on the unscaled clock, so changes to
    /// Time.timeScale don't stretch or shrink it. The fraction is dropped, so 125.9 becomes 125.
    /// </summary>
    public static int GetPlayTimeSec()
    {
        float totalPlayTime = Time.unscaledTime - Cache.Status.BattleStartTime;
        return (int)totalPlayTime;
    }

    /// <summary>
    /// Returns the health from the first status row for the player, or 0 if the player has no row.
    /// </summary>
    public static int GetRemainHp(long sourceId)
    {
        var totalResult = Cache.Room.BattlePlayerStatusList.FirstOrDefault(
            e => e.playerId == sourceId);

        if (totalResult != null)
        {
            return totalResult.health;
        }

        return 0;
    }

}
