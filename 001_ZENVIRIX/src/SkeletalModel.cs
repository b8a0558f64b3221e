/*
 * Wraps a player character GameObject for display. Construction collects the PlayerCostume
 * attachment points, the Animator, the PlayerCollider and a FacingCamera component from that
 * object. Attach then sends each CharacterPartsData to the matching attachment according to its
 * parts type. Weapon parts go to PlayerAnimationBow, which SetLobbyAnimation and
 * SetBattleAnimation later use to show the bow or crossbow attachments. Most animation methods
 * look up PlayerAnimationLobby on the same object at each call and return early when it is absent.
 * The nested classes hold animation names as string constants.
 */
using UnityEngine;

public class SkeletalModel
{
	public class Human
	{
		/// <summary>
		/// Facial names are kept apart from the body names; SelectAnimation here has the same value
		/// as Human.SelectAnimation.
		/// </summary>
		public class Facial
		{
			public const string BattleAnimation = "Battle";
			public const string PainAnimation = "Pain";
			public const string TwingleAnimation = "Twingle";
			public const string SelectAnimation = "Select";
		}

		public	const string		AimAnimation		= "Aim";
		public	const string		AttackIdleAnimation	= "AttackIdle";
		public	const string		AttackReadyAnimation = "AttackReady";
		public	const string		AvoidAnimation		= "Avoid";
		public	const string		DieAnimation		= "Die";
		public	const string		DismountAnimation	= "Dismount";
		public	const string		EntranceAnimation	= "Entrance";
		public	const string		DebuffAnimation	= "Debuff";
		public	const string		HitArrowAnimation	= "HitArrow";
		public	const string		HitBodyAnimation	= "HitBody";
		public	const string		HitHeadAnimation	= "HitHead";
		public	const string		HitLeftAnimation	= "HitLeft";
		public	const string		HitRightAnimation	= "HitRight";
		public	const string		IdleAnimation		= "Idle";
		public	const string		Idle1Animation		= "Idle1";
		public	const string		Idle2Animation		= "Idle2";
		public const string		LoseAnimation		= "Lose";
		public const string		MatchAnimation		= "Match";
		public	const string		PullAnimation		= "Pull";
		public	const string		ReloadAnimation		= "Reload";
		public	const string		SelectAnimation		= "Select";
		public	const string		ShootAnimation		= "Shoot";
		/// <summary>
		/// The Entry constants map to strings ending in Branch and the StandN_ constants to strings
		/// ending in Lobby, so a constant's name and its value differ.
		/// </summary>
		public	const string		StandEntryAnimation	= "StandBranch";
		public	const string		Stand1_EntryAnimation	= "Stand1Branch";
		public	const string		Stand2_EntryAnimation	= "Stand2Branch";
		public	const string		Stand1_Animation	= "Stand1Lobby";
		public	const string		Stand2_Animation	= "Stand2Lobby";
		public	const string		Stand3_Animation	= "Stand3Lobby";
		public	const string		Stand4_Animation	= "Stand4Lobby";
		public	const string		Stand1Animation		= "Stand1";
		public	const string		Stand1_RCbowAnimation		= "Stand1_RCbow";
		public	const string		Stand2Animation		= "Stand2";
		public const string		HitWeakAnimation		= "HitWeak";
		public const string         RideAnimation       = "Ride";
		public const string         SitAnimation       = "Sit";
		public const string         SitDownAnimation       = "SitDown";
		public const string         StandUpAnimation       = "StandUp";
		public const string         MatchBowAnimation = "Match_Bow";
		public const string         MatchRCBowAnimation = "Match_RCBow";
		public const string         MatchHCBowAnimation = "Match_HCBow";

	}

	public long accountId = 0;

	public long playeridx;

	/// <summary>
	/// Added by AddMissingComponent in SetSekeltalObject, so once a model is built
	/// IsFacingCameraEnable has a component to read and write.
	/// </summary>
	FacingCamera facingCamera;

	PlayerCostume costume;

	/// <summary>
	/// Assigned only in Attach for a weapon part, so GetBowAniWeapontype needs a weapon attached
	/// first, and SetAnimationWeaponType, SetLobbyAnimation and SetBattleAnimation do nothing
	/// before that.
	/// </summary>
	PlayerAnimationBow bowani;
	PlayerAnimationFacial facialani;

