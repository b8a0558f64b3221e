/// <summary>
/// Holds the integer ids that Unity's Animator.StringToHash gives for animator parameter and state
/// names. Callers pass these ints to SetTrigger, SetBool or SetFloat, or compare them with a
/// state's hash, instead of hashing a string on every call. Each field has a static initializer, so
/// every hash is computed once, when the class is first used. An id only matches when its string is
/// spelled exactly as in the animator controller. CapeAnimation reads the cape entries.
/// </summary>
public class AnimationConstants
{
	// Param - AnimationSystem 에서는 사용처가 없지만, Monster Script 에서 접근하기 위해서 Common 영역으로 변경.
	public static int stringHash_Angle		  = UnityEngine.Animator.StringToHash("Angle");
	public static int stringHash_AttackReady	= UnityEngine.Animator.StringToHash("AttackReady");
	public static int stringHash_BattleStart	= UnityEngine.Animator.StringToHash("BattleStart");
	public static int stringHash_BattleResult   = UnityEngine.Animator.StringToHash("BattleResult");

	//Trigger
	public static int stringHash_Aim			= UnityEngine.Animator.StringToHash("Aim1");
	public static int stringHash_Cast		   = UnityEngine.Animator.StringToHash("Cast");
	public static int stringHash_Fire		   = UnityEngine.Animator.StringToHash("Fire");
	/// <summary>
	/// The string here is "ShootL", with no underscore. So this id is not the same as
	/// stringHash_ShootL, which hashes "Shoot_L". Use whichever name the target controller really
	/// has.
	/// </summary>
	public static int stringHash_CrossBowShootHand = UnityEngine.Animator.StringToHash("ShootL");
	public static int stringHash_Shoot		  = UnityEngine.Animator.StringToHash("Shoot");
	public static int stringHash_ShootL		 = UnityEngine.Animator.StringToHash("Shoot_L");
	public static int stringHash_ShootR		 = UnityEngine.Animator.StringToHash("Shoot_R");
	public static int stringHash_ShootEnd	   = UnityEngine.Animator.StringToHash("ShootEnd");
	/// <summary>
	/// AnimationSystem.Awake names each skill's aim state as "Aim" plus the last character of its
	/// shootStateName. For example, a shoot state "Shoot1" gets its MecanimAim event on "Aim1", the
	/// same string that stringHash_Aim hashes.
	/// </summary>
	public static int stringHash_Shoot1		 = UnityEngine.Animator.StringToHash("Shoot1");
	public static int stringHash_Shoot2		 = UnityEngine.Animator.StringToHash("Shoot2");
	public static int stringHash_Shoot3		 = UnityEngine.Animator.StringToHash("Shoot3");
	public static int stringHash_Shoot4		 = UnityEngine.Animator.StringToHash("Shoot4");
	public static int stringHash_Turn		   = UnityEngine.Animator.StringToHash("Turn");
	public static int stringHash_StartRun	   = UnityEngine.Animator.StringToHash("StartRun");
	public static int stringHash_StopRun		= UnityEngine.Animator.StringToHash("StopRun");
	public static int stringHash_StunStart	  = UnityEngine.Animator.StringToHash("StunStart");
	public static int stringHash_StunEnd		= UnityEngine.Animator.StringToHash("StunEnd");

	//State
	public static int stringHash_Angry		  = UnityEngine.Animator.StringToHash("Angry");
	public static int stringHash_Sprint		 = UnityEngine.Animator.StringToHash("Sprint");
	public static int stringHash_Run			= UnityEngine.Animator.StringToHash("Run");
	public static int stringHash_BattleIdle	 = UnityEngine.Animator.StringToHash("BattleIdle");
	public static int stringHash_BattleIdle1	= UnityEngine.Animator.StringToHash("BattleIdle1");
	public static int stringHash_BattleIdle2	= UnityEngine.Animator.StringToHash("BattleIdle2");
	public static int stringHash_RunSlow		= UnityEngine.Animator.StringToHash("RunSlow");
	public static int stringHash_Pull		   = UnityEngine.Animator.StringToHash("Pull");
	public static int stringHash_SkillCancel	= UnityEngine.Animator.StringToHash("SkillCancel");
	public static int stringHash_SkillCancelBase= UnityEngine.Animator.StringToHash("SkillCancelBase");

