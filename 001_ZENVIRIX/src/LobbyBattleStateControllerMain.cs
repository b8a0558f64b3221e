/*
 * Registers and runs the lobby's state machine. Every state is added unconditionally, and the
 * machine always starts in Lobby. Matching, replay, battle-loading and reconnect states report
 * back through the four events, which hold the handlers that callers subscribe.
 */
using System;
using UnityEngine;

public class LobbyBattleStateControllerMain : AbstractStateController
{
	public event Action OnSurvivalMatchingComplete;

	public event Action OnMatchingComplete;

	public event Action OnEndBattleLoading;

	public event Action OnReconnectAction;

	public LobbyBattleStateControllerMain(MonoBehaviour mono)
	{
		stateMachine.AddState(SceneStateId.Lobby, new LobbyState(mono));
		stateMachine.AddState(SceneStateId.PvpMatching, new PVPMatchingState(mono, delegate
		{
			OnMatchingComplete();
		}));
		stateMachine.AddState(SceneStateId.SurvivalMatching, new SurvivalMatchingState(mono, delegate
		{
			OnSurvivalMatchingComplete();
		}));
		// Replay readiness raises the same OnMatchingComplete as a live PvP match, so handlers
		// cannot tell the two apart from the event alone.
		stateMachine.AddState(SceneStateId.PvpReplay, new PVPReplayReadyState(mono, delegate
		{
			OnMatchingComplete();
		}));
		stateMachine.AddState(SceneStateId.WorldStage, new WorldStageState(mono));
		stateMachine.AddState(SceneStateId.RaidMatch, new RaidMatchingState(mono));
		stateMachine.AddState(SceneStateId.CommonBattle, new BattleState(mono, delegate
		{
			OnEndBattleLoading();
		}));
		stateMachine.AddState(SceneStateId.Reconnect, new ReconnectState(mono, delegate
		{
			OnReconnectAction();
		}));
		stateMachine.AddState(SceneStateId.RestoreLobby, new RestoreLobbyState(mono));
		stateMachine.AddState(SceneStateId.ExitPureState, new ExitState(mono));
	}

	public override void Start()
	{
		stateMachine.Start(SceneStateId.Lobby);
	}

	public override void ExitStateFunc()
	{
		stateMachine.DiretctFSM(21);
	}

	public void Rematch()
	{
		// Only the client battle controller is recreated here before returning to PvpMatching.
		BattleUtil.CreateClientBattleController();
		stateMachine.GotoState(SceneStateId.PvpMatching);
	}

	public void EndBattle()
	{
		// The battle controller is ended before players are called back.
		BattleUtil.EndClientBattleController();
		BattleUtil.CallbackPlayerOnBattleEnd();
	}
}
