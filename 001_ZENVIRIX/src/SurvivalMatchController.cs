/*
 * Runs the survival matching phase on top of SurvivalManager. Start subscribes to the survival
 * match notifications and sends a match request unless one is already pending. The handlers then
 * add or remove matched users, run the two countdowns and store the game room connection once the
 * match completes. Exit asks the server to cancel and unsubscribes only if the cancel is not
 * refused, while Next just unsubscribes so the following phase can take over.
 */
using UnityEngine;
using System;

using ActionItemHelp;

public class SurvivalMatchController : SurvivalBaseController
{
    public SurvivalMatchController() { }

    public override void Start()
    {
        OnEntry();
    }

    public override void Exit()
    {
        OnExit();
    }

    public override void Next()
    {
        set_RpcEvent(false);
    }

    /// <summary>
    /// Adds or removes the same six handlers; these are multicast events, so subscribing twice
    /// without removing in between would run each handler twice.
    /// </summary>
    private void set_RpcEvent(bool a_set)
    {
        if (a_set == true)
        {
            Rpc.I.survivalNotiRpcProcessor.OnSurviveMatchComplete += SurvivalMatchNotiRpcProcessor_OnSurvivalMatchCompleteNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchJoin += SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchJoinNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchOut += SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchOutNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchExpired += SurvivalMatchNotiRpcProcessor_SurviveUserMatchExpiredNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchCountDownFirst += SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchCountDownFirstNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchCountDownSecond += SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchCountDownSecondNoti;
        }
        else
        {
            Rpc.I.survivalNotiRpcProcessor.OnSurviveMatchComplete -= SurvivalMatchNotiRpcProcessor_OnSurvivalMatchCompleteNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchJoin -= SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchJoinNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchOut -= SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchOutNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchExpired -= SurvivalMatchNotiRpcProcessor_SurviveUserMatchExpiredNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchCountDownFirst -= SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchCountDownFirstNoti;
            Rpc.I.survivalNotiRpcProcessor.OnSurviveUserMatchCountDownSecond -= SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchCountDownSecondNoti;
        }
    }

    private void OnEntry()
    {
        // Handlers are attached before the request is sent, so notifications that arrive while it
        // is pending are handled. If a request is already pending, only this step runs.
        set_RpcEvent(true);

        if (SurvivalUtil.IsMatchingAlreadyRequested() == false)
        {
            Singleton<UIManager>.I.ShowLoadingView();

            // The flag is set before sending so a second entry does not request again. On failure
            // it is cleared, the handlers are detached and the survival scene is left. On success
            // the loading view stays until the match-complete notification hides it.
            SurvivalUtil.Set_MatchRequestedFlag(true);

            SurvivalLobbyRpcHelper.MatchRequest(ActionItemHelper.GetUseItemList(), (e) =>
            {
                if (e != null)
                {
                    set_RpcEvent(false);
                    Singleton<UIManager>.I.HideLoadingView();
                    SurvivalUtil.Set_MatchRequestedFlag(false);
                    UnitySingleton<SurvivalManager>.I.LeaveSurvival();
                }
            });
        }
    }

    private void OnExit()
    {
        // Handlers are detached only in the cancel callback, which is skipped when the server says
        // matching has already started, so they stay attached in that case.
        UnitySingleton<SurvivalManager>.I.LeaveSurvivalRequest(() => 
        {
            set_RpcEvent(false);
        });
    }

    void SurvivalMatchNotiRpcProcessor_OnSurvivalMatchCompleteNoti(System.Collections.Generic.List<vt_Profile> matchUsers, SurviveRoomConnectionInfo cInfo)
    {
        Singleton<UIManager>.I.HideLoadingView();

        // Matched users arrive as one batch, so the member list refreshes once.
        SurvivalUtil.IntoSurvivalMatch();
        SurvivalUtil.Set_MatchRequestedFlag(false);

        //set data
        UnitySingleton<SurvivalManager>.I.AddRangeMatchUser(matchUsers);
        Cache.Status.CurrentBattleMode = BattleMode.Survival;
        Cache.Status.modeId = 0;

        // Keeps the room connection info for the game server connection that follows.
        NetHwal2Util.SetGameRoomConnectionInfo(cInfo);
    }

    void SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchJoinNoti(vt_Profile matchUser)
    {
        UnitySingleton<SurvivalManager>.I.AddMatchUser(matchUser);
    }

    void SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchOutNoti(long playerId)
    {
        UnitySingleton<SurvivalManager>.I.RemoveMatchUser(playerId);
    }

    void SurvivalMatchNotiRpcProcessor_SurviveUserMatchExpiredNoti()
    {
        UnitySingleton<SurvivalManager>.I.Show_CommonPopup(LocalSwitch.GetLocalUIString(1837));

        // On expiry the countdown is stopped, the handlers are detached and the request flag is
        // cleared before the survival scene is left.
        UnitySingleton<SurvivalManager>.I.StopCountDown();
        set_RpcEvent(false);
        SurvivalUtil.Set_MatchRequestedFlag(false);
        UnitySingleton<SurvivalManager>.I.LeaveSurvival();
    }

    void SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchCountDownFirstNoti(DateTime startTime)
    {
        SurvivalUtil.IntoSurvivalBatttleCountDown();
        // This countdown runs up to startTime and stops at the last-seconds threshold; the second
        // notification then starts the final seconds.
        UnitySingleton<SurvivalManager>.I.StartAllCountDown(startTime);
    }

    void SurvivalMatchNotiRpcProcessor_OnSurviveUserMatchCountDownSecondNoti()
    {
        SurvivalUtil.IntoSurvivalBatttleGame();
        UnitySingleton<SurvivalManager>.I.Show_CombackSurvivalForm();
        // The final countdown ends by switching to the inner survival scene.
        UnitySingleton<SurvivalManager>.I.StartFiveCountDown();
    }
}
