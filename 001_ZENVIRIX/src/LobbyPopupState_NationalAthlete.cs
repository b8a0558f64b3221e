/// <summary>
/// Lobby popup step that shows the national athlete popup when the selected player's
/// NationalAthlete value is nonzero. When the popup closes, or when the step is skipped, it moves
/// on to TimeBox.
/// </summary>
public class LobbyPopupState_NationalAthlete : LobbyPopupState
{
    public LobbyPopupState_NationalAthlete(LobbyPopupController _controller)
    {
        controller = _controller;
    }

    public override void Run()
    {
        if (Cache.Me.SelectedPlayer.NationalAthlete != 0)
        {
            Popup_NationalAthletePopup.CreateNationalAthletePopup(End);
        }
        else
        {
            End();
        }
    }

    public override void End()
    {
        controller.ChangeState(LobbyPopupController.eLobbyPopup.TimeBox);
    }
}
