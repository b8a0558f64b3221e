/*
 * Implements IOfflineProxyBattleLoader with methods that only log a warning naming the method
 * called.
 */
using System.Collections;

public class OfflineProxyBattleLoaderDummy : IOfflineProxyBattleLoader
{
	void IOfflineProxyBattleLoader.OnSceneLoaded()
	{
		BattleLog.LogWarning("OfflineProxyBattleLoaderDummy.OnSceneLoaded()");
	}

	IEnumerator IOfflineProxyBattleLoader.OnMatchCompleted()
	{
		BattleLog.LogWarning ("OfflineProxyBattleLoaderDummy.OnMatchCompleted()");
		yield break;
	}
}
