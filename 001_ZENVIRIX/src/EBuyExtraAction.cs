/*
 * Declares purchase side-actions as a Flags enum whose named members do not all take separate
 * bits.
 */
using System;

[Flags()]
public enum EBuyExtraAction
{
    ArenaAchieve4 =1,
    ArenaNewAchieve = 2,
    /// <summary>
    /// 3 equals ArenaAchieve4 | ArenaNewAchieve, so a HasFlag test for either of those is also true
    /// for this value.
    /// </summary>
    LevelNewAchieve = 3,
    _bitwise_base = 32,
}
