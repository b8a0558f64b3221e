/*
 * Implements IWeaponAnimation on top of the required Animator, which is cached in Awake. Fire,
 * pull and weapon type are forwarded to Animator parameters through precomputed hashes.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class PlayerAnimationWeapon : MonoBehaviour, IWeaponAnimation
{
	private Animator anim;

	void Awake()
	{
		anim = GetComponent<Animator>();
	}

	public void TriggerCast()
	{
	}
	
	public void TriggerFire(bool needReload)
	{
		anim.SetTrigger(AnimationConstants.stringHash_Fire);
	}
	
	public void TriggerFireStart()
	{
	}
	
	public void TriggerReload()
	{
	}
	
	public void TriggerFireFinish()
	{
	}

	public void SetWeaponType(AnimationWeaponType type, bool needResetAni)
	{
		anim.SetInteger(AnimationConstants.stringHash_WeaponType, (int)type);
	}

	public void TriggerPull()
	{
		anim.SetTrigger(AnimationConstants.stringHash_Pull);
	}

	public void SetVisibleBow(AnimationWeaponType partsType, bool isLobby, PartsAttachment Bow, PartsAttachment CrossbowL, PartsAttachment CrossbowR)
	{
	}

	public void SetLayerWeight(int layerIndex, float weight)
	{
		// Clamps the weight to 0..1, so 1.5 becomes 1 and -0.2 becomes 0.
		if (weight > 1)
			weight = 1;
		else if (weight < 0)
		    weight = 0;

		// Indexes at or past layerCount are ignored.
		if (layerIndex >= anim.layerCount)
			return;
		anim.SetLayerWeight(layerIndex, weight);
	}

	public float GetLayerWeight(int layerIndex)
	{
		// Returns 0 for an index at or past layerCount instead of querying the Animator.
		if (layerIndex >= anim.layerCount)
			return 0;

		return anim.GetLayerWeight(layerIndex);
	}
}
