/*
 * Pairs an arrow's arrival with the battle result notification for the same skill instance, so the
 * result is acted on only once both have happened. Each setter returns null when it comes first
 * and the partner's info when it comes second. Base sync errors are rethrown as
 * Hwal2ClientException.
 */
using UnityEngine;

public class BattleResultNotiInfo
{
    public BattleArenaResult arenaResult;
    public BattleSurvivalResult survivalResult;
    public PvEBattleResult pveResult;
    public LastBattleStatisticsInfo practiceLog;
}

public class ArrowArrivalAndBattleResultNotiSync : TwoEventSync<ArrowArrivalInfo, BattleResultNotiInfo>
{
    public BattleResultNotiInfo SetArrowArrived(long skillInstanceId, ArrowArrivalInfo arrowArrivedInfo)
    {
        try {
            return SetEvent1Done(skillInstanceId, arrowArrivedInfo);
        } catch (EventAlreadyDoneExeption) {
            throw new Hwal2ClientException("Arrow has already arrived.");
        } catch (EmptySyncNodeException) {
            throw new Hwal2ClientException("SyncNode has been created, but it doesn't have no true field.");
        }
    }
    
    /// <summary>
    /// A second notification for the same skill instance raises the 'already received' error,
    /// because the base keeps each node after both events arrive.
    /// </summary>
    public ArrowArrivalInfo SetReceivedBattleResultNoti(long skillInstanceId, BattleResultNotiInfo notiInfo)
    {
        try {
            return SetEvent2Done(skillInstanceId, notiInfo);
        } catch (EventAlreadyDoneExeption) {
            throw new Hwal2ClientException("It has already received a battle result noti.");
        } catch (EmptySyncNodeException) {
            throw new Hwal2ClientException("SyncNode has been created, but it doesn't have no true field.");
        }
    }
}
