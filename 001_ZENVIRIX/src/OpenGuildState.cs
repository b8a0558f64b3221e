/// <summary>
/// Lobby popup step that announces the guild opening once, then moves on to GuestChecking.
/// </summary>
public class OpenGuildState : LobbyPopupState
{
    public OpenGuildState(LobbyPopupController _controller)
    {
        controller = _controller;
    }

    public override void Run()
    {
        if (Cache.Me.OpenGuild)
        {
            // The flag is cleared before the popup opens, so the announcement appears only once
            // even if the step runs again.
            Cache.Me.OpenGuild = false;
            var popup = (ContentsEventPopup)UIManager.BaseScene.ShowFormType(EFormType.ContentsEventPopup);
            popup.Init("Icon_Guild");
            popup.OnCloseCallback = OnCloseOpenGuildPopup;
        }
        else
        {
            End();
        }
    }

    public override void End()
    {
        controller.ChangeState(LobbyPopupController.eLobbyPopup.GuestChecking);
    }

    public void OnCloseOpenGuildPopup()
    {
        // The state moves on first. The guild tutorial then starts on the lobby form, but only if
        // the Guild tutorial check returns false and that form is current.
        End();

        if (!Singleton<TutorialManager>.Instance.CheckTutorial(TutorialCode.Guild))
        {
            LobbyMainForm lobbyForm = UIManager.BaseScene.currentForm as LobbyMainForm;
            if (lobbyForm != null)
                lobbyForm.PlayTutorialGuild();
        }
    }
}
