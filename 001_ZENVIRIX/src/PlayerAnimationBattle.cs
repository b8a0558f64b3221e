/*
 * Battle animation helpers that fetch sibling components once in Awake, then set a layer weight,
 * fire an animator trigger looked up by collider index, and show or hide a child weapon found by
 * name.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
[RequireComponent(typeof(Animator))]
public class PlayerAnimationBattle : MonoBehaviour 
{
	AnimationSystem		animationSystem;

	Animator			anim;
	PlayerAudio			audioComp;
	PlayerCollider		colliderComp;

	Transform 			additionalWeapon = null;

	void Awake()
	{
		this.animationSystem	= GetComponent<AnimationSystem>();
		this.anim				= GetComponent<Animator>();
		this.audioComp			= GetComponent<PlayerAudio>();
		this.colliderComp		= GetComponent<PlayerCollider>();
	}

	public void EnableBottom(bool isEnable)
	{
		if( this.anim.layerCount > 1 )
			this.anim.SetLayerWeight( 3, (isEnable==true)?1.0f:0.0f );
	}

	public void TriggerColliderIndex(int colliderIndex)
	{
		if( this.colliderComp == null ) {
			return;
		}

		var animStateHash = colliderComp.GetColliderAniState(colliderIndex);
		// A zero hash is treated as no mapped state and skipped.
		if( animStateHash != 0 )
		{
			this.anim.SetTrigger( animStateHash );
		}
	}

	public void ShowAdditionalWeapon(string transformName)
	{
		// The child is looked up only once; later calls reuse it even if another name is passed.
		if(additionalWeapon == null)
		{
			additionalWeapon = transform.FindChild(transformName);
		}

		additionalWeapon.gameObject.SetActive (true);
	}
	public void HideAdditionalWeapon()
	{
		// Nothing to hide until ShowAdditionalWeapon has found the child.
		if(additionalWeapon == null)
		{
			return;
		}

		additionalWeapon.gameObject.SetActive (false);
	}
}
