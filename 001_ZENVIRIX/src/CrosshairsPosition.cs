/*
 * Casts a ray from a viewport point, normally screen centre, through the main camera each frame
 * and classifies what the crosshair is over. Update runs UpdateRaycast, which stores the ray, the
 * hit and an enemy-targeted flag. CheckRaycastHitType then reads that stored hit and sets
 * AimTargetType through a PvP path or a PvE path, chosen by battle mode. The PvE path caches
 * components found on the first aimed target and toggles an aim shader on fragile parts.
 * StartBounce briefly shifts the viewport x position away from an enemy, which also moves the ray
 * used by later raycasts.
 */
using System;
using System.Collections;
using UnityEngine;


public class CrosshairsPosition : UnitySingleton<CrosshairsPosition> {

    /// <summary>
    /// Ordered roughly by aim value. WeakPoint is also used for PvP head and weak hits.
    /// </summary>
    public enum RaycastHitType {
        None,
        Body,
        FragilePart,
        WeakPoint,
        SkillCancelPoint
    }

    private static readonly Vector2 defaultViewportPosition = new Vector2(0.5f, 0.5f);
    readonly Color selectColor = new Color(0.2f, 1f, 0.1f);

	public enum Direction {
		Left,
		Right,
	}
	public Direction BounceDirection;
	public AnimationCurve BounceGraph;
	public float BounceTime;
	/// <summary>
	/// Scales the curve output into a viewport x offset: percent times 0.005. For example, 10
	/// percent with a curve value of 1 shifts x by 0.05, or 5 percent of the screen width.
	/// </summary>
	public float BounceOffsetPercent;

    /// <summary>
    /// Each call starts another coroutine without stopping earlier ones, and every running bounce
    /// writes viewportPosition.x every frame.
    /// </summary>
    public void StartBounce(Transform enemyTr) {
        BounceDirection = DetermineBounceDirection(enemyTr);
        StartCoroutine(BounceImpl());
    }
    private IEnumerator BounceImpl() {

        float startTime = Time.time;
		float endTime = startTime + BounceTime; 
		// Runs on Time.time until BounceTime has passed, sampling the curve at the 0..1 elapsed
		// fraction.
		for (float now = Time.time; now <= endTime; now = Time.time) {

			float timeRatio = (now - startTime) / BounceTime;
			float bounceOffsetRatio = BounceGraph.Evaluate(timeRatio);

			float bounceOffset = bounceOffsetRatio * BounceOffsetPercent * 0.005f;
			// Left gives -1 and Right gives +1, so the crosshair moves in the chosen direction
			// from centre.
			float bounceDirection = (BounceDirection == (int)Direction.Left) ? -1 : 1;
			viewportPosition.x = defaultViewportPosition.x + (bounceOffset * bounceDirection);

			yield return null;
		}
		// Restores the centre position after the bounce so the ray aims straight ahead again.
		viewportPosition = defaultViewportPosition;
    }
	private Direction DetermineBounceDirection(Transform tr) {

		Vector3 targetPosition = cam.WorldToViewportPoint(tr.position);
		// A target right of viewport centre (x > 0.5) bounces the crosshair left, away from it,
		// and a target at or left of centre bounces it right.
		if (targetPosition.x > defaultViewportPosition.x) {
			return Direction.Left;
		}
		else {
			return Direction.Right;
		}
	}


	public bool TestBounce = false;


    [SerializeField]
    RaycastHitType aimTargetType;

    public RaycastHitType AimTargetType {
        get { return aimTargetType; }
    }

    PlayerCollider playerColliderComp;
    PlayerPveSkillCancelPoint playerPveSkillCancelComp;
    PlayerPveWeakPoint playerPveWeakPointComp;
    MonsterFragileSystem playerFragileSystemComp;
    PlayerShaderEffect playerShaderEffectComp;

    TheCreature selectedPlayer;



    #region PVE

