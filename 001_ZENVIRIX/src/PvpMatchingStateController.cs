/*
 * PvP matching state. On entry it starts loading the battle bundle, marks a match request and
 * subscribes to three match notifications. A leave notification cancels the match and returns to
 * the anteroom. A complete notification shows the opponent and, after a one-second real-time wait,
 * builds the opponent's mirrored model. A start notification stores the room connection and goes
 * to CommonBattle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvpMatchingStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
    private ExceptionBarrier rpcBarrier;

    public PvpMatchingStateController(MonoBehaviour mono) : base(mono)
    {
        // The handler shows the common RPC error popup and then returns to PvpAnteroom.
        rpcBarrier = new ExceptionBarrier(delegate(Exception e)
        {
            RpcExceptionHandling.ShowCommonPopup(e, null);
            stateMachine.GotoState(SceneStateId.PvpAnteroom);
        });
    }

    /// <summary>
    /// Stops this state's coroutines and removes the three notification handlers added in OnEntry,
    /// so that they stop firing after the state ends.
    /// </summary>
    protected override void OnDirectExit()
    {
        mono.StopAllCoroutines();
        Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchStartNoti -= PvPMatchNotiRpcProcessor_OnPvPMatchStartNoti;
        Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchCompleteNoti -= PvPMatchNotiRpcProcessor_OnPvPMatchCompleteNoti;
        Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchLeaveNoti -= PvPMatchNotiRpcProcessor_OnPvPMatchLeaveNoti;
    }

    protected override IEnumerator OnEntry()
    {
        Barrier.Do(delegate
        {
            mono.StartCoroutine(ResourceLoader.AsyncLoadBattleBundle(mono, 0));

            // The enemy model is cleared, so that nothing from an earlier match is reused.
            MainStorage.EnemyVehicleModel = null;

            AnteroomAndMatchingLogic.SetMatchRequestedFlag(true);

            AnteroomAndMatchingLogic.ShowStartMatchingView();

            // Each += is paired with a -= in OnDirectExit; entering again without that exit would
            // register the handlers twice.
            Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchStartNoti += PvPMatchNotiRpcProcessor_OnPvPMatchStartNoti;
            Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchCompleteNoti += PvPMatchNotiRpcProcessor_OnPvPMatchCompleteNoti;
            Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchLeaveNoti += PvPMatchNotiRpcProcessor_OnPvPMatchLeaveNoti;
        });

        yield break;
    }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    private void PvPMatchNotiRpcProcessor_OnPvPMatchLeaveNoti(long accountId)
    {
        Barrier.Do(delegate
        {
            // matchCo runs on the GameManager, not on mono, so mono.StopAllCoroutines does not
            // stop it and it must be stopped explicitly.
            if (matchCo != null)
            {
                UnitySingletonPersistent<GameManager>.Instance.StopCoroutine(matchCo);
            }

            mono.StopAllCoroutines();
            AnteroomAndMatchingLogic.MatchCancel();
            ModelManagerUtil.FreeModel(accountId);
            stateMachine.GotoState(SceneStateId.PvpAnteroom);
        });
    }

    /// <summary>
    /// Holds the pending MatchDirectWait coroutine, which is started on the persistent GameManager.
    /// </summary>
    Coroutine matchCo;

    void PvPMatchNotiRpcProcessor_OnPvPMatchCompleteNoti(List<MatchUserInfo> matchUserInfoList, List<PvpCountryAffair> aflist)
    {
        Barrier.Do(delegate
        {
            // The opponent is the first entry whose AccountId differs from the player's own; no
            // such entry throws.
            MatchUserInfo matchUserInfo = matchUserInfoList.Find(item => item.player.AccountId != Cache.Me.Account.AccountId);
            if (matchUserInfo == null)
            {
                throw new BattleSceneStateControllerException("Invalid MatchUserInfo");
            }

            AnteroomAndMatchingLogic.ShowMatchedPaper(matchUserInfo);
            UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>().DisableCancelButton();

            // A repeated complete notification replaces the running wait rather than starting a
            // second one.
            if (matchCo != null)
            {
                UnitySingletonPersistent<GameManager>.Instance.StopCoroutine(matchCo);
            }

            matchCo = UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(MatchDirectWait(matchUserInfo, aflist));
        });
    }

    /// <summary>
    /// Waits one real-time second, unaffected by timeScale, then passes the opponent to the
    /// matching room form. If the form is not cached, it fetches and caches the active one, and
    /// gives up if there is none. Only after that does it store the opponent data and build the
    /// opponent's mirrored model.
    /// </summary>
    IEnumerator MatchDirectWait(MatchUserInfo matchUserInfo, List<PvpCountryAffair> aflist)
    {
        yield return new WaitForSecondsRealtime(1f);
        if (MainStorage.PVPMatchingRoomForm != null)
        {
            MainStorage.PVPMatchingRoomForm.FindEnemy(matchUserInfo,aflist);
        }
        else
        {
            MainStorage.PVPMatchingRoomForm = UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>();
            if (MainStorage.PVPMatchingRoomForm == null)
            {
                yield break;
            }
            MainStorage.PVPMatchingRoomForm.FindEnemy(matchUserInfo, aflist);
        }

        Cache.Room.HumanEnemyPlayerTable = matchUserInfo.player;
        Cache.Room.PvpEnemyArenaPoint = matchUserInfo.arenaPoint;
        // Adds the result of Range(0, 3) to RIDE_HUMAN_ANIM_01's integer value. For example, a
        // result of 2 picks the enum value two steps past RIDE_HUMAN_ANIM_01.
        Cache.Room.randAnimContType =
            (AnimationControllerType)(Zenrobex.FLRandom.Random.Range(0, 3) + (int)AnimationControllerType.RIDE_HUMAN_ANIM_01);

        VehicleModel enemyVehicleModel =
            ModelManagerUtil.CreateAndAddMatchedUserModel(matchUserInfo);
        AnteroomAndMatchingLogic.ShowMatchedView(matchUserInfo, enemyVehicleModel, Cache.Me.WeaponLookup.SubCategory);
        EnableSaddleAnimation(enemyVehicleModel.SkeletalGameObject, false); 
        // Mirrors MainStorage.EnemyVehicleModel and the enemy character model, which is not
        // necessarily the enemyVehicleModel local created just above.
        SetReverseTransform(MainStorage.EnemyVehicleModel, Singleton<ModelManager>.Instance.HumanEnemySkeletalModel);
    }

    void PvPMatchNotiRpcProcessor_OnPvPMatchStartNoti(GameRoomConnectionInfo connectionInfo)
    {
        Barrier.Do(delegate
        {
            NetHwal2Util.SetGameRoomConnectionInfo(connectionInfo);
            // The callback runs when the go-to-battle view finishes. It undoes the mirroring
            // before cleanup, so that the models keep their normal scale in battle.
            AnteroomAndMatchingLogic.ShowGotoBattleView(mono, delegate
            {
                ResetReverseTransform();
                AnteroomAndMatchingLogic.ShowCleanupMatchingView();
                stateMachine.GotoState(SceneStateId.CommonBattle);
            });
        });
    }

    public override void OnException(Exception e)
    {
        Debug.LogException(e);
        stateMachine.GotoState(SceneStateId.GotoLobby);
    }

    /// <summary>
    /// Saved scales and model references let ResetReverseTransform restore exactly what
    /// SetReverseTransform flipped.
    /// </summary>
    private Vector3 originalVehicleScale;
    private Vector3 originalCharacterScale;
    private VehicleModel reversedVehicleModel;
    private SkeletalModel reversedCharacterModel;

    /// <summary>
    /// Negates the local X scale of both models to mirror them horizontally, and keeps the
    /// originals. For example, (1, 1, 1) becomes (-1, 1, 1).
    /// </summary>
    private void SetReverseTransform(VehicleModel vehicleModel, SkeletalModel characterModel)
    {
        originalVehicleScale = vehicleModel.SkeletalGameObject.transform.localScale;
        vehicleModel.SkeletalGameObject.transform.localScale = new Vector3(-originalVehicleScale.x, originalVehicleScale.y, originalVehicleScale.z);
        reversedVehicleModel = vehicleModel;

        originalCharacterScale = characterModel.SkeletalGameObject.transform.localScale;
        characterModel.SkeletalGameObject.transform.localScale = new Vector3(-originalCharacterScale.x, originalCharacterScale.y, originalCharacterScale.z);
        reversedCharacterModel = characterModel;
    }

    /// <summary>
    /// Restores each saved scale only while its model and game object still exist, so models
    /// destroyed in the meantime are skipped.
    /// </summary>
    private void ResetReverseTransform()
    {
        if( reversedVehicleModel != null && reversedVehicleModel.SkeletalGameObject != null )
            reversedVehicleModel.SkeletalGameObject.transform.localScale = new Vector3(originalVehicleScale.x, originalVehicleScale.y, originalVehicleScale.z);

        if( reversedCharacterModel != null && reversedCharacterModel.SkeletalGameObject != null )
            reversedCharacterModel.SkeletalGameObject.transform.localScale = new Vector3(originalCharacterScale.x, originalCharacterScale.y, originalCharacterScale.z);
    }

    /// <summary>
    /// Sets Enable on the PlayerSaddle component that the given object must carry.
    /// </summary>
    public void EnableSaddleAnimation(GameObject model, bool enable)
    {
        model.GetComponent<PlayerSaddle>().Enable = enable;
    }
}
