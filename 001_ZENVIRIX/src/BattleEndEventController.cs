/*
 * Holds the result of the battle that just ended and sends the player to the next screen. Each
 * UpdateInfo overload stores one result kind in its own property. It also resets the pending
 * end-event queue to a single BattleResult entry, and leaves results of the other kinds as they
 * were. NextEventPlay then leaves the battle: it stops any running cut scene, detaches the
 * player's vehicle model, and picks a game state and destination from lastState, which callers set
 * beforehand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BattleEndEventController : Singleton<BattleEndEventController>
{
    /// <summary>
    /// This is where the player goes when the battle screen is left. NextEventPlay reads it, and
    /// None leads to no scene change at all.
    /// </summary>
    public enum LastState
    {
        None,
        Match,
        WorldMap,
        RePlay,
        NextStage,
        BossRaidList,
        FriendlyMatch,
    }

    public enum EndEvent
    {
        Gacha,
        LevelUp,
        LeageRankUp,
        SuccessiveWin,
        BattleResult,
    }

    /// <summary>
    /// Callers set this before NextEventPlay. Nothing in this class resets it, so it keeps its
    /// value from one battle to the next.
    /// </summary>
    public LastState lastState = LastState.None;

    /// <summary>
    /// Pending end-of-battle events. After any UpdateInfo call it holds exactly one BattleResult
    /// entry.
    /// </summary>
    private Queue<EndEvent> eventQueue = new Queue<EndEvent>();

    public PvPBattleResult pvpResult { get; private set; }
    public PvEBattleResult pveResult { get; private set; }
    public BattleArenaResult arenaResult { get; private set; }
    public BattleSurvivalResult survivalResult { get; private set; }
    public BattlePVESingleResult pveSingleResult { get; private set; }

    public void UpdateInfo(BattleArenaResult result, int prevLv, int prevExp)
    {
        arenaResult = result;
        // Clearing before enqueueing drops events left from an earlier battle, so a second call
        // does not queue BattleResult twice.
        eventQueue.Clear();
        eventQueue.Enqueue(BattleEndEventController.EndEvent.BattleResult);
    }

    public void UpdateInfo(BattleSurvivalResult result, int prevLv, int prevExp)
    {
        survivalResult = result;
        eventQueue.Clear();
        eventQueue.Enqueue(BattleEndEventController.EndEvent.BattleResult);
    }

    public void UpdateInfo(PvPBattleResult result, int prevLv, int prevExp)
    {
        pvpResult = result;
        eventQueue.Clear();
        eventQueue.Enqueue(BattleEndEventController.EndEvent.BattleResult);
    }

    public void UpdateInfo(PvEBattleResult result, int prevLv, int prevExp)
    {
        pveResult = result;
        eventQueue.Clear();
        eventQueue.Enqueue(BattleEndEventController.EndEvent.BattleResult);
    }

    public void UpdateInfo(BattlePVESingleResult result, int prevLv, int prevExp)
    {
        pveSingleResult = result;
        eventQueue.Clear();
        eventQueue.Enqueue(BattleEndEventController.EndEvent.BattleResult);
    }

    private void BattleStart(GameRoomConnectionInfo roomConnectInfo)
    {
        if (roomConnectInfo == null) return;

        Singleton<Rpc>.I.pvERoomNotiRpcProcessor.OnPvEMatchStartNoti -= BattleStart;
    }

    public void NextEventPlay()
    {
        // A running cut scene is stopped, and the manager's active entry is set to None, before
        // any navigation happens.
        if (UnitySingletonPersistent<CutSceneManager>.Instance.ActivatedCutScene != null)
        {
            UnitySingletonPersistent<CutSceneManager>.Instance.ActivatedCutScene.Stop();
            UnitySingletonPersistent<CutSceneManager>.Instance.ActiveCutScene(CutSceneManager.CutSceneName.None);
        }

        // Setting the parent to null moves the vehicle's skeletal object to the scene root, so it
        // no longer follows whatever battle object held it.
        Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.transform.parent = null;

        switch (lastState)
        {
            case LastState.Match:
                // Match returns to the mode the battle came from. Pvp and Survival scenes get
                // their own match states, and Survival goes to its matching screen instead of the
                // lobby. Any other scene is treated as a raid.
                if(UnitySingletonPersistent<GameManager>.Instance.GetCurrentScene() == SceneType.Pvp)
                {
                    UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.PVP_Match);
                    BattleSceneManager.Manager.GotoLobby();

                }
                else if(UnitySingletonPersistent<GameManager>.Instance.GetCurrentScene() == SceneType.Survival)
                {
                    UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Survival_Match);
                    BattleSceneManager.Manager.GotoSurvivalMatching();
                }
                else
                {
                    UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Raid_Match);
                    BattleSceneManager.Manager.GotoLobby();
                }
                break;

            case LastState.FriendlyMatch:
                UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Friendly_Match);
                BattleSceneManager.Manager.GotoLobby();
                break;

            case LastState.RePlay:
            case LastState.NextStage:
                // Both cases ask the lobby to open the world map directly. The WorldMap case below
                // sets the same flag to false, so a true from an earlier battle does not carry
                // over.
                Cache.Status.IsWorldMapDirectMove = true;
                BattleSceneManager.Manager.GotoLobby();
                break;

            case LastState.WorldMap:
                Cache.Status.IsWorldMapDirectMove = false;
                BattleSceneManager.Manager.GotoLobby();
                break;
            case LastState.BossRaidList:
                UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.WorldRaidList);
                BattleSceneManager.Manager.GotoLobby();
                break;
        }
    }
}
