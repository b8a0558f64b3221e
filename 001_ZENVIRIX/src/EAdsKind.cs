/// <summary>
/// Identifies an ad source; Unknown is 0, so an unset value reads as Unknown.
/// </summary>
public enum EAdsKind
{
    Unknown,
    Unity,
    AdMob
}
