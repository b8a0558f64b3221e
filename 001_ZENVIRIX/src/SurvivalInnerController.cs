/*
 * Leaves an in-progress survival battle. Exit disconnects the game server, tears down battle
 * objects and all survival state, then dresses the player's character and vehicle again in the
 * costume from Cache before returning to the lobby. Start switches to the matching scene state.
 */
using System.Collections.Generic;


public class SurvivalInnerController : SurvivalBaseController
{
    public SurvivalInnerController() { }

    public override void Exit()
    {
        NetHwal2Util.TryDisconnectGameServer();
        BattleUtil.TryResetPlayerManager();
        BattleUtil.TryDestroyClientBattleController();

        SurvivalUtil.Set_MatchRequestedFlag(false);
        SurvivalUtil.LeaveSurvivalMatch();
        SurvivalUtil.Clear_Cache();
        UnitySingleton<SurvivalManager>.I.Clear_All();

        // The look is rebuilt from the cached selected costume and owned items, replacing the
        // survival look applied for the match.
        List<vt_PlayerItem> costumes = Cache.Me.ListPlayerItem;
        PlayerLook look = vt_PlayerCostume.GetPlayerLook(Cache.Me.SelectedPlayerCostume, costumes, Cache.Me.SelectedPlayer);
        NetLookInfo nlook = new NetLookInfo(Cache.Me.SelectedPlayer.BodyType, look);

        Singleton<ModelManager>.I.ChangeMyPartWithCostumeCompulsion(nlook);
        Singleton<ModelManager>.I.ChangeMyVechicleWithCostume(nlook);

        // Unparents both models so they no longer follow whatever they were attached to during the
        // battle.
        Singleton<ModelManager>.I.MyCharacter.SkeletalGameObject.transform.SetParent(null, false);
        Singleton<ModelManager>.I.MyVechicle.SkeletalGameObject.transform.SetParent(null, false);

        if(MainSceneManager.Instance != null)
        {
            MainSceneManager.Instance.StateControl.ChangeState(SceneStateId.Lobby);
        }
    }

    public override void Next()
    {
    }

    public override void Start()
    {
        MainSceneManager.Instance.StateControl.ChangeState(SceneStateId.SurvivalMatching);
    }
}
