/// <summary>
/// Holds shop controls as long bit values from 1 to 64 that can be combined with OR; None is 0.
/// </summary>
public enum EShopCtrlFlag : long
{
    None,
    PackageTabBuy = 1L,
    SpecialTabBuy = 2L,
    GoldTabBuy = 4L,
    GoldbarTabBuy = 8L,
    TimeBoxTabBuy = 16L,
    DailyRandomTabReflesh = 32L,
    DailyRandomTabBuy = 64L
}
