/*
 * Holds a player's battle stats: base values from character and weapon rows, plus a large set of
 * serialized modifier and stat-level counters. The constructors choose the Heavy, Standard or Slim
 * attack, shield and max HP columns by body type. They also copy PullingTime, ReloadTime and
 * HorseHeadStunTime from the weapon into private *Original fields marked NonSerialized.
 * GetAbilityFromNewMeta builds a fresh instance from new rows and reuses this instance's originals
 * for any row passed as null. ClearOldStatData zeroes the working totals, most modifiers and every
 * float Temp field, while snapHash folds the three Calc timing fields into a running 32-bit hash.
 */
using System;

/// <summary>
/// Serializable, so the public int fields travel with the object and the NonSerialized ones do not.
/// </summary>
[System.Serializable]
public class c_BattlePlayerAbility
{
	/// <summary>
	/// Set by every constructor. GetAbilityFromNewMeta also overwrites it on this instance, not
	/// only on the copy it returns.
	/// </summary>
	public long playerId;
	
	/// <summary>
	/// CalcStunTime, CalcPullingTime and CalcReloadTime are the only fields snapHash mixes in. No
	/// code in this class assigns any Calc field, so they keep whatever value they are given from
	/// outside, or 0.
	/// </summary>
	public int CalcHealth;
	public int CalcShield;
	public int CalcAttack;
	public int CalcStunTime;
	public int CalcPullingTime;
	public int CalcReloadTime;
	
	/// <summary>
	/// Serialized modifiers. ClearOldStatData zeroes every *Per field in this group but keeps the
	/// flat HeadshotAttack, SkillAttack, BuffTime, Defence, MobAttack and MobDefence values.
	/// </summary>
	public int HealthPer;
	public int ShieldPer;
	public int AttackPer;
	public int HeadshotAttack;
	public int HeadshotAttackPer;
	public int SkillAttack;
	public int SkillAttackPer;
	public int BuffTime;
	public int BuffTimePer;
	public int Defence;
	public int DefencePer;
	public int MobAttack;
	public int MobAttackPer;
	public int MobDefence;
	public int MobDefencePer;
	public int StunTimePer;
	public int PullingTimePer;
	public int ReloadTimePer;
	
	/// <summary>
	/// ClearOldStatData zeroes every field in this block and in the two blocks after it.
	/// </summary>
	public int DecSkillCoolPerAll;
	public int SkillUseCountFire;
	public int SkillUseCountIce;
	public int SkillUseCountPoison;
	public int SkillUseCountLightning;
	public int SkillUseCountDumpling;
	public int SkillUseCountRiceBall;
	public int SkillUseCountSpur;
	public int SkillUseCountDecoyDoll;
	
	public int TakeDamageValAddedFire;	
	public int TakeWpnIncresedDamageFire;
	public int TakeDamageValAddedIce;
	public int DecMountSpeedPerIce;
	public int TakeDotValLightning;
	public int DecAimSpeedPerLightning;
	public int TakeDotValToHealthPoison;
	public int RumbleMainCameraPulsePoison;
	public int HealPerDumpling;
	public int ShieldRecoveryPerRiceBall;
	public int SkillUseCountArrowRain;
	public int TakeDotValArrowRain;
	public int NogroggyCount;
	public int WeakAttackPer;
	public int ShortBowAttackPer;
	public int CompositeBowAttackPer;
	public int LongBowAttackper;
	public int CrossbowAttackPer;
	public int RepeatCrossbowAttackPer;
	public int HandCrossbowAttackPer;