	PlayerCollider		 playerCollider;

	private PlayerLinkPoint playerLinkPoint = null;

	/// <summary>
	/// Holds the last weapon part passed to Attach; other part types leave it unchanged.
	/// </summary>
	public CharacterPartsData bowPartsInfo;

	public AnimationWeaponType GetBowAniWeapontype
	{
		get	{ return bowani.WeaponType;}
	}

	public string BodyPartName { get; private set; }

	public Animation FacialAnimation { get; private set; }

	public PlayerCostume GetCostume {
		get { return costume; }
	}

	public PlayerCollider GetPlayerCollider
	{
		get	{ return playerCollider;}
	}

	/// <summary>
	/// Fetched from the skeletal object on first read and cached; if the component is missing, the
	/// lookup runs again on each later read.
	/// </summary>
	public PlayerLinkPoint GetPlayerLinkPoint
	{
		get {
			if( playerLinkPoint == null )
			{
				playerLinkPoint = SkeletalGameObject.GetComponent<PlayerLinkPoint>();
			}

			return playerLinkPoint;
		}
	}
	
	public bool IsFacingCameraEnable {
		get { return facingCamera.enabled; }
		set { facingCamera.enabled = value; }
	}

	public NetLookInfo Costume { get; set; }

	public BodyType ModelBodyType { get; private set; }

	public PartsAttachment Hair { get; private set;}
	public PartsAttachment Face { get; private set;}
	public PartsAttachment Helmet { get; private set;}
	public PartsAttachment Body { get; private set;}
	public PartsAttachment Arms { get; private set;}
	public PartsAttachment Boots { get; private set;}

	public PartsAttachment Bow { get; private set; }
	public PartsAttachment CrossbowL { get; private set; }
	public PartsAttachment CrossbowR { get; private set; }

	public GameObject SkeletalGameObject { get; private set; }

	[SerializeField]
	private ModelShadowController m_shadowCtrler;
	public ModelShadowController shadowCtrler
	{
		get { return m_shadowCtrler; }
		set { m_shadowCtrler = value; }
	}

	public VehicleModel vehicleModel { get; set; }

	/// <summary>
	/// Adds a FacingCamera only when none is cached and a skeletal object exists, then calls Init
	/// on it whether it was new or already present.
	/// </summary>
	public void SetFacingCamera()
	{
		if(facingCamera == null && SkeletalGameObject != null)
		{
			facingCamera = NGUITools.AddMissingComponent< FacingCamera >( SkeletalGameObject );
		}

		if(facingCamera != null)
			facingCamera.Init();
	}

	public SkeletalModel(GameObject sobj_, BodyType bodyType)
	{
		SetSekeltalObject(sobj_, bodyType);
	}

	/// <summary>
	/// Can be called again to rebind the wrapper to another object. The PlayerCostume must supply
	/// every attachment point, because each one is initialised right away. Hair and Helmet get the
	/// same HeadPoint attachment, so it is initialised twice and parts attached through either name
	/// land on one point.
	/// </summary>
	public void SetSekeltalObject(GameObject skeletonObject, BodyType bodyType)
	{
		SkeletalGameObject = skeletonObject;
		facingCamera = NGUITools.AddMissingComponent< FacingCamera >( skeletonObject );

		ModelBodyType = bodyType;

		Animator animator = skeletonObject.GetComponent<Animator>();
		// Zeroes layer 3 so the model starts with that layer off; PlaySkillAnimation and
		// SetModelActive do the same step.
		if(animator.layerCount > 1)
			animator.SetLayerWeight(3, 0); // skill layer

		costume = skeletonObject.GetComponent<PlayerCostume>();

		Arms = costume.ArmsPoint;
		Body = costume.BodyPoint;
		Face = costume.FacePoint;
		Hair = costume.HeadPoint;
		Helmet = costume.HeadPoint;		// 머리에 장착되는 관계로 HeadPoint로 붙임
		Bow = costume.BowPoint;
		CrossbowL = costume.CrossbowLPoint;
		CrossbowR = costume.CrossbowRPoint;
		Boots = costume.LegsPoint;

		// initialize parts attachment.
		Arms.Initialize();
		Body.Initialize();
		Face.Initialize();
		Hair.Initialize();
		Helmet.Initialize();
		Bow.Initialize();
		CrossbowL.Initialize();
		CrossbowR.Initialize();
		Boots.Initialize();

		playerCollider = skeletonObject.GetComponent<PlayerCollider>();
	}

