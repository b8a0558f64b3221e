/// <summary>
/// Lists locales numbered 0 to 7; MAX equals 8, the count of real locales before it.
/// </summary>
public enum ELocale
{
    KO,
    EN,
    JA,
    TH,
    ZH_CN,
    ZH_TW,
    VI,
    UG,
    MAX
}