	public int HeadshotDefencePer;
	public int DecStunTimePer;
	public int DecBuffTimePer;
	public int HeadshotDefence;
	public int DecFreezeDurationPer;
	public int SpeedPer;
	public int DirectionSwitchPer;				
	public int TakeWpnDecresedDamage;
	public int TakeReduceDamage;
	public int HealPer;
	public int ShieldRecoveryPer;
	public int RumbleMainCameraPulse;
	public int IncAimSpeedPer;
	public int DecAimSpeedPer;
	public int TakeDotVal;
	public int FireArrow;
	public int TakeDamageIncWpnPer;
	public int TakeDamageVal;
	public int DebuffDamageVal;
	public int SpurItemEffect;  
	public int TakeWpnIncresedDamage;
	public int PenetratePer;
	public int HealthCriticalPer;
	public int SkillEnhenceRiceBall;
	public int SkillEnhenceDecoy;

	/// <summary>
	/// ClearOldStatData resets each *PerStatLevel field here. It leaves AttackStatLevel,
	/// HealthStatLevel, ShieldStatLevel, PullingTimeStatLevel, ReloadTimeStatLevel and
	/// StunTimeStatLevel untouched.
	/// </summary>
	public int AttackStatLevel;
	public int AttackPerStatLevel;
	public int HealthStatLevel;
	public int HealthPerStatLevel;
	public int ShieldStatLevel;
	public int ShieldPerStatLevel;
	public int PullingTimeStatLevel;
	public int PullingTimePerStatLevel;
	public int ReloadTimeStatLevel;
	public int ReloadTimePerStatLevel;
	public int StunTimeStatLevel;
	public int StunTimePerStatLevel;

	/// <summary>
	/// ClearOldStatData zeroes every StatLevel field from here down.
	/// </summary>
	public int HeadshotAttackPerStatLevel;
	public int SkillAttackPerStatLevel;
	public int BuffTimePerStatLevel;
	public int MobAttackPerStatLevel;
	public int DefencePerStatLevel;
	public int MobDefencePerStatLevel;
	public int SkillUseCountFireStatLevel;
	public int SkillUseCountIceStatLevel;
	public int SkillUseCountPoisonStatLevel;
	public int SkillUseCountLightningStatLevel;
	public int SkillUseCountDumplingStatLevel;
	public int SkillUseCountRiceBallStatLevel;
	public int SkillUseCountSpurStatLevel;
	public int SkillUseCountDecoyDollStatLevel;
	public int DecSkillCoolPerAllStatLevel;
	public int TakeDamageValAddedFireStatLevel;	
	public int TakeWpnIncresedDamageFireStatLevel;
	public int TakeDamageValAddedIceStatLevel;
	public int DecMountSpeedPerIceStatLevel;
	public int TakeDotValLightningStatLevel;
	public int DecAimSpeedPerLightningStatLevel;
	public int TakeDotValToHealthPoisonStatLevel;
	public int RumbleMainCameraPulsePoisonStatLevel;
	public int HealPerDumplingStatLevel;
	public int ShieldRecoveryPerRiceBallStatLevel;
	public int SkillUseCountArrowRainStatLevel;
	public int TakeDotValArrowRainStatLevel;
	public int NogroggyCountStatLevel;
	public int WeakAttackPerStatLevel;
	public int ShortBowAttackPerStatLevel;
	public int CompositeBowAttackPerStatLevel;
	public int LongBowAttackperStatLevel;
	public int CrossbowAttackPerStatLevel;
	public int RepeatCrossbowAttackPerStatLevel;
	public int HandCrossbowAttackPerStatLevel;
	public int HeadshotDefencePerStatLevel;
	public int DecStunTimePerStatLevel;
	public int DecBuffTimePerStatLevel;
	public int HeadshotDefenceStatLevel;
	public int DecFreezeDurationPerStatLevel;
	public int SpeedPerStatLevel;
	public int DirectionSwitchPerStatLevel;
	public int TakeWpnDecresedDamageStatLevel;
	public int TakeReduceDamageStatLevel;
	public int HealPerStatLevel;
	public int ShieldRecoveryPerStatLevel;
	public int RumbleMainCameraPulseStatLevel;
	public int IncAimSpeedPerStatLevel;
	public int DecAimSpeedPerStatLevel;
	public int TakeDotValStatLevel;
	public int FireArrowStatLevel;
	public int TakeDamageIncWpnPerStatLevel;
	public int TakeDamageValStatLevel;
	public int DebuffDamageValStatLevel; 
	public int SpurItemEffectStatLevel;  
	public int TakeWpnIncresedDamageStatLevel;
	public int PenetratePerStatLevel;
	public int HealthCriticalPerStatLevel;
	public int SkillEnhenceRiceBallStatLevel;
	public int SkillEnhenceDecoyStatLevel;
	
