/*
 * Pairs an arrow's arrival with a player-killed notification that carries killer, victim and
 * revive data, under one skill instance id. The call that completes the pair receives the other
 * event's info, and the first call receives null. Base sync errors are rethrown as
 * Hwal2ClientException.
 */
using UnityEngine;

public class PlayerKilledNotiInfo
{
    public long sourceId;
    public long targetId;
    public bool revivable;
    public int goldReviveCount;
    public int goldBarReviveCount;
}

public class ArrowArrivalAndPlayerKilledNotiSync : TwoEventSync<ArrowArrivalInfo, PlayerKilledNotiInfo>
{
    public PlayerKilledNotiInfo SetArrowArrived(long skillInstanceId, ArrowArrivalInfo arrowArrivedInfo)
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
    /// Same contract as SetArrowArrived in reverse: null if the arrow has not landed yet, otherwise
    /// its arrival info.
    /// </summary>
    public ArrowArrivalInfo SetReceivedPlayerDeadNoti(long skillInstanceId, PlayerKilledNotiInfo notiInfo)
    {
        try {
            return SetEvent2Done(skillInstanceId, notiInfo);
        } catch (EventAlreadyDoneExeption) {
            throw new Hwal2ClientException("It has already received a player deady noti.");
        } catch (EmptySyncNodeException) {
            throw new Hwal2ClientException("SyncNode has been created, but it doesn't have no true field.");
        }
    }
}
