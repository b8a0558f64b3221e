using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The body of a combatant in battle: the rider and the mount (or a boss, which takes the mount's
/// place), their animators, sounds and hit colliders. The TheBasePlayer logic drives it through
/// the Trigger* methods. A monster prefab sets Rider and Vehicle; a character gets them from
/// SetModel. Initialize wires the bodies up: SetRider, then SetVehicle.
/// </summary>
public class TheCreature : MonoBehaviour
{
	const float HitShaderEffectTime = 0.15f;

	[SerializeField]
	public Transform Rider;
	[SerializeField]
	public Transform Vehicle;

	/// <summary>
	/// The cut scenes this creature plays, one per trigger.
	/// </summary>
	public CutSceneData[] CutScenes;

	protected bool Initialized;
	protected int chapterId;

	protected Transform RiderInstance;
	protected Transform VehicleInstance;
	protected Animator RiderAnim;
	protected Animator VehicleAnim;
	protected IWeaponAnimation bowAni;
	protected MonsterFragileSystem fragileSystem;

	AnimationSystem riderAnimSystem;
	AnimationSystem vehicleAnimSystem;
	PlayerAudio riderAudio;
	PlayerAudio vehicleAudio;
	PlayerCollider riderCollider;
	PlayerCollider vehicleCollider;
	PlayerTargetSpine targetSpine;
	PlayerSaddle saddle;
	PlayerViewPoint viewPoint;
	Transform setUpRider;
	Transform setUpVehicle;

	readonly List<MonsterColliderInfo> cachedColliders = new List<MonsterColliderInfo>();
	Renderer[] modelRenders = new Renderer[0];
	Coroutine hitShaderRoutine;

	/// <summary>
	/// The logic this body belongs to; set by whoever makes the pair.
	/// </summary>
	public TheBasePlayer Player { get; set; }

	public SkeletalModel MySkeletalModel { get; protected set; }

	public Transform CachedTransform { get; private set; }

	public Renderer[] ModelRenders { get { return modelRenders; } }

	protected virtual void Awake()
	{
		CachedTransform = transform;
	}

	public virtual void Initialize(int index = 0)
	{
		if (CachedTransform == null)
			CachedTransform = transform;

		if (Rider == null)
			Rider = RiderInstance;
		if (Vehicle == null)
			Vehicle = VehicleInstance;

		if (Rider != null && Rider != setUpRider)
			SetRider(Rider);
		if (Vehicle != null && Vehicle != setUpVehicle)
			SetVehicle(Vehicle);

		if (fragileSystem == null)
			fragileSystem = GetComponentInChildren<MonsterFragileSystem>(true);
		targetSpine = GetComponentInChildren<PlayerTargetSpine>(true);
		saddle = GetComponentInChildren<PlayerSaddle>(true);
		if (viewPoint == null)
			viewPoint = GetComponentInChildren<PlayerViewPoint>(true);
		modelRenders = GetComponentsInChildren<Renderer>(true);

		Initialized = true;
	}

	/// <summary>
	/// Takes the rider: its animator, weapon animation, sounds and hit colliders.
	/// </summary>
	public virtual void SetRider(Transform rider)
	{
		setUpRider = rider;
		RiderInstance = rider;
		if (!rider.IsChildOf(transform))
			rider.SetParent(transform, false);

		RiderAnim = rider.GetComponent<Animator>();
		riderAnimSystem = rider.GetComponent<AnimationSystem>();
		riderAudio = rider.GetComponent<PlayerAudio>();
		riderCollider = rider.GetComponent<PlayerCollider>();

		IWeaponAnimation weaponAnimation = rider.GetComponent<PlayerAnimationBow>();
		if (weaponAnimation == null)
			weaponAnimation = rider.GetComponent<PlayerAnimationWeapon>();
		if (weaponAnimation != null)
			bowAni = weaponAnimation;

		if (riderCollider != null && riderCollider.colliders != null)
			AddCacheCollider(riderCollider.colliders);
	}

	/// <summary>
	/// Takes the mount (or the boss): its animator, sounds, hit colliders and view point.
	/// </summary>
	protected virtual void SetVehicle(Transform vehicle)
	{
		setUpVehicle = vehicle;
		VehicleInstance = vehicle;
		if (!vehicle.IsChildOf(transform))
			vehicle.SetParent(transform, false);

		VehicleAnim = vehicle.GetComponent<Animator>();
		vehicleAnimSystem = vehicle.GetComponent<AnimationSystem>();
		vehicleAudio = vehicle.GetComponent<PlayerAudio>();
		vehicleCollider = vehicle.GetComponent<PlayerCollider>();
		viewPoint = vehicle.GetComponentInChildren<PlayerViewPoint>(true);

		if (vehicleCollider != null && vehicleCollider.colliders != null)
			AddCacheCollider(vehicleCollider.colliders);
	}

	public Transform GetVehicleInstance()
	{
		return VehicleInstance;
	}

	#region Colliders
	/// <summary>
	/// Registers hit colliders: each gets its index in the given array (the index the server
	/// sends back as colliderId) and a CustomColliderComp that leads back to this creature.
	/// </summary>
	protected void AddCacheCollider(params MonsterColliderData[] colliders)
	{
		if (colliders == null)
			return;

		for (int i = 0; i < colliders.Length; ++i)
		{
			MonsterColliderData data = colliders[i];
			if (data == null || data.Collider == null)
				continue;

			cachedColliders.RemoveAll(x => x.collider == data.Collider);
			cachedColliders.Add(new MonsterColliderInfo()
			{
				index = i,
				collider = data.Collider,
				partType = data.PartType,
				hitState = string.IsNullOrEmpty(data.HitState) || data.HitState.Trim().Length == 0 ? 0 : Animator.StringToHash(data.HitState),
			});

			NGUITools.AddMissingComponent<CustomColliderComp>(data.Collider.gameObject).TheCreatureRef = this;
		}
	}

	/// <summary>
	/// The registered collider info of a collider of this creature, or null.
	/// </summary>
	public MonsterColliderInfo ContainCollider(Collider collider)
	{
		return cachedColliders.Find(x => x.collider == collider);
	}

	/// <summary>
	/// The collider with that index on the body the hit point belongs to (the mount for a mount
	/// hit, else the rider).
	/// </summary>
	public Collider FindColliderByIndex(int colliderIndex, HitPoint hitPoint)
	{
		PlayerCollider body = hitPoint.IsVehicleHit() ? (vehicleCollider ?? riderCollider) : (riderCollider ?? vehicleCollider);
		return body != null ? body.FindColliderByIndex(colliderIndex) : null;
	}

	/// <summary>
	/// The collider with that index on the main body: the boss or mount, else the rider.
	/// </summary>
	public Collider FindColliderOnlyIndex(int colliderIndex)
	{
		PlayerCollider body = vehicleCollider ?? riderCollider;
		return body != null ? body.FindColliderByIndex(colliderIndex) : null;
	}

	public List<Collider> FindColliderByHitpoint(HitPoint hitPoint)
	{
		List<Collider> result = new List<Collider>();
		foreach (MonsterColliderInfo info in cachedColliders)
		{
			if (info.partType == hitPoint && info.collider != null)
				result.Add(info.collider);
		}
		return result;
	}
	#endregion

	#region Weak points and skill cancel points (a monster with such components overrides these)
	public virtual void InitializeWeakPoint(l_Monster monster)
	{
	}

	public virtual void SetWeakPoint(int partsIndex)
	{
	}

	public virtual void ClearWeakPoint(int index = 0)
	{
	}

	public virtual void ShowSkillCancelPoint(int skillid = 0)
	{
	}

	public virtual void ClearSkillCancelPoint()
	{
	}

	public virtual Collider GetPveSkillCancelPointCollider()
	{
		return null;
	}

	public virtual List<MonsterColliderWeakData> FindPveWeakPointCollider(HitPoint partsPoint)
	{
		return null;
	}

	public virtual List<MonsterColliderWeakData> FindPveWeakPointCollider(int partsIndex)
	{
		return null;
	}

	public virtual int GetWeakIndex(int partsIndex)
	{
		return 0;
	}

	public virtual HitPoint GetWeakHitPoint(int weakIndex)
	{
		return HitPoint.None;
	}

	public virtual void ResetBossRotation()
	{
	}

	public virtual void TriggerColliderIndex(int colliderIndex, HitPoint hitpoint)
	{
	}

	public void BreakParts(HitPoint parts, BreakablePartsStatus state)
	{
		if (fragileSystem != null)
			fragileSystem.BreakParts(parts, state);
	}
	#endregion

	#region Look
	public virtual Transform ViewPointTransform
	{
		get { return (viewPoint != null) ? viewPoint.ViewPointTransform : null; }
	}

	public virtual Vector3 GetCenterPosition()
	{
		return CachedTransform.position;
	}

	/// <summary>
	/// The middle of the creature's visible meshes, or its position when it has none.
	/// </summary>
	public Vector3 rendererCenter
	{
		get
		{
			bool any = false;
			Bounds bounds = new Bounds();
			foreach (Renderer renderer in modelRenders)
			{
				if (renderer == null || !renderer.enabled)
					continue;
				if (!any)
					bounds = renderer.bounds;
				else
					bounds.Encapsulate(renderer.bounds);
				any = true;
			}
			return any ? bounds.center : transform.position;
		}
	}

	/// <summary>
	/// Whether any of the creature's meshes is drawn.
	/// </summary>
	public bool IsRender()
	{
		foreach (Renderer renderer in modelRenders)
		{
			if (renderer != null && renderer.isVisible)
				return true;
		}
		return false;
	}

	public bool CanDissolve
	{
		get { return fragileSystem != null; }
	}

	public CharacterSizeType SizeType
	{
		get
		{
			PlayerComposition composition = GetComponentInChildren<PlayerComposition>(true);
			return composition != null ? composition.sizeType : CharacterSizeType.None;
		}
	}

	public CutSceneData GetCutScene(CutSceneAniTrigger trigger)
	{
		if (CutScenes == null)
			return null;
		return Array.Find(CutScenes, x => x != null && x.trigger == trigger);
	}

	public virtual void PlayFacialAnimation(string animationName)
	{
		PlayerAnimationFacial facial = GetComponentInChildren<PlayerAnimationFacial>();
		if (facial != null)
			facial.PlayAnimationByName(animationName);
	}

	/// <summary>
	/// Flashes the rim of the meshes in the hit colour for a moment.
	/// </summary>
	public void ShowHitShaderEffect(ColorVal4 hitColor, HitPoint hitPoint)
	{
		if (hitColor == null || !gameObject.activeInHierarchy)
			return;

		if (hitShaderRoutine != null)
			StopCoroutine(hitShaderRoutine);
		hitShaderRoutine = StartCoroutine(HitShaderEffect(new Color(hitColor.R_0To1, hitColor.G_0To1, hitColor.B_0To1, hitColor.A_0To1)));
	}

	IEnumerator HitShaderEffect(Color color)
	{
		SetRimColor(color);
		yield return new WaitForSeconds(HitShaderEffectTime);
		SetRimColor(Color.clear);
		hitShaderRoutine = null;
	}

	void SetRimColor(Color color)
	{
		foreach (Renderer renderer in modelRenders)
		{
			if (renderer != null && renderer.sharedMaterial != null)
				renderer.sharedMaterial.SetColor(ShaderPropertyIDs._RimColor, color);
		}
	}

	/// <summary>
	/// Outlines the aimed-at body: the mount when isHorse, else the rider.
	/// </summary>
	public void ChangeAnimSelectShader(Color outlineColor, float outlineSize, bool isHorse)
	{
		Transform body = isHorse ? (VehicleInstance ?? RiderInstance) : (RiderInstance ?? VehicleInstance);
		if (body == null)
			body = transform;

		foreach (Renderer renderer in body.GetComponentsInChildren<Renderer>(true))
		{
			if (renderer.sharedMaterial == null)
				continue;
			renderer.sharedMaterial.SetColor(ShaderPropertyIDs._linecolor, outlineColor);
			renderer.sharedMaterial.SetFloat(ShaderPropertyIDs._outline, outlineSize);
		}
	}
	#endregion

	#region Animation
	/// <summary>
	/// The rider's animation system, or the mount's (boss's) when there is no rider.
	/// </summary>
	AnimationSystem MainAnimSystem
	{
		get { return riderAnimSystem != null ? riderAnimSystem : vehicleAnimSystem; }
	}

	Animator MainAnimator
	{
		get { return RiderAnim != null ? RiderAnim : VehicleAnim; }
	}

	void ForEachAnimSystem(Action<AnimationSystem> action)
	{
		if (riderAnimSystem != null)
			action(riderAnimSystem);
		if (vehicleAnimSystem != null)
			action(vehicleAnimSystem);
	}

	void SetTriggerAll(int trigger)
	{
		if (RiderAnim != null)
			RiderAnim.SetTrigger(trigger);
		if (VehicleAnim != null)
			VehicleAnim.SetTrigger(trigger);
	}

	void SetMainTrigger(int trigger, Action onEnd = null)
	{
		AnimationSystem system = MainAnimSystem;
		if (system != null)
			system.SetTrigger(trigger, onEnd);
		else if (MainAnimator != null)
			MainAnimator.SetTrigger(trigger);
	}

	/// <summary>
	/// Plays the named animation; onEnd runs when its state is left.
	/// </summary>
	public void TriggerRequestAnimation(string animName, Action onEnd)
	{
		SetMainTrigger(Animator.StringToHash(animName), onEnd);
	}

	public void SetStateEndCallback(int stateName, Action callback)
	{
		if (MainAnimSystem != null)
			MainAnimSystem.SetStateEndCallback(stateName, callback);
	}

	public void SetStateEnterCallback(int stateName, Action callback)
	{
		if (MainAnimSystem != null)
			MainAnimSystem.SetStateEnterCallback(stateName, callback);
	}

	public void ResetTrigger(int trigger)
	{
		if (MainAnimator != null)
			MainAnimator.ResetTrigger(trigger);
	}

	public void SetAnimationBool(int id, bool value)
	{
		if (MainAnimator != null)
			MainAnimator.SetBool(id, value);
	}

	public float GetLayerWeight(int layerIndex)
	{
		return MainAnimator != null ? MainAnimator.GetLayerWeight(layerIndex) : 0.0f;
	}

	public void SetLayerWeight(int layerIndex, float weight)
	{
		if (MainAnimator != null)
			MainAnimator.SetLayerWeight(layerIndex, weight);
	}

	public void CrossFade(string animName)
	{
		if (MainAnimSystem != null)
			MainAnimSystem.CrossFade(animName);
	}

	public void UseRandomIdlePlay()
	{
		ForEachAnimSystem(x => x.UseRandomIdlePlay());
	}

	public void PauseAllAnimation()
	{
		ForEachAnimSystem(x => x.Pause());
	}

	public void ResumeAllAnimation()
	{
		ForEachAnimSystem(x => x.Resume());
	}

	public void SetAllAnimationSpeedByRatio(float rate)
	{
		ForEachAnimSystem(x => x.SetAllAnimationSpeedByRatio(rate));
	}

	public void SetAnimationEffectStartDelayByRatio(float rate)
	{
		ForEachAnimSystem(x => x.SetAnimationEffectStartDelayByRatio(rate));
	}

	public void SetProjectileStartDelayByRatio(float rate)
	{
		ForEachAnimSystem(x => x.SetProjectileStartDelayByRatio(rate));
	}

	public void SetDamagePointByRatio(float rate)
	{
		ForEachAnimSystem(x => x.SetDamagePointByRatio(rate));
	}

	public void SetSoundDelayByRatio(float rate)
	{
		ForEachAnimSystem(x => x.SetSoundDelayByRatio(rate));
	}

	public void SetVibrationDelayByRatio(float rate)
	{
		ForEachAnimSystem(x => x.SetVibraionDelayByRatio(rate));
	}

	/// <summary>
	/// Starts a monster skill: onAim runs when it aims, onFire when it lets its projectile go.
	/// </summary>
	public void TriggerSkill(string animGroupName, Action<ProjectileEffectData> onFire, Action onAim)
	{
		if (MainAnimSystem != null)
			MainAnimSystem.TriggerSkill(Animator.StringToHash(animGroupName), onFire, onAim);
	}

	public void TriggerFire(bool needReload = false)
	{
		if (bowAni != null)
			bowAni.TriggerFire(needReload);
		else
			SetMainTrigger(AnimationConstants.stringHash_Fire);
	}

	public void TriggerReload()
	{
		if (bowAni != null)
			bowAni.TriggerReload();
		else
			SetMainTrigger(AnimationConstants.stringHash_Reload);
	}

	public void TriggerFireStart()
	{
		if (bowAni != null)
			bowAni.TriggerFireStart();
		else
			SetMainTrigger(AnimationConstants.stringHash_FireStart);
	}

	public void TriggerFireFinish()
	{
		if (bowAni != null)
			bowAni.TriggerFireFinish();
		else
			SetMainTrigger(AnimationConstants.stringHash_FireFinish);
	}

	public void TriggerSkillCancel()
	{
		PlayerAnimationBow bow = bowAni as PlayerAnimationBow;
		if (bow != null)
			bow.TriggerSkillCancel();
		else
			SetMainTrigger(AnimationConstants.stringHash_SkillCancel);
	}

	public void TriggerBossSkillCancel(Action onEnd)
	{
		SetMainTrigger(AnimationConstants.stringHash_SkillCancel, onEnd);
	}

	public void TriggerAngry(Action onEnd)
	{
		SetMainTrigger(AnimationConstants.stringHash_Angry, onEnd);
	}

	public void TriggerStun(bool isStart)
	{
		SetMainTrigger(isStart ? AnimationConstants.stringHash_StunStart : AnimationConstants.stringHash_StunEnd);
	}

	public void TriggerTurn()
	{
		SetMainTrigger(AnimationConstants.stringHash_Turn);
	}

	public void TriggerHitWeak()
	{
		SetMainTrigger(AnimationConstants.stringHash_HitWeak);
	}

	public void TriggerHit()
	{
		SetMainTrigger(AnimationConstants.stringHash_Hit);
	}

	/// <summary>
	/// The hit reaction of the body that was hit: the mount's for a mount hit, the rider's (or the
	/// monster's) otherwise.
	/// </summary>
	public void TriggerHit(HitPoint hitPoint)
	{
		switch (hitPoint)
		{
			case HitPoint.HorseHead:
				if (VehicleAnim != null)
					VehicleAnim.SetTrigger(SkeletalModel.Human.HitHeadAnimation);
				break;
			case HitPoint.HorseBody:
				if (VehicleAnim != null)
					VehicleAnim.SetTrigger(SkeletalModel.Human.HitBodyAnimation);
				break;
			case HitPoint.Head:
			case HitPoint.HitHead:
				if (MainAnimator != null)
					MainAnimator.SetTrigger(SkeletalModel.Human.HitHeadAnimation);
				break;
			default:
				if (RiderAnim != null)
					RiderAnim.SetTrigger(SkeletalModel.Human.HitBodyAnimation);
				else
					SetMainTrigger(AnimationConstants.stringHash_Hit);
				break;
		}
	}

	/// <summary>
	/// The hit reaction set on the hit collider (its HitState), else the one of the hit point.
	/// </summary>
	public void TriggerHit(Collider collider, HitPoint hitPoint)
	{
		MonsterColliderInfo info = (collider != null) ? ContainCollider(collider) : null;
		Animator owner = (collider != null) ? collider.GetComponentInParent<Animator>() : null;
		if (info != null && info.hitState != 0 && owner != null)
			owner.SetTrigger(info.hitState);
		else
			TriggerHit(hitPoint);
	}

	public void TriggerBattleIdle()
	{
		SetTriggerAll(AnimationConstants.stringHash_BattleIdle);
	}

	public void TriggerBattleIdle1()
	{
		SetMainTrigger(AnimationConstants.stringHash_BattleIdle1);
	}

	public void TriggerBattleIdle2()
	{
		SetMainTrigger(AnimationConstants.stringHash_BattleIdle2);
	}

	public void TriggerBossStart()
	{
		SetMainTrigger(AnimationConstants.stringHash_BossStart);
	}

	public void TriggerPlayBattle()
	{
		SetTriggerAll(AnimationConstants.stringHash_PlayBattle);
	}

	public void TriggerStopBattle()
	{
		SetTriggerAll(AnimationConstants.stringHash_StopBattle);
	}

	public void EnableBottomLayer(bool enable)
	{
		PlayerAnimationBattle battle = (RiderInstance != null) ? RiderInstance.GetComponent<PlayerAnimationBattle>() : null;
		if (battle != null)
			battle.EnableBottom(enable);
	}

	public void EnableSaddleAnimation(bool enable)
	{
		if (saddle != null)
			saddle.Enable = enable;
	}

	public void EnableTargetSpineAngle(bool enable)
	{
		if (targetSpine != null)
			targetSpine.EnableAngle = enable;
	}

	public void SetFacingTarget(Transform target)
	{
		if (targetSpine != null)
			targetSpine.SetFacingTarget(target);
	}

	public void InActiceStirrupOnly()
	{
		if (saddle != null)
			saddle.InActiveStirrupOnly();
	}

	public void ResetVehicleTransform()
	{
		if (VehicleInstance == null)
			return;
		VehicleInstance.localPosition = Vector3.zero;
		VehicleInstance.localRotation = Quaternion.identity;
	}
	#endregion

	#region Sound
	public void StartLoopSound()
	{
		PlayerAudio audio = vehicleAudio ?? riderAudio;
		if (audio != null)
			audio.StartLoopSound();
	}

	public void TriggerBattleStateSound(FmodStateSoundPlayer.STATE state)
	{
		PlayerAudio audio = riderAudio ?? vehicleAudio;
		if (audio != null)
			audio.TriggerBattleState(state);
		else
			FmodAudioController.Instance.PlayBattleStateSound(state, transform.position, 0f);
	}

	/// <summary>
	/// The hit sound of the body that was hit. With useBodyType the rider's voice follows its body
	/// type.
	/// </summary>
	public void TriggerHitStateSound(HitPoint hitPoint, bool useBodyType)
	{
		PlayerAudio audio = hitPoint.IsVehicleHit() ? (vehicleAudio ?? riderAudio) : (riderAudio ?? vehicleAudio);
		if (audio == null)
			return;

		BodyType bodyType = (useBodyType && MySkeletalModel != null) ? MySkeletalModel.ModelBodyType : BodyType.None;
		audio.TriggerHit(hitPoint, bodyType);
	}

	public void TriggerHitStateSound(c_BattleFiredSkill firedSkill, bool useBodyType)
	{
		TriggerHitStateSound(firedSkill.hitPoint, useBodyType);
	}
	#endregion
}