	public void SetBodyPartName(string name)
	{
		this.BodyPartName = name;
	}

	/// <summary>
	/// Dispatch is on part_.PartsType, not expectType; the check region makes no change, so a part
	/// whose type has no case in the switch is ignored.
	/// </summary>
	public void Attach(CharacterPartsData part_, CharacterPartsType expectType , bool _islobby = true)
	{
		#region check skeleton type

		if(expectType == CharacterPartsType.HEAD)
		{
			if(part_.PartsType != CharacterPartsType.HEAD && part_.PartsType != CharacterPartsType.FULLFACE_HELMET)
			{
			}
		}
		else if(expectType == CharacterPartsType.WEAPON_ALL)
		{
			if(part_.PartsType != CharacterPartsType.BOW && part_.PartsType != CharacterPartsType.CROBOW && part_.PartsType != CharacterPartsType.CROBOW_HAND && part_.PartsType != CharacterPartsType.CROBOW_REPEAT)
			{
			}
		}
		else
		{
		}
		#endregion

		switch(part_.PartsType)
		{
		case CharacterPartsType.ARMS:
			Arms.Attach(part_);
			break;

		case CharacterPartsType.BODY:
			// A body part also records its material name, which BodyPartName exposes later.
			BodyPartName = part_.material.name;
			Body.Attach(part_);
			break;

		case CharacterPartsType.LEGS:
			Boots.Attach(part_);
			break;

		case CharacterPartsType.FACE:
			Face.Attach(part_);
			facialani = SkeletalGameObject.GetComponent< PlayerAnimationFacial >();

			if(facialani != null)
			{
				// The child searched for under the face attachment is named after the enum value,
				// so it is FACE, and the first Animation found below it becomes the facial
				// animation component.
				string findname = part_.PartsType.ToString();
				facialani.FaceAnimationComp = Face.transform.FindChild( findname ).GetComponentInChildren< Animation >();
				facialani.OnSetFaceAnimationComp();
			}
			else
			{
				throw new Hwal2ClientException("No PlayerAnimationFacial component", null);
			}
			break;

		case CharacterPartsType.FULLFACE_HELMET:
			Face.AttachedRenderer.enabled = false;		// full face 투구는 입이 다 가림
			Hair.Attach(part_);
			Hair.AttachedRenderer.enabled = true;
			break;

		case CharacterPartsType.HEAD:
			// Turns the face renderer back on in case a full-face helmet hid it earlier; both head
			// types are attached through Hair.
			Face.AttachedRenderer.enabled = true;
			Hair.Attach(part_);
			Hair.AttachedRenderer.enabled = true;
			break;

		case CharacterPartsType.BOW :
		case CharacterPartsType.CROBOW_HAND:
		case CharacterPartsType.CROBOW:
		case CharacterPartsType.CROBOW_REPEAT:
			// The part is not attached here directly. It is handed, with all three weapon
			// attachments, to PlayerAnimationBow.SetWeaponType.
			bowani = SkeletalGameObject.GetComponent<PlayerAnimationBow>();
			bowani.SetWeaponType(part_, Bow, CrossbowL, CrossbowR, true);
			bowPartsInfo = part_;
			break;
		}

	}

	/// <summary>
	/// Sets which weapon renderers are visible. Bow shows only the bow. Crossbow and RepeatCrossbow
	/// hide the bow and show the right crossbow in the lobby or the left one otherwise.
	/// HandCrossbow shows both crossbows. Any other type leaves the renderers as they are.
	/// </summary>
	public void SetLobbySkillEquipSet(AnimationWeaponType _type , bool _isLobby)
	{
		switch(_type)
		{
		case AnimationWeaponType.Bow:
		{
			Bow.AttachedRenderer.enabled = true;
			CrossbowL.AttachedRenderer.enabled = false;
			CrossbowR.AttachedRenderer.enabled = false;
		}
		break;

		case AnimationWeaponType.Crossbow:
		case AnimationWeaponType.RepeatCrossbow:
		{
			Bow.AttachedRenderer.enabled = false;
			if(_isLobby)
			{
				CrossbowL.AttachedRenderer.enabled = false;
				CrossbowR.AttachedRenderer.enabled = true;
			}
			else
			{
				CrossbowL.AttachedRenderer.enabled = true;
				CrossbowR.AttachedRenderer.enabled = false;
			}
		}
		break;

		case AnimationWeaponType.HandCrossbow:
		{
			Bow.AttachedRenderer.enabled = false;
			CrossbowL.AttachedRenderer.enabled = true;
			CrossbowR.AttachedRenderer.enabled = true;
		}
		break;
		}

	}

