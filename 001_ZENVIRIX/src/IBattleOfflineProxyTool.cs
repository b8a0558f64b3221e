using System;

/// <summary>
/// Reports battle events that happen while playing offline.
/// </summary>
public interface IBattleOfflineProxyTool {
	/**
	* Local ( ) Mode에서
	* 자신의 사망으로 종료되는 경우에만 호출
	*/
    void NotifyBattleEndByPlayerDead(bool isWin);

    /// <summary>
    /// Reports the battle ending by timeout rather than by a player's death.
    /// </summary>
    void NotifyBattleEndByTimeOut();

	void NotifyEnemyCast(int skillId, DateTime castTime);

	void NotifyEnemyFire(int skillId, HitType hitType, HitPoint hitPoint, DateTime fireTime);
	void NotifyEnemyUseItem(int slotId);
}
