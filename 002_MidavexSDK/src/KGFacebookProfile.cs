/*
 * Wraps a Facebook identity profile read from a dictionary and can push its token into the
 * Facebook Unity SDK by reflection. The getters turn stored millisecond counts into UTC DateTime
 * values. RefreshFacebookAccessToken loads the Facebook.Unity assembly, builds an AccessToken from
 * the current player's profile and assigns it to the static CurrentAccessToken property. It keeps
 * the loaded assembly in a static field that ClearFacebookAccessToken reads, so that method does
 * nothing until a refresh has loaded it.
 */
using System;
using System.Collections.Generic;
using Midavex.Base;
using Midavex.SDK;
using UnityEngine;
using System.Reflection;

namespace Midavex.SDK
{
    /// <summary>Facebook 계정 연동에 사용</summary>
    public sealed class KGFacebookProfile : KGIdpProfile
    {
        /// <summary>
        /// Dictionary keys read by the getters below; a missing key gives the getter's default.
        /// </summary>
        private static readonly string keyName = "name";
        private static readonly string keyProfileImageUrl = "profileImageUrl";
        private static readonly string keyExpireTime = "expireTime";
        private static readonly string keyPermissions = "permissions";
        private static readonly string keyRefreshTime = "refreshTime";
        /// <summary>
        /// Static and shared by all instances; set by RefreshFacebookAccessToken and read by
        /// ClearFacebookAccessToken.
        /// </summary>
        private static Assembly facebookAssembly;
        /// <summary>
        /// Holds the last AccessToken object built by reflection; each refresh replaces it.
        /// </summary>
        private static object accessTokenInstance;

        /// <summary>Facebook 사용자의 별칭 반환</summary>
        /// <returns>Facebook 사용자의 별칭</returns>
        public string name { get { return GetValueOrDefault(keyName, ""); } }

        /// <summary>Facebook 사용자의 프로필 이미지의 URL 반환</summary>
        /// <returns>Facebook 사용자의 프로필 이미지 URL</returns>
        public string profileImageUrl { get { return GetValueOrDefault(keyProfileImageUrl, ""); } }
        public DateTime expireTime
        {
            get
            {
                // Counts milliseconds since the Unix epoch. A missing value gives 0, which maps to
                // 1970-01-01 00:00:00 UTC, and 1500 gives 00:00:01.5 on that day.
                long time = GetValueOrDefault(keyExpireTime, 0L);
                return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time);
            }
        }

        public string[] permissions { get { return GetValueOrDefault(keyPermissions, (string[])null); } }
        public DateTime refreshTime
        {
            get
            {
                long time = GetValueOrDefault(keyRefreshTime, 0L);
                // Unlike expireTime, a missing or zero refresh time falls back to the current UTC
                // time rather than the epoch.
                if (time == 0L)
                {
                    return DateTime.UtcNow;
                }
                return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time);
            }
        }

        internal KGFacebookProfile(Dictionary<string, object> dic) : base(dic) {}

        /// <summary>KGFacebookProfile의 내용을 문자열로 반환합니다.</summary>
        /// <remarks>
        /// KGFacebookProfile 안에 보유하고 있는
        /// idpCode, idpUserId, idpAccessToken, name, profileImageUrl, expireTime, permissions, refreshTime을 문자열로 포함합니다.
        /// </remarks>
        /// <returns>KGFacebookProfile의
        /// idpCode, idpUserId, idpAccessToken, name, profileImageUrl, expireTime, permissions, refreshTime을 값</returns>
        public override string ToString()
        {
            return string.Format(
                    "<KGFacebookProfile(idpCode:{0}, idpUserId:{1}, idpAccessToken:{2}, name:{3}, profileImageUrl:{4}, expireTime:{5}, permissions:{6}, refreshTime:{7})>",
                    idpCode, idpUserId, idpAccessToken, name, profileImageUrl, expireTime, permissions, refreshTime);
        }

        public static void RefreshFacebookAccessToken()
        {
            KGDebug.Debug("RefreshFacebookAccessToken");
            KGLocalPlayer player = KGLocalPlayer.currentPlayer;
            // Proceeds only when a player is signed in with a Facebook profile; the code check
            // here is an exact string comparison.
            if(player != null && player.idpProfile != null && player.idpProfile.idpCode == KGIdpCodeString.Facebook)
            {
                KGFacebookProfile fbProfile = player.idpProfile as KGFacebookProfile;
                if(fbProfile != null)
                {
                    if(facebookAssembly != null)
                        facebookAssembly = null;


                    // Loads the Facebook SDK by assembly name at run time, so this SDK needs no
                    // compile-time reference to it.
                    facebookAssembly = Assembly.Load("Facebook.Unity");
                    if(facebookAssembly == null)
                    {
                        KGDebug.Debug("Facebook.Unity.dll is Not Exist.");
                        return;
                    }

                    Type accessTokenType = facebookAssembly.GetType("Facebook.Unity.AccessToken");
                    // The arguments are positional and must follow the AccessToken constructor
                    // order: token string, user id, expiration time, permissions, last refresh
                    // time. CreateInstance picks the constructor that accepts these five values.
                    object[] constructorParams = new object[5];
                    constructorParams[0] = fbProfile.idpAccessToken; // tokenString
                    // Logs only whether the token is empty, not its value.
                    KGDebug.Debug("facebook idp accessToken : " + (string.IsNullOrEmpty(fbProfile.idpAccessToken) ? "empty" : "present"));
                    constructorParams[1] = fbProfile.idpUserId; // userId
                    constructorParams[2] = fbProfile.expireTime; // expirationTime
                    constructorParams[3] = fbProfile.permissions; // permissions
                    constructorParams[4] = fbProfile.refreshTime;

                    if(accessTokenInstance != null)
                        accessTokenInstance = null;

                    accessTokenInstance = System.Activator.CreateInstance(accessTokenType, constructorParams);

                    PropertyInfo prop = accessTokenType.GetProperty(
                                                            "CurrentAccessToken",
                                                            BindingFlags.Public | BindingFlags.Static);
                    // CurrentAccessToken is static, so reflection ignores the target argument;
                    // this makes the new token the one the Facebook SDK reports as current.
                    prop.SetValue(accessTokenType, accessTokenInstance, null);
                    KGDebug.Debug("Facebook AccessToken : " + prop.GetValue(accessTokenType, null).ToString());        
                }
            }
        }

        public static void ClearFacebookAccessToken()
        {
            KGDebug.Debug("ClearFacebookAccessToken");
            // Depends on an earlier RefreshFacebookAccessToken call having loaded the assembly;
            // otherwise nothing runs.
            if (facebookAssembly != null)
            {
                Type accessTokenType = facebookAssembly.GetType("Facebook.Unity.AccessToken");
                PropertyInfo prop = accessTokenType.GetProperty(
                                                        "CurrentAccessToken",
                                                        BindingFlags.Public | BindingFlags.Static);
                KGDebug.Debug("Facebook AccessToken : " + prop.GetValue(accessTokenType, null).ToString());
            }
        }

    }
}
