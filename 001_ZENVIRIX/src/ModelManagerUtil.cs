/*
 * Helpers over the ModelManager singleton for the player's own models, for matched or summoned
 * opponents, and for animation sets. The scene animation switch walks every known human model and
 * vehicle model, the local character and the objects in a named spawn pool, using battle
 * controllers only for the BATTLE state and lobby controllers for any other state. Model creation
 * pairs a human model with a vehicle model, stamps player and account ids on the human, and
 * initialises the vehicle transform. Matched users are also added to the human model list, while
 * summoned enemies are set straight to battle animation.
 */
using PathologicalGames;
using System;
using UnityEngine;


public static class ModelManagerUtil
{
    #region MY_MODEL
    /// <summary>
    /// Shows or hides the vehicle and the character together; the character call passes an empty
    /// string as its second argument.
    /// </summary>
    public static void MyModelSetActive(bool show)
    {
        Singleton<ModelManager>.Instance.MyVechicle.SetModelActive(show);
        Singleton<ModelManager>.Instance.MyCharacter.SetModelActive(show, string.Empty);
    }

    public static void EnableBottomLayer(bool a_bEnable)
    {
        // Forwards the flag to the PlayerAnimationBattle component on the local character, which
        // must be present.
        Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.GetComponent<PlayerAnimationBattle>().EnableBottom(a_bEnable);
    }

    #endregion

    #region FREE

    /// <summary>
    /// The vehicle is read from the human model before either is freed; the human is then freed
    /// first and the vehicle second.
    /// </summary>
    public static void FreeModel(long accountId)
    {
        var humanModel = Singleton<ModelManager>.Instance.GetHumanModelWithAccount(accountId);
        var vehicleModel = humanModel.vehicleModel;
        Singleton<ModelManager>.Instance.FreeModel(humanModel);
        Singleton<ModelManager>.Instance.FreeModel(vehicleModel);
    }

    #endregion

    #region SCENE/LOBBY_SCENE, USER_ANIMATION
    /// <summary>
    /// The object is made active for the switch and its earlier active state restored afterwards,
    /// so visibility is unchanged; objects without an AnimSwitch are left as they are.
    /// </summary>
    public static void ChangeAnim(GameObject skeletalObject, GameStateManager.GameState state)
    {
        bool isActive = skeletalObject.activeSelf;
        skeletalObject.SetActive(true);

        AnimSwitch animSwitch = skeletalObject.GetComponent<AnimSwitch>();
        if (animSwitch != null)
        {
            SetSceneAnimation(state, ref animSwitch);
        }

        skeletalObject.SetActive(isActive);
    }

