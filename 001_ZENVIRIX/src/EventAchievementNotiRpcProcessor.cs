/*
 * On construction it registers itself with Rpc.I as the lobby handler for event achievement
 * notices, then republishes each refresh through OnEventReflesh.
 */
using System;
using Hwal2;

public class EventAchievementNotiRpcProcessor: Hwal2.EventAchievementNoti.Iface
{
	public EventAchievementNotiRpcProcessor()
	{
		Rpc.I.RegisterLobbyNotificationHandler(typeof(Hwal2.EventAchievementNoti), 
		                                       new Hwal2.EventAchievementNoti.Processor( this, null )
		                                       );
	}

    public event Action<EventResult> OnEventReflesh;
	void EventAchievementNoti.Iface.EventReflesh(EventResult result)
	{
        // With no subscribers, the notice is dropped.
        if (OnEventReflesh != null)
            OnEventReflesh(result);
	}
}