	/// <summary>
	/// Base values from the character and weapon rows. Serializers that honor NonSerialized skip
	/// them, so a deserialized copy holds 0 here. GetAbilityFromNewMeta would then carry those
	/// zeros over when a row is null.
	/// </summary>
	[NonSerialized] int AttackOriginal;
	[NonSerialized] int HealthOriginal;
	[NonSerialized] int ShieldOriginal;
	[NonSerialized] int PullingTimeOriginal;
	[NonSerialized] int ReloadTimeOriginal;
	[NonSerialized] int StunTimeOriginal;

	/// <summary>
	/// Private working totals. They are also left out of serialization, and ClearOldStatData zeroes
	/// them.
	/// </summary>
	[NonSerialized] int Health;
	[NonSerialized] int Shield;
	[NonSerialized] int Attack;
	[NonSerialized] int StunTime;
	[NonSerialized] int PullingTime;
	[NonSerialized] int ReloadTime;

	/// <summary>
	/// Float scratch values for the stats. ClearOldStatData zeroes every Temp field in this class.
	/// </summary>
	[NonSerialized] float HealthTemp;
	[NonSerialized] float ShieldTemp;
	[NonSerialized] float AttackTemp;
	[NonSerialized] float StunTimeTemp;
	[NonSerialized] float PullingTimeTemp;
	[NonSerialized] float ReloadTimeTemp;

	[NonSerialized] float HealthPerTemp;
	[NonSerialized] float ShieldPerTemp;
	[NonSerialized] float AttackPerTemp;
	[NonSerialized] float HeadshotAttackTemp;
	[NonSerialized] float HeadshotAttackPerTemp;
	[NonSerialized] float SkillAttackTemp;
	[NonSerialized] float SkillAttackPerTemp;
	[NonSerialized] float BuffTimeTemp;
	[NonSerialized] float BuffTimePerTemp;
	[NonSerialized] float DefenceTemp;
	[NonSerialized] float DefencePerTemp;
	[NonSerialized] float MobAttackTemp;
	[NonSerialized] float MobAttackPerTemp;
	[NonSerialized] float MobDefenceTemp;
	[NonSerialized] float MobDefencePerTemp;
	[NonSerialized] float StunTimePerTemp;
	[NonSerialized] float PullingTimePerTemp;
	[NonSerialized] float ReloadTimePerTemp;

	[NonSerialized] float DecSkillCoolPerAllTemp;
	[NonSerialized] float SkillUseCountFireTemp;
	[NonSerialized] float SkillUseCountIceTemp;
	[NonSerialized] float SkillUseCountPoisonTemp;
	[NonSerialized] float SkillUseCountLightningTemp;
	[NonSerialized] float SkillUseCountDumplingTemp;
	[NonSerialized] float SkillUseCountRiceBallTemp;
	[NonSerialized] float SkillUseCountSpurTemp;
	[NonSerialized] float SkillUseCountDecoyDollTemp;

