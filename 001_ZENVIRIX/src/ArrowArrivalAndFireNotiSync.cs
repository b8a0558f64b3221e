/*
 * Pairs an arrow's arrival with the server's fire notification for the same skill instance.
 * Whichever setter is called second gets the other side's info back, and the first gets null. The
 * arrival can also be read without marking anything done.
 */
using UnityEngine;

public class ArrowArrivalAndFireNotiSync : TwoEventSync<ArrowArrivalInfo, c_BattleFiredSkill>
{
    public c_BattleFiredSkill SetArrowArrived(long skillInstanceId, ArrowArrivalInfo arrowArrivedInfo)
    {
        try {
            return SetEvent1Done(skillInstanceId, arrowArrivedInfo);
        } catch (EventAlreadyDoneExeption) {
            throw new Hwal2ClientException("Arrow has already arrived.");
        } catch (EmptySyncNodeException) {
            throw new Hwal2ClientException("SyncNode has been created, but it doesn't have no true field.");
        }
    }
    
    public ArrowArrivalInfo SetReceivedFireNoti(long skillInstanceId, c_BattleFiredSkill firedSkill)
    {
        try {
            return SetEvent2Done(skillInstanceId, firedSkill);
        } catch (EventAlreadyDoneExeption) {
            throw new Hwal2ClientException("It has already received a fire noti.");
        } catch (EmptySyncNodeException) {
            throw new Hwal2ClientException("SyncNode has been created, but it doesn't have no true field.");
        }
    }
    
    /// <summary>
    /// Reads the stored arrival without changing state; returns null when no node exists for the
    /// key or when only the fire notification has arrived.
    /// </summary>
    public ArrowArrivalInfo FindArrowArrivalInfo(long skillInstanceId)
    {
        return FindEvent1Info(skillInstanceId);
    }
}
