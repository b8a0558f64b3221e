/*
 * Tap-to-start state: shows the touch screen and waits for a tap. The tap either returns the flow
 * to social login or, with a live lobby connection and a usable certificate, moves on to
 * ServerConnect.
 */
using UnityEngine;
using PELVEDEX.Hwal2.Net;

public class TouchStandByState : SocialViewState
{
    public override void Run(SocialViewContext _context)
    {
        context = _context;
        context.TouchCallback = OnTouchButton;
        context.ShowSocialConnectViewButton(false);

        // The repackaging check runs only while the lobby is connected.
        if (NetHwal2.LeptonController.LobbyConnected)
        {
            XigncodeHelper.CheckAppRepackaging();
        }
    }

    public override void End()
    {
        // Unhooks the tap handler, so later taps do nothing until a new state registers one.
        context.TouchCallback = null;
        context.SetState(SocialViewContext.View_State.ServerConnect);
    }

    private void OnTouchButton()
    {
        if (!NetHwal2.LeptonController.LobbyConnected)
        {
			// Without a lobby connection, the error popup shows code -1 and the flow restarts from
			// SocialLogin.
			context.ShowServerConnectFailPopUp(null,null);
			context.SetState(SocialViewContext.View_State.SocialLogin);
        }
        else
        {
            // A missing certificate or a failed login also sends the tap back to SocialLogin.
            if (Cache.Me.recentCertificate == null || UnitySingletonPersistent<SocialManager>.I.IsLoginFailed)
            {
                context.SetState(SocialViewContext.View_State.SocialLogin);
            }            
            else
            {
                End();
            }
        }
    }
}
