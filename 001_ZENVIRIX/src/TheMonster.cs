/*
 * Drives a creature whose body may be a separately instanced boss, a rider or a vehicle, and
 * routes weak point, skill cancel, hit, material and dissolve requests to components found on that
 * body. Initialize creates or reuses the boss instance, parents it under this object and passes it
 * to SetBoss, which caches the boss's components and loads an optional material changer from the
 * chapter's asset bundle; base initialization runs only after that. Most later calls check the
 * cached component first and do nothing, or return null, when the boss lacks it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TheMonster : TheCreature
{
    [SerializeField]
    public GameObject Boss;
    [SerializeField]
    protected Transform BossInstance;

    private PlayerPveSkillCancelPoint pveSkillCancelComp;
    private PlayerPveWeakPoint pveWeakPointComp;

    PlayerAnimationBattle battleAnim;

    PlayerTargetSpine targetSpine;
    PlayerViewPoint viewPoint;

    Transform boss;


    [SerializeField]
    public string MaterialChanger;

    MaterialChanger matChanger;

    /// <summary>
    /// The camera point is chosen in priority order: the map engine's start view point if set, then
    /// the boss's own view point, then the base value.
    /// </summary>
    public override Transform ViewPointTransform
    {
        get
        {
            if (UnitySingleton<MapEngine>.Instance.StartViewPoint) return UnitySingleton<MapEngine>.Instance.StartViewPoint;
            if (viewPoint && viewPoint.ViewPointTransform) return viewPoint.ViewPointTransform;

            return base.ViewPointTransform;
        }
    }

    protected override void Awake()
    {
        base.Awake();
    }

    public override void Initialize(int index)
    {
        if (Initialized) return;

        // chapterId has to be set before SetBoss, which uses it to pick the asset bundle the
        // material changer is loaded from.
        chapterId = index;

        // With no rider, vehicle or boss there is nothing to build, and base initialization is
        // skipped as well.
        if (Rider == null && Vehicle == null && Boss == null)
            return;

        if (Boss != null)
        {
            // A BossInstance already assigned in the inspector is reused; the Boss prefab is
            // instantiated only when none is assigned.
            var bossInstance = (BossInstance != null) ? BossInstance : (Instantiate(Boss) as GameObject).transform;

            // Passing false keeps the boss's local position, rotation and scale, so its pose
            // becomes relative to this object instead of keeping its world placement.
            bossInstance.SetParent(transform, false);
            SetBoss(bossInstance);
        }

        base.Initialize(chapterId);

        // Only a vehicle without a boss gets the monster trigger on its animator.
        if (VehicleAnim && Boss == null)
            VehicleAnim.SetTrigger(AnimationConstants.stringHash_IsMonster);

        // Runs last so the rider and vehicle transforms come from whatever animators are set once
        // base initialization has run.
        SetObjectInstance();
    }

    void SetObjectInstance()
    {
        if (RiderAnim != null)
            RiderInstance = RiderAnim.transform;

        if (VehicleAnim != null)
            VehicleInstance = VehicleAnim.transform;
    }

    /// <summary>
    /// Any of the cached components may be missing; the methods below mostly check for that before
    /// use.
    /// </summary>
    public void SetBoss(Transform boss_)
    {
        boss = boss_;
        BossInstance = boss;

        pveSkillCancelComp = boss_.GetComponent<PlayerPveSkillCancelPoint>();
        pveWeakPointComp = boss_.GetComponent<PlayerPveWeakPoint>();

        targetSpine = boss_.GetComponent<PlayerTargetSpine>();
        viewPoint = boss_.GetComponent<PlayerViewPoint>();
        battleAnim = boss_.GetComponent<PlayerAnimationBattle>();
        bowAni = boss_.GetComponent<PlayerAnimationWeapon>();

        // Skill cancel colliders are cached and their effects preloaded here, while weak point
        // colliders wait for InitializeWeakPoint, which needs the monster data.
        if (pveSkillCancelComp)
        {
            AddCacheCollider(pveSkillCancelComp.SkillCancelPointData);
            pveSkillCancelComp.PreLoadFx();
        }

        SetVehicle(boss_);

        // The field holds a prefab name, not the component; the component is taken from the loaded
        // object and bound to this boss, which may switch it to the high-quality materials at
        // once.
        if (MaterialChanger != string.Empty)
        {
            var matChanger_ = ResourceLoader.LoadResourcePrefab(MaterialChanger, SystemResourcePath.GetChapterAssetBundle(chapterId));
            if (matChanger_ != null)
            {
                matChanger = matChanger_.GetComponent<MaterialChanger>();
                matChanger.Set(boss);
            }
        }
    }

    public override void InitializeWeakPoint(l_Monster monster)
    {
        if (pveWeakPointComp)
        {
            pveWeakPointComp.OnInitialize(monster);
            // Only the weak points the component reports as in use after OnInitialize are cached
            // as colliders.
            AddCacheCollider(pveWeakPointComp.WeakPointDataInUse.ToArray());
        }
    }

    public override Vector3 GetCenterPosition()
    {
        return this.transform.position;
    }

    public override void SetWeakPoint(int partsIndex)
    {
        // At most one weak point is active at a time: a new one is created, and its sound played,
        // only while none exists.
        if (pveWeakPointComp && pveWeakPointComp.AnyActiveWeakPointGO == null)
        {
            pveWeakPointComp.CreateWeakPoint(partsIndex);
            TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_Weak_Make);
        }
    }

    public override void ShowSkillCancelPoint(int skillid = 0)
    {
        if (pveSkillCancelComp)
        {
            pveSkillCancelComp.CreateSkillCancelPoint(skillid);
            TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_SkillCancel_Make);
        }
    }

    public override void ClearWeakPoint(int index)
    {
        if (pveWeakPointComp)
        {
            pveWeakPointComp.ClearWeakPoint();
        }
    }

    public override void ClearSkillCancelPoint()
    {
        if (pveSkillCancelComp)
        {
            pveSkillCancelComp.AttachPoint();
            pveSkillCancelComp.ClearSkillCancelPoint();
        }
    }

    public void DetachSkillCancelPoint()
    {
        if (pveSkillCancelComp)
        {
            pveSkillCancelComp.DetachPoint(CachedTransform);
        }
    }

    public override Collider GetPveSkillCancelPointCollider()
    {
        if (pveSkillCancelComp)
        {
            return pveSkillCancelComp.GetPveSkillCancelPointCollider();
        }

        return null;
    }

    public override List<MonsterColliderWeakData> FindPveWeakPointCollider(HitPoint partsPoint)
    {
        if (pveWeakPointComp)
        {
            return pveWeakPointComp.FindPveWeakPointCollider(partsPoint);
        }

        return null;
    }

    public override List<MonsterColliderWeakData> FindPveWeakPointCollider(int partsIndex)
    {
        if (pveWeakPointComp)
        {
            return pveWeakPointComp.FindPveWeakPointCollider(partsIndex);
        }

        return null;
    }

    public override int GetWeakIndex(int partsIndex)
    {
        return pveWeakPointComp.GetWeakIndex(partsIndex);
    }

    public override HitPoint GetWeakHitPoint(int weakIndex)
    {
        return pveWeakPointComp.GetWeakHitPoint(weakIndex);
    }

    /// <summary>
    /// The boss's battle animator comes first, with the hit sound played through the vehicle's
    /// audio; otherwise a hit not on the vehicle goes to the rider, and any other hit goes to the
    /// vehicle. For example, with no boss, a rider and a hit point on the vehicle, the third branch
    /// handles it.
    /// </summary>
    public override void TriggerColliderIndex(int colliderIndex, HitPoint hitpoint)
    {
        if (battleAnim != null)
        {
            battleAnim.TriggerColliderIndex(colliderIndex);
            // This branch needs VehicleInstance to be set and to carry a PlayerAudio component.
            VehicleInstance.GetComponent<PlayerAudio>().TriggerHit(hitpoint);
        }
        else if (RiderInstance != null && !HitPointHelper.IsVehicleHit(hitpoint))
        {
            PlayerAnimationBattle anim = RiderInstance.GetComponent<PlayerAnimationBattle>();
            if (anim != null)
            {
                anim.TriggerColliderIndex(colliderIndex);
            }

            RiderInstance.GetComponent<PlayerAudio>().TriggerHit(hitpoint);
        }
        else if (VehicleInstance != null)
        {
            PlayerAnimationBattle anim = VehicleInstance.GetComponent<PlayerAnimationBattle>();
            if (anim != null)
            {
                anim.TriggerColliderIndex(colliderIndex);
            }

            VehicleInstance.GetComponent<PlayerAudio>().TriggerHit(hitpoint);
        }
    }

    public void SetShadowPlanarHeight()
    {
        // Each skinned renderer under this object that has a PlanarShadow gets this object's
        // current world height as its shadow plane; renderers without one are skipped.
        var skinnnedRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (var renderer in skinnnedRenderers)
        {
            var planar = renderer.GetComponent<PlanarShadow>();
            if (planar == null) continue;

            planar.SetShadowPlanarHeight(transform.position.y);
        }
    }

    public override void ResetBossRotation()
    {
        // Only the boss's local rotation is cleared, so it ends up facing the same way as this
        // parent object.
        BossInstance.transform.localEulerAngles = Vector3.zero;
    }

    public void ChangeMaterial()
    {
        if (matChanger == null) return;

        matChanger.ChangeMaterial();
    }

    public void DissolveEffect()
    {
        if (fragileSystem == null) return;

        // The dissolve time comes from the camera draw settings, and the effect is started on the
        // boss with an offset of (0, 4, 0).
        fragileSystem.DeathDissolve(DrawCustomSetting.CameraFov.DissolveTime);
        UnitySingleton<EffectPlayer>.Instance.StartEffect("FX_Dissolve", BossInstance, string.Empty, new Vector3(0f, 4f, 0f), 0L);
    }

    public void ChangePhaseColor(bool enable, Color color)
    {
        if (fragileSystem == null) return;

        // Disabling sends opacity 0 with the same color, so the glow is hidden rather than
        // recolored.
        float opacity = enable ? 1f : 0f;
        fragileSystem.ChangeGlowParam(color, opacity);
    }
}