	[NonSerialized] float TakeDamageValAddedFireTemp;	
	[NonSerialized] float TakeWpnIncresedDamageFireTemp;
	[NonSerialized] float TakeDamageValAddedIceTemp;
	[NonSerialized] float DecMountSpeedPerIceTemp;
	[NonSerialized] float TakeDotValLightningTemp;
	[NonSerialized] float DecAimSpeedPerLightningTemp;
	[NonSerialized] float TakeDotValToHealthPoisonTemp;
	[NonSerialized] float RumbleMainCameraPulsePoisonTemp;
	[NonSerialized] float HealPerDumplingTemp;
	[NonSerialized] float ShieldRecoveryPerRiceBallTemp;
	[NonSerialized] float SkillUseCountArrowRainTemp;
	[NonSerialized] float TakeDotValArrowRainTemp;
	[NonSerialized] float NogroggyCountTemp;
	[NonSerialized] float WeakAttackPerTemp;
	[NonSerialized] float ShortBowAttackPerTemp;
	[NonSerialized] float CompositeBowAttackPerTemp;
	[NonSerialized] float LongBowAttackperTemp;
	[NonSerialized] float CrossbowAttackPerTemp;
	[NonSerialized] float RepeatCrossbowAttackPerTemp;
	[NonSerialized] float HandCrossbowAttackPerTemp;
	[NonSerialized] float HeadshotDefencePerTemp;
	[NonSerialized] float DecStunTimePerTemp;
	[NonSerialized] float DecBuffTimePerTemp;
	[NonSerialized] float HeadshotDefenceTemp;
	[NonSerialized] float DecFreezeDurationPerTemp;
	[NonSerialized] float SpeedPerTemp;
	[NonSerialized] float DirectionSwitchPerTemp;
	[NonSerialized] float TakeWpnDecresedDamageTemp;
	[NonSerialized] float TakeReduceDamageTemp;
	[NonSerialized] float HealPerTemp;
	[NonSerialized] float ShieldRecoveryPerTemp;
	[NonSerialized] float RumbleMainCameraPulseTemp;
	[NonSerialized] float IncAimSpeedPerTemp;
	[NonSerialized] float DecAimSpeedPerTemp;
	[NonSerialized] float TakeDotValTemp;
	[NonSerialized] float FireArrowTemp;
	[NonSerialized] float TakeDamageIncWpnPerTemp;
	[NonSerialized] float TakeDamageValTemp;
	[NonSerialized] float DebuffDamageValTemp;
	[NonSerialized] float SpurItemEffectTemp;
	[NonSerialized] float TakeWpnIncresedDamageTemp;
	[NonSerialized] float PenetratePerTemp;
	[NonSerialized] float HealthCriticalPerTemp;
	[NonSerialized] float SkillEnhenceRiceBallTemp;
	[NonSerialized] float SkillEnhenceDecoyTemp;

	/// <summary>
	/// Leaves every field at its default, so playerId and all originals are 0.
	/// GetAbilityFromNewMeta starts from this constructor and fills in only playerId and the
	/// originals.
	/// </summary>
	public c_BattlePlayerAbility()
	{
		;
	}

	/// <summary>
	/// Reads PlayerId and BodyType from player, and characterMeta and lWeapon must be non-null
	/// here. A BodyType other than Big, Normal or Small matches no case, so the attack, shield and
	/// health originals stay 0 while the weapon values are still copied.
	/// </summary>
	public c_BattlePlayerAbility(vt_Player player, l_Character characterMeta, l_Weapon lWeapon)
	{
		playerId = player.PlayerId; 
		
		// Body type picks which set of columns on the character row supplies attack, max shield
		// and max HP.
		switch (player.BodyType) 
		{
			case BodyType.Big:
				AttackOriginal = characterMeta.HeavyAttack;
				ShieldOriginal = characterMeta.HeavyMaxShield;
				HealthOriginal = characterMeta.HeavyMaxHp;
				break;
			case BodyType.Normal:
				AttackOriginal = characterMeta.StandardAttack;
				ShieldOriginal = characterMeta.StandardMaxShield;
				HealthOriginal = characterMeta.StandardMaxHp;
				break;
			case BodyType.Small:
				AttackOriginal = characterMeta.SlimAttack;
				ShieldOriginal = characterMeta.SlimMaxShield;
				HealthOriginal = characterMeta.SlimMaxHp;
				break;
		}
		
		// The weapon base values do not depend on body type.
		PullingTimeOriginal = lWeapon.PullingTime;
		ReloadTimeOriginal = lWeapon.ReloadTime;
		StunTimeOriginal = lWeapon.HorseHeadStunTime;
	}