    public static void ChangeModelAnimationData(GameStateManager.GameState state)
    {
        try
        {
            // Each source is checked for a null model and a null skeletal object before switching.
            for (int i = 0; i < Singleton<ModelManager>.I.GetHumanModelListCount(); i++)
            {
                SkeletalModel tempHumanModel = Singleton<ModelManager>.I.GetHumanModelElementInList(i);
                if (tempHumanModel != null && tempHumanModel.SkeletalGameObject != null)
                {
                    ChangeAnim(tempHumanModel.SkeletalGameObject, state);
                }
            }

            foreach (VehicleModel tempVehicleModel in Singleton<ModelManager>.I.ListVehicleModel)
            {
                if (tempVehicleModel != null && tempVehicleModel.SkeletalGameObject != null)
                {
                    ChangeAnim(tempVehicleModel.SkeletalGameObject, state);
                }
            }

            if (Singleton<ModelManager>.I.MyCharacter != null && Singleton<ModelManager>.I.MyCharacter.SkeletalGameObject != null)
            {
                ChangeAnim(Singleton<ModelManager>.I.MyCharacter.SkeletalGameObject, state);
            }

            // Every transform enumerated from the named pool is switched as well; a missing pool
            // is skipped.
            SpawnPool pool = UnitySingletonPersistent<Pools>.I.GetPool("character.assetbundle");

            if (pool != null)
            {
                foreach (Transform costume in pool)
                {
                    if (costume != null)
                    {
                        ChangeAnim(costume.gameObject, state);
                    }
                }
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// Only BATTLE selects the battle controller; any other state, such as JOIN_COMPLETED, selects
    /// the lobby controller.
    /// </summary>
    public static void SetSceneAnimation(GameStateManager.GameState state, ref AnimSwitch animSwitch)
    {
        if (state == GameStateManager.GameState.BATTLE)
        {
            animSwitch.ChanageBaseAnimData(AnimationControllerType.BATTLE);
        }
        else
        {
            animSwitch.ChanageBaseAnimData(AnimationControllerType.LOBBY);
        }
    }
    #endregion

    #region CREATE/ADD_MATCHED_USER
    public static VehicleModel CreateAndAddMatchedUserModel(MatchUserInfo matchUserInfo)
    {
        return CreateAndAddMatchedUserModel(matchUserInfo.costume, matchUserInfo.player, matchUserInfo.playerLook, matchUserInfo.player.AccountId, matchUserInfo.player.PlayerId);
    }

    public static VehicleModel CreateAndAddMatchedUserModel(SurvivalUserData matchUserInfo)
    {
        // Survival data carries a different costume type, converted with ToVtPlayerCostume before
        // the shared overload runs.
        return CreateAndAddMatchedUserModel(matchUserInfo.costume.ToVtPlayerCostume(), matchUserInfo.player, matchUserInfo.playerLook, matchUserInfo.player.AccountId, matchUserInfo.player.PlayerId);
    }

    public static VehicleModel CreateAndAddMatchedUserModel(vt_PlayerCostume costume, vt_Player player, PlayerLook playerLook, long a_accountid, long a_playerid)
    {
        // The human model list is cleared before the new model is added, so models of earlier
        // matched users are no longer in it.
        Singleton<ModelManager>.Instance.ClearListHumanModel();

        SkeletalModel humanModel = Singleton<ModelManager>.Instance.CreateHumanModel(costume, player, playerLook);
        VehicleModel vehicleModel = Singleton<ModelManager>.Instance.CreateVechicleModel(humanModel, playerLook.VehicleLook);

        humanModel.playeridx = a_playerid;
        humanModel.accountId = a_accountid;

        // Both objects are activated before the human is added to the list and the vehicle
        // transform initialised.
        humanModel.SkeletalGameObject.SetActive(true);
        vehicleModel.SkeletalGameObject.SetActive(true);
        Singleton<ModelManager>.Instance.AddHumanModel(humanModel);
        SkeletalModel.InitializeTransform(vehicleModel.SkeletalGameObject.transform);

        //Offline
        if (!UnitySingletonPersistent<OfflineProxyConfig>.I.Enable)
        {
            // Shadow types follow ShadowManager only when the offline proxy is disabled.
            humanModel.shadowCtrler.SetShadowType(Singleton<ShadowManager>.I.shadowType);
            vehicleModel.shadowCtrler.SetShadowType(Singleton<ShadowManager>.I.shadowType);
        }

        return vehicleModel;
    }
    #endregion

    /// <summary>
    /// Builds an opponent pair from network look data without adding it to the human model list;
    /// the human is linked to the vehicle, kept from facing the camera, and given battle animation.
    /// </summary>
    public static void CreateSummonHumanEnemyModel(long acctIdx, long playerId, NetLookInfo costumeInfo, out SkeletalModel humanModel, out VehicleModel vehicleModel)
    {
        humanModel = Singleton<ModelManager>.Instance.CreateHumanModel(costumeInfo);
        vehicleModel = Singleton<ModelManager>.Instance.CreateVechicleModel(humanModel, costumeInfo.vehicle);

        humanModel.playeridx = playerId;
        humanModel.accountId = acctIdx;
        humanModel.IsFacingCameraEnable = false;
        humanModel.SetBattleAnimation();
        vehicleModel.Link(humanModel);


        SkeletalModel.InitializeTransform(vehicleModel.SkeletalGameObject.transform);

        AnimSwitch animSwitch = humanModel.SkeletalGameObject.GetComponent<AnimSwitch>();
        if (animSwitch != null)
        {
            animSwitch.ChanageBaseAnimData(AnimationControllerType.BATTLE);
        }

        // The same AnimSwitch variable is reused for the vehicle, and either object may lack the
        // component.
        animSwitch = vehicleModel.SkeletalGameObject.GetComponent<AnimSwitch>();
        if (animSwitch != null)
        {
            animSwitch.ChanageBaseAnimData(AnimationControllerType.BATTLE);
        }

        // Idle is played first with 0 as the second argument, then the vehicle switches to Run and
        // the human to Aim with 0.1.
        vehicleModel.PlayAnimation("Idle", 0.0f);
        humanModel.PlayAnimation("Idle", 0.0f);
        vehicleModel.PlayAnimation("Run", 0.1f);
        humanModel.PlayAnimation("Aim", 0.1f);
    }
    #region RESET
    /// <summary>
    /// Returns early when the local character or its object is missing. Otherwise it detaches the
    /// character and, if present, the vehicle from their parents with worldPositionStays false,
    /// keeping local values, and sets the face to the Lobby animation.
    /// </summary>
    public static void ResetMyModels()
    {
        SkeletalModel humanModel = Singleton<ModelManager>.Instance.MyCharacter;
        VehicleModel vehicleModel = Singleton<ModelManager>.Instance.MyVechicle;

        if (humanModel == null || humanModel.SkeletalGameObject == null)
        {
            return;
        }

        humanModel.SkeletalGameObject.transform.SetParent(null, false);
        if (vehicleModel != null && vehicleModel.SkeletalGameObject != null)
        {
            vehicleModel.SkeletalGameObject.transform.SetParent(null, false);
        }

        PlayerAnimationFacial facial = humanModel.SkeletalGameObject.GetComponent<PlayerAnimationFacial>();
        if (facial != null)
        {
            facial.PlayAnimationByName("Lobby");
        }
    }
    #endregion
}
