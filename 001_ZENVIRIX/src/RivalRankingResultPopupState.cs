/// <summary>
/// Lobby popup step that shows the finished rival ranking result once, then moves on to
/// RivalRankingStart.
/// </summary>
public class RivalRankingResultPopupState : LobbyPopupState
{
    public RivalRankingResultPopupState(LobbyPopupController _controller)
    {
        controller = _controller;
    }

    public override void Run()
    {
        if (Cache.Me.newRivalRankingResult)
        {
            // The current popup is closed first and the flag cleared, so the result view appears
            // only once.
            controller.CloseCurrentPopup();
            var popup = (RivalRankingViewPopup)UIManager.BaseScene.ShowFormType(EFormType.RivalRankingViewPopup);
            popup.OnCloseCallback = EndFromResult;
            Cache.Me.newRivalRankingResult = false;
        }
        else
        {
            End();
        }
    }

    void EndFromResult() {
        if (Cache.ControlTower != null)
        {
            // After the result view, the ranking timestamp is set to -3600 before moving on.
            // RivalRankingStart decides through NeedToRefreshRanking whether to fetch again.
            Cache.ControlTower.TimeStamp_Ranking = -3600f;
        }
        End();
    }

    public override void End()
    {
        controller.ChangeState(LobbyPopupController.eLobbyPopup.RivalRankingStart);
    }
}
