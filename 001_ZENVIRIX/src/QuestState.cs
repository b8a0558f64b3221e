/// <summary>
/// Lobby popup step that refreshes quest progress from the server when the control tower asks for
/// it, then moves on to OpenGuild.
/// </summary>
public class QuestState : LobbyPopupState
{
    public QuestState(LobbyPopupController _controller)
    {
        controller = _controller;
    }

    public override void Run()
    {
        if (Cache.ControlTower != null && Cache.ControlTower.NeedToRefreshQuest())
        {
            // End is handed over as the quest popup close callback, so the success handler below
            // never calls End itself. Without a refresh, End runs at once.
            QuestHelper.QuestPopupCloseCallback = End;
            QuestRpcHelper.CheckOngoingQuest((e) =>
            {
                if (e != null)
                {
                    RpcExceptionHandling.ShowCommonPopup(e);
                    return;
                }

                //TAAPI 갱신후시점 기록
                if (Cache.ControlTower != null)
                {
                    // Stores the refresh moment as seconds since the app started.
                    Cache.ControlTower.TimeStamp_Quest = UnityEngine.Time.realtimeSinceStartup;

                }
                //TA API 갱신 후 다시 완료 여부 체크
                QuestHelper.CheckIndicator = true;
                SetActiveQuestButton();
            });
        }
        else
        {
            End();
        }
    }

    public override void End()
    {
        controller.ChangeState(LobbyPopupController.eLobbyPopup.OpenGuild);
    }

    /// <summary>
    /// 로비 헌드 인스턴스가 있다면, 퀘스트 버튼을 다시 ON/OFF 시킨다.
    /// </summary>
    void SetActiveQuestButton()
    {
        if (UIManager.BaseScene != null && UIManager.BaseScene.currentForm != null)
        {
            LobbyHud lobbyHud = UIManager.BaseScene.currentForm.GetComponent<LobbyHud>();
            if (lobbyHud != null)
            {
                // The quest button is shown only while the player's quest list is not empty. The
                // scene, the form and the LobbyHud are each null-checked first, since the current
                // form may not carry a LobbyHud.
                lobbyHud.SetAcitveQuestButton(!Cache.Me.isQuestEmpty);
            }
        }
    }
}
