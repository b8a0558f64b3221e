/*
 * Runs a summoned clone of a human enemy. The constructor sets up the character, caches, arrow
 * installer and battlefield entry, then hides the clone. OnSummonStart shows it, copies model
 * parts and the PvP weak point from the summoner, and adds a layer to both aim raycasters' masks.
 * OnSummonEnd reverses the visibility and mask changes. Arrows are reloaded on cast and when the
 * shoot animation ends, while synced hits hide the renderers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;

[Serializable]
public class TheSummonHumanEnemy : TheSummon {
    /// <summary>
    /// The "Dummy_Bow" child, used as the launch transform in OnFire.
    /// </summary>
    Transform bowTranform;
    TheCharacter Character;
    TransformCache spineTr;
    TransformCache weaponTr ;
    TransformCache vehicleHeadTr ;
    ArrowInstaller arrowInstaller;
    /// <summary>
    /// Captured once in the constructor; SetRendererEnable toggles exactly this set.
    /// </summary>
    Renderer[] renderers;
    Renderer faceRenderer;

    bool bSummonStart;
    /// <summary>
    /// When true, the face renderer is forced off each time renderers are enabled.
    /// </summary>
    bool bUseFullFaceHelmet;
    AnimationWeaponType weaponType;
    /// <summary>
    /// Creature and Transform are assigned before the caches and child lookups that read them, and
    /// the clone is left hidden at the end until OnSummonStart.
    /// </summary>
    public TheSummonHumanEnemy(TheCharacter character, c_BattlePlayer battlePlayer): base(battlePlayer){
        Creature = character;
        Character = character;
        Character.EnableRunEffect(true);
        Transform = character.transform;
        spineTr = new HumanSpineTransformCache(Transform);
        weaponTr = new WeaponTransformCache(Transform);
        vehicleHeadTr = new VehicleHeadTransformCache(Transform);
        
        Type = PlayerType.PLAYER;
        bowTranform = CommonUtility.FindChildObjectByName(Transform, "Dummy_Bow");
        // Reloads arrows when the Shoot state ends, through SHOOT_OnEndAnimation.
        Character.SetStateEndCallback( AnimationConstants.stringHash_Shoot,SHOOT_OnEndAnimation);
    
        weaponType = battlePlayer.Weapon.weaponCategory.ToAnimationWeaponType();
        
        // Body type comes from the room's HumanEnemyPlayerTable, not from battlePlayer.
        arrowInstaller =ArrowUtil.InitNonHudArrowInstaller(PLAYERID,Character,Cache.Room.HumanEnemyPlayerTable.BodyType,battlePlayer.Weapon.weaponCategory);
    
        bool isMyPlayer = false;
        UnitySingleton<BattleField>.Instance.AddPlayer(Transform, isMyPlayer, battlePlayer);
        GameObjectAllocator.InitializeTransform( Transform );
        Creature.UseRandomIdlePlay();
        Transform.ChangeLayersRecursively(Layers.SummonClone);


        // A missing view point shows a popup and logs an error, but setup continues.
        if (null== Creature.ViewPointTransform)
        {
            Singleton<UIManager>.I.ShowLabelOnlyPopup("Error","No ViewPointTransform",E_BUTTONSTYLE.BUTTON_SYSTEM,E_LABELSTYLE.LABEL_ONLY,null,null);
            BattleLog.LogError("No ViewPointTransform" );
        }
        Creature.EnableTargetSpineAngle( true );
        Creature.EnableBottomLayer( true );
        Creature.TriggerBattleIdle(  );

        renderers =Creature.GetComponentsInChildren<Renderer>();
        // Hidden two ways: renderers off, and the model moved 100 units below its parent.
        SetRendererEnable(false);
        ShowCreatureGameObject(false);

        bUseFullFaceHelmet = Creature.MySkeletalModel.Hair.PartsDataType==CharacterPartsType.FULLFACE_HELMET;
        faceRenderer = Creature.MySkeletalModel.Face.AttachedRenderer;
    }

    public override void OnSummonStart()
    {
        SetRendererEnable(true);
        // Post-increment gives this effect the current id and advances the counter for the next
        // one.
        UnitySingleton<EffectPlayer>.Instance.StartEffect("FX_divide", Creature.transform, string.Empty, Vector3.zero, SummonUniqueEffectId++);
        UpdateModelParts();
        UpdatePvpWeakPoint();
        // Widens both aim masks to layers 19 and 25, which Aim then reports as clone hits.
        AimUtil.AddEnemyLayerMaskBySummonClone();

        // FirstOrDefault gives null on no match, and the next statement dereferences it, so the
        // room must hold an entry for this player.
        c_BattlePlayer battlePlayer = Cache.Room.BattlePlayerList.FirstOrDefault( (x)=>x.playerId==PLAYERID);
        // visible weapon
        Character.SetVisibleBow(battlePlayer.Weapon.weaponCategory.ToAnimationWeaponType(), false, Character.MySkeletalModel.Bow,Character.MySkeletalModel.CrossbowL,Character.MySkeletalModel.CrossbowR);
        // Shown only after parts, weak point and weapon visibility are in place.
        ShowCreatureGameObject(true);
    }

    public override void OnSummonEnd()
    {
        // Mirrors OnSummonStart: effect, weak point cleared, renderers off, masks reset, model
        // moved away.
        UnitySingleton<EffectPlayer>.Instance.StartEffect("FX_divide", Creature.transform, string.Empty, Vector3.zero, SummonUniqueEffectId++);
        Character.ClearPvpWeakPoint();
        SetRendererEnable(false);
        AimUtil.ResetEnemyLayerMask();
        ShowCreatureGameObject(false);
        
    }

    public override void SetSummoner(TheBasePlayer summoner)
    {
        base.SetSummoner(summoner);
    }

    /// <summary>
    /// Hides by moving the model 100 units down in local space rather than deactivating it; showing
    /// returns it to the local origin.
    /// </summary>
    void ShowCreatureGameObject(bool show)
    {
        if (show)
        {
            Creature.transform.localPosition = new Vector3(0,0,0);
        }
        else
        {
            Creature.transform.localPosition = new Vector3(0,-100,0);
        }
    }
    /// <summary>
    /// All renderers are set first, and the face is then switched off again for a full-face helmet.
    /// </summary>
    void SetRendererEnable(bool enable)
    {
        foreach (var r in renderers)
        {r.enabled = enable;}

        if (enable && bUseFullFaceHelmet)
        {//Helmet일때, 확인해서 얼굴만 숨김.
            faceRenderer.enabled = false;
        }
    }
 
    public override void Update()
    {
        base.Update();
    }

    // Buff,Debuff:Add,Remove
    public override void OnHitBuff(long sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo,
        List<SkillFunction> listSkillFunc)
    {
        // Spur-item buffs show or hide the rider's spur effect, keyed by skillInstanceId plus
        // 99999, only on Start and End. All other buffs show the clone buff effect at the spine,
        // keyed by skillInstanceId plus 1000.
        bool b = listSkillFunc.Contains( SkillFunction.SpurItemEffect );
        if (b)
        {
            if (firedBuff.status == SkillStatus.Start)
            {EffectUtil.ShowSpurEffect( true, Character.GetRiderInstance( ), firedBuff.skillInstanceId + 99999L); }

            if (firedBuff.status == SkillStatus.End)
            {EffectUtil.ShowSpurEffect( false, Character.GetRiderInstance( ), firedBuff.skillInstanceId + 99999L); }
        }
        else
        {EffectUtil.ShowCloneBuffEffect(firedBuff, spineTr.CachedTransform, WorkaroundUtil.GetEffectPostfix(
            Type), firedBuff.skillInstanceId + 1000L); }

        // Buff 30005 in the Doing state plays the body hit animation and sound and shakes the
        // camera.
        if (firedBuff.status == SkillStatus.Doing && firedBuff.buffId == 30005)
        {
            Character.TriggerHit( HitPoint.Body );
            Character.TriggerHitStateSound( HitPoint.Body, true );
            UnitySingleton<CameraEffect>.Instance.StartShakeEx( ShakeStyle.Attack, 0,0,0f);
        }

       // When buff 30005 ends or is removed, skill slots and the arrow loader are released and the
       // source player's state is reverted.
       if(firedBuff.status == SkillStatus.End || firedBuff.status == SkillStatus.Remove)
       {
           if (firedBuff.buffId == 30005)
           {
               Singleton<BattleUIManager>.I.LockSkillSlot = false;
               Singleton<BattleUIManager>.I.HoldingArrowLoader = false;

               Singleton<PlayerManager>.I.GetPlayerSurely(sourceId).RevertState();
           }
       }
    }

    public override void OnBattleEntry()
    {
        // Uses the weapon type worked out once in the constructor.
        Character.SetWeaponType(weaponType );
    }

    public override void OnSpecialOption(int targetHelath, int healthDamage, int targetShield, int shieldDamage,bool shieldBreak)
    {
    }

    public override void SpecialOptionEffect(string effectName, int specialOptionID, long playerID, long skillInstanceID)
    {
        Singleton<SpOptEffectUtility>.I.PlayEffect(effectName,specialOptionID,playerID,Transform ,spineTr.CachedTransform,skillInstanceID);
    }
    public override void OnBattleStart(  )
    {
    }

    public override void OnBattleEnd()
    {
        // Hides renderers only; the model keeps its position.
        SetRendererEnable(false);
    }

    void SHOOT_OnEndAnimation()
    {
        // After each shot, the slot-0 arrows are loaded again.
        var assetName =
            ProjectileUtil.GetArrowAssetNameFromSlotId(
                BattlePlayer.Weapon.weaponCategory, PLAYERID, 0);
        arrowInstaller.InstallSkillArrows(assetName);
    }

    public override void OnCast(long sourceId,List<long> listTargetId, int skillId, float castingTime,
        string AnimGroupName, Action onTimeOut)
    {
        // The skill entry must exist for this player and skill, since its slotId is read directly;
        // arrows for that slot are loaded before the cast animation starts.
        c_BattlePlayerSkill battlePlayerSkill = Cache.Room.BattlePlayerSkillList.FirstOrDefault( (x)=>x.playerId==PLAYERID && x.skillId == skillId);
        var assetName =
            ProjectileUtil.GetArrowAssetNameFromSlotId(
                BattlePlayer.Weapon.weaponCategory, PLAYERID,battlePlayerSkill.slotId);
        arrowInstaller.InstallSkillArrows(assetName);
        Character.TriggerCast();
    }

    public override void OnFire(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo,Action<bool> onReadyToCast)
    {
        Character.TriggerFire(false);

        // The arrow starts from the creature and the bow dummy, and is tagged as a summon-clone
        // shot.
        ArrowShooterInfo shooter = ProjectileUtil.CreateShooterInfoFromTransform(this.Creature.transform,  this.bowTranform, ShooterType.SummonClone);
        Singleton<ArrowManager>.Instance.CreateArrowToFire( BattlePlayer.Weapon.weaponCategory, shooter, targetInfo, firedSkill,null);
    }

    void ShowAimingEffect(bool show)
    {
        Transform[] arrows = arrowInstaller.GetLoadedArrows();
        foreach (var t in arrows)
        { ArrowUtil.ShowArrowAimEffect(t,show); }
    }

    public override void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo,
        Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
    {
        // Any synced hit hides the clone.
        SetRendererEnable(false);
    }
    public override void OnHitSyncMissed(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo)
    {
        // A miss hides the clone only when Aim flagged the target as a clone.
        if (targetinfo.IsSummonClone)
        {SetRendererEnable(false);}
    }

    public override void OnHitItem(c_BattleFiredSkill firedSkill)
    {
        {
            EffectUtil.ShowRemoteHitEffect(firedSkill, Transform ,spineTr.CachedTransform, Vector3.zero, WorkaroundUtil.GetEffectPostfix(Type),firedSkill.skillInstanceId);
        }

        // Health and shield are copied from the server's fired skill rather than calculated here.
        NowHP= firedSkill.targetHealth;
        Shield = firedSkill.targetShield;
        
        if (firedSkill.isShieldBreak)
        {BreakShield();}

        if (firedSkill.isPvpSkillCancel)
        {
            Creature.TriggerSkillCancel();
            EffectUtil.ShowCastingEffect(false, weaponTr.CachedTransform);
        }        
    }

    private void UpdatePvpWeakPoint()
    {
        // Returns early when the summoner's player has no active weak point.
        var pvpWeakPoint = PvpPartsUtil.TryGetActiveWeakPoint(PLAYERID);
        if (null == pvpWeakPoint)
        {return;}

        Character.SetPvpWeakPoint(pvpWeakPoint.Index);

        // The cast needs the summoner to be a TheHumanEnemy; collider index 0 means it has no
        // active weak point position, so nothing is placed.
        var clone = (TheHumanEnemy) MySummoner;
        byte colliderIndex;
        Vector3 worldPos, localPos;
        clone.MyCharacter.GetActiveWeakPointPos(out colliderIndex, out worldPos, out localPos);

        if (0 == colliderIndex)
        {return;}

        // Finds the clone's own collider with the same index and places the weak point there,
        // using the summoner's world and local positions.
        Collider collider = Character.FindColliderByIndex(colliderIndex, HitPoint.Body);
        Character.SetActiveWeakPointPos(collider.transform, worldPos, localPos);
    }

    private void UpdateModelParts()
    {
        // Parts are replaced only when the summoner's shield is exactly 0.
        if (MySummoner.Shield == 0)
        {PvpPartsUtil.ReplaceParts(Character.MySkeletalModel, Cache.Room.HumanEnemyPlayerTable);}
    }

    /// <summary>
    /// This and the overrides that follow have empty bodies, so these battle events leave the clone
    /// unchanged.
    /// </summary>
    public override void OnPlayerDead(long skillInstanceId)
    {
    }

public override void OnBattleStartCutSceneEnd()
{
}

public override void OnBattleStartCutSceneStart()
{
}

public override void OnBattleEndCutSceneStart()
{
}

public override void OnBattleEndCutSceneEnd()
{
}

public override void OnPlayerRevival(long casterIndex, int curHealth, int curShield)
{
}
}