	/// <summary>
	/// Works like the player-based constructor but takes the id and body type directly, so no
	/// vt_Player is needed.
	/// </summary>
	public c_BattlePlayerAbility(long playerId, BodyType bodyType, l_Character characterMeta, l_Weapon lWeapon)
	{
		this.playerId = playerId;
		
		// Big, Normal and Small read the Heavy, Standard and Slim columns. Any other value leaves
		// the three originals at 0.
		switch (bodyType) 
		{
			case BodyType.Big:
				AttackOriginal = characterMeta.HeavyAttack;
				ShieldOriginal = characterMeta.HeavyMaxShield;
				HealthOriginal = characterMeta.HeavyMaxHp;
				break;
			case BodyType.Normal:
				AttackOriginal = characterMeta.StandardAttack;
				ShieldOriginal = characterMeta.StandardMaxShield;
				HealthOriginal = characterMeta.StandardMaxHp;
				break;
			case BodyType.Small:
				AttackOriginal = characterMeta.SlimAttack;
				ShieldOriginal = characterMeta.SlimMaxShield;
				HealthOriginal = characterMeta.SlimMaxHp;
				break;
		}
		
		PullingTimeOriginal = lWeapon.PullingTime;
		ReloadTimeOriginal = lWeapon.ReloadTime;
		StunTimeOriginal = lWeapon.HorseHeadStunTime;
	}

