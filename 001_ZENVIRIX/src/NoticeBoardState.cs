/// <summary>
/// Step of the start screen: the notice board at the address the UDW answer gave ("noti"); without
/// one the step passes on to sign-in.
/// </summary>
public class NoticeBoardState : SocialViewState
{
    private WebViewPopup_Notice popup;

    public override void Run(SocialViewContext _context)
    {
        context = _context;

        if (!UnitySingletonPersistent<GameManager>.I.UdwSystem.UseNotice())
        {
            End();
            return;
        }

        popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.WebViewPopup_Notice) as WebViewPopup_Notice;
        popup.SetCloseCallback(End);
        popup.UdwNoticeProcess();
    }

    public override void End()
    {
        if (popup != null)
            popup.SetCloseCallback(null);
        context.SetState(SocialViewContext.View_State.SocialLogin);
    }
}
