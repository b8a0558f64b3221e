/*
 * Computes and applies battle damage, healing and timed buff effects between players and monsters,
 * changing the status objects it is given in place. A hit goes through a public Apply...Damage
 * method. That method calls RequestCalculation for the numeric pipeline (gear damage, draw-time
 * scaling, hit-part percent, defence, health-only damage). It then calls ApplyInstantSkillFunction
 * and ApplyDamageImpl to change shield and health, and MakeFiredSkill to record the result. Buffs
 * are built by MakeBuff, advanced each tick by UpdateBuffState, applied by ApplyBuff and folded
 * into the target's status by UpdateBuffOptions. Active buffs in the shared list also feed
 * modifiers into hits, and several steps draw from damageRand.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Zenrobex;
using ZENVIRIX;



/// <summary>
/// Holds no per-instance data; every member is static, and callers pass in the abilities, weapons,
/// statuses and buff list that each rule reads or changes.
/// </summary>
public class BattleRule
{
	/// <summary>
	/// Tick count of the last useTime that spent a charge in UseSkill. It is static, so it is
	/// shared by every caller and every skill in the process.
	/// </summary>
	static long savedTime = new long();

	/// <summary>
	/// Outcome of one application to a target. healthDamage and shieldDamage are the amounts
	/// actually removed after clamping. realhealthDamage and realShieldDamage are the amounts
	/// requested before clamping. Negative values mean health or shield was restored.
	/// </summary>
	struct ApplyDamageResult {
		public int healthDamage;
		public int shieldDamage;
		public int realShieldDamage;
		public int realhealthDamage;
		public bool isShieldBreak;
		public bool isDead;
	};

	/// <summary>
	/// Numbers produced by the calculation stage before anything is applied to the target.
	/// </summary>
	struct CalcDamageResult
	{
		/// <summary>
		/// Damage aimed at shield first, or at health when there is no shield. Heal and
		/// shield-recovery skills store a negative amount here.
		/// </summary>
		public int ActualDamage;
		/// <summary>
		/// Damage that goes to health even while a shield is up. It is computed only by
		/// CalcInstantDamageImpl; the other calculation paths leave it at 0.
		/// </summary>
		public int HealthOnlyDamage;
		public bool isFullShot;
		/// <summary>
		/// Percent of full draw reached when the shot fired, 0 to 100, as set by CalcEndDamage.
		/// </summary>
		public int castingRate;
	};

	/// <summary>
	/// Sums, as a fraction, the weapon-damage increases and decreases from buffs in the Doing
	/// state. Only the first matching function in each buff counts. The fire variant is read from
	/// buffs on the target, while the plain increase and decrease are read from buffs on the
	/// source.
	/// </summary>
	private static float ApplyWpnIncDamageBonus(List<c_BattleTriggeredBuff> listTriggeredBuff, long sourceId, long targetId)
	{		
		// Fire-type increases are keyed on the buff's targetId matching the hit's target id.
		IEnumerable<c_BattleTriggeredBuff> fireIncList = listTriggeredBuff.Where(
			buff => buff.functionList.Exists(x => x.function == SkillFunction.TakeWpnIncresedDamageFire) && buff.status == SkillStatus.Doing && buff.targetId == targetId
			);
		// Plain increases and decreases are keyed on the buff's targetId matching the hit's source
		// id, so they come from buffs placed on the shooter.
		IEnumerable<c_BattleTriggeredBuff> incList = listTriggeredBuff.Where(
			buff => buff.functionList.Exists(x => x.function == SkillFunction.TakeWpnIncresedDamage) && buff.status == SkillStatus.Doing && buff.targetId == sourceId
			);
		IEnumerable<c_BattleTriggeredBuff> decList = listTriggeredBuff.Where(
			buff => buff.functionList.Exists(x => x.function == SkillFunction.TakeWpnDecresedDamage) && buff.status == SkillStatus.Doing && buff.targetId == sourceId
			);
		int fireIncCount = fireIncList.Count<c_BattleTriggeredBuff>();
		int incCount = incList.Count<c_BattleTriggeredBuff>();
		int decCount = decList.Count<c_BattleTriggeredBuff>();
		float bonus = 0f;
		if (fireIncCount > 0)
		{
			c_BuffFunction fireIncFunction = null;
			using (IEnumerator<c_BattleTriggeredBuff> enumerator = fireIncList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					c_BattleTriggeredBuff triggeredBuff = enumerator.Current;
					fireIncFunction = triggeredBuff.functionList.FirstOrDefault((c_BuffFunction x) => x.function == SkillFunction.TakeWpnIncresedDamageFire);
					if (fireIncFunction != null)
					{
						// Converts the raw stored value to a fraction. For example, if
						// GetUnitValueByStatType returned 10000 for this stat type, a rawValue of
						// 1500 would add 0.15.
						bonus += fireIncFunction.rawValue / StatOptionHelper.GetUnitValueByStatType((StatOption)fireIncFunction.rawType);
					}
				}
			}
		}
		if (incCount > 0)
		{
			c_BuffFunction incFunction = null;
			using (IEnumerator<c_BattleTriggeredBuff> enumerator = incList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					c_BattleTriggeredBuff triggeredBuff = enumerator.Current;
					incFunction = triggeredBuff.functionList.FirstOrDefault((c_BuffFunction x) => x.function == SkillFunction.TakeWpnIncresedDamage);
					if (incFunction != null)
					{
						bonus += incFunction.rawValue / StatOptionHelper.GetUnitValueByStatType((StatOption)incFunction.rawType);
					}
				}
			}
		}
		if (decCount > 0)
		{
			c_BuffFunction decFunction = null;
			using (IEnumerator<c_BattleTriggeredBuff> enumerator = decList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					c_BattleTriggeredBuff triggeredBuff = enumerator.Current;
					decFunction = triggeredBuff.functionList.FirstOrDefault((c_BuffFunction x) => x.function == SkillFunction.TakeWpnDecresedDamage);
					if (decFunction != null)
					{
						// Decreases subtract, so a 0.2 increase and a 0.3 decrease on the same
						// source give a net bonus of -0.1.
						bonus -= decFunction.rawValue / StatOptionHelper.GetUnitValueByStatType((StatOption)decFunction.rawType);
					}
				}
			}
		}
		return bonus;
	}
	/// <summary>
	/// Returns the total damage reduction on the target as a negative fraction, built from buffs in
	/// the Doing state that carry TakeReduceDamage. The result is 0 when none match.
	/// </summary>
	private static float ApplyReduceDamageBonus(List<c_BattleTriggeredBuff> listTriggeredBuff, long targetId)
	{
		IEnumerable<c_BattleTriggeredBuff> reduceList = listTriggeredBuff.Where(
			buff => buff.functionList.Exists(x => x.function == SkillFunction.TakeReduceDamage) && buff.status == SkillStatus.Doing && buff.targetId == targetId
			);

		int count = reduceList.Count<c_BattleTriggeredBuff>();
		float bonus = 0f;
		if (count > 0)
		{
			c_BuffFunction reduceFunction = null;
			using (IEnumerator<c_BattleTriggeredBuff> enumerator = reduceList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					c_BattleTriggeredBuff triggeredBuff = enumerator.Current;
					reduceFunction = triggeredBuff.functionList.FirstOrDefault((c_BuffFunction x) => x.function == SkillFunction.TakeReduceDamage);
					if (reduceFunction != null)
					{
						// Subtracts, so two reductions of 0.1 and 0.15 produce -0.25. Callers
						// multiply this by attack and add it to the damage.
						bonus -= reduceFunction.rawValue / StatOptionHelper.GetUnitValueByStatType((StatOption)reduceFunction.rawType);
					}
				}
			}
		}
		return bonus;
	}
	/// <summary>
	/// Sums flat added-damage values, in plain, ice and fire variants, from Doing-state buffs on
	/// the target. Only the first matching function in each buff counts.
	/// </summary>
	private static int ApplyDamageValAddedBonus(List<c_BattleTriggeredBuff> listTriggeredBuff, long sourceId, long targetId)
	{
		IEnumerable<c_BattleTriggeredBuff> addedList = listTriggeredBuff.Where(
			buff => buff.functionList.Exists(x => x.function == SkillFunction.TakeDamageValAdded ||
			x.function == SkillFunction.TakeDamageValAddedIce ||
			x.function == SkillFunction.TakeDamageValAddedFire) && buff.status == SkillStatus.Doing && buff.targetId == targetId
			);

		int count = addedList.Count<c_BattleTriggeredBuff>();
		int bonus = 0;
		if (count > 0)
		{
			c_BuffFunction addedFunction = null;
			using (IEnumerator<c_BattleTriggeredBuff> enumerator = addedList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					c_BattleTriggeredBuff triggeredBuff = enumerator.Current;
					addedFunction = triggeredBuff.functionList.FirstOrDefault((c_BuffFunction x) => x.function == SkillFunction.TakeDamageValAdded ||
				x.function == SkillFunction.TakeDamageValAddedIce ||
				x.function == SkillFunction.TakeDamageValAddedFire);
					if (addedFunction != null)
					{
						// The divisor is cast to int and the sum is an int, so this is
						// whole-number division and any remainder is dropped.
						bonus += addedFunction.rawValue / (int)StatOptionHelper.GetUnitValueByStatType((StatOption)addedFunction.rawType);
					}
				}
			}
		}
		return bonus;
	}
	/// <summary>
	/// Halves the damage when the target has a Doing-state spur buff; otherwise it returns the
	/// damage unchanged.
	/// </summary>
	private static int ApplySpurItemDamageBonusInPve(int finalDamage, List<c_BattleTriggeredBuff> listTriggeredBuff, long targetId)
	{
		IEnumerable<c_BattleTriggeredBuff> spurList = listTriggeredBuff.Where(
			buff => buff.functionList.Exists(x => x.function == SkillFunction.SpurItemEffect) && buff.status == SkillStatus.Doing && buff.targetId == targetId);

		int count = spurList.Count<c_BattleTriggeredBuff>();
		if (count > 0)
		{
			// The cast truncates, so 75 becomes 37.
			return (int)(finalDamage * 0.5f);
		}
		return finalDamage;
	}
	/// <summary>
	/// Lets a Doing-state mirror-image buff on the target dodge the whole hit on a random roll. A
	/// draw is taken from rand only when such a buff exists, which shifts every later draw from the
	/// same generator.
	/// </summary>
	private static int ApplyMirrorItemDamageBonusInPve(int finalDamage, List<c_BattleTriggeredBuff> listTriggeredBuff, WRandom rand, long targetId)
	{
		IEnumerable<c_BattleTriggeredBuff> mirrorList = listTriggeredBuff.Where(
			buff => buff.functionList.Exists(x => x.function == SkillFunction.MirrorImageItemEffect) && buff.status == SkillStatus.Doing && buff.targetId == targetId);
		int count = mirrorList.Count<c_BattleTriggeredBuff>();
		if (count > 0)
		{
			// A roll of 0 from rand.Next(0, 2) cancels the damage; any other roll keeps it.
			bool isDodged = (rand.Next(0, 2) == 0) ? true : false;
			if (isDodged)
			{
				return 0;
			}
		}
		return finalDamage;
	}
	/// <summary>
	/// Chooses how the calculated numbers reach the target for an instant skill, then applies them
	/// through ApplyInstantDamage. Damage skills use shield-first damage, a heal goes to health, a
	/// shield recovery goes to the shield, and the item effects keep only health-only damage.
	/// </summary>
	private static BattleRule.ApplyDamageResult ApplyInstantSkillFunction(SkillFunction function, int preCalcDamage, int healthOnlyDamage, c_BattlePlayerStatus targetStatus, c_BattlePlayerAbility targetAbility)
	{
		switch (function)
		{
		// Damage skills: preCalcDamage hits the shield first, or health when no shield is up, and
		// healthOnlyDamage always hits health.
		case SkillFunction.TakeDamageVal:
		case SkillFunction.TakeDamageValAdded:
		case SkillFunction.FireArrow:
        case SkillFunction.TakeDamageIncWpnPer:
		case SkillFunction.TakeDamageValAddedFire:
		case SkillFunction.TakeDamageValAddedIce:
			return BattleRule.ApplyInstantDamage(preCalcDamage, healthOnlyDamage, 0, targetStatus, targetAbility);
		case SkillFunction.HealPer:
			// The heal amount arrives negative, so passing it as health-only damage raises health,
			// capped at CalcHealth by ApplyDamageImpl.
			return BattleRule.ApplyInstantDamage(0, preCalcDamage + healthOnlyDamage, 0, targetStatus, targetAbility);
		case SkillFunction.ShieldRecoveryPer:
			// The negative recovery is passed as shield-only damage, which raises the shield.
			// ApplyDamageImpl changes the shield only when it is above zero at entry.
			return BattleRule.ApplyInstantDamage(0, healthOnlyDamage, preCalcDamage, targetStatus, targetAbility);
		// preCalcDamage is dropped for the item effects. RequestCalculation returns zero for them,
		// so nothing changes unless a caller supplies health-only damage.
		case SkillFunction.SpurItemEffect:
			return BattleRule.ApplyInstantDamage(0, healthOnlyDamage, 0, targetStatus, targetAbility);
		case SkillFunction.MirrorImageItemEffect:
			return BattleRule.ApplyInstantDamage(0, healthOnlyDamage, 0, targetStatus, targetAbility);
		}
		// Any function not listed takes the same shield-first damage path as the damage skills.
		return BattleRule.ApplyInstantDamage(preCalcDamage, healthOnlyDamage, 0, targetStatus, targetAbility);
	}
	

	/// <summary>
	/// Runs one buff function for the buff's current status. In the Doing state, the damage and
	/// heal functions apply the buff's precomputed totalBuffDamage. In the Start state, the effect
	/// functions write their settings onto the triggered buff, and UpdateBuffOptions later collects
	/// those settings. A Doing call on an effect function, or a Start call on a damage function,
	/// does nothing and returns a zeroed result.
	/// </summary>
	private static BattleRule.ApplyDamageResult ApplyBuffSkillFunction(SkillFunction function, float value, SkillStatus status, c_BattleTriggeredBuff triggeredBuff, c_BattlePlayerStatus targetStatus, c_BattlePlayerAbility targetAbility)
	{
		switch (function)
		{
		// Shield-first damage over time. ApplyBuffDamage keeps these ticks from killing, leaving
		// the target at 1 health.
		case SkillFunction.TakeDotWpnPer:
		case SkillFunction.TakeDotVal:
        case SkillFunction.TakeDotValLightning:
			if (status == SkillStatus.Doing)
			{
				int damage = triggeredBuff.totalBuffDamage;
				return BattleRule.ApplyBuffDamage(damage, 0, 0, targetStatus, targetAbility);
			}
			break;
        // The only damage-over-time function allowed to kill: it passes true as the last argument
        // to ApplyBuffDamage.
        case SkillFunction.TakeDotValArrowRain:
            if (status == SkillStatus.Doing)
            {
                int damage = triggeredBuff.totalBuffDamage;
                return BattleRule.ApplyBuffDamage(damage, 0, 0, targetStatus, targetAbility, true);
            }
            break;
		// Damage over time that ignores the shield and goes straight to health, still unable to
		// kill.
		case SkillFunction.TakeDotWpnPerToHealth:
		case SkillFunction.TakeDotValToHealth:
        case SkillFunction.TakeDotValToHealthPoison:
			if (status == SkillStatus.Doing)
			{
				int healthOnlyDamage = triggeredBuff.totalBuffDamage;
				return BattleRule.ApplyBuffDamage(0, healthOnlyDamage, 0, targetStatus, targetAbility);
			}
			break;
		// Adds to any aim-sensitivity change already on this buff, whereas the decrease cases
		// below overwrite it.
		case SkillFunction.IncAimSpeedPer:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.incCrosshairsSensitivityPercent += value;
			}
			break;
		// These functions only log an error on the client and change nothing.
		case SkillFunction.IncDotLengthPer:
			if (status == SkillStatus.Start)
			{
				BattleLog.LogError("IncDotLengthPer is invalid in the Client.", new object[0]);
			}
			break;
		case SkillFunction.DecSkillCoolPer:
			if (status == SkillStatus.Start)
			{
				BattleLog.LogError("DecSkillCoolPer is invalid in the Client.", new object[0]);
			}
			break;
		// Stores the slow as a negative fraction. A second such function in the same buff replaces
		// the first rather than adding to it.
		case SkillFunction.DecMountSpeedPer:
        case SkillFunction.DecMountSpeedPerIce:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.incVehicleSpeedPercent = -value;
			}
			break; 
		case SkillFunction.DecAimSpeedPer:
        case SkillFunction.DecAimSpeedPerLightning:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.incCrosshairsSensitivityPercent = -value;
			}
			break;
		// Turns on camera shake, with the function value as its strength.
		case SkillFunction.RumbleMainCameraPulse:
        case SkillFunction.RumbleMainCameraPulsePoison:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.shakeCamera = true;
				triggeredBuff.shakeCameraPowerPer = value;
			}
			break;
		// Shortens the tick interval by the value fraction, with a floor of 100. For example, a
		// tick of 500 with value 0.3 becomes 350, and with value 0.9 it would be 50 and is raised
		// to 100. The totalBuffTickCount set by MakeBuff is not recalculated.
		case SkillFunction.TickFrequency:
			if (status == SkillStatus.Start)
			{
				float buffTick = triggeredBuff.buffTick;
				buffTick -= buffTick * value;
				if (buffTick < 100f)
				{
					buffTick = 100f;
				}
				triggeredBuff.buffTick = (int)buffTick;
			}
			break;
		// A single function both hides the crosshair colour and turns on the illusion effect at
		// the given percent.
		case SkillFunction.DisableAimColor:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.disableCrosshairsColor = true;
				triggeredBuff.enableIllusion = true;
				triggeredBuff.illusionPercent = value;
			}
			break;
		// Turns on spur mode and stores the speed multiplier.
		case SkillFunction.SpurItemEffect:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.spurMode = true;
				triggeredBuff.spurSpeedMultiplierMs = value;
			}
			break;
		// totalBuffDamage is negative for heal buffs, so passing it as health-only damage restores
		// health each Doing tick.
		case SkillFunction.HealPer:
			if (status == SkillStatus.Doing)
			{
				int healAmount = triggeredBuff.totalBuffDamage;
				return BattleRule.ApplyBuffDamage(0, healAmount, 0, targetStatus, targetAbility);
			}
			break;
		case SkillFunction.MirrorImageItemEffect:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.mirrorCloneMode = true;
			}
			break;
		// The fire and plain increases share one field, so the last one applied on this buff wins.
		case SkillFunction.TakeWpnIncresedDamage:
        case SkillFunction.TakeWpnIncresedDamageFire:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.wpnDamageIncPercent = value;
			}
			break;
		case SkillFunction.TakeWpnDecresedDamage:
			if (status == SkillStatus.Start)
			{
				triggeredBuff.wpnDamageDecPercent = value;
			}
			break;
		// These functions are accepted here but do nothing; their effects are read directly from
		// the buff list during hit calculation.
		case SkillFunction.TakeDamageValAddedFire:
		case SkillFunction.TakeDamageValAddedIce:
		case SkillFunction.TakeReduceDamage:
			break;
		// Any function not listed, including TakeDamageValAdded, throws.
		default:
			throw new Exception(string.Format("Invalid SkillFunction:{0}", function));
		}
		return default(BattleRule.ApplyDamageResult);
	}

	

	/// <summary>
	/// Dispatches the calculation stage by the cast skill's function. Weapon-based damage goes to
	/// CalcInstantDamageImpl and flat damage goes to CalcInstantDamageImpl_2. A heal or shield
	/// recovery is computed here as a negative amount, and every other function yields an all-zero
	/// result.
	/// </summary>
	private static BattleRule.CalcDamageResult RequestCalculation(c_BattleCastedSkill castedSkill, c_BattlePlayerAbility casterAbility, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerStatus targetStatus, WRandom damageRand, DateTime castTime, DateTime fireTime, HitPoint hitPoint, bool isMonsterSource, bool isMonsterTarget, int monToChaHeadDmgIncPercent, List<c_BattleTriggeredBuff> listTriggeredBuff)
	{
		switch (castedSkill.function)
		{
		case SkillFunction.TakeDamageValAdded:
		case SkillFunction.FireArrow:
        case SkillFunction.TakeDamageIncWpnPer:
		case SkillFunction.TakeDamageValAddedFire:
		case SkillFunction.TakeDamageValAddedIce:
		{
			return BattleRule.CalcInstantDamageImpl(castedSkill, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, castTime, fireTime, hitPoint, isMonsterSource, isMonsterTarget, monToChaHeadDmgIncPercent, listTriggeredBuff);
		}
		// Flat-value damage uses the second pipeline, which has no draw scaling, no hit-part
		// percent and no health-only damage.
		case SkillFunction.TakeDamageVal:
		{
            return BattleRule.CalcInstantDamageImpl_2(castedSkill.function, castedSkill.value, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, castTime, fireTime, hitPoint, isMonsterSource, isMonsterTarget, monToChaHeadDmgIncPercent, listTriggeredBuff);
		}
		case SkillFunction.HealPer:
		{
			// castedSkill.value is in units of 1/100000 and is added to the dumpling stat. For
			// example, CalcHealth 1000 with value 20000 (0.2) and a stat of 0.05 gives 250,
			// returned as -250.
			int heal = (int)(casterAbility.CalcHealth * (castedSkill.value * 0.00001f + casterAbility.GetStatValueNotMultiplied(StatOption.HealPerDumpling)));
			return new BattleRule.CalcDamageResult
			{
				ActualDamage = -heal
			};
		}
		case SkillFunction.ShieldRecoveryPer:
		{
			// Works like the heal but on CalcShield and the rice-ball stat. For example,
			// CalcShield 400 with value 25000 and a stat of 0 gives 100, returned as -100.
			int shieldRecovery = (int)(casterAbility.CalcShield * (castedSkill.value * 0.00001f + casterAbility.GetStatValueNotMultiplied(StatOption.ShieldRecoveryPerRiceBall)));
			return new BattleRule.CalcDamageResult
			{
				ActualDamage = -shieldRecovery
			};
		}
		case SkillFunction.SpurItemEffect:
			return default(BattleRule.CalcDamageResult);
		case SkillFunction.MirrorImageItemEffect:
			return default(BattleRule.CalcDamageResult);
		}
		// Functions with no case here give zero damage, so ApplyInstantSkillFunction applies
		// nothing from them.
		return default(BattleRule.CalcDamageResult);
	}
	
	
	/// <summary>
	/// Full weapon pipeline: random spread on attack, gear damage, draw-time scaling and the
	/// shooter's shield bonus, hit-part percent, target defence, and then the health-only share.
	/// </summary>
	private static BattleRule.CalcDamageResult CalcInstantDamageImpl(c_BattleCastedSkill castedSkill, c_BattlePlayerAbility casterAbility, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerStatus targetStatus, WRandom damageRand, DateTime castTime, DateTime fireTime, HitPoint hitPoint, bool isMonsterSource, bool isMonsterTarget, int monToChaHeadDmgIncPercent, List<c_BattleTriggeredBuff> listTriggeredBuff)
	{
		BattleRule.CalcDamageResult result = default(BattleRule.CalcDamageResult);
		int baseOptionValueMax = casterWeapon.BaseOptionValueMax;
		FLRandom random = FLRandom.Instance;
		float healthOnlyDamage = 0f;
		// RandomDmgRate is a percent of BaseOptionValueMax. For example, 1000 with a rate of 5
		// gives a spread bound of 50, and the random offset is drawn between -50 and the bound
		// passed as 51.
		float randomDmgRate = casterWeapon.RandomDmgRate * 0.01f;
		int randomRange = (int)(baseOptionValueMax * randomDmgRate);
		int randomDamage = random.Next(-randomRange, randomRange + 1);
		float gearDamage = BattleRule.CalcGearDamage(castedSkill, casterAbility.CalcAttack, casterAbility.GetStatValueNotMultiplied(StatOption.HeadshotAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.SkillAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.MobAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.WeakAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.ShortBowAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.CompositeBowAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.LongBowAttackper), casterAbility.GetStatValueNotMultiplied(StatOption.CrossbowAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.RepeatCrossbowAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.HandCrossbowAttackPer), targetAbility.GetStatValueNotMultiplied(StatOption.MobDefencePer), hitPoint, isMonsterSource, isMonsterTarget, randomDamage, listTriggeredBuff, casterWeapon.weaponCategory);
		// CalcEndDamage also fills isFullShot and castingRate, which travel on to MakeFiredSkill
		// and to buff damage.
		float endDamage = BattleRule.CalcEndDamage(gearDamage, casterWeapon.weaponCategory, casterWeapon.PullingTime, casterStatus.pullingSpOptPercent, casterStatus.shield, castTime, fireTime, out result.isFullShot, out result.castingRate);
		float actualDamage = BattleRule.CalcActualDamage(endDamage, hitPoint, targetStatus.shield, casterWeapon.HeadDmgIncPercent, casterWeapon.BodyDmgIncPercent, casterWeapon.HorseHeadDmgIncPercent, casterWeapon.HorseBodyDmgIncPercent, monToChaHeadDmgIncPercent, isMonsterSource);
		float defenceDamage = BattleRule.CalcDefenceDamage(actualDamage, hitPoint, targetAbility.GetStatValueNotMultiplied(StatOption.DefencePer), targetAbility.GetStatValueNotMultiplied(StatOption.Defence), targetAbility.GetStatValueNotMultiplied(StatOption.HeadshotDefencePer), targetAbility.GetStatValueNotMultiplied(StatOption.HeadshotDefence), targetAbility.GetStatValueNotMultiplied(StatOption.MobDefencePer), isMonsterSource, isMonsterTarget);
		// Whether health-only damage uses penetration or the health-critical percent depends on
		// the target's shield at calculation time, before this hit is applied.
		healthOnlyDamage = BattleRule.CalcHealthOnlyDamage(isMonsterSource, targetStatus.shield > 0, defenceDamage, casterAbility.GetStatValueNotMultiplied(StatOption.PenetratePer), casterAbility.GetStatValueNotMultiplied(StatOption.HealthCriticalPer));
		// Any nonzero result below 1 is rounded up to 1, so a hit that survives defence always
		// deals at least 1. Larger values are truncated, so 37.8 becomes 37.
		int hasDamage = defenceDamage != 0f ? 1 : 0;
		if (hasDamage == 0)
		{
			result.ActualDamage = 0;
		}
		else
		{
			result.ActualDamage = ((defenceDamage < 1f) ? 1 : ((int)defenceDamage));
		}
		// Health-only damage follows the same rule: 0 stays 0, a fraction becomes 1, and anything
		// else is truncated.
		hasDamage = ((healthOnlyDamage != 0f) ? 1 : 0);
		if (hasDamage == 0)
		{
			result.HealthOnlyDamage = 0;
		}
		else
		{
			result.HealthOnlyDamage = ((healthOnlyDamage < 1f) ? 1 : ((int)healthOnlyDamage));
		}
		return result;
	}
	/// <summary>
	/// Flat-damage pipeline for TakeDamageVal. The function value is used as both the base and the
	/// attack, and the result skips draw scaling, hit-part percent and health-only damage.
	/// </summary>
	private static BattleRule.CalcDamageResult CalcInstantDamageImpl_2(SkillFunction skillFunction, int functionValue, c_BattlePlayerAbility casterAbility, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerStatus targetStatus, WRandom damageRand, DateTime castTime, DateTime fireTime, HitPoint hitPoint, bool isMonsterSource, bool isMonsterTarget, int monToChaHeadDmgIncPercent, List<c_BattleTriggeredBuff> listTriggeredBuff)
	{
		float gearDamage;
		// The two calls differ only in the weapon category argument; without a weapon, LongBow is
		// passed.
		if (casterWeapon != null)
		{
            gearDamage = BattleRule.CalcGearDamage_2(skillFunction, functionValue, functionValue, casterAbility.GetStatValueNotMultiplied(StatOption.HeadshotAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.SkillAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.MobAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.WeakAttackPer), targetAbility.GetStatValueNotMultiplied(StatOption.MobDefencePer), hitPoint, isMonsterSource, isMonsterTarget, 0, listTriggeredBuff, casterWeapon.weaponCategory, targetStatus.playerId);
        }
		else
		{
            gearDamage = BattleRule.CalcGearDamage_2(skillFunction, functionValue, functionValue, casterAbility.GetStatValueNotMultiplied(StatOption.HeadshotAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.SkillAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.MobAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.WeakAttackPer), targetAbility.GetStatValueNotMultiplied(StatOption.MobDefencePer), hitPoint, isMonsterSource, isMonsterTarget, 0, listTriggeredBuff, ItemSubCategory.LongBow, targetStatus.playerId);
        }
		float actualDamage = BattleRule.CalcActualDamage_2(gearDamage, hitPoint, monToChaHeadDmgIncPercent, isMonsterSource);
		float defenceDamage = BattleRule.CalcDefenceDamage_2(actualDamage, targetAbility.GetStatValueNotMultiplied(StatOption.DefencePer), targetAbility.GetStatValueNotMultiplied(StatOption.Defence), targetAbility.GetStatValueNotMultiplied(StatOption.MobDefencePer), isMonsterSource, isMonsterTarget);
		// Unlike CalcInstantDamageImpl, there is no round-up to 1; a missed hit point gives 0 and
		// anything else is truncated.
		return new BattleRule.CalcDamageResult
		{
			ActualDamage = (HitPointHelper.IsMissed(hitPoint) ? 0 : ((int)defenceDamage)),
			isFullShot = false
		};
	}

	/// <summary>
	/// Turns a buff's summed function value into per-tick damage or healing. Weapon-based damage
	/// over time uses the weapon's base value and hit-part percents. Value-based damage over time
	/// uses neutral 100 percents. A heal is a negative share of CalcHealth. Effect-only functions
	/// give zero, and anything else throws.
	/// </summary>
	private static BattleRule.CalcDamageResult CalcBuffDamage(SkillFunction function, float functionValue, c_BattlePlayerAbility casterAbility, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerStatus targetStatus, WRandom damageRand, HitPoint hitPoint, bool isMonsterSource, bool isMonsterTarget)
	{
		switch (function)
		{
		case SkillFunction.TakeDotWpnPer:
		case SkillFunction.TakeDotWpnPerToHealth:
		{
			BattleRule.CalcDamageResult result = default(BattleRule.CalcDamageResult);
			// The weapon's BaseOptionValueMax serves as the attack for weapon-percent damage over
			// time; casterWeapon must be non-null on this path.
			int baseOptionValueMax = casterWeapon.BaseOptionValueMax;
			float gearBuffDamage = BattleRule.CalcGearBuffDamage(function, functionValue, casterAbility.CalcAttack, casterAbility.GetStatValueNotMultiplied(StatOption.HeadshotAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.SkillAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.MobAttackPer), targetAbility.GetStatValueNotMultiplied(StatOption.DefencePer), targetAbility.GetStatValueNotMultiplied(StatOption.MobDefencePer), hitPoint, isMonsterSource, isMonsterTarget, baseOptionValueMax);
			result.isFullShot = true;
			// Hit-part percents come from the caster's weapon, and the monster-to-character head
			// percent is passed as 0.
			float actualDamage = BattleRule.CalcActualDamage(gearBuffDamage, hitPoint, targetStatus.shield, casterWeapon.HeadDmgIncPercent, casterWeapon.BodyDmgIncPercent, casterWeapon.HorseHeadDmgIncPercent, casterWeapon.HorseBodyDmgIncPercent, 0, isMonsterSource);
			result.ActualDamage = (int)actualDamage;
			return result;
		}
		case SkillFunction.TakeDotVal:
		case SkillFunction.TakeDotValToHealth:
        case SkillFunction.TakeDotValLightning:
        case SkillFunction.TakeDotValToHealthPoison:
        case SkillFunction.TakeDotValArrowRain:
		{
			BattleRule.CalcDamageResult result = default(BattleRule.CalcDamageResult);
			// Value-based damage over time has no weapon attack, so 0 is passed;
			// CalcGearBuffDamage does not read it for these functions.
			int baseOptionValueMax = 0;
			float gearBuffDamage = BattleRule.CalcGearBuffDamage(function, functionValue, casterAbility.CalcAttack, casterAbility.GetStatValueNotMultiplied(StatOption.HeadshotAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.SkillAttackPer), casterAbility.GetStatValueNotMultiplied(StatOption.MobAttackPer), targetAbility.GetStatValueNotMultiplied(StatOption.DefencePer), targetAbility.GetStatValueNotMultiplied(StatOption.MobDefencePer), hitPoint, isMonsterSource, isMonsterTarget, baseOptionValueMax);
			result.isFullShot = true;
			// All four hit-part percents are 100, so the hit point only matters when GetDamageRate
			// maps it to 0.
			float actualDamage = BattleRule.CalcActualDamage(gearBuffDamage, hitPoint, targetStatus.shield, 100, 100, 100, 100, 0, isMonsterSource);
			result.ActualDamage = (int)actualDamage;
			return result;
		}
		case SkillFunction.HealPer:
		{
			// functionValue is already a fraction here. For example, 0.05 of a CalcHealth of 2000
			// gives 100, returned as -100.
			int heal = (int)(casterAbility.CalcHealth * functionValue);
			return new BattleRule.CalcDamageResult
			{
				ActualDamage = -heal
			};
		}
		case SkillFunction.DecMountSpeedPer:
		case SkillFunction.DecAimSpeedPer:
		case SkillFunction.RumbleMainCameraPulse:
		case SkillFunction.SpurItemEffect:
		case SkillFunction.MirrorImageItemEffect:
		case SkillFunction.TakeWpnIncresedDamage:
        case SkillFunction.TakeWpnIncresedDamageFire:
		case SkillFunction.DecMountSpeedPerIce:
        case SkillFunction.DecAimSpeedPerLightning:
		case SkillFunction.RumbleMainCameraPulsePoison:
		case SkillFunction.TakeWpnDecresedDamage:
		case SkillFunction.TakeReduceDamage:
			return default(BattleRule.CalcDamageResult);
		}
		// Any function outside the lists above throws.
		throw new Exception(string.Format("Invalid SkillFunction:{0}", function));
	}
	/// <summary>
	/// Scales one buff function's value by the table percent for the hit point, then by the draw
	/// percent. If no table row exists for the function, the value is returned unchanged and the
	/// draw percent is not applied.
	/// </summary>
	private static float CalcBuffDamageForHitPoint(SkillFunction function, HitPoint hitPoint, float damage, int castingRate, bool isMonsterTarget)
	{
		l_SkilledArrowDamageInc damageInc = l_SkilledArrowDamageInc.List.Find((l_SkilledArrowDamageInc x) => x.SkillFunctionId == (int)function);
		if (damageInc == null)
		{
			return damage;
		}
		float hitDamage = damage;
		// Hit points with no case, such as misses, keep the unscaled value but still get the
		// castingRate scaling below.
		switch (hitPoint)
		{
		case HitPoint.Head:
			// Against monsters, head and body share the PvENormal percent.
			if (isMonsterTarget)
			{
				hitDamage = (int)(damage * (damageInc.PvENormal * 0.01f));
			}
			else
			{
				hitDamage = (int)(damage * (damageInc.Head * 0.01f));
			}
			break;
		case HitPoint.Body:
			if (isMonsterTarget)
			{
				hitDamage = (int)(damage * (damageInc.PvENormal * 0.01f));
			}
			else
			{
				hitDamage = (int)(damage * (damageInc.Body * 0.01f));
			}
			break;
		case HitPoint.HorseHead:
			hitDamage = (int)(damage * (damageInc.HorseHead * 0.01f));
			break;
		case HitPoint.HorseBody:
			hitDamage = (int)(damage * (damageInc.HorseBody * 0.01f));
			break;
		case HitPoint.PvpWeak:
			hitDamage = (int)(damage * (damageInc.Weak * 0.01f));
			break;
		case HitPoint.SkillCancelPoint:
			hitDamage = (int)(damage * (damageInc.PVESkill * 0.01f));
			break;
		case HitPoint.WeakPoint:
			hitDamage = (int)(damage * (damageInc.PVEWeak * 0.01f));
			break;
		case HitPoint.DestroyParts1:
		case HitPoint.DestroyParts2:
		case HitPoint.DestroyParts3:
		case HitPoint.DestroyParts4:
		case HitPoint.DestroyParts5:
			hitDamage = (int)(damage * (damageInc.PvEParts * 0.01f));
			break;
		}
		// The draw percent applies last. For example, 200 with a Head percent of 150 becomes 300,
		// and a castingRate of 50 makes it 150. A castingRate of 0 gives 0.
		return hitDamage * (castingRate * 0.01f);
	}

	/// <summary>
	/// Builds pre-defence damage as the sum of attack multiplied by each applicable fraction. The
	/// fractions are the buff bonus, the skill value, headshot, monster, weak spot and weapon
	/// category, and TakeDamageIncWpnPer also adds flat extras. Base attack itself is not added on
	/// its own.
	/// </summary>
	private static float CalcGearDamage(c_BattleCastedSkill castedSkill, int attack, float headshotAttackPer, float skillAttackPer, float mobAttackPer, float pvpWeakAttackPer, float shortBowAttackPer, float compositeBowAttackPer, float longBowAttackper, float crossbowAttackPer, float repeatCrossbowAttackPer, float handCrossbowAttackPer, float mobDefencePer, HitPoint hitPoint, bool isMonsterSource, bool isMonsterTarget, int addedRandomDamage, List<c_BattleTriggeredBuff> listTriggeredBuff, ItemSubCategory casterWeaponCtg)
	{
		float result = 0f;
		// The net buff fraction combines the weapon increases and decreases with the target's
		// damage reductions, and may be negative.
		float bonusRate = BattleRule.ApplyWpnIncDamageBonus(listTriggeredBuff, castedSkill.sourceId, castedSkill.targetId);
		bonusRate += BattleRule.ApplyReduceDamageBonus(listTriggeredBuff, castedSkill.targetId);
		// The random spread can lower attack but not below 0.
		attack = Math.Max(0, attack + addedRandomDamage);
		switch (castedSkill.function)
		{
		// This branch also adds the skill's flat raw and buff values, each raised by
		// skillAttackPer.
		case SkillFunction.TakeDamageIncWpnPer:
			{
				// Raw and buff extras are converted from stored units the same way as buff values.
				// For example, 50 raised by a skillAttackPer of 0.2 becomes 60.
				float addedRawDamage = castedSkill.addedRawValue / StatOptionHelper.GetUnitValueByStatType((StatOption)castedSkill.addedRawType);
				addedRawDamage += addedRawDamage * skillAttackPer;
				float addedBuffDamage = castedSkill.addedBuffValue / StatOptionHelper.GetUnitValueByStatType((StatOption)castedSkill.addedBuffType);
				addedBuffDamage += addedBuffDamage * skillAttackPer;
				// For example, attack 200, a bonus of 0.1 and a skill value of 120000 give 20 +
				// 240 = 260 before the other terms.
				result += attack * bonusRate;
				result += attack * castedSkill.value * 0.00001f;
				if (hitPoint == HitPoint.Head)
				{
					result += attack * headshotAttackPer;
				}
				if (isMonsterTarget)
				{
					result += attack * mobAttackPer;
				}
				if (hitPoint == HitPoint.PvpWeak)
				{
					result += attack * pvpWeakAttackPer;
				}
				// Only the bonus for the weapon's own category applies; categories not listed add
				// nothing.
				if (casterWeaponCtg == ItemSubCategory.ShortBow)
				{
					result += attack * shortBowAttackPer;
				}
				else if (casterWeaponCtg == ItemSubCategory.LongBow)
				{
					result += attack * longBowAttackper;
				}
				else if (casterWeaponCtg == ItemSubCategory.CompositeBow)
				{
					result += attack * compositeBowAttackPer;
				}
				else if (casterWeaponCtg == ItemSubCategory.RepeatCrossbow)
				{
					result += attack * repeatCrossbowAttackPer;
				}
				else if (casterWeaponCtg == ItemSubCategory.HandCrossbow)
				{
					result += attack * handCrossbowAttackPer;
				}
				else if (casterWeaponCtg == ItemSubCategory.Crossbow)
				{
					result += attack * crossbowAttackPer;
				}
				result += addedRawDamage;
				result += addedBuffDamage;
				result = Math.Max(0f, result);
				break;
			}
		// Same terms as above without the flat extras; the skill value is added after the category
		// bonus here.
		case SkillFunction.FireArrow:
		case SkillFunction.StatAddMoveSpeed:
		case SkillFunction.StatAddCriticalRate:
		default:
			{
				result += attack * bonusRate;
				if (hitPoint == HitPoint.Head)
				{
					result += attack * headshotAttackPer;
				}
				if (isMonsterTarget)
				{
					result += attack * mobAttackPer;
				}
				if (hitPoint == HitPoint.PvpWeak)
				{
					result += attack * pvpWeakAttackPer;
				}
				if (casterWeaponCtg == ItemSubCategory.ShortBow)
				{
					result += attack * shortBowAttackPer;
				}
				else if (casterWeaponCtg == ItemSubCategory.LongBow)
				{
					result += attack * longBowAttackper;
				}
				else if (casterWeaponCtg == ItemSubCategory.CompositeBow)
				{
					result += attack * compositeBowAttackPer;
				}
				else if (casterWeaponCtg == ItemSubCategory.RepeatCrossbow)
				{
					result += attack * repeatCrossbowAttackPer;
				}
				else if (casterWeaponCtg == ItemSubCategory.HandCrossbow)
				{
					result += attack * handCrossbowAttackPer;
				}
				else if (casterWeaponCtg == ItemSubCategory.Crossbow)
				{
					result += attack * crossbowAttackPer;
				}
				result += attack * castedSkill.value * 0.00001f;
				// A large negative bonus or reduction cannot make damage negative.
				result = Math.Max(0f, result);
				break;
			}
		}
		return result;
	}
    /// <summary>
    /// Gear damage for the flat-value pipeline. Only the target's damage reduction is applied from
    /// buffs, while weapon increases and category bonuses are not. Callers pass the function value
    /// as the attack too.
    /// </summary>
    private static float CalcGearDamage_2(SkillFunction function, int functionValue, int attack, float headshotAttackPer, float skillAttackPer, float mobAttackPer, float pvpWeakAttackPer, float mobDefencePer, HitPoint hitPoint, bool isMonsterSource, bool isMonsterTarget, int weaponAttack, List<c_BattleTriggeredBuff> listTriggeredBuff, ItemSubCategory casterWeapon, long targetId)
	{
		float reduceBonus = BattleRule.ApplyReduceDamageBonus(listTriggeredBuff, targetId);
		float result = 0f;
		switch (function)
		{
		// For example, functionValue 400 hitting the head with headshotAttackPer 0.1 and a
		// reduction of -0.2 gives 400 + 40 - 80 = 360.
		case SkillFunction.TakeDamageVal:
			result += functionValue;
			if (hitPoint == HitPoint.Head)
			{
				result += attack * headshotAttackPer;
			}
			if (isMonsterTarget)
			{
				result += attack * mobAttackPer;
			}
            result += attack * reduceBonus;
			result = Math.Max(0f, result);
			break;
		// Other functions do not add the value directly; they add attack times value in 1/100000
		// units.
		case SkillFunction.FireArrow:
		default:
			if (hitPoint == HitPoint.Head)
			{
				result += attack * headshotAttackPer;
			}
			if (isMonsterTarget)
			{
				result += attack * mobAttackPer;
			}
            result += attack * functionValue * 0.00001f;
			result += (attack * reduceBonus);
			result = Math.Max(0f, result);
			break;
		}
		return result;
	}
	/// <summary>
	/// Raw per-tick damage for damage-over-time functions before hit-part percents. Functions not
	/// listed return 0.
	/// </summary>
	private static float CalcGearBuffDamage(SkillFunction function, float functionValue, int attack, float headshotAttackPer, float skillAttackPer, float mobAttackPer, float defencePer, float mobDefencePer, HitPoint hitPoint, bool isMonsterSource, bool isMonsterTarget, int weaponAttack)
	{
		float result = 0f;
		switch (function)
		{
		case SkillFunction.TakeDotWpnPer:
		case SkillFunction.TakeDotWpnPerToHealth:
			// For example, a weapon base of 1000 and a summed value of 5000 give 50, and a
			// skillAttackPer of 0.2 raises that to 60. The monster bonus is figured on the weapon
			// base, not on this result.
			result = weaponAttack * functionValue * 0.00001f;
			result += result * skillAttackPer;
			if (isMonsterTarget)
			{
				result += weaponAttack * mobAttackPer;
			}
			break;
		case SkillFunction.TakeDotVal:
		case SkillFunction.TakeDotValToHealth:
        case SkillFunction.TakeDotValLightning:
        case SkillFunction.TakeDotValToHealthPoison:
        case SkillFunction.TakeDotValArrowRain:
			// For example, a value of 30 with a skillAttackPer of 0.1 gives 33; the monster bonus
			// is figured on the original value.
			result = functionValue + functionValue * skillAttackPer;
			if (isMonsterTarget)
			{
				result += functionValue * mobAttackPer;
			}
			break;
		}
		return result;
	}
	/// <summary>
	/// Subtracts the target's defences from the damage. Each percent is taken from the damage as it
	/// came in, not compounded, and flat values are subtracted after it. The result is clamped at
	/// 0.
	/// </summary>
	private static float CalcDefenceDamage(float damage, HitPoint hitPoint, float defencePer, float defenceVal, float headshotDefencePer, float headshotDefenceVal, float mobDefencePer, bool isMonsterSource, bool isMonsterTarget)
	{
		float baseDamage = damage;
		// For example, 500 damage, DefencePer 0.2 and Defence 30 give 500 - 100 - 30 = 370; a
		// headshot then removes its own share of the original 500.
		damage -= baseDamage * defencePer;
		damage -= defenceVal;
		if (hitPoint == HitPoint.Head)
		{
			damage -= baseDamage * headshotDefencePer;
			damage -= headshotDefenceVal;
		}
		// The monster defence percent is used when the attacker is a monster.
		if (isMonsterSource)
		{
			damage -= baseDamage * mobDefencePer;
		}
		damage = Math.Max(damage, 0f);
		return damage;
	}
	/// <summary>
	/// Same as CalcDefenceDamage without the headshot defences.
	/// </summary>
	private static float CalcDefenceDamage_2(float damage, float defencePer, float defenceVal, float mobDefencePer, bool isMonsterSource, bool isMonsterTarget)
	{
		float baseDamage = damage;
		damage -= baseDamage * defencePer;
		damage -= defenceVal;
		if (isMonsterSource)
		{
			damage -= baseDamage * mobDefencePer;
		}
		damage = Math.Max(damage, 0f);
		return damage;
	}
	/// <summary>
	/// Scales gear damage by how long the bow was drawn relative to its pull time, which the
	/// caster's pull buff can lengthen. The shooter's shield adds a system-wide bonus. The draw
	/// percent and whether it was a full shot are returned through the out parameters.
	/// </summary>
	private static float CalcEndDamage(float gearDamage, ItemSubCategory casterWeaponType, float casterWeaponPullingTimeMilliSec, int casterPullingBuffPercent, int casterShield, DateTime castTime, DateTime fireTime, out bool isFullShot, out int castingRate)
	{
		// Time from cast to release in milliseconds.
		float elapsedMilliSec = (float)fireTime.Subtract(castTime).TotalMilliseconds;
		// The pull buff is a percent. For example, 1000 ms with a 20 percent buff needs 1200 ms.
		float pullingTime = casterWeaponPullingTimeMilliSec + casterWeaponPullingTimeMilliSec * (casterPullingBuffPercent * 0.01f);
		int rate = 100;
		// Crossbow-type weapons always count as fully drawn.
		if (!casterWeaponType.IsCrossbowType())
		{
			// Reaching or passing the pull time gives 100, and this includes a pull time of 0 with
			// 0 elapsed.
			if (pullingTime <= elapsedMilliSec)
			{
				rate = 100;
			}
			else if (elapsedMilliSec == 0f)
			{
				rate = 0;
			}
			else
			{
				// For example, 600 ms of a 1200 ms pull gives 0.5, so the rate is 50.
				float value = elapsedMilliSec / pullingTime;
				value = Math.Min(value, 1f);
				rate = (int)(value * 100f);
			}
		}
		float endDamage = gearDamage * rate / 100f;
		// A caster with any shield deals extra damage. ShieldAttackRate is in 1/100000 units, so a
		// stored 20000 would multiply by 1.2.
		if (casterShield > 0)
		{
			float shieldAttackRate = l_SystemVariable.GetData<int>(SystemVariable.ShieldAttackRate) * 0.00001f;
			float multiplier = 1f + shieldAttackRate;
			endDamage *= multiplier;
		}
		isFullShot = (rate == 100);
		castingRate = rate;
		return endDamage;
	}
	/// <summary>
	/// Applies the hit-part percent for the weapon, and for a monster's head hits also the
	/// monster-to-character head percent. The target shield argument does not affect the result.
	/// </summary>
	private static float CalcActualDamage(float endDamage, HitPoint hitPoint, int targetShield, int HeadDmgIncPercent, int BodyDmgIncPercent, int HorseHeadDmgIncPercent, int HorseBodyDmgIncPercent, int monToCharHeadDmgIncPercent, bool isMonsterSource)
	{
		// For example, endDamage 300 on the head with HeadDmgIncPercent 150 gives 450. Miss points
		// give 0.
		int damageRate = BattleRule.GetDamageRate(hitPoint, HeadDmgIncPercent, BodyDmgIncPercent, HorseHeadDmgIncPercent, HorseBodyDmgIncPercent);
		float actualDamage = endDamage * damageRate / 100f;
		if (isMonsterSource && hitPoint == HitPoint.Head)
		{
			actualDamage = actualDamage * monToCharHeadDmgIncPercent / 100f;
		}
		return actualDamage;
	}
	/// <summary>
	/// Only the monster head percent is applied; hit-part percents are not.
	/// </summary>
	private static float CalcActualDamage_2(float endDamage, HitPoint hitPoint, int monToCharHeadDmgIncPercent, bool isMonsterSource)
	{
		float actualDamage = endDamage;
		if (isMonsterSource && hitPoint == HitPoint.Head)
		{
			actualDamage = endDamage * monToCharHeadDmgIncPercent / 100f;
		}
		return actualDamage;
	}
	/// <summary>
	/// Returns the part of the damage that bypasses the shield, figured as a fraction of the
	/// post-defence damage. Monster attackers never deal any.
	/// </summary>
	private static float CalcHealthOnlyDamage(bool isMonsterSource, bool isShield, float finalDamage, float penetratePer, float healthCriticalPer)
	{
		float healthOnlyDamage = 0f;
		if (!isMonsterSource)
		{
			// With the target's shield up, the penetration fraction is used; otherwise the
			// health-critical fraction is used. For example, 400 damage with 0.1 gives 40.
			if (isShield)
			{
				healthOnlyDamage = finalDamage * penetratePer;
			}
			else
			{
				healthOnlyDamage = finalDamage * healthCriticalPer;
			}
		}
		return healthOnlyDamage;
	}
	/// <summary>
	/// Maps a hit point to the weapon's damage percent. Misses, None and clone hits give 0, and
	/// points without a case give 100.
	/// </summary>
	private static int GetDamageRate(HitPoint hitPoint, int HeadDmgIncPercent, int BodyDmgIncPercent, int HorseHeadDmgIncPercent, int HorseBodyDmgIncPercent)
	{
		switch (hitPoint)
		{
		case HitPoint.Head:
			return HeadDmgIncPercent;
		case HitPoint.Body:
			return BodyDmgIncPercent;
		case HitPoint.None:
		case HitPoint.MissTopLeft:
		case HitPoint.MissTopRight:
		case HitPoint.MissBottomLeft:
		case HitPoint.MissBottomRight:
		case HitPoint.CloneHit:
			return 0;
		case HitPoint.HorseHead:
			return HorseHeadDmgIncPercent;
		case HitPoint.HorseBody:
			return HorseBodyDmgIncPercent;
		// Skill-cancel points use the head percent.
		case HitPoint.SkillCancelPoint:
			return HeadDmgIncPercent;
		case HitPoint.WeakPoint:
			return 100;
		}
		return 100;
	}
	/// <summary>
	/// Applies one damage-over-time or heal tick through ApplyDamageImpl. By default it keeps the
	/// tick from being the killing blow. For example, with 30 health and a 50 damage tick, health
	/// ends at 1 and healthDamage is reported as 29.
	/// </summary>
	private static BattleRule.ApplyDamageResult ApplyBuffDamage(int damage, int healthOnlyDamage, int shieldOnlyDamage, c_BattlePlayerStatus targetStatus, c_BattlePlayerAbility targetAbility, bool thisBuffcanCauseDead = false)
	{
		// Health before the tick, used to tell whether this tick is the one that brought it to 0.
		int health = targetStatus.health;
		BattleRule.ApplyDamageResult result = BattleRule.ApplyDamageImpl(damage, healthOnlyDamage, shieldOnlyDamage, targetStatus, targetAbility);
		// A damage-over-time tick never kills unless thisBuffcanCauseDead is set. Otherwise, if this
		// tick took health from above zero to zero, health is restored to 1 and the death flags are
		// cleared, and the reported health damage drops by one to match.
		if (!thisBuffcanCauseDead && targetStatus.health == 0 && health > 0)
		{
			targetStatus.health = 1;
			targetStatus.isDead = false;
			result.healthDamage--;
			result.isDead = false;
		}
		return result;
	}
	/// <summary>
	/// Instant hits apply damage with no protection against death.
	/// </summary>
	private static BattleRule.ApplyDamageResult ApplyInstantDamage(int damage, int healthOnlyDamage, int shieldOnlyDamage, c_BattlePlayerStatus targetStatus, c_BattlePlayerAbility targetAbility)
	{
		BattleRule.ApplyDamageResult result = BattleRule.ApplyDamageImpl(damage, healthOnlyDamage, shieldOnlyDamage, targetStatus, targetAbility);
		return result;
	}
	/// <summary>
	/// Applies damage to the target's status in place. When the shield is above zero, all
	/// shield-first damage goes to the shield and any excess is not carried over to health.
	/// Health-only damage always goes to health. Both values are clamped between 0 and their
	/// maximums from targetAbility.
	/// </summary>
	private static BattleRule.ApplyDamageResult ApplyDamageImpl(int damage, int healthOnlyDamage, int shieldOnlyDamage, c_BattlePlayerStatus targetStatus, c_BattlePlayerAbility targetAbility)
	{
		BattleRule.ApplyDamageResult result = default(BattleRule.ApplyDamageResult);
		// The shield is read once, so damage that breaks the shield in this call still does not
		// reach health.
		bool hasShield = targetStatus.shield > 0;
		if (hasShield)
		{
			// Records the requested shield-first damage only; shield-only damage is not included
			// here.
			result.realShieldDamage = damage;
			int shield = targetStatus.shield;
			// For example, shield 100 taking 300 ends at 0 with shieldDamage 100 and isShieldBreak
			// set. A negative shield-only value raises the shield, up to CalcShield.
			targetStatus.shield = Math.Max(targetStatus.shield - damage - shieldOnlyDamage, 0);
			targetStatus.shield = Math.Min(targetStatus.shield, targetAbility.CalcShield);
			result.shieldDamage = shield - targetStatus.shield;
			if (targetStatus.shield == 0)
			{
				result.isShieldBreak = true;
			}
		}
		// With no shield, the shield-first damage joins health-only damage.
		int healthDamage = healthOnlyDamage;
		if (!hasShield)
		{
			healthDamage += damage;
		}
		// A zero total skips the health update, so the result keeps zero health fields and no
		// death check runs.
		if (healthDamage != 0)
		{
			result.realhealthDamage = healthDamage;
			int health = targetStatus.health;
			// Negative health damage heals. For example, health 900 with CalcHealth 1000 healed by
			// 250 ends at 1000 and reports healthDamage -100.
			targetStatus.health = Math.Max(targetStatus.health - healthDamage, 0);
			targetStatus.health = Math.Min(targetStatus.health, targetAbility.CalcHealth);
			result.healthDamage = health - targetStatus.health;
			// Reaching 0 health marks both the result and the target status as dead.
			if (targetStatus.health == 0)
			{
				result.isDead = true;
				targetStatus.isDead = true;
			}
		}
		return result;
	}
	/// <summary>
	/// Handles a hit on a body or other point that has no breakable part: calculate, adjust for the
	/// target's item buffs when a monster is attacking, apply, then record.
	/// </summary>
	public static c_BattleFiredSkill ApplyPvpPveNonPartsDamage(c_BattleCastedSkill castedSkill, c_BattlePlayerAbility casterAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon targetWeapon, c_BattlePlayerStatus targetStatus, WRandom damageRand, DateTime castTime, DateTime fireTime, HitPoint hitPoint, int colliderId, bool isMonsterSource, bool isMonsterTarget, List<c_BattleTriggeredBuff> listTriggeredBuff)
	{
		BattleRule.CalcDamageResult calc = BattleRule.RequestCalculation(castedSkill, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, castTime, fireTime, hitPoint, isMonsterSource, isMonsterTarget, castedSkill.MonToChaHeadDmgIncPercent, listTriggeredBuff);
		int actualDamage = calc.ActualDamage;
		int healthOnlyDamage = calc.HealthOnlyDamage;
		// Spur halving and mirror dodging change only the shield-first damage; health-only damage
		// passes through unchanged.
		if (isMonsterSource)
		{
			actualDamage = BattleRule.ApplySpurItemDamageBonusInPve(actualDamage, listTriggeredBuff, castedSkill.targetId);
			actualDamage = BattleRule.ApplyMirrorItemDamageBonusInPve(actualDamage, listTriggeredBuff, damageRand, castedSkill.targetId);
		}
		BattleRule.ApplyDamageResult bodyDamageResult = BattleRule.ApplyInstantSkillFunction(castedSkill.function, actualDamage, healthOnlyDamage, targetStatus, targetAbility);
		HitType hitType = HitPointHelper.ToHitType(hitPoint);
		// MakeFiredSkill reads the target's health and shield, so it must run after the damage has
		// been applied.
		return BattleRule.MakeFiredSkill(castedSkill, casterWeapon, casterStatus, targetWeapon, targetStatus, hitPoint, colliderId, calc, bodyDamageResult, hitType, damageRand);
	}
	/// <summary>
	/// Player weak-point hit: the normal calculation is boosted by the weapon's weak-damage percent
	/// for the shooter's current combo count before it is applied.
	/// </summary>
	public static c_BattleFiredSkill ApplyPvpWeakPointDamage(c_BattleSystemVariable systemVariable, c_BattlePlayerPvpWeakPoint weakPoint, int weakPointRepeatedHitCount, c_BattleCastedSkill castedSkill, c_BattlePlayerAbility casterAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon targetWeapon, c_BattlePlayerStatus targetStatus, WRandom damageRand, DateTime castTime, DateTime fireTime, HitPoint hitPoint, int colliderId, bool isMonsterSource, bool isMonsterTarget, List<c_BattleTriggeredBuff> listTriggeredBuff, ref RoomCache cache)
	{
		BattleRule.CalcDamageResult calc = BattleRule.RequestCalculation(castedSkill, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, castTime, fireTime, hitPoint, isMonsterSource, isMonsterTarget, castedSkill.MonToChaHeadDmgIncPercent, listTriggeredBuff);
		
		// 콤보 카운트를 찾아 추가 데미지 계수값으로 처리한다.
		int comboCount = cache.BattleWeakCombo.Find((c_BattleWeakCombo x) => x.userId == castedSkill.sourceId).ComboCount;
		
		// Caps the combo so it indexes at most the fifth entry of WeakDmgIncPercent.
		if (comboCount > 5)
		{
            comboCount = 5;
		}

		// For example, a combo of 3 reads entry 2; if that is 50, damage of 200 gains 100 and
		// becomes 300.
		float value = casterWeapon.WeakDmgIncPercent[comboCount - 1] / 100f;
		float addedDamage = calc.ActualDamage * value;
		float addedHealthOnlyDamage = calc.HealthOnlyDamage * value;
		// The boosted sums are truncated to int before applying.
		int preCalcDamage = (int)(calc.ActualDamage + addedDamage);
		int healthOnlyDamage = (int)(calc.HealthOnlyDamage + addedHealthOnlyDamage);
		// The applied damage includes the combo bonus, but the unboosted calc is what goes to
		// MakeFiredSkill for isFullShot and castingRate.
		BattleRule.ApplyDamageResult bodyDamageResult = BattleRule.ApplyInstantSkillFunction(castedSkill.function, preCalcDamage, healthOnlyDamage, targetStatus, targetAbility);
		HitType hitType = HitPointHelper.ToHitType(hitPoint);
		return BattleRule.MakeFiredSkill(castedSkill, casterWeapon, casterStatus, targetWeapon, targetStatus, hitPoint, colliderId, calc, bodyDamageResult, hitType, damageRand);
	}
	/// <summary>
	/// Monster breakable-part hit: the same calculated damage is taken from the part's HP and also
	/// applied to the monster's body.
	/// </summary>
	public static c_BattleFiredSkill ApplyPveDestroyPartsDamage(out c_BattleFiredParts firedParts, c_BattlePlayerParts playerParts, c_BattleCastedSkill castedSkill, c_BattlePlayerAbility casterAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon targetWeapon, c_BattlePlayerStatus targetStatus, WRandom damageRand, DateTime castTime, DateTime fireTime, HitPoint hitPoint, int colliderId, bool isMonsterSource, bool isMonsterTarget, List<c_BattleTriggeredBuff> listTriggeredBuff)
	{
		BattleRule.CalcDamageResult calc = BattleRule.RequestCalculation(castedSkill, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, castTime, fireTime, hitPoint, isMonsterSource, isMonsterTarget, castedSkill.MonToChaHeadDmgIncPercent, listTriggeredBuff);
		int preCalcDamage = calc.ActualDamage;
		int healthOnlyDamage = calc.HealthOnlyDamage;
		int bodyDamage = preCalcDamage;
		// The part is updated before the body, and firedParts is returned through the out
		// parameter.
		firedParts = BattleRule.ApplyPveDestroyPartsDealToParts(castedSkill.skillInstanceId, preCalcDamage, playerParts);
		BattleRule.ApplyDamageResult bodyDamageResult = BattleRule.ApplyInstantSkillFunction(castedSkill.function, bodyDamage, healthOnlyDamage, targetStatus, targetAbility);
		HitType hitType = HitPointHelper.ToHitType(hitPoint);
		return BattleRule.MakeFiredSkill(castedSkill, casterWeapon, casterStatus, targetWeapon, targetStatus, hitPoint, colliderId, calc, bodyDamageResult, hitType, damageRand);
	}
	/// <summary>
	/// Monster weak-point hit: applies the combo bonus, then the part's extra percent on top, then
	/// applies the damage to the body. The part's HP is not touched.
	/// </summary>
	public static c_BattleFiredSkill ApplyPveWeakPointDamage(out c_BattleFiredParts firedParts, c_BattlePlayerParts playerParts, c_BattleCastedSkill castedSkill, c_BattlePlayerAbility casterAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon targetWeapon, c_BattlePlayerStatus targetStatus, WRandom damageRand, DateTime castTime, DateTime fireTime, HitPoint hitPoint, int colliderId, bool isMonsterSource, bool isMonsterTarget, List<c_BattleTriggeredBuff> listTriggeredBuff, ref RoomCache cache)
	{
		BattleRule.CalcDamageResult calc = BattleRule.RequestCalculation(castedSkill, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, castTime, fireTime, hitPoint, isMonsterSource, isMonsterTarget, castedSkill.MonToChaHeadDmgIncPercent, listTriggeredBuff);
		int comboCount = cache.BattleWeakCombo.Find((c_BattleWeakCombo x) => x.userId == castedSkill.sourceId).ComboCount;
		if (comboCount > 5)
		{
			comboCount = 5;
		}
		float value = casterWeapon.WeakDmgIncPercent[comboCount - 1] / 100f;
		float addedDamage = calc.ActualDamage * value;
		float addedHealthOnlyDamage = calc.HealthOnlyDamage * value;
		int damage = (int)(calc.ActualDamage + addedDamage);
		int healthOnlyDamage = (int)(calc.HealthOnlyDamage + addedHealthOnlyDamage);
		firedParts = BattleRule.ApplyPveWeakPointDealToParts(castedSkill.skillInstanceId, playerParts);
		// Integer percent on top of the combo result. For example, 300 with addDamagePercent 20
		// becomes 300 + 60 = 360.
		damage += damage * firedParts.addDamagePercent / 100;
		healthOnlyDamage += healthOnlyDamage * firedParts.addDamagePercent / 100;
		BattleRule.ApplyDamageResult bodyDamageResult = BattleRule.ApplyInstantSkillFunction(castedSkill.function, damage, healthOnlyDamage, targetStatus, targetAbility);
		// The hit type is fixed to Weak rather than derived from the hit point.
		return BattleRule.MakeFiredSkill(castedSkill, casterWeapon, casterStatus, targetWeapon, targetStatus, hitPoint, colliderId, calc, bodyDamageResult, HitType.Weak, damageRand);
	}
	/// <summary>
	/// Monster skill-cancel hit: counts down the part's cancel counter, adds the part's extra
	/// percent while hits remain, and applies the damage to the body.
	/// </summary>
	public static c_BattleFiredSkill ApplyPveSkillCancelDamage(out c_BattleFiredParts firedParts, c_BattlePlayerParts playerParts, c_BattleCastedSkill castedSkill, c_BattlePlayerAbility casterAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon targetWeapon, c_BattlePlayerStatus targetStatus, WRandom damageRand, DateTime castTime, DateTime fireTime, HitPoint hitPoint, int colliderId, bool isMonsterSource, bool isMonsterTarget, List<c_BattleTriggeredBuff> listTriggeredBuff)
	{
		BattleRule.CalcDamageResult calc = BattleRule.RequestCalculation(castedSkill, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, castTime, fireTime, hitPoint, isMonsterSource, isMonsterTarget, castedSkill.MonToChaHeadDmgIncPercent, listTriggeredBuff);
		int damage = calc.ActualDamage;
		int healthOnlyDamage = calc.HealthOnlyDamage;
		// Must run before the percent below, since it sets addDamagePercent to 0 once the counter
		// is used up.
		firedParts = BattleRule.ApplyPveSkillCancelDealToParts(castedSkill.skillInstanceId, playerParts);
		damage += damage * firedParts.addDamagePercent / 100;
		healthOnlyDamage += healthOnlyDamage * firedParts.addDamagePercent / 100;
		BattleRule.ApplyDamageResult bodyDamageResult = BattleRule.ApplyInstantSkillFunction(castedSkill.function, damage, healthOnlyDamage, targetStatus, targetAbility);
		return BattleRule.MakeFiredSkill(castedSkill, casterWeapon, casterStatus, targetWeapon, targetStatus, hitPoint, colliderId, calc, bodyDamageResult, HitType.SkillCancel, damageRand);
	}
	/// <summary>
	/// Takes damage off a breakable part and reports how much HP it lost and whether it became
	/// damaged or broke. The part must have the DestroyParts hit type.
	/// </summary>
	private static c_BattleFiredParts ApplyPveDestroyPartsDealToParts(long skillInstanceId, int partsDamage, c_BattlePlayerParts playerParts)
	{
		if (playerParts.hitType != HitType.DestroyParts)
		{
			throw new ArgumentException(string.Format("Invalid HitType:{0}", playerParts.hitType));
		}
		int curPartsHP = playerParts.curPartsHP;
		// Part HP cannot go below 0, so takenDamage below is at most the HP that was left.
		playerParts.curPartsHP = Math.Max(playerParts.curPartsHP - partsDamage, 0);
		float hpRatio = playerParts.curPartsHP / (float)playerParts.iniPartsHP;
		bool isPartsDamaged = false;
		bool isPartsBroken = false;
		// For example, an initial HP of 1000 falling from 350 to 250 gives a ratio of 0.25, below
		// 0.3, so the part becomes Damaged. This flag is set on every hit while the ratio stays in
		// that band.
		if (hpRatio < 0.3f && hpRatio > 0f)
		{
			playerParts.curPartsStatus = BreakablePartsStatus.Damaged;
			isPartsDamaged = true;
		}
		// Breaking is reported only on the hit that first reaches 0, because later hits see the
		// Broken status.
		if (hpRatio <= 0f && playerParts.curPartsStatus != BreakablePartsStatus.Broken)
		{
			playerParts.curPartsStatus = BreakablePartsStatus.Broken;
			Debug.Log("Break?");
			isPartsBroken = true;
		}
		// The result copies the part's state after this hit.
		return new c_BattleFiredParts
		{
			skillInstanceId = skillInstanceId,
			hitType = playerParts.hitType,
			hitPoint = playerParts.hitPoint,
			partsIndex = playerParts.partsIndex,
			addDamagePercent = playerParts.addDamagePercent,
			takenDamage = curPartsHP - playerParts.curPartsHP,
			curPartsHP = playerParts.curPartsHP,
			curCancelCount = playerParts.curCancelCount,
			curPartsStatus = playerParts.curPartsStatus,
			isSkillCancel = false,
			isPartsDamaged = isPartsDamaged,
			isPartsBroken = isPartsBroken
		};
	}
	/// <summary>
	/// Builds the part report for a weak-point hit. The part must have the Weak hit type, and
	/// nothing on the part changes.
	/// </summary>
	private static c_BattleFiredParts ApplyPveWeakPointDealToParts(long skillInstanceId, c_BattlePlayerParts playerParts)
	{
		if (playerParts.hitType != HitType.Weak)
		{
			throw new ArgumentException(string.Format("Invalid HitType:{0}", playerParts.hitType));
		}
		return new c_BattleFiredParts
		{
			skillInstanceId = skillInstanceId,
			hitType = playerParts.hitType,
			hitPoint = playerParts.hitPoint,
			partsIndex = playerParts.partsIndex,
			addDamagePercent = playerParts.addDamagePercent,
			takenDamage = 0,
			curPartsHP = playerParts.curPartsHP,
			curCancelCount = playerParts.curCancelCount,
			isSkillCancel = false,
			isPartsDamaged = false,
			isPartsBroken = false
		};
	}
	/// <summary>
	/// Counts down a skill-cancel part's counter and reports the cancel on the hit that brings it
	/// to 0. Once it is used up, later hits get no extra percent and report no cancel.
	/// </summary>
	private static c_BattleFiredParts ApplyPveSkillCancelDealToParts(long skillInstanceId, c_BattlePlayerParts playerParts)
	{
		if (playerParts.hitType != HitType.SkillCancel)
		{
			throw new ArgumentException(string.Format("Invalid HitType:{0}", playerParts.hitType));
		}
		c_BattleFiredParts result;
		// A used-up counter gives no bonus and no cancel.
		if (playerParts.curCancelCount <= 0)
		{
			result = new c_BattleFiredParts
			{
				curPartsHP = playerParts.curPartsHP,
				curCancelCount = 0,
				addDamagePercent = 0,
				isSkillCancel = false
			};
		}
		else
		{
			// The decrement writes back to the part. For example, a count of 2 gives 1 with no
			// cancel on the first hit, then 0 with isSkillCancel on the second.
			result = new c_BattleFiredParts
			{
				curPartsHP = playerParts.curPartsHP,
				curCancelCount = (playerParts.curCancelCount -= 1),
				addDamagePercent = playerParts.addDamagePercent,
				isSkillCancel = (playerParts.curCancelCount == 0)
			};
		}
		result.skillInstanceId = skillInstanceId;
		result.hitType = playerParts.hitType;
		result.hitPoint = playerParts.hitPoint;
		result.partsIndex = playerParts.partsIndex;
		result.takenDamage = 0;
		result.isPartsDamaged = false;
		result.isPartsBroken = false;
		// Carries the part's own skill instance id, so a caller can tell which monster skill was
		// cancelled.
		result.skillCancelPartsSkillInstanceId = playerParts.skillInstanceId;
		return result;
	}
	/// <summary>
	/// Builds the fired-skill record from the applied result and the target's status after the hit.
	/// It also rolls whether the hit cancels the target player's aim.
	/// </summary>
	private static c_BattleFiredSkill MakeFiredSkill(c_BattleCastedSkill castedSkill, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerWeapon targetWeapon, c_BattlePlayerStatus targetStatus, HitPoint hitPoint, int colliderId, BattleRule.CalcDamageResult damageCalculation, BattleRule.ApplyDamageResult bodyDamageResult, HitType hitType, WRandom damageRand)
	{
		return new c_BattleFiredSkill
		{
			healthDamage = bodyDamageResult.healthDamage,
			shieldDamage = bodyDamageResult.shieldDamage,
			realhealthDamage = bodyDamageResult.realhealthDamage,
			realShieldDamage = bodyDamageResult.realShieldDamage,
			isShieldBreak = bodyDamageResult.isShieldBreak,
			isDead = bodyDamageResult.isDead,
			skillInstanceId = castedSkill.skillInstanceId,
			skillId = castedSkill.skillId,
			sourceId = castedSkill.sourceId,
			targetId = castedSkill.targetId,
			targetHealth = targetStatus.health,
			targetShield = targetStatus.shield,
			hitPoint = hitPoint,
			colliderId = colliderId,
			isFullShot = damageCalculation.isFullShot,
			isSpecialOptionControll = false,
			isPvpSkillCancel = IsPvpSkillCancelSuccess(hitPoint, casterWeapon, targetWeapon, damageCalculation.isFullShot, damageRand),
			hitType = hitType,
			castingRate = damageCalculation.castingRate
		};
	}
	/// <summary>
	/// Rolls whether a head hit cancels the target's aim. The target's weapon defence roll must be
	/// beaten first. Bows also need a full draw, while crossbows do not. Other weapon categories,
	/// or a missing weapon on either side, give false. Each roll draws from damageRand.
	/// </summary>
	private static bool IsPvpSkillCancelSuccess(HitPoint hitPoint, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerWeapon targetWeapon, bool isFullShot, WRandom damageRand)
	{
		if (casterWeapon == null || targetWeapon == null)
		{
			return false;
		}
		int aimCancelRate = casterWeapon.AimCancelRate;
		int aimCancelDefRate = targetWeapon.AimCancelDefRate;
		// The defence holds when the roll is at or below AimCancelDefRate. For example, with 30, a
		// roll of 31 or more lets the cancel roll happen.
		int defenceRoll = damageRand.Next(1, 100);
		if (aimCancelDefRate < defenceRoll)
		{
			switch (casterWeapon.weaponCategory)
			{
			// Bows cancel only on a fully drawn head shot, and then only if the second roll is at
			// or below AimCancelRate.
			case ItemSubCategory.ShortBow:
			case ItemSubCategory.CompositeBow:
			case ItemSubCategory.LongBow:
				if (hitPoint == HitPoint.Head && isFullShot)
				{
					int cancelRoll = damageRand.Next(1, 100);
					if (cancelRoll <= aimCancelRate)
					{
						return true;
					}
				}
				break;
			// Crossbows need only a head hit before the cancel roll.
			case ItemSubCategory.Crossbow:
			case ItemSubCategory.RepeatCrossbow:
			case ItemSubCategory.HandCrossbow:
				if (hitPoint == HitPoint.Head)
				{
					int cancelRoll = damageRand.Next(1, 100);
					if (cancelRoll <= aimCancelRate)
					{
						return true;
					}
				}
				break;
			}
		}
		return false;
	}
	/// <summary>
	/// Records a cast by copying the caster skill's function, value and added values, with a new
	/// instance id made from the source and its cast count.
	/// </summary>
	public static c_BattleCastedSkill CastSkill(int skillId, long sourceId, long targetId, c_BattlePlayerSkill casterSkill, c_BattlePlayerAbility casterAbility, c_BattlePlayerStatus casterStatus, DateTime castTime, int casterCastCount, List<c_BattleCastedSkill> listCastedSkill)
	{
		return new c_BattleCastedSkill
		{
			skillInstanceId = BattleRule.MakeSkillInstanceId(sourceId, casterCastCount, listCastedSkill),
			sourceId = sourceId,
			targetId = targetId,
			CastTime = castTime,
			skillId = skillId,
			function = casterSkill.function,
			value = casterSkill.value,
			MonToChaHeadDmgIncPercent = casterSkill.MonToChaHeadDmgIncPercent,
			addedRawValue = casterSkill.addedRawValue,
			addedRawType = casterSkill.addedRawType,
			addedBuffValue = casterSkill.addedBuffValue,
			addedBuffType = casterSkill.addedBuffType
		};
	}
	/// <summary>
	/// Builds an instance id from the source id shifted left by 8 plus the cast count. If the id is
	/// taken in listCastedSkill, it steps past the existing one.
	/// </summary>
	private static long MakeSkillInstanceId(long sourceId, int castCount, List<c_BattleCastedSkill> listCastedSkill)
	{
		// For example, source 3 and cast count 5 give 768 + 5 = 773; if 773 and 774 are taken, the
		// result is 775.
		long baseId = sourceId << 8;
		long generateId = baseId + castCount;
		int retryCount = 0;
		while (true)
		{
			c_BattleCastedSkill existingSkill = listCastedSkill.FirstOrDefault((c_BattleCastedSkill x) => x.skillInstanceId == generateId);
			if (existingSkill == null)
			{
				break;
			}
			// Each retry moves to one past the id it collided with, so runs of taken ids are
			// stepped over one at a time.
			generateId = existingSkill.skillInstanceId + 1L;
			retryCount++;
			// After more than 100 retries the loop stops and returns the last candidate, even if
			// that id is taken.
			if (retryCount > 100)
			{
				break;
			}
		}
		return generateId;
	}
	/// <summary>
	/// Spends one item charge from both the normal and survival counters. An item with no charges
	/// left throws instead.
	/// </summary>
	public static void UseItem(long sourceId, long targetId, c_BattlePlayerSkill item, DateTime useTime)
	{
		if (item.skillCount <= 0)
		{
			throw new Exception("No more item");
		}
		item.skillCount--;
		item.skillCountForSurvival--;
	}
	/// <summary>
	/// Spends one skill charge, like UseItem, with two exceptions. A count of -1 is never spent,
	/// and a second call with the same useTime tick count as the last spend is ignored.
	/// </summary>
	public static void UseSkill(long sourceId, long targetId, c_BattlePlayerSkill item, DateTime useTime)
	{
		if (item.skillCount == -1)
		{
			return;
		}
		if (item.skillCount <= 0)
		{
			throw new Exception("No more item");
		}
		// The check uses the shared static timestamp, so a call for a different skill or caster at
		// the same tick also spends nothing.
		if (BattleRule.savedTime == useTime.Ticks)
		{
			return;
		}
		BattleRule.savedTime = useTime.Ticks;
		item.skillCount--;
		item.skillCountForSurvival--;
	}
	/// <summary>
	/// Creates a triggered buff in the Start state. Its duration is adjusted by the caster's and
	/// target's stats. Its tick count is derived from duration and tick, and its total damage or
	/// heal per tick is precomputed from the first matching function group.
	/// </summary>
	public static c_BattleTriggeredBuff MakeBuff(long skillInstanceId, int castingRate, c_BattlePlayerBuff buff, c_BattlePlayer caster, c_BattlePlayer target, c_BattlePlayerAbility casterAbility, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerStatus targetStatus, WRandom damageRand, HitPoint hitPoint, bool isMonsterSource, bool isMonsterTarget)
	{
		c_BattleTriggeredBuff triggeredBuff = new c_BattleTriggeredBuff();
		triggeredBuff.buffId = buff.buffId;
		triggeredBuff.skillInstanceId = skillInstanceId;
		triggeredBuff.status = SkillStatus.Start;
		float buffTime = buff.buffTime;
		// For example, a base of 5000 with BuffTimePer 0.2 and DecBuffTimePer 0.1 gives 5000 +
		// 1000 - 500 = 5500. Both stats are figured on the base, not compounded.
		buffTime += buff.buffTime * casterAbility.GetStatValueNotMultiplied(StatOption.BuffTimePer);
		buffTime -= buff.buffTime * targetAbility.GetStatValueNotMultiplied(StatOption.DecBuffTimePer);
		if (buffTime < 0f)
		{
			buffTime = 0f;
		}
		triggeredBuff.buffTime = (int)buffTime;
		triggeredBuff.buffTick = buff.buffTick;
		triggeredBuff.buffType = buff.buffType;
		triggeredBuff.functionList = buff.functionList;
		// Whole-number division. For example, 5500 with a tick of 1000 gives (5500 - 1000) / 1000
		// = 4.
		if (triggeredBuff.buffTick != 0)
		{
			triggeredBuff.totalBuffTickCount = (triggeredBuff.buffTime - triggeredBuff.buffTick) / triggeredBuff.buffTick;
		}
		else
		{
			// A zero tick becomes one tick lasting the whole duration, with a count of 0 and a
			// logged error.
			triggeredBuff.totalBuffTickCount = 0;
			triggeredBuff.buffTick = triggeredBuff.buffTime;
			BattleLog.LogError("buff.buffTick is 0", new object[0]);
		}
		triggeredBuff.sourceId = caster.playerId;
		triggeredBuff.targetId = target.playerId;
		// This check comes after the fields above are set, so an empty function list throws and no
		// buff is returned.
		if (buff.functionList.Count < 1)
		{
			throw new Exception("No Funciton List");
		}
		// Damage functions are grouped by kind. Each group's values are summed and computed as one
		// representative function.
		List<c_BuffFunction> wpnDotList = buff.functionList.FindAll((c_BuffFunction x) => x.function == SkillFunction.TakeDotWpnPer || x.function == SkillFunction.TakeDotWpnPerToHealth);
		List<c_BuffFunction> valDotList = buff.functionList.FindAll((c_BuffFunction x) => x.function == SkillFunction.TakeDotVal || x.function == SkillFunction.TakeDotValToHealth || x.function == SkillFunction.TakeDotValArrowRain || x.function == SkillFunction.TakeDotValToHealthPoison || x.function == SkillFunction.TakeDotValLightning);
		List<c_BuffFunction> healList = buff.functionList.FindAll((c_BuffFunction x) => x.function == SkillFunction.HealPer);
		// Only one group sets totalBuffDamage, in the order weapon damage over time, then value
		// damage over time, then heal. A buff with no such function gets 0.
		if (wpnDotList.Count > 0)
		{
			triggeredBuff.totalBuffDamage = BattleRule.CalcBuffDamageByFunction(SkillFunction.TakeDotWpnPer, wpnDotList, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, hitPoint, castingRate, isMonsterSource, isMonsterTarget);
		}
		else if (valDotList.Count > 0)
		{
			triggeredBuff.totalBuffDamage = BattleRule.CalcBuffDamageByFunction(SkillFunction.TakeDotVal, valDotList, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, hitPoint, castingRate, isMonsterSource, isMonsterTarget);
		}
		else if (healList.Count > 0)
		{
			triggeredBuff.totalBuffDamage = BattleRule.CalcBuffDamageByFunction(SkillFunction.HealPer, healList, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, hitPoint, castingRate, isMonsterSource, isMonsterTarget);
		}
		else
		{
			triggeredBuff.totalBuffDamage = 0;
		}
		return triggeredBuff;
	}
	/// <summary>
	/// Converts each function's raw value, scales it by the hit point and draw percent, sums the
	/// results, and passes the total to CalcBuffDamage under the group's representative function.
	/// </summary>
	private static int CalcBuffDamageByFunction(SkillFunction func, List<c_BuffFunction> listBuffFunc, c_BattlePlayerAbility casterAbility, c_BattlePlayerAbility targetAbility, c_BattlePlayerWeapon casterWeapon, c_BattlePlayerStatus casterStatus, c_BattlePlayerStatus targetStatus, WRandom damageRand, HitPoint hitPoint, int castingRate, bool isMonsterSource, bool isMonsterTarget)
	{
		float totalDamage = 0f;
		float damage = 0f;
		foreach (c_BuffFunction current in listBuffFunc)
		{
			damage = current.rawValue / StatOptionHelper.GetUnitValueByStatType((StatOption)current.rawType);
			// Each function is looked up in the hit-point table by its own id, not by the
			// representative function.
			damage = BattleRule.CalcBuffDamageForHitPoint(current.function, hitPoint, damage, castingRate, isMonsterTarget);
			totalDamage += damage;
		}
		return BattleRule.CalcBuffDamage(func, totalDamage, casterAbility, targetAbility, casterWeapon, casterStatus, targetStatus, damageRand, hitPoint, isMonsterSource, isMonsterTarget).ActualDamage;
	}
	/// <summary>
	/// Runs every function of a triggered buff for its current status and sums the health and
	/// shield changes into a fired-buff record.
	/// </summary>
	public static c_BattleFiredBuff ApplyBuff(c_BattleTriggeredBuff triggeredBuff, c_BattlePlayerStatus targetStatus, c_BattlePlayerAbility targetAbility)
	{
		c_BattleFiredBuff firedBuff = new c_BattleFiredBuff();
		firedBuff.skillInstanceId = triggeredBuff.skillInstanceId;
		firedBuff.status = triggeredBuff.status;
		firedBuff.buffId = triggeredBuff.buffId;
		foreach (c_BuffFunction current in triggeredBuff.functionList)
		{
			if (current.function != SkillFunction.NONE)
			{
				// Converts the raw value to a fraction before passing it, the same way the
				// hit-modifier lookups do.
				BattleRule.ApplyDamageResult applyDamageResult = BattleRule.ApplyBuffSkillFunction(current.function, current.rawValue / StatOptionHelper.GetUnitValueByStatType((StatOption)current.rawType), triggeredBuff.status, triggeredBuff, targetStatus, targetAbility);
				firedBuff.healthDamage += applyDamageResult.healthDamage;
				firedBuff.shieldDamage += applyDamageResult.shieldDamage;
				// Shield break stays set once any function breaks it.
				firedBuff.isShieldBreak = (firedBuff.isShieldBreak || applyDamageResult.isShieldBreak);
				firedBuff.isDead = applyDamageResult.isDead;
				// A killing function marks the buff so UpdateBuffState ends it, and no later
				// functions in the list run.
				if (applyDamageResult.isDead)
				{
					triggeredBuff.isTargetDead = true;
					break;
				}
			}
		}
		// Records health and shield after all functions have run.
		firedBuff.targetHealth = targetStatus.health;
		firedBuff.targetShield = targetStatus.shield;
		return firedBuff;
	}
	/// <summary>
	/// Rebuilds the target's buff-driven status from scratch by summing or OR-ing the settings of
	/// every live buff aimed at this target. Vehicle speed and weapon aim values are then rescaled
	/// from the base values. It should be given the full buff list, since a missing buff's effect
	/// is dropped.
	/// </summary>
	public static void UpdateBuffOptions(List<c_BattleTriggeredBuff> triggeredBuffList, c_BattlePlayerWeapon targetWeapon, c_BattlePlayerVehicle targetVehicle, c_BattlePlayerStatus targetStatus)
	{
		float aimSpeedRate = 0f;
		float vehicleSpeedRate = 0f;
		bool shakeCamera = false;
		bool disableCrosshairsColor = false;
		bool enableIllusion = false;
		bool spurMode = false;
		bool mirrorCloneMode = false;
		float shakeCameraPowerPer = 0f;
		float illusionPercent = 0f;
		float spurSpeedMultiplierMs = 0f;
		float wpnDamageIncPercent = 0f;
		float wpnDamageDecPercent = 0f;
		using (List<c_BattleTriggeredBuff>.Enumerator enumerator = triggeredBuffList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				c_BattleTriggeredBuff current = enumerator.Current;
				// Ended, removed and dead-target buffs contribute nothing.
				if (current.status == SkillStatus.End || current.isTargetDead || current.status == SkillStatus.Remove)
				{
					continue;
                }
                if (current.targetId != targetStatus.playerId)
                {
	                continue;
                }
                // Fractions add across buffs. For example, IncAimSpeedPer 0.1 and DecAimSpeedPer
                // 0.3 on different buffs give -0.2.
                aimSpeedRate += current.incCrosshairsSensitivityPercent;
				vehicleSpeedRate += current.incVehicleSpeedPercent;
				shakeCamera = (shakeCamera || current.shakeCamera);
				disableCrosshairsColor = (disableCrosshairsColor || current.disableCrosshairsColor);
				enableIllusion = (enableIllusion || current.enableIllusion);
				spurMode = (spurMode || current.spurMode);
				mirrorCloneMode = (mirrorCloneMode || current.mirrorCloneMode);
				shakeCameraPowerPer += current.shakeCameraPowerPer;
				illusionPercent += current.illusionPercent;
				spurSpeedMultiplierMs += current.spurSpeedMultiplierMs;
				wpnDamageIncPercent += current.wpnDamageIncPercent;
				wpnDamageDecPercent += current.wpnDamageDecPercent;
			}
		}
		// Turns the summed fraction into a multiplier, so -0.2 becomes 0.8.
		aimSpeedRate += 1f;
		// These fields are overwritten on every call, so a flag clears as soon as no live buff
		// sets it.
		targetStatus.enableShakeCamera = shakeCamera;
		targetStatus.disableCrosshairsColor = disableCrosshairsColor;
		targetStatus.enableIllusion = enableIllusion;
		targetStatus.spurMode = spurMode;
		targetStatus.mirrorCloneMode = mirrorCloneMode;
		targetStatus.shakeCameraPowerPer = shakeCameraPowerPer;
		targetStatus.illusionPercent = illusionPercent;
		targetStatus.spurSpeedMultiplierMs = spurSpeedMultiplierMs;
		targetStatus.wpnDamageIncPercent = wpnDamageIncPercent;
		targetStatus.wpnDamageDecPercent = wpnDamageDecPercent;
		// A slow of -0.2 multiplies speed by 0.8 and raises directionSwitch and freezeDuration by
		// 20 percent, since those use 1 minus the rate.
		if (targetVehicle != null)
		{
			targetStatus.speed = targetVehicle.speed * (vehicleSpeedRate + 1f);
			targetStatus.directionSwitch = targetVehicle.directionSwitch + targetVehicle.directionSwitch * -1 * vehicleSpeedRate;
			targetStatus.freezeDuration = targetVehicle.freezeDuration + targetVehicle.freezeDuration * -1 * vehicleSpeedRate;
		}
		// Aim acceleration and gyro sensitivities all scale by the same multiplier.
		if (targetWeapon != null)
		{
			targetStatus.aimAccelerationX = targetWeapon.aimAccelerationX * aimSpeedRate;
			targetStatus.aimAccelerationY = targetWeapon.aimAccelerationY * aimSpeedRate;
			targetStatus.gyroSensMaxZoomX = targetWeapon.gyroSensMaxZoomX * aimSpeedRate;
			targetStatus.gyroSensMaxZoomY = targetWeapon.gyroSensMaxZoomY * aimSpeedRate;
			targetStatus.gyroSensMinZoomX = targetWeapon.gyroSensMinZoomX * aimSpeedRate;
			targetStatus.gyroSensMinZoomY = targetWeapon.gyroSensMinZoomY * aimSpeedRate;
		}
	}
	/// <summary>
	/// Advances a buff by one tick and sets its next status. It returns false when the buff was
	/// already finished or its target died, and true when a tick was processed, even if that tick
	/// ends the buff.
	/// </summary>
	public static bool UpdateBuffState(c_BattleTriggeredBuff buff, bool bForceEnd)
	{
		// Finished buffs are left as they are.
		if (buff.status == SkillStatus.End || buff.status == SkillStatus.Remove)
		{
			return false;
		}
		// A dead target ends the buff without using up its time.
		if (buff.isTargetDead)
		{
			buff.status = SkillStatus.End;
			return false;
		}
		// For example, 3000 with a 1000 tick gives 2000 and then 1000, both Doing; the next call
		// reaches 0 and falls to the tick-count checks.
		buff.buffTime -= buff.buffTick;
		if (buff.buffTime > 0)
		{
			buff.status = SkillStatus.Doing;
		}
		else if (buff.totalBuffTickCount == 0)
		{
			// When time runs out with a count of exactly 0, one more Doing pass is given. The
			// count is set to -1 so the following call ends the buff.
			buff.status = SkillStatus.Doing;
			buff.totalBuffTickCount--;
		}
		else if (buff.totalBuffTickCount < 0)
		{
			// Any other count ends the buff once its time is used up.
			buff.status = SkillStatus.End;
		}
		else
		{
			buff.status = SkillStatus.End;
		}
		// A forced end overrides whatever status the tick produced.
		if (bForceEnd)
		{
			buff.status = SkillStatus.End;
		}
		return true;
	}
}
