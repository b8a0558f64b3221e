/// <summary>
/// Lobby popup step that runs the guest login check, creating the checker once and reusing it. When
/// the check ends, review state ends the popup chain; otherwise the step moves on to EventPopup.
/// </summary>
public class GuestLoginState : LobbyPopupState
{
    GuestLoginChecker checker;

    public GuestLoginState(LobbyPopupController _controller)
    {
        controller = _controller;
    }

    public override void Run()
    {
        if (checker == null)
            checker = new GuestLoginChecker();
        checker.StartGameCenterLoginChecker(End);
    }

    public override void End()
    {
        if (UnitySingletonPersistent<GameManager>.I.UdwSystem.IsReviewState)
        {
            controller.End();
        }
        else
        {
            controller.ChangeState(LobbyPopupController.eLobbyPopup.EventPopup);
        }
    }
}