	/// <summary>
	/// Zeroes the working totals, modifiers and Temp fields in place. It does not touch playerId,
	/// the Calc fields or the *Original base values. It also skips the six flat modifiers and the
	/// six non-Per StatLevel fields listed above, so those keep their values after a clear.
	/// </summary>
	private void ClearOldStatData()
	{
		Attack = 0;
		AttackPer = 0;
		Health = 0;
		HealthPer = 0;
		Shield = 0;
		ShieldPer = 0;
		PullingTime = 0;
		PullingTimePer = 0;
		ReloadTime = 0;
		ReloadTimePer = 0;
		StunTime = 0;
		StunTimePer = 0;
		
		HeadshotAttackPer = 0;
        SkillAttackPer = 0;
        BuffTimePer = 0;
        MobAttackPer = 0;
        DefencePer = 0;
        MobDefencePer = 0;				
	    SkillUseCountFire = 0;
		SkillUseCountIce = 0;
		SkillUseCountPoison = 0;
		SkillUseCountLightning = 0;
		SkillUseCountDumpling = 0;
		SkillUseCountRiceBall = 0;
		SkillUseCountSpur = 0;
		SkillUseCountDecoyDoll = 0;
		DecSkillCoolPerAll = 0;	
		TakeDamageValAddedFire = 0;		
	    TakeWpnIncresedDamageFire = 0;
		TakeDamageValAddedIce = 0;
		DecMountSpeedPerIce = 0;
		TakeDotValLightning = 0;
		DecAimSpeedPerLightning = 0;
		TakeDotValToHealthPoison = 0;
		RumbleMainCameraPulsePoison = 0;
		HealPerDumpling = 0;
		ShieldRecoveryPerRiceBall = 0;
		SkillUseCountArrowRain = 0;
		TakeDotValArrowRain = 0;	
		NogroggyCount = 0;
	    WeakAttackPer = 0;
		ShortBowAttackPer = 0;
		CompositeBowAttackPer = 0;
		LongBowAttackper = 0;
		CrossbowAttackPer = 0;
		RepeatCrossbowAttackPer = 0;
		HandCrossbowAttackPer = 0;
       	HeadshotDefencePer = 0;
		DecStunTimePer = 0;
		DecBuffTimePer = 0;
		HeadshotDefence = 0;
		DecFreezeDurationPer = 0;
		SpeedPer = 0;
		DirectionSwitchPer = 0;		
		TakeWpnDecresedDamage = 0;
		TakeReduceDamage = 0;
		HealPer = 0;
		ShieldRecoveryPer = 0;
		RumbleMainCameraPulse = 0;
		IncAimSpeedPer = 0;
		DecAimSpeedPer = 0;
		TakeDotVal = 0;
		FireArrow = 0;
		TakeDamageIncWpnPer = 0;
		TakeDamageVal = 0;
		DebuffDamageVal = 0;
		SpurItemEffect = 0;          
		TakeWpnIncresedDamage = 0;
		PenetratePer = 0;
		HealthCriticalPer = 0;
		SkillEnhenceRiceBall = 0;
		SkillEnhenceDecoy = 0;
		
	    AttackPerStatLevel = 0;
		HealthPerStatLevel = 0;
		ShieldPerStatLevel = 0;
		PullingTimePerStatLevel = 0;
		ReloadTimePerStatLevel = 0;
		StunTimePerStatLevel = 0;		
		
		HeadshotAttackPerStatLevel = 0;
		SkillAttackPerStatLevel = 0;
		BuffTimePerStatLevel = 0;
		MobAttackPerStatLevel = 0;
		DefencePerStatLevel = 0;
		MobDefencePerStatLevel = 0;
		SkillUseCountFireStatLevel = 0;
		SkillUseCountIceStatLevel = 0;
		SkillUseCountPoisonStatLevel = 0;
		SkillUseCountLightningStatLevel = 0;
		SkillUseCountDumplingStatLevel = 0;
		SkillUseCountRiceBallStatLevel = 0;
		SkillUseCountSpurStatLevel = 0;
		SkillUseCountDecoyDollStatLevel = 0;
		DecSkillCoolPerAllStatLevel = 0;
		TakeDamageValAddedFireStatLevel = 0;
		TakeWpnIncresedDamageFireStatLevel = 0;
		TakeDamageValAddedIceStatLevel = 0;
		DecMountSpeedPerIceStatLevel = 0;
		TakeDotValLightningStatLevel = 0;
		DecAimSpeedPerLightningStatLevel = 0;
		TakeDotValToHealthPoisonStatLevel = 0;
		RumbleMainCameraPulsePoisonStatLevel = 0;
		HealPerDumplingStatLevel = 0;
		ShieldRecoveryPerRiceBallStatLevel = 0;
		SkillUseCountArrowRainStatLevel = 0;
		TakeDotValArrowRainStatLevel = 0;
		NogroggyCountStatLevel = 0;
		WeakAttackPerStatLevel = 0;
		ShortBowAttackPerStatLevel = 0;
		CompositeBowAttackPerStatLevel = 0;
		LongBowAttackperStatLevel = 0;
		CrossbowAttackPerStatLevel = 0;
		RepeatCrossbowAttackPerStatLevel = 0;
		HandCrossbowAttackPerStatLevel = 0;
		HeadshotDefencePerStatLevel = 0;
		DecStunTimePerStatLevel = 0;
		DecBuffTimePerStatLevel = 0;
		HeadshotDefenceStatLevel = 0;
		DecFreezeDurationPerStatLevel = 0;
		SpeedPerStatLevel = 0;
		DirectionSwitchPerStatLevel = 0;
		TakeWpnDecresedDamageStatLevel = 0;
		TakeReduceDamageStatLevel = 0;
		HealPerStatLevel = 0;
		ShieldRecoveryPerStatLevel = 0;
		RumbleMainCameraPulseStatLevel = 0;
		IncAimSpeedPerStatLevel = 0;
		DecAimSpeedPerStatLevel = 0;
		TakeDotValStatLevel = 0;
		FireArrowStatLevel = 0;
		TakeDamageIncWpnPerStatLevel = 0;
		TakeDamageValStatLevel = 0;
		DebuffDamageValStatLevel = 0;
		SpurItemEffectStatLevel = 0;
		TakeWpnIncresedDamageStatLevel = 0;
		PenetratePerStatLevel = 0;
		HealthCriticalPerStatLevel = 0;
		SkillEnhenceRiceBallStatLevel = 0;
		SkillEnhenceDecoyStatLevel = 0;
		
		// Every float Temp field is reset here, with none skipped.
		HealthTemp = 0;
		ShieldTemp = 0;
		AttackTemp = 0;
		StunTimeTemp = 0;
		PullingTimeTemp = 0;
		ReloadTimeTemp = 0;

		HealthPerTemp = 0;
		ShieldPerTemp = 0;
		AttackPerTemp = 0;
		HeadshotAttackTemp = 0;
		HeadshotAttackPerTemp = 0;
		SkillAttackTemp = 0;
		SkillAttackPerTemp = 0;
		BuffTimeTemp = 0;
		BuffTimePerTemp = 0;
		DefenceTemp = 0;
		DefencePerTemp = 0;
		MobAttackTemp = 0;
		MobAttackPerTemp = 0;
		MobDefenceTemp = 0;
		MobDefencePerTemp = 0;
		StunTimePerTemp = 0;
		PullingTimePerTemp = 0;
		ReloadTimePerTemp = 0;

		DecSkillCoolPerAllTemp = 0;
		SkillUseCountFireTemp = 0;
		SkillUseCountIceTemp = 0;
		SkillUseCountPoisonTemp = 0;
		SkillUseCountLightningTemp = 0;
		SkillUseCountDumplingTemp = 0;
		SkillUseCountRiceBallTemp = 0;
		SkillUseCountSpurTemp = 0;
		SkillUseCountDecoyDollTemp = 0;

		TakeDamageValAddedFireTemp = 0;
		TakeWpnIncresedDamageFireTemp = 0;
		TakeDamageValAddedIceTemp = 0;
		DecMountSpeedPerIceTemp = 0;
		TakeDotValLightningTemp = 0;
		DecAimSpeedPerLightningTemp = 0;
		TakeDotValToHealthPoisonTemp = 0;
		RumbleMainCameraPulsePoisonTemp = 0;
		HealPerDumplingTemp = 0;
		ShieldRecoveryPerRiceBallTemp = 0;
		SkillUseCountArrowRainTemp = 0;
		TakeDotValArrowRainTemp = 0;
		NogroggyCountTemp = 0;
		WeakAttackPerTemp = 0;
		ShortBowAttackPerTemp = 0;
		CompositeBowAttackPerTemp = 0;
		LongBowAttackperTemp = 0;
		CrossbowAttackPerTemp = 0;
		RepeatCrossbowAttackPerTemp = 0;
		HandCrossbowAttackPerTemp = 0;
		HeadshotDefencePerTemp = 0;
		DecStunTimePerTemp = 0;
		DecBuffTimePerTemp = 0;
		HeadshotDefenceTemp = 0;
		DecFreezeDurationPerTemp = 0;
		SpeedPerTemp = 0;
		DirectionSwitchPerTemp = 0;
		TakeWpnDecresedDamageTemp = 0;
		TakeReduceDamageTemp = 0;
		HealPerTemp = 0;
		ShieldRecoveryPerTemp = 0;
		RumbleMainCameraPulseTemp = 0;
		IncAimSpeedPerTemp = 0;
		DecAimSpeedPerTemp = 0;
		TakeDotValTemp = 0;
		FireArrowTemp = 0;
		TakeDamageIncWpnPerTemp = 0;
		TakeDamageValTemp = 0;
		DebuffDamageValTemp = 0;
		SpurItemEffectTemp = 0;
		TakeWpnIncresedDamageTemp = 0;
		PenetratePerTemp = 0;
		HealthCriticalPerTemp = 0;
		SkillEnhenceRiceBallTemp = 0;
		SkillEnhenceDecoyTemp = 0;
	}
	
