/// <summary>
/// Lobby popup step that runs the secure check with a checker made once and reused, then ends the
/// whole popup chain when the check calls back.
/// </summary>
public class HackSecureState : LobbyPopupState
{
    LobbyHackSecureChecker checker;

	public HackSecureState(LobbyPopupController _controller)
	{
        controller = _controller;
    }

    public override void Run()
    {
        if (checker == null)
            checker = new LobbyHackSecureChecker();
        checker.StartSecureChecking(End);
    }

    public override void End()
	{
        controller.End();
    }
}
