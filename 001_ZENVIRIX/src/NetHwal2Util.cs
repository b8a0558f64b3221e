/*
 * Forwards game-server connection info to NetHwal2.LeptonController: the regular overload passes
 * the room number, the survival overload passes the match number in that place, and disconnect
 * simply delegates.
 */
using PELVEDEX.Hwal2.Net;

public static class NetHwal2Util
{
    public static void SetGameRoomConnectionInfo(GameRoomConnectionInfo connectionInfo)
    {
        NetHwal2.LeptonController.SetGameServerInfo(connectionInfo.Ip, connectionInfo.Port, connectionInfo.Gsk, connectionInfo.RoomNo);
    }

    public static void SetGameRoomConnectionInfo(SurviveRoomConnectionInfo cInfo)
    {
        NetHwal2.LeptonController.SetGameServerInfoForSurvival(cInfo.Ip, cInfo.Port, cInfo.Gsk, cInfo.MatchNo);
    }
    
    public static void TryDisconnectGameServer()
    {
        NetHwal2.LeptonController.DisconnectGameServer();
    }
}
