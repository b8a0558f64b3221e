/*
 * Casts a ray from the main camera through the mouse position against EnemyLayerMask whenever
 * UpdateRaycast is called, then stores the ray and the hit and classifies what was hit into
 * aimTargetType. PvP and Survival classify by the hit part type from the creature on
 * CustomColliderComp. Other modes classify with components found on the hit collider or its
 * parents, kept in fields once found, and show or hide an aim shader effect. The read-only
 * properties expose the last results to other code between calls.
 */
using UnityEngine;

/// <summary>
/// Raycast를 by Round마다 체크하지 않고, 필요한 경우만 체크 하기 위해서 만들어진 클래스. 
/// </summary>
public class SmartPing : UnitySingleton<SmartPing>
{
    /// <summary>
    /// Only colliders on these layers can be hit by the aim ray.
    /// </summary>
    public LayerMask EnemyLayerMask;

    [SerializeField]
    private bool isEnemyTargeted = false;
    private RaycastHit lastRaycastHit;
    private Ray lastShootRay;

    /// <summary>
    /// Filled by CheckPlayerComponentSetPve the first time each is found, and not looked up again
    /// after that, even for a different target.
    /// </summary>
    private PlayerCollider           playerColliderComp = null;
    private PlayerPveSkillCancelPoint playerPveSkillCancelComp = null;
    private PlayerPveWeakPoint       playerPveWeakPointComp = null;
    private MonsterFragileSystem      playerFragileSystemComp = null;
    private PlayerShaderEffect       playerShaderEffectComp = null;

    [SerializeField]
    private RaycastHitType aimTargetType = RaycastHitType.None;
    public RaycastHitType AimTargetType
    {
        get { return aimTargetType; }
    }

    public bool IsEnemyTargeted
    {
        get { return this.isEnemyTargeted; }
    }

    public RaycastHit LastRaycastHit
    {
        get { return this.lastRaycastHit; }
    }

    public Ray LastShootRay
    {
        get { return this.lastShootRay; }
    }

    public enum RaycastHitType 
    {
        None,
        Body,
        FragilePart,
        WeakPoint,
        SkillCancelPoint,
    }

    /// <summary>
    /// Without a camera it returns early, so the properties keep the results of the previous call.
    /// </summary>
    public void UpdateRaycast()
    {
        if (MainCamera.Instance.camera == null) 
        {
            return;
        }

        lastShootRay       = MainCamera.Instance.camera.ScreenPointToRay(Input.mousePosition);
        // Distance is unbounded; lastRaycastHit is meaningful only when the result is true.
        isEnemyTargeted = Physics.Raycast(lastShootRay, out lastRaycastHit, Mathf.Infinity, (int)EnemyLayerMask);
        // Drawn 100 units long and visible only in the Scene view.
        Debug.DrawRay(lastShootRay.origin, lastShootRay.direction * 100, Color.cyan);

        CheckRaycastHitType();
    }

    void CheckRaycastHitType()
    {
        if (Cache.Status.CurrentBattleMode == BattleMode.PvP || Cache.Status.CurrentBattleMode == BattleMode.Survival)
        {
            CheckRaycastHitTypePvp();
        }
        else
        {
            CheckRaycastHitTypePve();
        }
    }

    /// <summary>
    /// Head, HorseHead and PvpWeak parts count as WeakPoint and any other part as Body; a collider
    /// without CustomColliderComp gives None.
    /// </summary>
    void CheckRaycastHitTypePvp()
    {
        if (this.IsEnemyTargeted)
        {
            Collider aimCollider = this.LastRaycastHit.collider;
            CustomColliderComp customCollider = CheckPlayerComponentSetPvp(aimCollider);

            if (customCollider == null)
            {
                aimTargetType = RaycastHitType.None;
                return;
            }


            // These exceptions are not caught here, so they leave UpdateRaycast to its caller.
            if (customCollider.TheCreatureRef == null)
            {
                throw new Hwal2ClientException("customCollider.TheCreatureRef is null, need to set!!", null);
            }

            MonsterColliderInfo monsterColliderInfo = customCollider.TheCreatureRef.ContainCollider(aimCollider);
            if (monsterColliderInfo == null)
            {
                throw new System.Exception("MonsterCollider is not found. Missing Component?");
            } 

            if (monsterColliderInfo.partType == HitPoint.Head || monsterColliderInfo.partType == HitPoint.HorseHead)
            {
                aimTargetType = RaycastHitType.WeakPoint;
            }
            else if (monsterColliderInfo.partType == HitPoint.PvpWeak)
            {
                aimTargetType = RaycastHitType.WeakPoint;
            }
            else
            {
                aimTargetType = RaycastHitType.Body;
            }
        }
        else
        {
            aimTargetType = RaycastHitType.None;
        }

        return;
    }

