/*
 * Represents a creature made of a rider and a vehicle. SetRider caches the rider's costume, link
 * point, PvP weak point and facial animation components, and SetVehicle links the rider animation
 * to the vehicle saddle. Most other members forward to those cached components or to bowAni.
 * SetRider must therefore run before the weak-point, facial and link-point members are used.
 */
using UnityEngine;

public class TheCharacter : TheCreature
{
    private VehicleRunEffect vehicleRunEffect;
    private PlayerCostume playerCostume;
    private PlayerLinkPoint playerLinkPoint;
    private PlayerPvpWeakPoint pvpWeakPoint;
    private PlayerAnimationFacial playerAnimFacial;
    private AnimationWeaponType weaponType;

    public override void Initialize(int index = 0)
    {
        base.Initialize(index);
    }

    public override void PlayFacialAnimation(string animationName)
    {
        // The skeletal model is found through ModelManager by the rider's game object, not through
        // MySkeletalModel.
        SkeletalModel skmodel = Singleton<ModelManager>.Instance.FindSkeletalModelBy(Rider.gameObject);
        if (skmodel.FacialAnimation != null)
        {
            skmodel.FacialAnimation.CrossFade(animationName);
        }
    }

    public void StopFacialAnimation()
    {
    }

    public override Vector3 GetCenterPosition()
    {
        return transform.position;
    }

    public override void TriggerColliderIndex(int colliderIndex, HitPoint hitpoint) 
    {
    }

	public override void SetRider(Transform rider)
	{
		base.SetRider(rider);
        playerCostume = rider.GetComponent<PlayerCostume>();
        playerLinkPoint = rider.GetComponent<PlayerLinkPoint>();
        pvpWeakPoint = rider.GetComponentSurely<PlayerPvpWeakPoint>();
        playerAnimFacial = rider.GetComponentSurely<PlayerAnimationFacial>();

        // Adds the weak points' colliders to the base class's collider cache.
        AddCacheCollider(pvpWeakPoint.weakPoints);
	}

    protected override void SetVehicle(Transform vehicle)
    {
        base.SetVehicle(vehicle);

        PlayerSaddle playerSaddle = vehicle.GetComponent<PlayerSaddle>();

        if (RiderAnim != null && playerSaddle != null)
            playerSaddle.LinkedPoint.Link(RiderAnim.transform);

        vehicleRunEffect = vehicle.GetComponent<VehicleRunEffect>();
        if (vehicleRunEffect == null)
        {
            return;
        }

		// At quality settings above 1 the vehicle's shadow effect object is turned off; at 0 or 1
		// it is left as it is.
		if (Singleton<OptionInfo>.I.Quality > 1 && vehicleRunEffect.ShadowFx != null)
		{
            vehicleRunEffect.ShadowFx.SetActive(false);
		}
    }

	public void SetModel(Transform rider, Transform vehicle, SkeletalModel skeletalModel)
	{
		// Assigns the instances directly, bypassing SetRider and SetVehicle, so the cached rider
		// components and the saddle link are not set up here.
		RiderInstance = rider;
		VehicleInstance = vehicle;
		MySkeletalModel = skeletalModel;
	}

    void OnEnable()
    {
        // Re-applies the last type stored by SetWeaponType, passing false where SetWeaponType
        // passes true, so the weapon state comes back after the object is re-enabled.
        if (bowAni != null)
            bowAni.SetWeaponType(weaponType, false);
    }
	
	public void SetWeaponType(AnimationWeaponType type)
	{
		if (bowAni != null)
        {
            // The type is remembered only when bowAni exists.
            weaponType = type;
			bowAni.SetWeaponType(type,true);
        }
	}

    public void SetVisibleBow(AnimationWeaponType partsType, bool isLobby, PartsAttachment Bow, PartsAttachment CrossbowL, PartsAttachment CrossbowR)
    {
		if (bowAni != null)
			bowAni.SetVisibleBow(partsType, isLobby, Bow, CrossbowL, CrossbowR);
    }

    public void EnableRunEffect(bool enable)
    {
        // Unity's object truth test is false for a missing or destroyed effect, so this does
        // nothing without a run effect.
        if (vehicleRunEffect)
        {
            vehicleRunEffect.EnableRunEffect(enable);
        }
    }

    public LinkPoint LinkPointArrow
    {
        get { return playerLinkPoint.linkPointArrow; }
    }

    public LinkPoint LinkPointCbArrow
    {
        get { return playerLinkPoint.linkPointCbArrow; }
    }

    public LinkPoint LinkPointCbArrowL
    {
        get { return playerLinkPoint.linkPointCbArrowL; }
    }

    public void SetPvpWeakPoint(int index)
    {
        pvpWeakPoint.SetWeakPoint(index);
        // Placing a weak point also plays the State_Weak_Make battle state sound; clearing one
        // plays none.
        TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_Weak_Make);
    }

    public void ClearPvpWeakPoint()
    {
        pvpWeakPoint.ClearWeakPoint();
    }

    public void MovePvpWeakPoint(Transform tr, Vector3 offset, Vector3 hitNormal, byte collindex)
    {
        pvpWeakPoint.MoveActiveWeakPointTo(tr, offset, hitNormal, collindex);
    }

    public void GetActiveWeakPointPos(out byte collIndex, out Vector3 offset, out Vector3 normal)
    {
        pvpWeakPoint.GetActiveWeakPointPos(out collIndex, out offset, out normal);
    }

    public void SetActiveWeakPointPos(Transform parentTr, Vector3 pos, Vector3 normal)
    {
        pvpWeakPoint.SetActiveWeakPointPos(parentTr, pos, normal);
    }

    public void PlayBattleFacialAnimationByName(string name)
    {
        playerAnimFacial.PlayAnimationByName(name);
    }

    public void HitHeadCapeAnim()
    {
    }
}
