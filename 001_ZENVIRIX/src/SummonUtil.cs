/*
 * Passes skill status events and summon queries on to the ClientBattleController and
 * PlayerManager.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SummonUtil
{
    /// <summary>
    /// Start begins the clone for the source, End and Remove both end it, and any other status does
    /// nothing.
    /// </summary>
    public static void ApplySummonParameters(SkillStatus status, long sourceId)
    {
        if (status == SkillStatus.Start)
        {
            MainStorage.ClientBattleController.StartSummonClone(sourceId);
        }
        else if (status == SkillStatus.End)
        {
            MainStorage.ClientBattleController.EndSummonClone(sourceId);
        }
        else if (status == SkillStatus.Remove)
        {
            MainStorage.ClientBattleController.EndSummonClone(sourceId);
        }
    }

    /// <summary>
    /// True only when the controller's clone state is Start and PlayerManager has a clone for this
    /// player.
    /// </summary>
    public static bool IsSummonCloneStarted(long summonPlayerId)
    {
        if (MainStorage.ClientBattleController.CurSummonCloneState == ClientBattleController.SummonCloneState.Start &&
            Singleton<PlayerManager>.I.IsSummonCloneExist(summonPlayerId))
            return true;
        return false;
    }

    public static void StopSummonClone(long playerId)
    {
        MainStorage.ClientBattleController.StopSummonClone(playerId);
    }
}
