/*
 * Provides the provider code strings that KGIdpProfile.CreateProfile compares, ignoring case, with
 * a profile's idpCode entry to choose the profile subclass.
 */
using System.Runtime.CompilerServices;

namespace Midavex.SDK
{
    /// <summary>IdpCode 상수값</summary>
    public sealed class KGIdpCodeString
    {
        public static readonly string Kakao = "Kakao";

        public static readonly string Google = "Google";

        public static readonly string Facebook = "Facebook";

        public static readonly string Guest = "Guest";

        public static readonly string Oculus = "Oculus";

        public static readonly string AppleGameCenter = "AppleGameCenter";
    }
}
