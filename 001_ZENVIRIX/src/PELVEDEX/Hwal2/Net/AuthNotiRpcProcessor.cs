/*
 * Receives the lobby's auth notifications. The constructor registers the object with the Rpc
 * singleton as handler for AuthNotiRPC, and each interface method forwards the notification to a
 * C# event.
 */
namespace PELVEDEX.Hwal2.Net
{
	using System;

public class AuthNotiRpcProcessor : AuthNotiRPC.Iface
{
    /// <summary>
    /// The events start with empty handlers, so they can be raised without a null check.
    /// </summary>
    public event Action OnBattleDisconnectNoti = () => { };
	public event Action<long> EvtOnPingEx = (long a) => {};

	public event Action<UINewEx> EvtOnUINew = (UINewEx a) => {};

	public AuthNotiRpcProcessor()
		{
			Singleton<Rpc>.I.RegisterLobbyNotificationHandler(typeof(AuthNotiRPC), new AuthNotiRPC.Processor(this));
		}

    void AuthNotiRPC.Iface.Disconnect(ContentsErrorCode code)
    {
        // Any other disconnect code is ignored.
        if (code == ContentsErrorCode.DuplicationAccess)
        {
            OnBattleDisconnectNoti();
        }
    }

    void AuthNotiRPC.Iface.OnPingEx(long binarytime)
    {
        EvtOnPingEx(binarytime);
	}

	void AuthNotiRPC.Iface.OnUINew(UINewEx a_uiData)
	{
		EvtOnUINew(a_uiData);
	}
}
}
