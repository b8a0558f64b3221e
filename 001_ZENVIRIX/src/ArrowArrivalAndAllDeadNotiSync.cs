/*
 * Pairs an arrow's arrival with the all-dead notification for the same skill instance. It turns
 * the base sync's internal exceptions into Hwal2ClientException with readable messages. Whichever
 * call comes second receives the other event's info, and the first receives null.
 */
using UnityEngine;

public class AllDeadNotiInfo
{
    public int countDownSec;
    public float countDownStartTime;
}

public class ArrowArrivalAndAllDeadNotiSync : TwoEventSync<ArrowArrivalInfo, AllDeadNotiInfo>
{
    /// <summary>
    /// Returns null when the arrow lands before the notification; otherwise it returns the stored
    /// notification, so the caller can then handle both.
    /// </summary>
    public AllDeadNotiInfo SetArrowArrived(long skillInstanceId, ArrowArrivalInfo arrowArrivedInfo)
    {
        try {
            return SetEvent1Done(skillInstanceId, arrowArrivedInfo);
        } catch (EventAlreadyDoneExeption) {
            throw new Hwal2ClientException("Arrow has already arrived.");
        } catch (EmptySyncNodeException) {
            throw new Hwal2ClientException("SyncNode has been created, but it doesn't have no true field.");
        }
    }
    
    public ArrowArrivalInfo SetReceivedAllDeadNoti(long skillInstanceId, AllDeadNotiInfo notiInfo)
    {
        try {
            return SetEvent2Done(skillInstanceId, notiInfo);
        } catch (EventAlreadyDoneExeption) {
            throw new Hwal2ClientException("It has already received an all dead noti.");
        } catch (EmptySyncNodeException) {
            throw new Hwal2ClientException("SyncNode has been created, but it doesn't have no true field.");
        }
    }
}