    /// <summary>
    /// Classifies the current hit for non-PvP modes and shows the aim shader only on fragile parts.
    /// Any frame that does not pick a fragile part hides it.
    /// </summary>
    void CheckRaycastHitTypePve() {

        bool bAimShaderEffect = false;

        if (IsEnemyTargeted) {

            // This collider comes from the hit stored by UpdateRaycast earlier in the same Update.
            var aimCollider = lastRaycastHit.collider;


            // 1. 초기화.
            CheckPlayerComponentSetPve(aimCollider); // - 컴포넌트 초기화


            // 2. 판별 - 우선순위: WeakPoint > SkillCancelPoint > FragilePart > Body
            if (Cache.Room.BattleMode == BattleMode.BType) {
                // In BType battles the PvE components are still gathered above, but the
                // classification uses the PvP CustomColliderComp: a head is a WeakPoint and
                // anything else is Body.
                var customCollider = CheckPlayerComponentSetPvp(aimCollider); // - pvp 
                if (customCollider == null) {
                    aimTargetType = RaycastHitType.None;
                    return;
                }
                
                var monsterCol = customCollider.TheCreatureRef.ContainCollider(aimCollider);
                if (monsterCol == null) {
                    // Thrown when the creature does not recognise a collider that carries a
                    // CustomColliderComp.
                    throw new Exception("MonsterCollider is not found. Missing Component?");
                }
                
                if (monsterCol.partType == HitPoint.Head) {
                    aimTargetType = RaycastHitType.WeakPoint;
                }
                else {
                    aimTargetType = RaycastHitType.Body;
                }
            }
            else {

                // The checks run in priority order, so a collider that is both a weak point and a
                // fragile part counts as a WeakPoint.
                if (playerPveWeakPointComp.IsActiveWeakPoint(aimCollider.gameObject)) { // - WeakPoint 판별
                    aimTargetType = RaycastHitType.WeakPoint;
                }
                else if (playerPveSkillCancelComp.ActiveSkillCancelPointGO != null && playerPveSkillCancelComp.ActiveSkillCancelPointGO.GetInstanceID() == aimCollider.gameObject.GetInstanceID()) { // - SkillCancelPoint
                    // A skill-cancel point matches only when the hit GameObject is the very object
                    // currently active on the component, compared by instance ID.
                    aimTargetType = RaycastHitType.SkillCancelPoint;
                }
                else if (playerFragileSystemComp.IsFragilePart(aimCollider)) { // - FragilePart 판별

                    aimTargetType = RaycastHitType.FragilePart;

                    // AimShaderEffect 추가.
                    playerShaderEffectComp.ShowAimShaderEffect(aimCollider);
                    bAimShaderEffect = true;
                }
                else { // - Body 판별
                    aimTargetType = RaycastHitType.Body;
                }
            }
        }
        else {
            aimTargetType = RaycastHitType.None;
        }

        // AimShaderEffect 삭제.
        if (!bAimShaderEffect && playerShaderEffectComp != null) {
            // Clears any aim shader left from a fragile part on an earlier frame.
            playerShaderEffectComp.HideAimShaderEffect();
        }

    }


    /// <summary>
    /// Each component is looked up in the hit collider's parents only while its field is still
    /// null. Once found, it is kept for every later target. Returns false if any of the five is
    /// still missing.
    /// </summary>
    bool CheckPlayerComponentSetPve(Collider aimCollider) {

        if (playerColliderComp == null) {
            playerColliderComp = aimCollider.GetComponentInParent<PlayerCollider>();
        }

        if (playerPveSkillCancelComp == null) {
            playerPveSkillCancelComp = aimCollider.GetComponentInParent<PlayerPveSkillCancelPoint>();
        }

        if (playerPveWeakPointComp == null) {
            playerPveWeakPointComp = aimCollider.GetComponentInParent<PlayerPveWeakPoint>();
        }

        if (playerFragileSystemComp == null) {
            playerFragileSystemComp = aimCollider.GetComponentInParent<MonsterFragileSystem>();
        }

        if (playerShaderEffectComp == null) {
            playerShaderEffectComp = aimCollider.GetComponentInParent<PlayerShaderEffect>();
        }


        if (playerColliderComp == null || playerPveSkillCancelComp == null || playerPveWeakPointComp == null || playerFragileSystemComp == null || playerShaderEffectComp == null) {
            return false;
        }

        return true;
    }

    #endregion


    #region PVP


    /// <summary>
    /// Used in PvP and Survival. Classification comes from the creature's own collider record for
    /// the hit collider, not from PvE components.
    /// </summary>
    void CheckRaycastHitTypePvp() {

        if (IsEnemyTargeted) {

            var aimCollider = lastRaycastHit.collider;
            
            // 1. 초기화.
            var customCollider = CheckPlayerComponentSetPvp(aimCollider); // - 컴포넌트 초기화
            // A collider on the enemy layer without a CustomColliderComp counts as no target.
            if (customCollider == null) {
                aimTargetType = RaycastHitType.None;
                return;
            }
            
            if (customCollider.TheCreatureRef == null) {
                throw new Hwal2ClientException("customCollider.TheCreatureRef is null, need to set!!", null);
            }
            
            var monsterCol = customCollider.TheCreatureRef.ContainCollider(aimCollider);
            if (monsterCol == null) {
                throw new Exception("MonsterCollider is not found. Missing Component?");
            }
            
            // Records a head aim for the tutorial only during the UserHeadShotMove phase.
            if (monsterCol.partType == HitPoint.Head && Singleton<BattleTutorial>.I.TutorialPhase == BattleTutorial.BattleTutorialPhase.UserHeadShotMove) {
                Singleton<BattleTutorial>.I.DidTargetHead = true;
            }
            
            // Rider heads, horse heads and PvP weak parts all count as WeakPoint. Every other part
            // counts as Body.
            if (monsterCol.partType == HitPoint.Head || monsterCol.partType == HitPoint.HorseHead) {
                aimTargetType = RaycastHitType.WeakPoint;
            } else if (monsterCol.partType == HitPoint.PvpWeak) {
                aimTargetType = RaycastHitType.WeakPoint;
            }
            else {
                aimTargetType = RaycastHitType.Body;
            }
        }
        else {

            aimTargetType = RaycastHitType.None;
        }
    }