    /// <summary>
    /// Looks only on the collider's own object, unlike the parent search in PvE.
    /// </summary>
    CustomColliderComp CheckPlayerComponentSetPvp(Collider aimCollider)
    {
        CustomColliderComp customCollider = aimCollider.GetComponent<CustomColliderComp>();

        return customCollider;
    }

    /// <summary>
    /// Checks run in priority order: weak point, skill cancel point, fragile part, then body, so a
    /// collider that is both an active weak point and fragile gives WeakPoint and shows no shader
    /// effect.
    /// </summary>
    void CheckRaycastHitTypePve()
    {
        bool isSetAimShaderEffect = false;

        if (this.IsEnemyTargeted)
        {
            Collider aimCollider = this.LastRaycastHit.collider;
            if (CheckPlayerComponentSetPve(aimCollider) == false)
            {
                aimTargetType = RaycastHitType.None;
                return;
            }

            // active weak point 인지 체크 한다.
            if (playerPveWeakPointComp.IsActiveWeakPoint(aimCollider.gameObject))
            {
                aimTargetType = RaycastHitType.WeakPoint;
            }
            // active skil cancel point 인지 체크 한다.
            else if (playerPveSkillCancelComp.ActiveSkillCancelPointGO != null && 
                playerPveSkillCancelComp.ActiveSkillCancelPointGO.GetInstanceID() == aimCollider.gameObject.GetInstanceID())
            {
                aimTargetType = RaycastHitType.SkillCancelPoint;
            }
            // fragile part 인지 체크한다.
            else if (playerFragileSystemComp.IsFragilePart(aimCollider))
            {
                aimTargetType = RaycastHitType.FragilePart;
                playerShaderEffectComp.ShowAimShaderEffect(aimCollider);
                isSetAimShaderEffect = true;
            }
            else
            {
                aimTargetType = RaycastHitType.Body;
            }
        }
        else
        {
            aimTargetType = RaycastHitType.None;
        }

        // Hides the effect on every path that did not show it, except the early return above when
        // components are missing.
        if (isSetAimShaderEffect == false && playerShaderEffectComp != null)
        {
            playerShaderEffectComp.HideAimShaderEffect();
        }
    }

    // targeting 시 필요한 component들을 setting한다.
    bool CheckPlayerComponentSetPve(Collider aimCollider)
    {
        if (playerColliderComp == null)
        {
            playerColliderComp = aimCollider.GetComponentInParent<PlayerCollider>();
        }

        if (playerPveSkillCancelComp == null)
        {
            playerPveSkillCancelComp = aimCollider.GetComponentInParent<PlayerPveSkillCancelPoint>();
        }

        if (playerPveWeakPointComp == null)
        {
            playerPveWeakPointComp = aimCollider.GetComponentInParent<PlayerPveWeakPoint>();
        }

        if (playerFragileSystemComp == null)
        {
            playerFragileSystemComp = aimCollider.GetComponentInParent<MonsterFragileSystem>();
        }

        if (playerShaderEffectComp == null)
        {
            playerShaderEffectComp = aimCollider.GetComponentInParent<PlayerShaderEffect>();
        }

        if (playerColliderComp == null || 
            playerPveSkillCancelComp == null || 
            playerPveWeakPointComp == null || 
            playerFragileSystemComp == null || 
            playerShaderEffectComp == null)
        {
            return false;
        }

        return true;
    }
}
