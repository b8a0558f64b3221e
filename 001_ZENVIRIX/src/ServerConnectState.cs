using System;

/// <summary>
/// Step of the start screen after the tap: joins the lobby server with the certificate of the
/// sign-in; success leaves the login scene, failure goes back to sign-in.
/// </summary>
public class ServerConnectState : SocialViewState
{
    private ServerLoginController serverLoginController;

    public override void Run(SocialViewContext _context)
    {
        context = _context;
        context.HideSocialConnectViewButton();

        serverLoginController = context.GetServerLoginController();
        serverLoginController.SuccessJoinCallback = End;
        serverLoginController.FailJoinCallback = OnJoinFail;
        serverLoginController.ServerJoin();
    }

    public override void End()
    {
        context.JoinCallback();
    }

    private void OnJoinFail(Exception e)
    {
        context.ShowServerConnectFailPopUp(e, context.GoToSocialLoginState);
    }
}
