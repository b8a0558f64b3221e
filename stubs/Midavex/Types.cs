// Stand-in for the absent enums of the Midavex sign-in SDK (namespace Midavex.SDK).
namespace Midavex.SDK
{
    public enum KGIdpCode { Guest, KAKAO, FACEBOOK, GOOGLE_PLAY, GAME_CENTER }
    public enum KGThemeColor { CUSTOM, WHITE, BLACK, GRAY }
    public enum KGPushOption { }
    public enum KGPromotionType { }
    public enum KGPromotionApplyType { None }
    public enum KGOSType { Unknown }
}
