/// <summary>
/// Lobby popup step that refreshes rival ranking data and shows the start popup when a new round
/// has begun. When a refresh is due, Run chains two RPCs: arena ranking first, then rival ranking.
/// The rival ranking reply is cached on Cache.Me and passed to updateRivalRankingUi. Without a
/// refresh, Run redraws the lobby from the cached state and moves on. The step ends by moving to
/// Quest, except when the start popup opens; its close then either does the same or ends the chain
/// for the RivalRanking tutorial.
/// </summary>
public class RivalRankingStartPopupState : LobbyPopupState
{
    public RivalRankingStartPopupState(LobbyPopupController _controller)
    {
        controller = _controller;
    }

    public override void Run()
    {
        if (Cache.ControlTower != null && Cache.ControlTower.NeedToRefreshRanking())
        {
            GetArenaRankingInfo(GetRivalRankingInfo);
        }
        else
        {
            updateRivalRankingUi(Cache.Me.CachedRivalRankingInfo == null ? RivalRankingState.None : Cache.Me.CachedRivalRankingInfo.State, null);
            End();
        }
    }

    /// <summary>
    /// With r null, the lobby is drawn from BeforeRivalState only; with r set, it is drawn from the
    /// new state. Either way, the lobby's rival section is marked active whenever that state is not
    /// None.
    /// </summary>
    void updateRivalRankingUi(RivalRankingState BeforeRivalState, vRivalRankingInfo r) {
        {
            var lobbyForm = UIManager.BaseScene.currentForm as LobbyMainForm;
            if (lobbyForm != null)
            {
                if (r == null)
                {
                    lobbyForm.RefreshRivalRankingInfo(!(BeforeRivalState == RivalRankingState.None));
                }
                else
                {
                    lobbyForm.RefreshRivalRankingInfo(!(r.StateInfo.State == RivalRankingState.None));
                }
            }
        }

        if (r == null)
        {
            return;
        }

        //TAAPI에 다른 결과가 올라간 경우(현재 나의 상태가 RIVAL_CHECK_RANKING인 경우도 ongoing 이후 end타이밍에 CheckRankingUI를 먼저 호출하지 않도록) 
        // 결과를 체크해야함.
        if (BeforeRivalState != RivalRankingState.End
            && BeforeRivalState != RivalRankingState.Start
            && r.StateInfo.State == RivalRankingState.Start)
        {
            // The start popup opens only on a move into Start from a state other than End or
            // Start. None to Start opens it; Start to Start and End to Start do not. CurMyRank is
            // stored so the next reply can report it as the earlier rank.
            controller.CloseCurrentPopup();
            Cache.Me.BeforeRivalRank = r.StateInfo.CurMyRank;
            var popup = (RivalRankingStartPopup)UIManager.BaseScene.ShowFormType(EFormType.RivalRankingStartPopup);
            popup.Init(r.StateInfo.RemainTime, r.RivalRankings.Count);
            popup.OnCloseCallback = OnCloseRivalRankingStartPopup;
            return;
        }

        // Otherwise the current rank is still saved as the baseline for the next refresh.
        Cache.Me.BeforeRivalRank = r.StateInfo.CurMyRank;
    }

    void GetArenaRankingInfo(System.Action rpcCallback)
    {
        ArenaRpcHelper.GetArenaRankingInfo((result, e) => {
            // An arena ranking error still ends the step, so the chain continues after the error
            // popup and the rival ranking call is skipped.
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
                End();
            }
            else
            {
                if (rpcCallback != null)
                {
                    rpcCallback();
                }
            }
        });
    }

    void GetRivalRankingInfo() {
        ArenaRpcHelper.GetRivalRankingInfo((r, e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
                End();
                return;
            }
            //TAAPI 갱신후시점 기록
            if (Cache.ControlTower != null)
            {
                Cache.ControlTower.TimeStamp_Ranking = UnityEngine.Time.realtimeSinceStartup;
            }

            // With nothing cached yet, the earlier state counts as Start, so the very first fetch
            // never opens the start popup.
            RivalRankingState beforeMyState = RivalRankingState.Start;

            if (Cache.Me.CachedRivalRankingInfo != null)
            {
                //매칭정보가 이미 있는 상황이면 이전 상태를 불러옴.
                beforeMyState = Cache.Me.CachedRivalRankingInfo.State;
            }

            Cache.Me.CachedRivalRankingInfo = r.StateInfo;
            Cache.Me.CachedRivalRankings = r.RivalRankings;

            // BeforeRivalRank still holds the rank saved after the previous reply, because
            // updateRivalRankingUi overwrites it only afterward. For example, rank 12 last time
            // and 8 now leaves BeforeMyRank at 12.
            Cache.Me.CachedRivalRankingInfo.BeforeMyRank = Cache.Me.BeforeRivalRank;

            updateRivalRankingUi(beforeMyState, r);

            // When the start popup was opened, its close callback moves the state on.
            if (beforeMyState != RivalRankingState.End
                && beforeMyState != RivalRankingState.Start
                && r.StateInfo.State == RivalRankingState.Start)
            {
                return;
            }

            End();
        });
    }

    public void OnCloseRivalRankingStartPopup()
    {
        // If the RivalRanking tutorial check returns false, the whole popup chain ends and the
        // tutorial plays on the lobby form. Otherwise the step moves to Quest.
        if (!Singleton<TutorialManager>.Instance.CheckTutorial(TutorialCode.RivalRanking))
        {
            controller.End();
            LobbyMainForm lobbyForm = UIManager.BaseScene.currentForm as LobbyMainForm;
            if (lobbyForm != null)
                lobbyForm.PlayTutorialRivalRanking();
        }
        else
        {
            End();
        }
    }

    public override void End()
    {
        controller.ChangeState(LobbyPopupController.eLobbyPopup.Quest);
    }
}