	//애니메이터에서 사용중인 화살갯수 체크하여 마지막남은화살이면 Shoot_RCbow로 트리거.
	public static int stringHash_IsLastArrow    = UnityEngine.Animator.StringToHash("IsLastArrow");
	public static int stringHash_WeaponType	 = UnityEngine.Animator.StringToHash("WeaponType");
	/// <summary>
	/// Each crossbow family groups its entries under one suffix (_RCbow, _Cbow, _HCbow). The HCbow
	/// family splits its shot into _L and _R. Only RCbow and HCbow have a Remove entry, and Cbow
	/// has only Shoot, Reload and Down.
	/// </summary>
	public static int stringHash_Shoot_RCbow	= UnityEngine.Animator.StringToHash("Shoot_RCbow");
	public static int stringHash_Remove_RCbow   = UnityEngine.Animator.StringToHash("Remove_RCbow");
	public static int stringHash_Down_RCbow	 = UnityEngine.Animator.StringToHash("Down_RCbow");
	public static int stringHash_Reload_RCbow   = UnityEngine.Animator.StringToHash("Reload_RCbow");
	public static int stringHash_Shoot_Cbow	 = UnityEngine.Animator.StringToHash("Shoot_Cbow");
	public static int stringHash_Reload_Cbow	= UnityEngine.Animator.StringToHash("Reload_Cbow");
	public static int stringHash_Down_Cbow	  = UnityEngine.Animator.StringToHash("Down_Cbow");
	public static int stringHash_Shoot_HCbow_L  = UnityEngine.Animator.StringToHash("Shoot_HCbow_L");
	public static int stringHash_Shoot_HCbow_R  = UnityEngine.Animator.StringToHash("Shoot_HCbow_R");
	public static int stringHash_Remove_HCbow   = UnityEngine.Animator.StringToHash("Remove_HCbow");
	public static int stringHash_Down_HCbow	 = UnityEngine.Animator.StringToHash("Down_HCbow");
	public static int stringHash_Reload_HCbow   = UnityEngine.Animator.StringToHash("Reload_HCbow");
	public static int stringHash_Reload		 = UnityEngine.Animator.StringToHash("Reload");	   //발사체 활과 다른점은 장전 모션 하나만 실행되고 Idle로 돌아감
																								   //실제적으로 쏘질 않고 플레이어의 CrossbowTrigger에만 SetTrigger하며 발사체가 나간것처럼 이펙트만 실행됨.
																								   //제자리에서 발사 시작과 종료
	public static int stringHash_FireStart	  = UnityEngine.Animator.StringToHash("FireStart");
	public static int stringHash_FireFinish	 = UnityEngine.Animator.StringToHash("FireFinish");

	//모바일 특별스킬 추가
	public static int stringHash_ReadyToFire	= UnityEngine.Animator.StringToHash("ReadyToFire"); //베히모스 용 - 발사 준비 상태로 전환
	public static int stringHash_ChangeBow	  = UnityEngine.Animator.StringToHash("ChangeBow"); //몬스터에서 전환될때 사용

	//Monster
	public static int stringHash_HitWeak		  = UnityEngine.Animator.StringToHash("HitWeak");		 // 약점
	public static int stringHash_Hit			  = UnityEngine.Animator.StringToHash("Hit");			 // 몸통
	public static int stringHash_GroggySkill	  = UnityEngine.Animator.StringToHash("GroggySkill");	 //기절상태에서 점프어택
	public static int stringHash_BossStart		= UnityEngine.Animator.StringToHash("BossStart");
	public static int stringHash_IsMonster		= UnityEngine.Animator.StringToHash("IsMonster");	 // 트리거
	public static int stringHash_EquipSkill	   = UnityEngine.Animator.StringToHash("EquipSkill");   // 무기를 뽑을때 EquipStart EquipEnd 전용
	public static int stringHash_BattleVictory2   = UnityEngine.Animator.StringToHash("BattleVictory2");   // 무장해제 포즈
	/// <summary>
	/// 애니메이터 파라메터
	/// </summary>
	public static int stringHash_PlayBattle = UnityEngine.Animator.StringToHash("PlayBattle");
	/// <summary>
	/// This hashes the same string as stringHash_CapeBattleStop, so both fields hold one id. A
	/// trigger sent with either reaches a parameter named StopBattle on whichever animator receives
	/// it.
	/// </summary>
	public static int stringHash_StopBattle = UnityEngine.Animator.StringToHash("StopBattle");
	public static int stringHash_NeedQuickTurn = UnityEngine.Animator.StringToHash("NeedQuickTurn");
	public static int stringHash_Stand1 = UnityEngine.Animator.StringToHash("Stand1");
	/// <summary>
	/// The Stand variants spell the suffix with a capital B (_RCBow, _HCBow), but the Shoot, Reload
	/// and Down families use _RCbow and _HCbow. The hash is taken of the exact string, so each
	/// entry must match the controller's own spelling.
	/// </summary>
	public static int stringHash_Stand1RCBow = UnityEngine.Animator.StringToHash("Stand1_RCBow");
	public static int stringHash_Stand1HCBow = UnityEngine.Animator.StringToHash("Stand1_HCBow");
	public static int stringHash_Stand2 = UnityEngine.Animator.StringToHash("Stand2");
	public static int stringHash_Stand2RCBow = UnityEngine.Animator.StringToHash("Stand2_RCBow");
	public static int stringHash_Stand2HCBow = UnityEngine.Animator.StringToHash("Stand2_HCBow");

	/// <summary>
	/// 망토 여부에 따른 애니메이션 파라미터 분할
	/// </summary>
	public static int stringHash_CapeHitHead = UnityEngine.Animator.StringToHash("StartHitHead");
	/// <summary>
	/// CapeAnimation.CapeLayerSetting first moves the cape to the Cape layer and then fires this
	/// trigger on the cape's own Animator. It skips both steps when no cape object is assigned. Its
	/// string is "StartBattle", not the "PlayBattle" of stringHash_PlayBattle.
	/// </summary>
	public static int stringHash_CapeBattleStart = UnityEngine.Animator.StringToHash("StartBattle");
	/// <summary>
	/// CapeAnimation.CapeOff sends this trigger to the cape Animator only while a cape object is
	/// assigned.
	/// </summary>
	public static int stringHash_CapeBattleStop = UnityEngine.Animator.StringToHash("StopBattle");
}
