using UnityEngine;

namespace PELVEDEX.AssetBundles
{
    public static class AssetBundleUtil
    {
        /// <summary>
        /// The platform folder of the bundle server, which is also the name of its manifest bundle.
        /// </summary>
        public static string GetPlatformName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    return "iOS";
                default:
                    return "Android";
            }
        }
    }
}
