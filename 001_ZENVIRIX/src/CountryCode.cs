/// <summary>
/// Lists country codes with hand-picked, non-sequential values, so an integer cast to this enum
/// only matches a named member if it equals one of these exact numbers.
/// </summary>
public enum CountryCode
{
    Global = 0,
    KR = 82,
    US = 2,
    CN = 86,
    JP = 81,
    HK = 5,
    AU = 6,
    TH = 66,
    TW = 886
}
