/*
 * Holds fixed name strings for face, hair and color variants numbered 01 to 05, and an extension
 * method that turns a character part type into the animation weapon type used for bow and crossbow
 * animations.
 */
using System;
using UnityEngine;
using UObject = UnityEngine.Object;

public static class CharacterConstants
{
    public const string Face01EnumName = "Face01";
    public const string Face02EnumName = "Face02";
    public const string Face03EnumName = "Face03";
    public const string Face04EnumName = "Face04";
    public const string Face05EnumName = "Face05";
    public const string Hair01EnumName = "Hair01";
    public const string Hair02EnumName = "Hair02";
    public const string Hair03EnumName = "Hair03";
    public const string Hair04EnumName = "Hair04";
    public const string Hair05EnumName = "Hair05";
    public const string Color01EnumName = "C01";
    public const string Color02EnumName = "C02";
    public const string Color03EnumName = "C03";
    public const string Color04EnumName = "C04";
    public const string Color05EnumName = "C05";

    /// <summary>
    /// Only the four ranged-weapon part types map to a weapon type, so CROBOW_REPEAT gives
    /// RepeatCrossbow while any other value, such as FACE, yields None.
    /// </summary>
    public static AnimationWeaponType ToAnimationWeaponType(this CharacterPartsType c)
    {
        if (c == CharacterPartsType.BOW)
        {
            return AnimationWeaponType.Bow;
        }
        else if (c == CharacterPartsType.CROBOW)
        {
            return AnimationWeaponType.Crossbow;
        }
        else if (c == CharacterPartsType.CROBOW_REPEAT)
        {
            return AnimationWeaponType.RepeatCrossbow;
        }
        else if (c == CharacterPartsType.CROBOW_HAND)
        {
            return AnimationWeaponType.HandCrossbow;
        }

        return AnimationWeaponType.None;
    }
}
