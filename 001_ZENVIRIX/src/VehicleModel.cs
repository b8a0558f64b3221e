/*
 * Wraps a mount GameObject. The constructor reads its PlayerSaddle, VehicleCostume and
 * PlayerCollider and initialises the costume's skin attachment, so the object needs all three
 * components. Link and LinkWithOutStirrupBeh seat a SkeletalModel through the saddle, record it as
 * LinkedModel and copy this vehicle's shadow type onto the rider. Animation calls forward to
 * PlayerAnimationLobby on the same object and return early when it is missing.
 */
using UnityEngine;

public class VehicleModel
{
	public class Vehicle
	{
		public	const string		HitBodyAnimation	= "HitBody";
		public	const string		HitHeadAnimation	= "HitHead";
		public	const string		IdleAnimation		= "Idle";
		public	const string		LoseAnimation		= "Lose";
		public	const string		RunAnimation		= "Run";
		public	const string		LobbyRunAnimation		= "Lobby_Run";
		public	const string		EquipAnimation		= "Equip";
		public	const string		Idle1Animation		= "Idle1";
		public	const string		Idle2Animation		= "Idle2";
		public	const string		SprintAnimation		= "Sprint";
		public const string		RunStopTrigger      = "RunStop";
		public const string		MatchAnimation      = "Match";
	}

	[SerializeField]
	private ModelShadowController m_shadowCtrler;
	private PlayerCollider playerCollider;
	public int VehicleItemid;

	VehicleCostume costume;
	PlayerSaddle playerSaddle;

	public VehicleModel(GameObject skeletonObject, VehicleBodyType bodyType)
	{
		SkeletalGameObject = skeletonObject;

		ModelBodyType = bodyType;

		playerSaddle = skeletonObject.GetComponent<PlayerSaddle>();
		costume = skeletonObject.GetComponent<VehicleCostume>();
		playerCollider = skeletonObject.GetComponent<PlayerCollider>();

		// The skin point is the only costume attachment kept; Attach forwards every skin to it.
		Body = costume.SkinPoint;
		LinkPoint = playerSaddle.LinkedPoint;

		Body.Initialize();
	}


	public SkeletalModel LinkedModel { get; private set; }

	LinkPoint LinkPoint { get; set; }

	public GameObject SkeletalGameObject { get; private set; }

	public VehicleBodyType ModelBodyType { get; private set; }

	PartsAttachment Body { get; set; }

	public ModelShadowController shadowCtrler
	{
		get { return m_shadowCtrler; }
		set { m_shadowCtrler = value; }
	}

	public VehicleCostume GetCostume {
		get { return costume; }
	}

	public PlayerCollider GetPlayerCollider
	{
		get	{ return playerCollider;}
	}

	public void SetModelActive(bool bActive)
	{
		if (SkeletalGameObject == null) 
			return;

		if( SkeletalGameObject.activeInHierarchy != bActive )
		{
			SkeletalGameObject.SetActive(bActive);
		}
	}
	
	public void Attach(VehiclePartsData skin_)
	{
		Body.Attach(skin_);
	}

	public void Link(SkeletalModel model_)
	{
		playerSaddle.Link(model_.SkeletalGameObject.transform);
		LinkedModel = model_;
        UpdateLinkedShadow();
	}

	public void LinkWithOutStirrupBeh(SkeletalModel model_)
	{
		playerSaddle.LinkWithOutStirrupBeh(model_.SkeletalGameObject.transform);
		LinkedModel = model_;
        UpdateLinkedShadow();
	}

	/// <summary>
	/// Changes only the stirrup through the saddle; LinkedModel and the rider's shadow are left as
	/// they were.
	/// </summary>
	public void LinkStirrupBeh(SkeletalModel model_)
	{
		playerSaddle.LinkStirrupBeh(model_.SkeletalGameObject.transform);
	}

	/// <summary>
	/// Deactivates only the stirrup; the rider stays linked and LinkedModel is kept.
	/// </summary>
	public void UnlinkOnlyStirrup()
	{
		playerSaddle.InActiveStirrupOnly();
	}

	/// <summary>
	/// The shadow is synced before LinkedModel is cleared, because UpdateLinkedShadow does nothing
	/// once LinkedModel is null; the departing rider keeps the vehicle's shadow type.
	/// </summary>
	public void Unlink()
	{
		playerSaddle.Unlink(null);
        UpdateLinkedShadow();
        LinkedModel = null;
	}

	/// <summary>
	/// Returns a default AnimatorStateInfo instead of reading one when no lobby animation component
	/// is present.
	/// </summary>
	public AnimatorStateInfo GetCurrentAnimatorStateInof()
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		if(animation_ == null)
			return new AnimatorStateInfo();

		return animation_.GetCurrentLobbyAnimatorStateInfo();
	}

	public void PlayAnimation(string name, float duration = 0)
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		if(animation_ == null)
			return;
		
		animation_.PlayAnimation(name, null, duration);
	}

	public void PlayAnimationDirect(string name, float duration = 0)
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		if(animation_ == null)
			return;
		
		animation_.PlayAnimationDirect(name, null, duration);
	}


	public void StopAnimation()
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		if(animation_ == null)
			return;
		
		animation_.StopAnimation();
	}

	
	/// <summary>
	/// Fires the named trigger through the lobby animation component rather than the Animator
	/// directly.
	/// </summary>
	public void SetTrigger(string name)
	{		
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();

		if(animation_ == null)
			return;

		animation_.PlayerAnimationByTrigger(name);

	}

	public void ExitStateEvent(string name)
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		if(animation_ == null)
			return;
		
		animation_.ExitStateEvent(name);
	}

    /// <summary>
    /// Copies this vehicle's shadow type to the rider's controller when both a rider and its
    /// controller exist. This vehicle's own shadowCtrler is read without a check, so it has to be
    /// set before a rider is linked or unlinked.
    /// </summary>
    void UpdateLinkedShadow()
    {
        if (LinkedModel != null && LinkedModel.shadowCtrler != null)
        {
            LinkedModel.shadowCtrler.SetShadowType(shadowCtrler.shadowType);
        }
    }
}
