/*
 * Serves as the base profile for identity-provider sign-in, backed by a string-keyed dictionary
 * whose entries the getters read with defaults. CreateProfile reads the idpCode entry and picks
 * the matching subclass, so callers get typed profiles from raw response data. The constructor
 * copies plain userId and accessToken entries into the idp-prefixed keys the getters read.
 * RefreshLocalIdpProfile runs a broker request through Async.RunAsync and hands its result to a
 * callback.
 */
using System.Collections.Generic;
using Midavex.Base;
using Midavex.Internal;
using Midavex.SDK.Internal;
using UnityEngine;
using System;

namespace Midavex.SDK
{
    /// <summary>ID 연동 제공사의 상세 정보를 가지는 클래스</summary>
    [System.Serializable]
    public class KGIdpProfile : KGObject<string, object>
    {
        private static readonly string keyAccessToken = "idpAccessToken";

        private static readonly string keyUserId = "idpUserId";

        private static readonly string keyIdpCode = "idpCode";

        private static readonly string keyClientId = "clientId";

        private static readonly string keySdkVer = "sdkVer";

        private static readonly string keyOculusAppId = "oculusAppId";

        private static readonly string keyOculusAppSecret = "oculusAppSecret";

        private static readonly string keyNonce = "nonce";

        /// <summary>IDP(ID연동제공사) 인증 토큰을 반환</summary>
        /// <returns>IDP(ID연동제공사) 인증 토큰(access token)</returns>
        public string idpAccessToken { get { return GetValueOrDefault(keyAccessToken, default(string)); } }

        /// <summary>IDP(ID연동제공사) 사용자 ID를 반환</summary>
        /// <returns>IDP(ID연동제공사) 사용자 ID</returns>
        public string idpUserId { get { return GetValueOrDefault(keyUserId, default(string)); } }

        /// <summary>
        /// Reads the same idpCode entry as idpCode, but typed as KGIdpCode, with Guest as the
        /// default when the entry is missing.
        /// </summary>
        private KGIdpCode idpCodeEnum { get { return GetValueOrDefault(keyIdpCode, KGIdpCode.Guest); } }

        /// <summary>IDP(ID연동제공사) 코드를 반환</summary>
        /// <returns>IDP(ID연동제공사) 코드</returns>
        public string idpCode { get { return GetValueOrDefault(keyIdpCode, default(string)); } }

        /// <summary>IdpProfile 생성하기</summary>
        /// <param name="dic"> KGIdpProfile의 속성으로 사용된 값</param>
        public static KGIdpProfile CreateProfile(Dictionary<string, object> dic)
        {
            // The dictionary must contain idpCode as a string: a missing key throws
            // KeyNotFoundException and another type throws InvalidCastException.
            string idpCode = (string)dic[keyIdpCode];

            // The comparisons ignore case, so "facebook" and "FACEBOOK" both give a
            // KGFacebookProfile.
            if (string.Equals(idpCode, KGIdpCodeString.Guest, StringComparison.OrdinalIgnoreCase))
                return new KGGuestProfile(dic);
            else if (string.Equals(idpCode, KGIdpCodeString.Facebook, StringComparison.OrdinalIgnoreCase))
                return new KGFacebookProfile(dic);
            else if (string.Equals(idpCode, KGIdpCodeString.Google, StringComparison.OrdinalIgnoreCase))
                return new KGGoogleProfile(dic);
            else if (string.Equals(idpCode, KGIdpCodeString.Kakao, StringComparison.OrdinalIgnoreCase))
                return new KGKakaoProfile(dic);
            else if (string.Equals(idpCode, KGIdpCodeString.AppleGameCenter, StringComparison.OrdinalIgnoreCase))
                return new KGAppleGameCenterProfile(dic);

            // Any other code, including null, ends here; callers such as KGPlayer.idpProfile see
            // the exception.
            throw new InvalidOperationException("unknown idp code : " + idpCode);
        }

        internal KGIdpProfile() { }

        internal KGIdpProfile(Dictionary<string, object> dic)
            : base(dic)
        {
            // Entries under userId and accessToken are also stored under idpUserId and
            // idpAccessToken, overwriting those keys, so the getters work with either naming.
            if (dic.ContainsKey("userId"))
                this[keyUserId] = dic["userId"];
            if (dic.ContainsKey("accessToken"))
                this[keyAccessToken] = dic["accessToken"];
        }

        /// <summary>KGIdpProfile의 내용을 문자열로 반환합니다.</summary>
        /// <remarks>
        /// KGIdpProfile 안에 보유하고 있는 idpCode, idpUserId, idpAccessToken 를 문자열로 포함합니다.
        /// </remarks>
        /// <returns>KGIdpProfile의 idpCode, idpUserId, idpAccessToken 값</returns>
        public override string ToString()
        {
            return string.Format(
                    "<KGIdpProfile(idpCode:{0}, idpUserId:{1}, idpAccessToken:{2})>",
                    idpCode, idpUserId, idpAccessToken);
        }

        #region refreshLocalIdpProfile

        /// <summary>
        /// Sends the request with an empty parameter map and no response handler, and returns the
        /// KGResult obtained through Acquire.
        /// </summary>
        private static KGResult _RefreshLocalIdpProfile()
        {
            return InterfaceBroker.Request(
                "Zinny://IdpProfile.refreshLocalIdpProfile",
                () =>
                {
                    return new Dictionary<string, object>();
                },
                null
            ).Acquire();
        }

        /// <summary>
        /// 로컬 IDP 프로필을 갱신합니다.
        /// </summary>
        /// <param name="callback">MidaVex.IdpProfile.refreshLocalIdpProfile 결과 타입이 파라미터로 들어오는 콜백</param>
        public static void RefreshLocalIdpProfile(KGResultCallback callback)
        {
            // The callback is invoked directly, so a null callback throws when the result arrives.
            Async.RunAsync(() => {return _RefreshLocalIdpProfile();}, (KGResult x) => { callback(x); } );
        }

        #endregion
    }
}