    /// <summary>
    /// Checks only the hit collider's own GameObject, not its parents.
    /// </summary>
    CustomColliderComp CheckPlayerComponentSetPvp(Collider aimCollider) {
        var customCollider = aimCollider.GetComponent<CustomColliderComp>();
        return customCollider;
    }


    #region ShowTeamColorGauge PVP

    /// <summary>
    /// Does nothing if this creature is already outlined. Otherwise it clears the previous
    /// creature's outline first, so only one creature is outlined at a time.
    /// </summary>
    void ShowAimShaderEffect(TheCreature player, HitPoint hitType) {

        if (selectedPlayer == player) {
            return;
        }

        HideAimShaderEffect();

        var isHorse = false;
        if (hitType == HitPoint.HorseBody || hitType == HitPoint.HorseHead) {
            isHorse = true;
        }

        player.ChangeAnimSelectShader(DrawCustomSetting.PVPAimSelect.OutlineColor, DrawCustomSetting.PVPAimSelect.OutlineSize, isHorse);

        selectedPlayer = player;
    }

    void HideAimShaderEffect() {

        if (selectedPlayer == null) {
            return;
        }

        var player = selectedPlayer;
        // Resets the outline on each renderer's sharedMaterial. Unity applies that change to every
        // renderer using the same material.
        for (int i = 0, end = player.ModelRenders.Length; i < end; i++) {
            var tmpMaterial = player.ModelRenders[i].sharedMaterial;
            tmpMaterial.SetColor(ShaderPropertyIDs._linecolor, Color.black);
            tmpMaterial.SetFloat(ShaderPropertyIDs._outline, 0.02f);
        }

        selectedPlayer = null;
    }

    #endregion


    #endregion


    #region Public Interface

    public Vector2 ViewportPosition {
        get { return viewportPosition; }
    }

    public bool IsEnemyTargeted {
        get { return isEnemyTargeted; }
    }

    public RaycastHit LastRaycastHit {
        get { return lastRaycastHit; }
    }

    public Ray LastShootRay {
        get { return lastShootRay; }
    }


    public LayerMask EnemyLayerMask;

    [SerializeField]
    Vector2 viewportPosition;
    [SerializeField]
    bool isEnemyTargeted;

    RaycastHit lastRaycastHit;
    Ray lastShootRay;

    Camera cam;

    bool gotModeInfo;
    bool isPvpMode;


    /// <summary>
    /// Only this class reads it. Update checks it to choose between full hit classification and
    /// clearing the target.
    /// </summary>
    public bool EnableHitCollider {

        private get;
        set;
    }

    #endregion


    #region Routines

    void Start() {

        // Starts at viewport centre (0.5, 0.5), which StartBounce later offsets and restores.
        viewportPosition = defaultViewportPosition;
        cam = UnitySingleton<MainCamera>.Instance.camera;

        EnableHitCollider = true;
    }

    void Update() {

        // Targeting stays idle until Start has found the main camera.
        if (cam == null) return;

        if (EnableHitCollider) {

            UpdateRaycast();
            CheckRaycastHitType();

        }
        else {

            // The ray is still refreshed so LastShootRay stays current while targeting is switched
            // off.
            UpdateRaycast();
            isEnemyTargeted = false;
            aimTargetType = RaycastHitType.None;

        }

        
    }

    public void UpdateRaycast() {
        lastShootRay = cam.ViewportPointToRay(viewportPosition);

        // During the tutorial's UserMove phase, an extra raycast against layer 31 only
        // (int.MinValue sets just the top bit) feeds MoveTargetting and the tutorial explosion
        // target.
        if (Singleton<BattleTutorial>.I.TutorialStart && Singleton<BattleTutorial>.I.TutorialPhase == BattleTutorial.BattleTutorialPhase.UserMove) {
            var layerMask = ((LayerMask)int.MinValue);
            Singleton<BattleTutorial>.I.MoveTargetting = Physics.Raycast(lastShootRay, out lastRaycastHit, Mathf.Infinity, layerMask);
            if (lastRaycastHit.collider != null) {
                UnitySingleton<BattleField>.Instance.SetTutorialTargetExplod(lastRaycastHit.collider.gameObject);
            }
        }
        
        // This runs after the tutorial raycast and overwrites lastRaycastHit, so later code sees
        // only the enemy-layer hit.
        isEnemyTargeted = Physics.Raycast(lastShootRay, out lastRaycastHit, Mathf.Infinity, EnemyLayerMask);

        Debug.DrawRay(lastShootRay.origin, lastShootRay.direction * 100, Color.cyan);
    }

    void CheckRaycastHitType() {

        // PvP and Survival take the PvP path. Every other mode, including BType, goes through the
        // PvE path.
        if (Cache.Status.CurrentBattleMode == BattleMode.PvP || Cache.Status.CurrentBattleMode == BattleMode.Survival) {
            CheckRaycastHitTypePvp();
        }
        else {
            CheckRaycastHitTypePve();
        }
    }

    #endregion
}
