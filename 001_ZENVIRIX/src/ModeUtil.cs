/*
 * Returns a battle's total time. Stage 0 reads it from system variables, and any other stage reads
 * it from the raid or stage table; a missing table row is logged and yields 0.
 */
using System.Linq;

public static class ModeUtil
{
    public static int GetTotalBattleTime(int stageID)
    {
        // Stage 0 is checked before the match type, so it takes this branch even in a raid match.
        if (stageID == 0)
        {
            // PvP
            if (Cache.Room.MyMatchType == MatchType.Survival)
            {
                return l_SystemVariable.GetData<int>("SurvivalBattleTime");
            }
            else
            {
                return l_SystemVariable.GetData<int>("LeaguePlayTime");
            }
        }
		else if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
		{
			var model = l_Raid.List.FirstOrDefault(x => x.Id == stageID);
			// For a missing row, the error is logged and 0 is returned instead of throwing; the
			// stage branch below does the same.
			if (model == null)
            {
                BattleLog.LogError("l_Laid({0}) Not Found", stageID);
                return 0;
            }
			return model.TotalTime;
		}
        else
        {
            // PvE
            var model = l_Stage.List.FirstOrDefault(x => x.Id == stageID);
            if (model == null)
            {
                BattleLog.LogError("l_Mode({0}) Not Found", stageID);
                return 0;
            }
            return model.TotalTime;
        }
    }
}
