/*
 * Marks extra UI items as a Flags enum with bits from 2 to 32; bit 1 is unused and 0 means none.
 */
using System;



[Flags]
public enum EUINewExtra
{
    ServerTime = 2,
    ShopSignBoard = 4,
    EventAchievement = 8,
    NationalAthlete = 16,
    ExpectedNextAdEnable = 32
}
