using System;


public static class AIUtil
{
	public static AISystemCEO CreateMonsterAISystem(BattleMode mode, bool offlineProxy = false)
	{
		AISystemCEO retVal;
		IAINotifyHandler handler = Rpc.I.GetAiNotifyHandler();

		switch(mode)
		{
			case BattleMode.PvP:
			case BattleMode.Survival:
				retVal = new AISystemCEONotImpl();
				break;
			case BattleMode.AType:
				retVal = new AISystemCEOImpl(handler);
				break;
			case BattleMode.BType:
				retVal = new AISystemCEOImpl(handler);
				break;
			case BattleMode.CType:
				retVal = new AISystemCEOImpl(handler);
				break;
			case BattleMode.DType:
#if UNITY_EDITOR || STAGING_BUILD
				if (offlineProxy || Cache.Room.MyMatchType != MatchType.PvERaidBoss)
				{
					retVal = new AISystemCEOImpl(handler);
				}
				else
				{
					retVal = new AISystemCEONotImpl();
				}
#else
				retVal = new AISystemCEONotImpl();
#endif
				break;
			default:
				throw new Exception("Invalid Battle Mode : " + mode);
		}

		return retVal;
	}
}
