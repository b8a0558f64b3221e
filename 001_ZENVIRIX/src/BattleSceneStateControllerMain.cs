/*
 * Registers and runs the battle scene's state machine. The constructor adds one of three state
 * groups (tutorial, survival inner battle or common PvP/single battle), then adds the
 * lobby-return, reconnect and exit states that every mode shares. Start repeats the same checks to
 * choose the first state. Callbacks from the battle and reconnect states are passed on to callers
 * through the two events. The public methods switch the machine to transition states or drive the
 * client battle controller through BattleUtil.
 */
using System;
using UnityEngine;

public class BattleSceneStateControllerMain : AbstractStateController
{
	public event Action OnEndBattleLoading;

	public event Action OnReconnectAction;

	// Samples the battle's clocks each battle frame; BattleSecure reports them once the battle has ended.
	public void UpdateSpeedChecker()
	{
		Singleton<BattleSecure>.Instance.UpdateTimer();
		Singleton<BattleSecure>.Instance.UpdateTick();
	}
	
	public BattleSceneStateControllerMain(MonoBehaviour mono)
	{
		// The tutorial check comes first, so it wins over a survival inner battle, and Start must
		// test the same flags in the same order.
		if (Singleton<BattleTutorial>.Instance.TutorialStart)
		{
			stateMachine.AddState(SceneStateId.Tutorial, new TutorialState(mono));
		}
		else if (SurvivalUtil.bInnerBattle)
		{
			stateMachine.AddState(SceneStateId.SurvivalSceneLoading, new SurvivalSceneLoadingStateController(mono));
			stateMachine.AddState(SceneStateId.SurvivalBattle, new SurvivalBattleStateController(mono, delegate
			{
				// The lambda reads the event when the state calls it, not when the state is built,
				// so handlers added after construction are still reached.
				OnEndBattleLoading();
			}));
		}
		else
		{
			stateMachine.AddState(SceneStateId.CommonSceneLoading, new CommonSceneLoadingStateController(mono));
			stateMachine.AddState(SceneStateId.PvpAnteroom, new PvpAnteroomStateController(mono));
			stateMachine.AddState(SceneStateId.PvpMatching, new PvpMatchingStateController(mono));
			stateMachine.AddState(SceneStateId.CommonBattle, new CommonBattleStateController(mono, delegate
			{
				OnEndBattleLoading();
			}));
			stateMachine.AddState(SceneStateId.SingleBattle, new SingleBattleStateController(mono, delegate
			{
				OnEndBattleLoading();
			}));
		}
		// These states are added in every branch, so the Goto methods below work whatever mode the
		// scene was built in.
		stateMachine.AddState(SceneStateId.GotoLobby, new GotoLobbyStateController(mono));
		stateMachine.AddState(SceneStateId.GotoPvpReady, new GotoPvpReadyStateController(mono));
		stateMachine.AddState(SceneStateId.GotoRaidReady, new GotoRaidReadyStateController(mono));
		stateMachine.AddState(SceneStateId.GotoPveReady, new GotoPveReadyStateController(mono));
		stateMachine.AddState(SceneStateId.GotoSurvivalReady, new GotoSurvivalReadyStateController(mono));
		stateMachine.AddState(SceneStateId.GotoSurvivalLobby, new GotoSurvivalLobbyStateController(mono));
		stateMachine.AddState(SceneStateId.Reconnect, new ReconnectState(mono, delegate
		{
			OnReconnectAction();
		}));
		stateMachine.AddState(SceneStateId.RestoreLobby, new RestoreLobbyState(mono));
		stateMachine.AddState(SceneStateId.ExitPureState, new ExitState(mono));
	}

	public override void Start()
	{
		// If these checks differ from the constructor's, the machine could start in a state it
		// never added.
		if (Singleton<BattleTutorial>.Instance.TutorialStart)
		{
			stateMachine.Start(SceneStateId.Tutorial);
		}
		else if (SurvivalUtil.bInnerBattle)
		{
			stateMachine.Start(SceneStateId.SurvivalSceneLoading);
		}
		else
		{
			stateMachine.Start(SceneStateId.CommonSceneLoading);
		}
	}

	public void GotoPvpReady()
	{
		stateMachine.GotoState(SceneStateId.GotoPvpReady);
	}

	public void GotoPveReady()
	{
		stateMachine.GotoState(SceneStateId.GotoPveReady);
	}

	public void GotoRaidReady()
	{
		stateMachine.GotoState(SceneStateId.GotoRaidReady);
	}

	public void GotoSurvivalReady()
	{
		stateMachine.GotoState(SceneStateId.GotoSurvivalReady);
	}

	public void GotoLobby(bool tutorial = false)
	{
		stateMachine.GotoState(SceneStateId.GotoLobby);
	}

	public void GotoSurvivalToLobby()
	{
		stateMachine.GotoState(SceneStateId.GotoSurvivalLobby);
	}

	public override void ExitStateFunc()
	{
		// Takes the numeric form of the FSM call; the value is passed through unchanged.
		stateMachine.DiretctFSM(21);
	}

	public void Destroy()
	{
		BattleUtil.TryDestroyClientBattleController();
	}

	public void Rematch()
	{
		// A new client battle controller and offline proxy are set up before entering the
		// anteroom, and PvpAnteroom exists only when the scene was built in the common branch.
		BattleUtil.CreateClientBattleController();
		OfflineProxyUtil.InitBattleOfflineProxy();
		stateMachine.GotoState(SceneStateId.PvpAnteroom);
	}

	public void EndBattle()
	{
		// The battle controller is ended first, and only then are players called back about the
		// battle's end.
		BattleUtil.EndClientBattleController();
		BattleUtil.CallbackPlayerOnBattleEnd();
	}
}
