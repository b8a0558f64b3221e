/*
 * Drives the player's bow animations by setting Animator parameters: a weapon-type integer, plus
 * triggers for fire, reload, cast, pull, fire start and finish, skill cancel and hand-crossbow
 * readiness. The chosen type is kept in WeaponType. It is reapplied on enable and whenever the
 * game manager reports a switch to the lobby scene, but only on objects that also carry a
 * PlayerAnimationLobby. The overload taking a parts prefab attaches the model to the bow or to
 * both crossbow points, toggles their renderers, then applies the matching animation type, which
 * also forces the lobby stand pose.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class PlayerAnimationBow : MonoBehaviour, IWeaponAnimation
{
	/// <summary>
	/// Cached in Awake; RequireComponent ensures the Animator exists on the same object.
	/// </summary>
	private Animator anim;

	public AnimationWeaponType WeaponType { get; private set; }

	/// <summary>
	/// Holds the isLobby flag from the most recent SetVisibleBow call.
	/// </summary>
	private bool isLobbyMode = false;
	private PlayerAnimationLobby lobbyAnim;

	/// <summary>
	/// Flipped on every hand crossbow shot and reset to true in OnEnable, so the alternation
	/// restarts after each re-enable.
	/// </summary>
	private bool shootL = true;

	private void Awake()
	{
		this.anim = this.GetComponent<Animator>();
		// A null result marks a non-lobby object, and EnableWeaponTypeAnimation then does nothing.
		lobbyAnim = GetComponent<PlayerAnimationLobby>();

		// Unsubscribing happens in OnDestroy, so this handler is removed when the component is
		// destroyed.
		UnitySingletonPersistent<GameManager>.Instance.EvtChangeSceneState += OnChangeGameState;
	}

	private void OnDestroy()
	{
		// Checked first so that, if the GameManager is already gone during teardown, removing the
		// handler is skipped.
		if (UnitySingletonPersistent<GameManager>.ExistInstance())
			UnitySingletonPersistent<GameManager>.Instance.EvtChangeSceneState -= OnChangeGameState;
	}

	void OnEnable()
	{
		shootL = true;
		// Reapplies the stored WeaponType without the ChangeBow trigger, so the Animator's
		// weapon-type integer matches it again after re-enabling.
		EnableWeaponTypeAnimation();
	}

	void OnDisable()
	{
	}

	private void OnChangeGameState(SceneType sceneType)
	{
		// Only the LobbyNew scene reapplies the weapon type; every other scene change is ignored.
		if (sceneType == SceneType.LobbyNew)
		{
			EnableWeaponTypeAnimation();
		}
	}

	private void EnableWeaponTypeAnimation()
	{
		if (lobbyAnim == null )
			return;
		SetWeaponType(this.WeaponType, false);
	}

	public void TriggerFire(bool needReload)
	{
		// On the last arrow both IsLastArrow and Fire are set in the same call.
		if (needReload)
			this.anim.SetTrigger(AnimationConstants.stringHash_IsLastArrow);

		// 손석궁은 짝수 홀수 확인해서 쏘기
		if (this.WeaponType == AnimationWeaponType.HandCrossbow)
			shootL = !shootL;

		this.anim.SetTrigger(AnimationConstants.stringHash_Fire);
	}

	public void TriggerReload()
	{
		// Reload uses the same IsLastArrow trigger that TriggerFire sets when a reload is needed.
		this.anim.SetTrigger (AnimationConstants.stringHash_IsLastArrow);
	}

	/// <summary>
	/// 시전 모션을 재생한다.
	/// </summary>
	public void TriggerCast()
    {
        // Pending FireStart and FireFinish triggers are cleared so one set earlier but not yet
        // consumed cannot drive a transition after the cast.
        this.anim.ResetTrigger(AnimationConstants.stringHash_FireStart);
        this.anim.ResetTrigger(AnimationConstants.stringHash_FireFinish);
		this.anim.SetTrigger (AnimationConstants.stringHash_Cast);
	}

	/// <summary>
	/// Bow context, CrossbowL context, ChangeWeapon
	/// 각 상황에 따라 애니메이션 설정
	/// </summary>
	public void SetWeaponType(AnimationWeaponType type, bool needResetAni)
	{		
		this.anim.SetInteger(AnimationConstants.stringHash_WeaponType, (int)type);
		this.WeaponType = type;
		
		// Internal callers pass false, so the ChangeBow trigger only fires when an outside caller
		// asks for it.
		if (needResetAni)
		{
			ChangeBow();
		}

		// 활 타입이 바뀔 때마다 활 시위 모양이 달라짐, 가만히 서있는 모션으로 강제로 바꿔줌
		PlayerAnimationLobby anim = this.transform.GetComponent<PlayerAnimationLobby>();
		if (anim != null)
		{
			anim.PlayAnimation("StandBranch");
		}
	}

	/// <summary>
	/// 활 변경
	/// </summary>
	private void ChangeBow()
	{
		this.anim.SetTrigger(AnimationConstants.stringHash_ChangeBow);
	}

	/// <summary>
	/// 화살 당기기
	/// </summary>
	public void TriggerPull()
	{
		this.anim.SetTrigger(AnimationConstants.stringHash_Pull);
	}

	/// <summary>
	/// 스킬 캔슬 보우
	/// </summary>
    public void TriggerSkillCancel()
    {
        this.anim.SetTrigger(AnimationConstants.stringHash_SkillCancel);
    }

	/// <summary>
	/// 파이어 모션 끝
	/// </summary>
	public void TriggerFireFinish()
	{
		this.anim.SetTrigger(AnimationConstants.stringHash_FireFinish);
	}

	/// <summary>
	/// 파이어 모션 시작
	/// </summary>
	public void TriggerFireStart()
	{
		this.anim.SetTrigger(AnimationConstants.stringHash_FireStart);
	}

	/// <summary>
	/// 손석궁 모션 시작
	/// </summary>
	public void TriggerReadyToFire()
	{
		this.anim.SetTrigger(AnimationConstants.stringHash_ReadyToFire);
	}

    /// <summary>
    /// 애니메이션 레이어 비율
    /// </summary>
    public void SetLayerWeight(int layerIndex, float weight)
    {
		// Clamps into the range 0 to 1, for example 1.4 becomes 1 and -0.2 becomes 0.
		if (weight > 1f)
			weight = 1f;
		else if (weight < 0f)
			weight = 0f;

        // Indices at or past layerCount are ignored without error.
        if (layerIndex >= this.anim.layerCount)
            return;

        this.anim.SetLayerWeight(layerIndex, weight);
    }

	/// <summary>
	/// 애니메이션 레이어 비율
	/// </summary>
    public float GetLayerWeight(int layerIndex)
    {
        // Returns 0 for an index past the last layer instead of querying the Animator.
        if (layerIndex >= this.anim.layerCount)
        {
            return 0f;
        }

        return this.anim.GetLayerWeight(layerIndex);
    }

	/// <summary>
	/// 활 연출용
	/// Bow, CrossbowL, CrossbowR 따로 존재
	///</summary>
    public void SetWeaponType(CharacterPartsData prefab, PartsAttachment Bow, PartsAttachment CrossbowL, PartsAttachment CrossbowR, bool isLobby = true)
	{
		// Part types outside these cases attach nothing but still go through visibility and weapon
		// type below.
		switch (prefab.PartsType)
		 {
			 case CharacterPartsType.BOW:
				Bow.Attach(prefab);
				 break;
			 case CharacterPartsType.CROBOW:
			 case CharacterPartsType.CROBOW_REPEAT:
				// Both crossbow points receive the same prefab; SetVisibleBow decides which one
				// shows.
				CrossbowL.Attach(prefab);
				CrossbowR.Attach(prefab);
				break;
			 case CharacterPartsType.CROBOW_HAND:
				CrossbowL.Attach(prefab);
				CrossbowR.Attach(prefab);
				break;
		 }

		SetVisibleBow(CharacterConstants.ToAnimationWeaponType(prefab.PartsType) , isLobby, Bow, CrossbowL, CrossbowR);
		SetWeaponType(CharacterConstants.ToAnimationWeaponType(prefab.PartsType), false);
	}

	public void SetVisibleBow(AnimationWeaponType partsType, bool isLobby, PartsAttachment Bow, PartsAttachment CrossbowL, PartsAttachment CrossbowR)
	{
		switch (partsType)
		{
		case AnimationWeaponType.Bow:
			if (Bow.AttachedRenderer != null)
				Bow.AttachedRenderer.enabled = true;
			if (CrossbowL.AttachedRenderer != null)
				CrossbowL.AttachedRenderer.enabled = false;
			if (CrossbowR.AttachedRenderer != null)
				CrossbowR.AttachedRenderer.enabled = false;
			break;
		case AnimationWeaponType.Crossbow:
		case AnimationWeaponType.RepeatCrossbow:
			if (Bow.AttachedRenderer != null)
				Bow.AttachedRenderer.enabled = false;
			// For two-handed crossbows the lobby shows only the right model and gameplay only the
			// left.
			if(isLobby)
			{
				if (CrossbowL.AttachedRenderer != null)
					CrossbowL.AttachedRenderer.enabled = false;
				if (CrossbowR.AttachedRenderer != null)
					CrossbowR.AttachedRenderer.enabled = true;
			}			
			else
			{
				if (CrossbowL.AttachedRenderer != null)
					CrossbowL.AttachedRenderer.enabled = true;
				if (CrossbowR.AttachedRenderer != null)
					CrossbowR.AttachedRenderer.enabled = false;
			}
		
			break;
		// The hand crossbow shows both models, one per hand.
		case AnimationWeaponType.HandCrossbow:
			if ( Bow.AttachedRenderer != null )
				Bow.AttachedRenderer.enabled = false;
			if ( CrossbowL.AttachedRenderer != null )
				CrossbowL.AttachedRenderer.enabled = true;
			if ( CrossbowR.AttachedRenderer != null )
				CrossbowR.AttachedRenderer.enabled = true;
			break;
		}
		// Stored after the renderers are toggled.
		this.isLobbyMode = isLobby;
	}

	/// <summary>
	/// 활시위 놓기
	/// </summary>
	public void AnimEventBeforeShootEnd()
	{
	}
}
