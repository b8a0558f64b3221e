/*
 * Serializable per-player record of identifiers, team index and match data used at battle start.
 */
using UnityEngine;

[System.Serializable]
public class StartBattlePlayerInfo
{
    public int lobbyServerIndex = 0;
    public long userIndex;
    public long accountId;
    public long playerId;
    public byte teamIndex;
    public MatchUserData data;
}
