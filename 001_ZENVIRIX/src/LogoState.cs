/// <summary>
/// Step of the start screen: the logo belongs to the view itself, so this step only passes on to
/// the notices.
/// </summary>
public class LogoState : SocialViewState
{
    public override void Run(SocialViewContext _context)
    {
        context = _context;
        End();
    }

    public override void End()
    {
        context.SetState(SocialViewContext.View_State.Notice);
    }
}
