/*
 * Scene-loaded hook, plus an enumerator run once a match completes.
 */
using System.Collections;

public interface IOfflineProxyBattleLoader {
	void OnSceneLoaded();
	IEnumerator OnMatchCompleted();
}
