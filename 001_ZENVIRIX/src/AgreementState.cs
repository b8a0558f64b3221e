/// <summary>
/// Step of the start screen: the terms must be agreed (LoginAgreement decides whether to ask)
/// before the logo.
/// </summary>
public class AgreementState : SocialViewState
{
    public override void Run(SocialViewContext _context)
    {
        context = _context;
        context.HideSocialConnectViewButton();

        LoginAgreement agreement = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.LoginAgreement) as LoginAgreement;
        agreement.AgreementPopupSetting(End);
    }

    public override void End()
    {
        context.SetState(SocialViewContext.View_State.Logo);
    }
}
