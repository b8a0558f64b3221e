/*
 * Builds a player's combat stats from body-type base values, weapon timings, passive stat levels
 * and equipped items, and returns them in a new instance. CalculatePlayerStatus fills in the base
 * values. SetAbilityData then runs a fixed order: reset the accumulators, sum the passive levels,
 * add the flat character and item values, add item and set-bonus options into the private Temp
 * fields, add table values for the summed levels, compute the Calc totals, and scale the Temp
 * values back into the public option fields. Most steps find fields by reflection from the
 * StatOption name plus a "StatLevel" or "Temp" suffix, and skip names with no match without
 * raising an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// With Serializable the public fields below can be serialized. The NonSerialized working fields
/// are left out, so a deserialized copy has them at zero.
/// </summary>
[Serializable]
public class c_PlayerStatus
{
    /// <summary>
    /// Final totals, written by SetPredefinableStatValue from the private flat values and their
    /// Temp and PerTemp fields. Pulling and reload time are reduced by their bonuses, while the
    /// other four are increased.
    /// </summary>
    public int CalcHealth;
    public int CalcShield;
    public int CalcAttack;
    public int CalcStunTime;
    public int CalcPullingTime;
    public int CalcReloadTime;
    /// <summary>
    /// Option results in raw option units. For each type listed in l_StatType.List,
    /// GenerateMultipliedValueByType overwrites the field of the same name with its Temp value
    /// times the stat's unit value. Any value set here before a calculation is therefore replaced.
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
    /// Summed passive levels per stat, filled by AddupStatLevelByType from the StatOption name plus
    /// "StatLevel". SetFinalStatValueByType uses the summed level, not a sum of option values, as
    /// the key into l_StatOption. Two passives of level 2 therefore act like one of level 4.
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
    /// Base values chosen in CalculatePlayerStatus from the character's body-type columns and the
    /// weapon. SetCharacterBaseStatValue adds them to the flat values below.
    /// </summary>
    [NonSerialized] int AttackOriginal;
    [NonSerialized] int HealthOriginal;
    [NonSerialized] int ShieldOriginal;
    [NonSerialized] int PullingTimeOriginal;
    [NonSerialized] int ReloadTimeOriginal;
    [NonSerialized] int StunTimeOriginal;

    /// <summary>
    /// Flat values: the character base plus each equipped item's base stat. These fields have no
    /// public twin, so GenerateMultipliedValueByType finds no target for their Temp fields. Their
    /// results reach callers only through the Calc fields.
    /// </summary>
    [NonSerialized] int Health;
    [NonSerialized] int Shield;
    [NonSerialized] int Attack;
    [NonSerialized] int StunTime;
    [NonSerialized] int PullingTime;
    [NonSerialized] int ReloadTime;
    /// <summary>
    /// Running sums for each stat, held as the option value divided by the stat's unit value. Item
    /// options, set bonuses and passive table values are all added here. The Temp suffix is what
    /// the reflection lookups search for, so renaming one of these fields cuts it out of the
    /// calculation.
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
    /// Fresh instances are assigned to these by CalculatePlayerStatus.
    /// </summary>
    public c_BattlePlayerWeapon weapon;
    public c_BattlePlayerVehicle vehicle;

    public c_PlayerStatus() { }

    /// <summary>
    /// Entry point. The body type picks which of the character's three attack, HP and shield column
    /// sets is used. A value outside Big, Normal and Small leaves those three bases at zero. A new
    /// instance is built on each call, so the result never carries fields from an earlier
    /// calculation.
    /// </summary>
    public static c_PlayerStatus CalculatePlayerStatus(List<vt_StatOption> playerPassiveStatList, List<vt_PlayerItem> equippedItemList, l_Character character, BodyType bodyType, l_Weapon lWeapon)
    {
        c_PlayerStatus calculateStat = new c_PlayerStatus();
        calculateStat.weapon = new c_BattlePlayerWeapon();
        calculateStat.vehicle = new c_BattlePlayerVehicle();

        switch (bodyType)
        {
            case BodyType.Big:
                calculateStat.AttackOriginal = character.HeavyAttack;
                calculateStat.HealthOriginal = character.HeavyMaxHp;
                calculateStat.ShieldOriginal = character.HeavyMaxShield;
                break;
            case BodyType.Normal:
                calculateStat.AttackOriginal = character.StandardAttack;
                calculateStat.HealthOriginal = character.StandardMaxHp;
                calculateStat.ShieldOriginal = character.StandardMaxShield;
                break;
            case BodyType.Small:
                calculateStat.AttackOriginal = character.SlimAttack;
                calculateStat.HealthOriginal = character.SlimMaxHp;
                calculateStat.ShieldOriginal = character.SlimMaxShield;
                break;
        }

        // The pulling, reload and stun base times come from the weapon and are the same for every
        // body type.
        calculateStat.PullingTimeOriginal = lWeapon.PullingTime;
        calculateStat.ReloadTimeOriginal = lWeapon.ReloadTime;
        calculateStat.StunTimeOriginal = lWeapon.HorseHeadStunTime;

        SetAbilityData(calculateStat, playerPassiveStatList, equippedItemList);

        return calculateStat;
    }

    /// <summary>
    /// The order matters. Every step adds onto fields, so the reset must come first. Passive levels
    /// must be summed before SetNotPredefinableStatValue looks them up. All additions to Temp must
    /// finish before SetPredefinableStatValue reads them. GenerateMulipliedValues runs last because
    /// it copies the finished Temp sums into the public fields.
    /// </summary>
    private static void SetAbilityData(c_PlayerStatus _c_PlayerStatus, List<vt_StatOption> playerPassiveStatList, List<vt_PlayerItem> equippedItemList)
    {
        ClearOldStatData(_c_PlayerStatus);

        SetSumStatLevel(_c_PlayerStatus, playerPassiveStatList);

        SetCharacterBaseStatValue(_c_PlayerStatus);

        SetItemBaseStatValue(_c_PlayerStatus, equippedItemList);

        // Each item's normal option goes straight into its Temp field, so two items with the same
        // option type add together. Items whose option type is None add nothing.
        foreach (vt_PlayerItem itemObj in equippedItemList)
        {
            if (itemObj.NormalOptionType != StatOption.None)
            {
                SumUpNormalValueByType(_c_PlayerStatus, itemObj.NormalOptionType, itemObj.NormalOptionValue);
            }
        }

        // Set bonuses add into the same Temp fields as the item options.
        SetItemGroupCalc(_c_PlayerStatus, equippedItemList);

        SetNotPredefinableStatValue(_c_PlayerStatus);

        SetPredefinableStatValue(_c_PlayerStatus);

        GenerateMulipliedValues(_c_PlayerStatus);
    }

    /// <summary>
    /// Adds the l_StatOption table value for each stat's summed level. It walks l_StatType.List
    /// rather than the StatOption enum, so only types listed there get their passive value. A type
    /// listed twice would be added twice. Rows whose StatType is 0 are skipped before the cast.
    /// </summary>
    private static void SetNotPredefinableStatValue(c_PlayerStatus _c_PlayerStatus)
    {
        for (int i = 0; i < l_StatType.List.Count; i++)
        {
            if (l_StatType.List[i].StatType == 0) continue;

            SetFinalStatValueByType(_c_PlayerStatus, (StatOption)l_StatType.List[i].StatType);
        }
    }

    /// <summary>
    /// Last step: for each listed nonzero type, scales the finished Temp sum back up into the
    /// public field of the same name.
    /// </summary>
    private static void GenerateMulipliedValues(c_PlayerStatus _c_PlayerStatus)
    {
        for (int i = 0; i < l_StatType.List.Count; i++)
        {
            if (l_StatType.List[i].StatType == 0) continue;

            GenerateMultipliedValueByType(_c_PlayerStatus, (StatOption)l_StatType.List[i].StatType);
        }
    }

    /// <summary>
    /// Needs both a private "&lt;name&gt;Temp" field and a public "&lt;name&gt;" field and returns
    /// if either is missing. This is why the six flat stats, such as Health, are skipped here.
    /// Example: a Temp of 5 with a unit value of 100 writes 500.
    /// </summary>
    private static void GenerateMultipliedValueByType(c_PlayerStatus _c_PlayerStatus, StatOption statType)
    {
        FieldInfo fieldTemp = _c_PlayerStatus.GetType().GetField(statType.ToString() + "Temp", BindingFlags.NonPublic | BindingFlags.Instance);

        if (fieldTemp == null)
        {
            return;
        }

        FieldInfo fieldParent = _c_PlayerStatus.GetType().GetField(statType.ToString(), BindingFlags.Public | BindingFlags.Instance);

        if (fieldParent == null)
        {
            return;
        }

        float fieldTempValue = Convert.ToSingle(fieldTemp.GetValue(_c_PlayerStatus));
        fieldTempValue *= StatOptionHelper.GetUnitValueByStatType(statType);

        // Convert.ChangeType to int rounds to the nearest integer with ties to even, so 2.5
        // becomes 2 and 3.5 becomes 4. A product beyond the int range throws OverflowException,
        // which nothing in this method catches.
        fieldParent.SetValue(_c_PlayerStatus, Convert.ChangeType(fieldTempValue, fieldParent.FieldType));
    }

    /// <summary>
    /// Combines the flat value, the flat bonus and the percentage bonus. The flat Temp is truncated
    /// to int before it is added, and the percentage part multiplies only the flat value, not the
    /// flat bonus. Example: Health 999, HealthTemp 50.7 and HealthPerTemp 0.1 give 999 + 50 + 99.9
    /// = 1148.9, which is truncated to 1148.
    /// </summary>
    private static void SetPredefinableStatValue(c_PlayerStatus _c_PlayerStatus)
    {
        _c_PlayerStatus.CalcHealth = (int)(_c_PlayerStatus.Health + (int)_c_PlayerStatus.HealthTemp + (_c_PlayerStatus.Health* _c_PlayerStatus.HealthPerTemp));
        _c_PlayerStatus.CalcShield = (int)(_c_PlayerStatus.Shield + (int)_c_PlayerStatus.ShieldTemp + (_c_PlayerStatus.Shield* _c_PlayerStatus.ShieldPerTemp));
        _c_PlayerStatus.CalcAttack = (int)(_c_PlayerStatus.Attack + (int)_c_PlayerStatus.AttackTemp + (_c_PlayerStatus.Attack* _c_PlayerStatus.AttackPerTemp));
        _c_PlayerStatus.CalcStunTime = (int)(_c_PlayerStatus.StunTime + (int)_c_PlayerStatus.StunTimeTemp + (_c_PlayerStatus.StunTime* _c_PlayerStatus.StunTimePerTemp));
        // Times are reduced rather than increased. ReloadTime 2000 with ReloadTimeTemp 100 and
        // ReloadTimePerTemp 0.2 gives 2000 - 100 - 400 = 1500. The result is not clamped, so
        // bonuses larger than the base give a value of zero or less.
        _c_PlayerStatus.CalcPullingTime = (int)(_c_PlayerStatus.PullingTime - (int)_c_PlayerStatus.PullingTimeTemp - (_c_PlayerStatus.PullingTime* _c_PlayerStatus.PullingTimePerTemp));
        _c_PlayerStatus.CalcReloadTime = (int)(_c_PlayerStatus.ReloadTime - (int)_c_PlayerStatus.ReloadTimeTemp - (_c_PlayerStatus.ReloadTime* _c_PlayerStatus.ReloadTimePerTemp));
    }

    /// <summary>
    /// Finds the table entry whose type and level match the summed StatLevel, and adds its
    /// OptionValue, divided by the unit value, to the Temp field. Any exception inside is caught
    /// and discarded. The Temp write is the last step, so a failure leaves that stat unchanged.
    /// </summary>
    private static void SetFinalStatValueByType(c_PlayerStatus _c_PlayerStatus, StatOption statType)
    {
        try
        {
            string fieldName = statType.ToString() + "StatLevel";

            // The one-argument GetField finds public fields only, which fits the public StatLevel
            // fields.
            FieldInfo field = _c_PlayerStatus.GetType().GetField(fieldName);

            if (field == null)
            {
                return;
            }

            float statlevelVal = Convert.ToSingle(field.GetValue(_c_PlayerStatus));

            // The level match is exact: the float level is compared with the table's level, and
            // the first matching row wins. A summed level with no row adds nothing. This includes
            // 0 when the table has no level-0 row for that type.
            l_StatOption statValue = l_StatOption.List.FirstOrDefault(x => x.StatType == statType && x.StatOptionLevel == statlevelVal);

            if (statValue == null)
            {
                return;
            }

            FieldInfo fieldTemp = _c_PlayerStatus.GetType().GetField(statType.ToString() + "Temp", BindingFlags.NonPublic | BindingFlags.Instance);

            if (fieldTemp == null)
            {
                return;
            }

            float tempValue = Convert.ToSingle(fieldTemp.GetValue(_c_PlayerStatus));
            float unitValue = StatOptionHelper.GetUnitValueByStatType(statType);
            float finalValue = 0f;

            // Example: a Temp of 3 and an OptionValue of 200 with a unit value of 100 give 3 + 2 =
            // 5.
            finalValue = tempValue + (statValue.OptionValue / unitValue);

            fieldTemp.SetValue(_c_PlayerStatus, Convert.ChangeType(finalValue, fieldTemp.FieldType));
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Adds each item's base stat to one of the six flat values. StunTimePer, PullingTimePer and
    /// all other types are ignored. These are raw ints, so no unit division applies.
    /// </summary>
    private static void SetItemBaseStatValue(c_PlayerStatus _c_PlayerStatus, List<vt_PlayerItem> equippedItemList)
    {
        foreach(vt_PlayerItem equippedItem in equippedItemList)
        {
            switch(equippedItem.BaseStatType)
            {
                case StatOption.Attack:
                    _c_PlayerStatus.Attack += equippedItem.BaseStatValue;
                    break;
                case StatOption.Health:
                    _c_PlayerStatus.Health += equippedItem.BaseStatValue;
                    break;
                case StatOption.Shield:
                    _c_PlayerStatus.Shield += equippedItem.BaseStatValue;
                    break;
                case StatOption.PullingTime:
                    _c_PlayerStatus.PullingTime += equippedItem.BaseStatValue;
                    break;
                case StatOption.ReloadTime:
                    _c_PlayerStatus.ReloadTime += equippedItem.BaseStatValue;
                    break;
                case StatOption.StunTime:
                    _c_PlayerStatus.StunTime += equippedItem.BaseStatValue;
                    break;
                case StatOption.StunTimePer:
                    break;
                case StatOption.PullingTimePer:
                    break;
            }
        }
    }

    /// <summary>
    /// Adds the bases chosen in CalculatePlayerStatus to the flat values, which ClearOldStatData
    /// has just reset to zero.
    /// </summary>
    private static void SetCharacterBaseStatValue(c_PlayerStatus _c_PlayerStatus)
    {
        _c_PlayerStatus.Attack += _c_PlayerStatus.AttackOriginal;
        _c_PlayerStatus.Health += _c_PlayerStatus.HealthOriginal;
        _c_PlayerStatus.Shield += _c_PlayerStatus.ShieldOriginal;
        _c_PlayerStatus.PullingTime += _c_PlayerStatus.PullingTimeOriginal;
        _c_PlayerStatus.ReloadTime += _c_PlayerStatus.ReloadTimeOriginal;
        _c_PlayerStatus.StunTime += _c_PlayerStatus.StunTimeOriginal;
    }

    /// <summary>
    /// Same summing as the overload below, but for entries that carry StatLevel instead of
    /// StatOptionLevel.
    /// </summary>
    private static void SetSumStatLevel(c_PlayerStatus _c_PlayerStatus, List<vt_PlayerItemStat> playerPassiveStatList)
    {
        foreach (vt_PlayerItemStat stat in playerPassiveStatList)
        {
            AddupStatLevelByType(_c_PlayerStatus, stat.StatType, stat.StatLevel);
        }
    }

    /// <summary>
    /// Each passive's level is added to its type's StatLevel field, so several entries of one type
    /// sum into a single level.
    /// </summary>
    private static void SetSumStatLevel(c_PlayerStatus _c_PlayerStatus, List<vt_StatOption> playerPassiveStatList)
    {
        foreach (vt_StatOption stat in playerPassiveStatList)
        {
            AddupStatLevelByType(_c_PlayerStatus, stat.StatType, stat.StatOptionLevel);
        }
    }

    /// <summary>
    /// Public fields are searched first, then private ones. A type with no "&lt;name&gt;StatLevel"
    /// field is dropped without an error. The sum passes through float, which holds whole numbers
    /// exactly up to 16,777,216. It is written back through Convert.ChangeType to the field's int
    /// type.
    /// </summary>
    private static void AddupStatLevelByType(c_PlayerStatus _c_PlayerStatus, StatOption statType, int statLevel)
    {
        string fieldName = statType.ToString() + "StatLevel";

        FieldInfo field = _c_PlayerStatus.GetType().GetField(fieldName, BindingFlags.Public | BindingFlags.Instance);

        if (field == null)
        {
            field = _c_PlayerStatus.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);

            if (field == null)
            {
                return;
            }
        }

        float sumLevel = Convert.ToSingle(field.GetValue(_c_PlayerStatus));

        sumLevel += statLevel;

        field.SetValue(_c_PlayerStatus, Convert.ChangeType(sumLevel, field.FieldType));
    }

    /// <summary>
    /// Adds an option value, divided by the stat's unit value, to the private Temp field for that
    /// type; a type without such a field is ignored. This handles both item normal options and
    /// style-1 set bonuses. Example: a value of 500 with a unit value of 100 adds 5.
    /// </summary>
    private static void SumUpNormalValueByType(c_PlayerStatus _c_PlayerStatus, StatOption statType, int normalOptionValue)
    {
        FieldInfo field = _c_PlayerStatus.GetType().GetField(statType.ToString() + "Temp", BindingFlags.NonPublic | BindingFlags.Instance);

        if (field == null)
        {
            return;
        }

        float fieldVal = Convert.ToSingle(field.GetValue(_c_PlayerStatus));

        float sumVal = fieldVal + (normalOptionValue / StatOptionHelper.GetUnitValueByStatType(statType));

        field.SetValue(_c_PlayerStatus, Convert.ChangeType(sumVal, field.FieldType));
    }

    /// <summary>
    /// Temp에 위치한 값을 StatOption으로 SET해야 제대로 나옴
    /// </summary>
    public static float GetStatValueNotMultiplied(c_PlayerStatus _c_PlayerStatus, StatOption statType)
    {
        // Reverses GenerateMultipliedValueByType by dividing the public field by the unit value;
        // for example, 500 with a unit value of 100 returns 5. Only stats with a public field of
        // the same name work here. For the others, such as Health, the lookup returns null and
        // GetValue throws NullReferenceException.
        FieldInfo field = _c_PlayerStatus.GetType().GetField(statType.ToString(), BindingFlags.Public | BindingFlags.Instance);

        float statValue = Convert.ToSingle(field.GetValue(_c_PlayerStatus));

        float resultValue = statValue / StatOptionHelper.GetUnitValueByStatType(statType);

        return resultValue;
    }

    /// <summary>
    /// Counts the equipped pieces per set, then applies each of the set's three bonuses whose
    /// required count is met. The tiers are checked independently. With thresholds of 2, 4 and 6
    /// and five pieces equipped, the first two bonuses apply. A null list returns without changes.
    /// </summary>
    public static void SetItemGroupCalc(c_PlayerStatus _c_PlayerStatus, List<vt_PlayerItem> equippedItemList)
    {
        if (equippedItemList == null)
        {
            return;
        }

        // Maps each set id to the number of equipped pieces in that set. Items with SetItemId 0,
        // or with an id missing from l_SetItem, are not counted.
        Dictionary<int, int> sameSetItemCount = new Dictionary<int, int>();

        for (int i = 0; i < equippedItemList.Count; i++)
        {
            // SetItem 존재 여부 확인
            if (equippedItemList[i].Item.SetItemId == 0)
            {
                continue;
            }

            l_SetItem setItem = l_SetItem.List.Find(x => x.Id == equippedItemList[i].Item.SetItemId);

            if (setItem == null)
            {
                continue;
            }

            if (sameSetItemCount.ContainsKey(setItem.Id))
            {
                sameSetItemCount[setItem.Id] = sameSetItemCount[setItem.Id] + 1;
            }
            else
            {
                sameSetItemCount.Add(setItem.Id, 1);
            }
        }

        foreach (KeyValuePair<int, int> setCount in sameSetItemCount)
        {
            // The set is looked up again by id, since the dictionary holds only the id and the
            // count.
            l_SetItem setItem = l_SetItem.List.Find(x => x.Id == setCount.Key);

            if (setItem == null) continue;


            // A threshold of 0 or below is met by any counted set.
            if (setItem.SetActiveCount1 <= setCount.Value)
            {
                SetItemGroupStatValue(_c_PlayerStatus, setItem.SetEffectType1, setItem.SetEffectOption1, setItem.SetEffectValue1);
            }
            if (setItem.SetActiveCount2 <= setCount.Value)
            {
                SetItemGroupStatValue(_c_PlayerStatus, setItem.SetEffectType2, setItem.SetEffectOption2, setItem.SetEffectValue2);
            }
            if (setItem.SetActiveCount3 <= setCount.Value)
            {
                SetItemGroupStatValue(_c_PlayerStatus, setItem.SetEffectType3, setItem.SetEffectOption3, setItem.SetEffectValue3);
            }
        }
    }


    /// <summary>
    /// Only style 1 changes anything: OptionOption is cast to StatOption and OptionValue is added
    /// through SumUpNormalValueByType. Style 0 returns, and any other style falls through with no
    /// effect.
    /// </summary>
    public static void SetItemGroupStatValue(c_PlayerStatus _c_PlayerStatus, int OptionStyle, int OptionOption, int OptionValue)
    {
        if (OptionStyle == 0)
        {
            return;
        }
        else if (OptionStyle == 1)
        {
            SumUpNormalValueByType(_c_PlayerStatus, (StatOption)OptionOption, OptionValue);

        }
    }

    /// <summary>
    /// Resets the flat values, most option results, most StatLevel sums and the Temp sums, since
    /// each later step adds onto them. The Original fields, the Calc fields and the non-Per levels
    /// such as AttackStatLevel are not reset here. On the fresh instance built by
    /// CalculatePlayerStatus they are already zero.
    /// </summary>
    private static void ClearOldStatData(c_PlayerStatus _c_PlayerStatus)
    {
        _c_PlayerStatus.Attack = 0;
        _c_PlayerStatus.AttackPer = 0;
        _c_PlayerStatus.Health = 0;
        _c_PlayerStatus.HealthPer = 0;
        _c_PlayerStatus.Shield = 0;
        _c_PlayerStatus.ShieldPer = 0;
        _c_PlayerStatus.PullingTime = 0;
        _c_PlayerStatus.PullingTimePer = 0;
        _c_PlayerStatus.ReloadTime = 0;
        _c_PlayerStatus.ReloadTimePer = 0;
        _c_PlayerStatus.StunTime = 0;
        _c_PlayerStatus.StunTimePer = 0;
        _c_PlayerStatus.HeadshotAttackPer = 0;
        _c_PlayerStatus.SkillAttackPer = 0;
        _c_PlayerStatus.BuffTimePer = 0;
        _c_PlayerStatus.MobAttackPer = 0;
        _c_PlayerStatus.DefencePer = 0;
        _c_PlayerStatus.MobDefencePer = 0;
        _c_PlayerStatus.SkillUseCountFire = 0;
        _c_PlayerStatus.SkillUseCountIce = 0;
        _c_PlayerStatus.SkillUseCountPoison = 0;
        _c_PlayerStatus.SkillUseCountLightning = 0;
        _c_PlayerStatus.SkillUseCountDumpling = 0;
        _c_PlayerStatus.SkillUseCountRiceBall = 0;
        _c_PlayerStatus.SkillUseCountSpur = 0;
        _c_PlayerStatus.SkillUseCountDecoyDoll = 0;
        _c_PlayerStatus.DecSkillCoolPerAll = 0;
        _c_PlayerStatus.TakeDamageValAddedFire = 0;
        _c_PlayerStatus.TakeWpnIncresedDamageFire = 0;
        _c_PlayerStatus.TakeDamageValAddedIce = 0;
        _c_PlayerStatus.DecMountSpeedPerIce = 0;
        _c_PlayerStatus.TakeDotValLightning = 0;
        _c_PlayerStatus.DecAimSpeedPerLightning = 0;
        _c_PlayerStatus.TakeDotValToHealthPoison = 0;
        _c_PlayerStatus.RumbleMainCameraPulsePoison = 0;
        _c_PlayerStatus.HealPerDumpling = 0;
        _c_PlayerStatus.ShieldRecoveryPerRiceBall = 0;
        _c_PlayerStatus.SkillUseCountArrowRain = 0;
        _c_PlayerStatus.TakeDotValArrowRain = 0;
        _c_PlayerStatus.NogroggyCount = 0;
        _c_PlayerStatus.WeakAttackPer = 0;
        _c_PlayerStatus.ShortBowAttackPer = 0;
        _c_PlayerStatus.CompositeBowAttackPer = 0;
        _c_PlayerStatus.LongBowAttackper = 0;
        _c_PlayerStatus.CrossbowAttackPer = 0;
        _c_PlayerStatus.RepeatCrossbowAttackPer = 0;
        _c_PlayerStatus.HandCrossbowAttackPer = 0;
        _c_PlayerStatus.HeadshotDefencePer = 0;
        _c_PlayerStatus.DecStunTimePer = 0;
        _c_PlayerStatus.DecBuffTimePer = 0;
        _c_PlayerStatus.HeadshotDefence = 0;
        _c_PlayerStatus.DecFreezeDurationPer = 0;
        _c_PlayerStatus.SpeedPer = 0;
        _c_PlayerStatus.DirectionSwitchPer = 0;
        _c_PlayerStatus.TakeWpnDecresedDamage = 0;
        _c_PlayerStatus.TakeReduceDamage = 0;
        _c_PlayerStatus.HealPer = 0;
        _c_PlayerStatus.ShieldRecoveryPer = 0;
        _c_PlayerStatus.RumbleMainCameraPulse = 0;
        _c_PlayerStatus.IncAimSpeedPer = 0;
        _c_PlayerStatus.DecAimSpeedPer = 0;
        _c_PlayerStatus.TakeDotVal = 0;
        _c_PlayerStatus.FireArrow = 0;
        _c_PlayerStatus.TakeDamageIncWpnPer = 0;
        _c_PlayerStatus.TakeDamageVal = 0;
        _c_PlayerStatus.DebuffDamageVal = 0;
        _c_PlayerStatus.SpurItemEffect = 0;
        _c_PlayerStatus.TakeWpnIncresedDamage = 0;
        _c_PlayerStatus.PenetratePer = 0;
        _c_PlayerStatus.HealthCriticalPer = 0;
        _c_PlayerStatus.SkillEnhenceRiceBall = 0;
        _c_PlayerStatus.SkillEnhenceDecoy = 0;

        _c_PlayerStatus.AttackPerStatLevel = 0;
        _c_PlayerStatus.HealthPerStatLevel = 0;
        _c_PlayerStatus.ShieldPerStatLevel = 0;
        _c_PlayerStatus.PullingTimePerStatLevel = 0;
        _c_PlayerStatus.ReloadTimePerStatLevel = 0;
        _c_PlayerStatus.StunTimePerStatLevel = 0;
        _c_PlayerStatus.HeadshotAttackPerStatLevel = 0;
        _c_PlayerStatus.SkillAttackPerStatLevel = 0;
        _c_PlayerStatus.BuffTimePerStatLevel = 0;
        _c_PlayerStatus.MobAttackPerStatLevel = 0;
        _c_PlayerStatus.DefencePerStatLevel = 0;
        _c_PlayerStatus.MobDefencePerStatLevel = 0;
        _c_PlayerStatus.SkillUseCountFireStatLevel = 0;
        _c_PlayerStatus.SkillUseCountIceStatLevel = 0;
        _c_PlayerStatus.SkillUseCountPoisonStatLevel = 0;
        _c_PlayerStatus.SkillUseCountLightningStatLevel = 0;
        _c_PlayerStatus.SkillUseCountDumplingStatLevel = 0;
        _c_PlayerStatus.SkillUseCountRiceBallStatLevel = 0;
        _c_PlayerStatus.SkillUseCountSpurStatLevel = 0;
        _c_PlayerStatus.SkillUseCountDecoyDollStatLevel = 0;
        _c_PlayerStatus.DecSkillCoolPerAllStatLevel = 0;
        _c_PlayerStatus.TakeDamageValAddedFireStatLevel = 0;
        _c_PlayerStatus.TakeWpnIncresedDamageFireStatLevel = 0;
        _c_PlayerStatus.TakeDamageValAddedIceStatLevel = 0;
        _c_PlayerStatus.DecMountSpeedPerIceStatLevel = 0;
        _c_PlayerStatus.TakeDotValLightningStatLevel = 0;
        _c_PlayerStatus.DecAimSpeedPerLightningStatLevel = 0;
        _c_PlayerStatus.TakeDotValToHealthPoisonStatLevel = 0;
        _c_PlayerStatus.RumbleMainCameraPulsePoisonStatLevel = 0;
        _c_PlayerStatus.HealPerDumplingStatLevel = 0;
        _c_PlayerStatus.ShieldRecoveryPerRiceBallStatLevel = 0;
        _c_PlayerStatus.SkillUseCountArrowRainStatLevel = 0;
        _c_PlayerStatus.TakeDotValArrowRainStatLevel = 0;
        _c_PlayerStatus.NogroggyCountStatLevel = 0;
        _c_PlayerStatus.WeakAttackPerStatLevel = 0;
        _c_PlayerStatus.ShortBowAttackPerStatLevel = 0;
        _c_PlayerStatus.CompositeBowAttackPerStatLevel = 0;
        _c_PlayerStatus.LongBowAttackperStatLevel = 0;
        _c_PlayerStatus.CrossbowAttackPerStatLevel = 0;
        _c_PlayerStatus.RepeatCrossbowAttackPerStatLevel = 0;
        _c_PlayerStatus.HandCrossbowAttackPerStatLevel = 0;
        _c_PlayerStatus.HeadshotDefencePerStatLevel = 0;
        _c_PlayerStatus.DecStunTimePerStatLevel = 0;
        _c_PlayerStatus.DecBuffTimePerStatLevel = 0;
        _c_PlayerStatus.HeadshotDefenceStatLevel = 0;
        _c_PlayerStatus.DecFreezeDurationPerStatLevel = 0;
        _c_PlayerStatus.SpeedPerStatLevel = 0;
        _c_PlayerStatus.DirectionSwitchPerStatLevel = 0;
        _c_PlayerStatus.TakeWpnDecresedDamageStatLevel = 0;
        _c_PlayerStatus.TakeReduceDamageStatLevel = 0;
        _c_PlayerStatus.HealPerStatLevel = 0;
        _c_PlayerStatus.ShieldRecoveryPerStatLevel = 0;
        _c_PlayerStatus.RumbleMainCameraPulseStatLevel = 0;
        _c_PlayerStatus.IncAimSpeedPerStatLevel = 0;
        _c_PlayerStatus.DecAimSpeedPerStatLevel = 0;
        _c_PlayerStatus.TakeDotValStatLevel = 0;
        _c_PlayerStatus.FireArrowStatLevel = 0;
        _c_PlayerStatus.TakeDamageIncWpnPerStatLevel = 0;
        _c_PlayerStatus.TakeDamageValStatLevel = 0;
        _c_PlayerStatus.DebuffDamageValStatLevel = 0;
        _c_PlayerStatus.SpurItemEffectStatLevel = 0;
        _c_PlayerStatus.TakeWpnIncresedDamageStatLevel = 0;
        _c_PlayerStatus.PenetratePerStatLevel = 0;
        _c_PlayerStatus.HealthCriticalPerStatLevel = 0;
        _c_PlayerStatus.SkillEnhenceRiceBallStatLevel = 0;
        _c_PlayerStatus.SkillEnhenceDecoyStatLevel = 0;

        // Without this reset, a reused instance would carry its old item and passive bonuses into
        // the next totals.
        _c_PlayerStatus.HealthTemp = 0;
        _c_PlayerStatus.ShieldTemp = 0;
        _c_PlayerStatus.AttackTemp = 0;
        _c_PlayerStatus.StunTimeTemp = 0;
        _c_PlayerStatus.PullingTimeTemp = 0;
        _c_PlayerStatus.ReloadTimeTemp = 0;
        _c_PlayerStatus.HealthPerTemp = 0;
        _c_PlayerStatus.ShieldPerTemp = 0;
        _c_PlayerStatus.AttackPerTemp = 0;
        _c_PlayerStatus.HeadshotAttackTemp = 0;
        _c_PlayerStatus.HeadshotAttackPerTemp = 0;
        _c_PlayerStatus.SkillAttackTemp = 0;
        _c_PlayerStatus.SkillAttackPerTemp = 0;
        _c_PlayerStatus.BuffTimeTemp = 0;
        _c_PlayerStatus.BuffTimePerTemp = 0;
        _c_PlayerStatus.DefenceTemp = 0;
        _c_PlayerStatus.DefencePerTemp = 0;
        _c_PlayerStatus.MobAttackTemp = 0;
        _c_PlayerStatus.MobAttackPerTemp = 0;
        _c_PlayerStatus.MobDefenceTemp = 0;
        _c_PlayerStatus.MobDefencePerTemp = 0;
        _c_PlayerStatus.StunTimePerTemp = 0;
        _c_PlayerStatus.PullingTimePerTemp = 0;
        _c_PlayerStatus.ReloadTimePerTemp = 0;
        _c_PlayerStatus.DecSkillCoolPerAllTemp = 0;
        _c_PlayerStatus.SkillUseCountFireTemp = 0;
        _c_PlayerStatus.SkillUseCountIceTemp = 0;
        _c_PlayerStatus.SkillUseCountPoisonTemp = 0;
        _c_PlayerStatus.SkillUseCountLightningTemp = 0;
        _c_PlayerStatus.SkillUseCountDumplingTemp = 0;
        _c_PlayerStatus.SkillUseCountRiceBallTemp = 0;
        _c_PlayerStatus.SkillUseCountSpurTemp = 0;
        _c_PlayerStatus.SkillUseCountDecoyDollTemp = 0;
        _c_PlayerStatus.TakeDamageValAddedFireTemp = 0;
        _c_PlayerStatus.TakeWpnIncresedDamageFireTemp = 0;
        _c_PlayerStatus.TakeDamageValAddedIceTemp = 0;
        _c_PlayerStatus.DecMountSpeedPerIceTemp = 0;
        _c_PlayerStatus.TakeDotValLightningTemp = 0;
        _c_PlayerStatus.DecAimSpeedPerLightningTemp = 0;
        _c_PlayerStatus.TakeDotValToHealthPoisonTemp = 0;
        _c_PlayerStatus.RumbleMainCameraPulsePoisonTemp = 0;
        _c_PlayerStatus.HealPerDumplingTemp = 0;
        _c_PlayerStatus.ShieldRecoveryPerRiceBallTemp = 0;
        _c_PlayerStatus.SkillUseCountArrowRainTemp = 0;
        _c_PlayerStatus.TakeDotValArrowRainTemp = 0;
        _c_PlayerStatus.NogroggyCountTemp = 0;
        _c_PlayerStatus.WeakAttackPerTemp = 0;
        _c_PlayerStatus.ShortBowAttackPerTemp = 0;
        _c_PlayerStatus.CompositeBowAttackPerTemp = 0;
        _c_PlayerStatus.LongBowAttackperTemp = 0;
        _c_PlayerStatus.CrossbowAttackPerTemp = 0;
        _c_PlayerStatus.RepeatCrossbowAttackPerTemp = 0;
        _c_PlayerStatus.HandCrossbowAttackPerTemp = 0;
        _c_PlayerStatus.HeadshotDefencePerTemp = 0;
        _c_PlayerStatus.DecStunTimePerTemp = 0;
        _c_PlayerStatus.DecBuffTimePerTemp = 0;
        _c_PlayerStatus.HeadshotDefenceTemp = 0;
        _c_PlayerStatus.DecFreezeDurationPerTemp = 0;
        _c_PlayerStatus.SpeedPerTemp = 0;
        _c_PlayerStatus.DirectionSwitchPerTemp = 0;
        _c_PlayerStatus.TakeWpnDecresedDamageTemp = 0;
        _c_PlayerStatus.TakeReduceDamageTemp = 0;
        _c_PlayerStatus.HealPerTemp = 0;
        _c_PlayerStatus.ShieldRecoveryPerTemp = 0;
        _c_PlayerStatus.RumbleMainCameraPulseTemp = 0;
        _c_PlayerStatus.IncAimSpeedPerTemp = 0;
        _c_PlayerStatus.DecAimSpeedPerTemp = 0;
        _c_PlayerStatus.TakeDotValTemp = 0;
        _c_PlayerStatus.FireArrowTemp = 0;
        _c_PlayerStatus.TakeDamageIncWpnPerTemp = 0;
        _c_PlayerStatus.TakeDamageValTemp = 0;
        _c_PlayerStatus.DebuffDamageValTemp = 0;
        _c_PlayerStatus.SpurItemEffectTemp = 0;
        _c_PlayerStatus.TakeWpnIncresedDamageTemp = 0;
        _c_PlayerStatus.PenetratePerTemp = 0;
        _c_PlayerStatus.HealthCriticalPerTemp = 0;
        _c_PlayerStatus.SkillEnhenceRiceBallTemp = 0;
        _c_PlayerStatus.SkillEnhenceDecoyTemp = 0;
    }
}