	/// <summary>
	/// Unlike the other wrappers, it also returns when the skeletal object is null and forwards an
	/// end callback; duration defaults to 0 and is passed through unchanged.
	/// </summary>
	public void PlayAnimation(string name, float duration = 0, System.Action endCallback = null)
	{
		if (SkeletalGameObject == null) 
			return;
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();

		if(animation_ == null)
			return;
		
		animation_.PlayAnimation(name, endCallback, duration);
	}

	public void PlayAnimationDirect(string name, float duration = 0)
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();

		if(animation_ == null)
			return;
		
		animation_.PlayAnimationDirect(name, null, duration);
	}

	public void PlayAnimationByTrigger(string name)
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();

		if(animation_ == null)
			return;

		animation_.PlayerAnimationByTrigger(name);
	}

	public void StopAnimation()
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		if(animation_ == null)
			return;

		animation_.StopAnimation();
	}

	public AnimatorStateInfo GetCurrentLobbyAnimatorInfo()
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		return animation_.GetCurrentLobbyAnimatorStateInfo();
	}

	public void PlaySkillAnimation(string name , float duration = 0)
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		if(animation_ == null)
			return;

		// Layer 3 weight is cleared before the skill animation is played directly.
		Animator animator = SkeletalGameObject.GetComponent<Animator>();
		if(animator.layerCount > 1)
			animator.SetLayerWeight(3, 0); // skill layer

		animation_.PlayAnimationDirect(name, null, duration);
	}
	
	
	/// <summary>
	/// Despite its name, this sets an Animator bool parameter, looked up by its hash, to bactive.
	/// </summary>
	public void AnimationSetTrigger(int hash, bool bactive)
	{
		Animator _ani = SkeletalGameObject.GetComponent<Animator>();
		_ani.SetBool(hash, bactive);
	}

	/// <summary>
	/// Puts a transform at its parent's origin with no rotation and unit scale.
	/// </summary>
	public static void InitializeTransform(Transform tm)
	{
		tm.localPosition = Vector3.zero;
		tm.localRotation = Quaternion.identity;
		tm.localScale = Vector3.one;
	}

	/// <summary>
	/// Acts only when the active state changes, so the animation argument plays only on a switch to
	/// active; for a model that is already active it is ignored.
	/// </summary>
	public void SetModelActive(bool isActive, string animation = "")
	{
		if (SkeletalGameObject == null) 
			return;

		if( SkeletalGameObject.activeInHierarchy != isActive )
		{
			SkeletalGameObject.SetActive(isActive);
			if(isActive)
			{
				Animator animator = SkeletalGameObject.GetComponent<Animator>();
				if(animator.layerCount > 1)
					animator.SetLayerWeight(3, 0); // skill layer

				if(!string.IsNullOrEmpty(animation))
					PlayAnimation(animation);
			}
		}
	}

	public void ExitStateEvent(string name)
	{
		PlayerAnimationLobby animation_ = SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		if(animation_ == null)
			return;

		animation_.ExitStateEvent(name);
	}

	/// <summary>
	/// Does nothing until a weapon part has been attached, because bowani is only set in Attach.
	/// </summary>
	public void SetAnimationWeaponType(AnimationWeaponType bowType)
	{
		if( bowani != null )
		{
			bowani.SetWeaponType( bowType, true );
		}
	}

	/// <summary>
	/// The lobby and battle variants differ only in the flag passed to SetVisibleBow, along with
	/// the current weapon type and the three weapon attachments.
	/// </summary>
	public void SetLobbyAnimation()
	{
		if( bowani != null )
		{
			bowani.SetVisibleBow(bowani.WeaponType, true, Bow, CrossbowL, CrossbowR);
		}
	}

	public void SetBattleAnimation()
	{
		if(bowani != null)
		{
			bowani.SetVisibleBow(bowani.WeaponType, false, Bow, CrossbowL, CrossbowR);
		}
	}

}