	/// <summary>
	/// Updates the caller's running hash in place through ref. Only the three Calc timing fields
	/// feed it, so health, shield, attack and every modifier leave the hash unchanged.
	/// </summary>
	public void snapHash(ref UInt32 hv)
    {
		// Casting an int to UInt32 in an unchecked context keeps its bit pattern, so a negative
		// value adds its two's-complement bits. Equal values cancel under XOR: with hv 0, stun 3,
		// pulling 3 and reload 5, hv is 5 before the swap.
		hv = hv ^ (UInt32)CalcStunTime;
		hv = hv ^ (UInt32)CalcPullingTime;
		hv = hv ^ (UInt32)CalcReloadTime;
		// Swaps the two 16-bit halves; shift binds tighter than &, and & tighter than |. For
		// example, 0x00000005 becomes 0x00050000 and 0x12345678 becomes 0x56781234. Because of the
		// swap, chained calls over several abilities give a result that depends on call order, and
		// two swaps cancel each other.
		hv = (hv & 0xFFFFu) << 16 | hv >> 16 & 0xFFFFu;
	}
	
	/// <summary>
	/// Returns a new instance instead of changing this one's stats. player must be non-null, but
	/// characterMeta and lWeapon may each be null. Only playerId and the six originals are set on
	/// the result, so every modifier, level and Calc field comes back as 0.
	/// </summary>
	public c_BattlePlayerAbility GetAbilityFromNewMeta(vt_Player player, l_Character characterMeta, l_Weapon lWeapon)
	{
		c_BattlePlayerAbility retAbility = new c_BattlePlayerAbility();
	
		// This chained assignment overwrites this instance's playerId as well.
		retAbility.playerId = playerId = player.PlayerId;
		
		// With a character row, the originals follow body type as in the constructors. A body type
		// that matches no case leaves attack, shield and health at 0 and does not fall back to
		// this instance.
		if(characterMeta != null)
		{
			switch (player.BodyType) 
			{
				case BodyType.Big:
					retAbility.AttackOriginal = characterMeta.HeavyAttack;
					retAbility.ShieldOriginal = characterMeta.HeavyMaxShield;
					retAbility.HealthOriginal = characterMeta.HeavyMaxHp;
					break;
				case BodyType.Normal:
					retAbility.AttackOriginal = characterMeta.StandardAttack;
					retAbility.ShieldOriginal = characterMeta.StandardMaxShield;
					retAbility.HealthOriginal = characterMeta.StandardMaxHp;
					break;
				case BodyType.Small:
					retAbility.AttackOriginal = characterMeta.SlimAttack;
					retAbility.ShieldOriginal = characterMeta.SlimMaxShield;
					retAbility.HealthOriginal = characterMeta.SlimMaxHp;
					break;
			}
		}
		else
		{
			// Without a character row, the current base values carry over. retAbility's private
			// fields can be set here because C# access is per type, not per instance.
			retAbility.AttackOriginal = AttackOriginal;
			retAbility.ShieldOriginal = ShieldOriginal;
			retAbility.HealthOriginal = HealthOriginal;
		}
		
		// The weapon values are chosen separately, so a new character row can be paired with the
		// old weapon values, and the reverse.
		if(lWeapon != null)
		{
			retAbility.PullingTimeOriginal = lWeapon.PullingTime;
			retAbility.ReloadTimeOriginal = lWeapon.ReloadTime;
			retAbility.StunTimeOriginal = lWeapon.HorseHeadStunTime;
		}
		else
		{
			// Copies this instance's weapon base values. These are 0 if this instance came from
			// deserialization or from the parameterless constructor.
			retAbility.PullingTimeOriginal = PullingTimeOriginal;
			retAbility.ReloadTimeOriginal = ReloadTimeOriginal;
			retAbility.StunTimeOriginal = StunTimeOriginal;
		}
		
		return retAbility;
	}
}
